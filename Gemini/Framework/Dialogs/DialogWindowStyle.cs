/*
 * Chooses between two dialog window styles, without or with a title.
 */
namespace Gemini.Framework.Dialogs;

public enum DialogWindowStyle
{
    None,
    Title
}
