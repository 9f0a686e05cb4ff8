/*
 * Which dialog button, if any, acts as the default one.
 */
namespace Gemini.Framework.Dialogs
{
    public enum DefaultButtonType
    {
        None,
        OK,
        Cancel,
        Close,
        Yes,
        No
    }
}
