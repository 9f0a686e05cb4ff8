/*
 * Contract exposing only a settable visibility flag for an inspector member.
 */
namespace Util.Inspection
{
    public interface IInspectorMember
    {
        bool IsVisible { get; set; }
    }
}
