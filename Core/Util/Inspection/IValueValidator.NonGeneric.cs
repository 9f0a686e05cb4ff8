/*
 * Untyped validation contract: Validate takes any object and returns a string.
 */
namespace Util.Inspection
{
    public interface IValueValidator
    {
        string Validate(object value);
    }
}
