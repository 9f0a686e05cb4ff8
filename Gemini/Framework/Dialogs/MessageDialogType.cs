/*
 * Classifies a message dialog's kind, such as question, warning or error.
 */
namespace Gemini.Framework.Dialogs;

public enum MessageDialogType
{
    None,
    Info,
    Question,
    Warning,
    Error,
    Success
}
