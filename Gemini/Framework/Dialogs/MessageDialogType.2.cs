/*
 * Kind of message dialog, ranging from None through Info to Success.
 */
namespace Gemini.Framework.Dialogs
{
    public enum MessageDialogType
    {
        None,
        Info,
        Question,
        Warning,
        Error,
        Success,
    }
}
