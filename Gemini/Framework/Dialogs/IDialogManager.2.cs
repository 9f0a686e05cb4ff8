/*
 * Shows modal dialogs, dialogs that return a result, and modeless windows. It exposes the current
 * dialog and all open dialogs, with events for changes to either. As an IGuardShutdown it can also
 * be asked whether the application may shut down.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gemini.Modules.MainWindow;
using Util.Logging;

namespace Gemini.Framework.Dialogs
{
    public interface IDialogManager : IGuardShutdown
    {
        event EventHandler IsDialogOpenChanged;
        event EventHandler DialogsChanged;
        bool IsDialogOpen { get; }
        IDialog CurrentDialog { get; }
        IEnumerable<IDialog> CurrentDialogs { get; }

        Task ShowDialogAsync(IDialog dialog);
        Task ShowDialogAsync<TDialog>() 
            where TDialog : IDialog;
        Task<TResult> ShowResultDialogAsync<TResult>(IResultDialog<TResult> dialog);
        void ShowWindow(IWindow window);
    }
}
