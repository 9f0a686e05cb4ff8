/*
 * Selects which standard dialog button, if any, is treated as the default.
 */
namespace Gemini.Framework.Dialogs;

public enum DefaultButtonType
{
    None,
    OK,
    Cancel,
    Close,
    Yes,
    No
}
