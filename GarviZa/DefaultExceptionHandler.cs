/*
 * Shows an ApplicationException, or any subclass, in an error dialog and reports it handled. Any
 * other exception returns false with no dialog, leaving it to the caller.
 */
using Gemini.Framework.Dialogs;
using Util;

namespace GarviZa;

class DefaultExceptionHandler : IExceptionHandler
{
    public IDialogManager DialogManager { get; }

    public DefaultExceptionHandler(IDialogManager dialogManager)
    {
        DialogManager = dialogManager;
    }

    public async Task<ExceptionHandleResult> HandleExceptionAsync(Exception ex)
    {
        switch (ex)
        {
            case ApplicationException ae:
                await DialogManager.ShowErrorMessage(ae.ToString());
                return new ExceptionHandleResult(true);
            default: return new ExceptionHandleResult(false);
        }
    }
}
