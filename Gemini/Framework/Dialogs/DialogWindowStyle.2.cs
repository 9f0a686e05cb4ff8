/*
 * Window style for dialogs: None, or Title.
 */
namespace Gemini.Framework.Dialogs
{
    public enum DialogWindowStyle
    {
        None,
        Title
    }
}
