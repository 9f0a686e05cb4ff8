/*
 * Keeps the app's stack of open modal dialogs and a list of open tool windows, and tells listeners
 * when the dialog stack changes. ShowDialogAsync and ShowResultDialogAsync each hook the dialog's
 * Closed event, push the dialog onto the list and raise the change events before showing it, so
 * views already see it as open while it appears. Closing a dialog removes it and raises the events
 * again. The dialog added last is the current one, and shutdown is refused while any dialog
 * remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Gemini.Modules.MainWindow;
using NullGuard;
using Util.Logging;

namespace Gemini.Modules.DialogManager
{
    public sealed class DialogManager : PropertyChangedBase, IDialogManager, IGuardShutdown
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Kept in opening order, and CurrentDialog returns the last entry: after opening A then B,
        /// B is current until it closes, and then A is current again.
        /// </summary>
        private readonly List<IDialog> _openDialogs = new List<IDialog>();
        private readonly List<IWindow> _openWindows = new List<IWindow>();

        public event EventHandler IsDialogOpenChanged;
        
        public event EventHandler DialogsChanged;

        public bool IsDialogOpen => _openDialogs.Any();

        [AllowNull]
        public IDialog CurrentDialog => _openDialogs.LastOrDefault();
        
        public IEnumerable<IDialog> CurrentDialogs => _openDialogs.AsReadOnly();

        /// <summary>
        /// Runs on every add and every removal, even when IsDialogOpen keeps its value, as when a
        /// second dialog opens, so DialogsChanged listeners recompute each time the stack changes.
        /// </summary>
        void RaiseIsDialogOpenChanged()
        {
            NotifyOfPropertyChange(nameof(IsDialogOpen));

            IsDialogOpenChanged?.Invoke(this, EventArgs.Empty);

            DialogsChanged?.Invoke(this, EventArgs.Empty);

            if (IsDialogOpen)
                return;

            Log.Debug("All dialogs closed. Setting focus to mainWindow so we handle commands again.");
            System.Windows.Input.Keyboard.Focus(System.Windows.Application.Current.MainWindow);
        }

        public Task ShowDialogAsync<TDialog>()
            where TDialog : IDialog
        {
            return ShowDialogAsync(IoC.Get<TDialog>())!;
        }

        public Task ShowDialogAsync(IDialog dialog)
        {
            if (dialog == null) throw new ArgumentNullException("dialog");

            Log.Debug($"Showing dialog: {dialog.GetType()}");

            dialog.Closed += (sender, args) =>
            {
                Log.Debug($"Closing dialog: {dialog.GetType()}");
                
                _openDialogs.Remove(dialog);
                RaiseIsDialogOpenChanged();
            };

            _openDialogs.Add(dialog);

            RaiseIsDialogOpenChanged();

            Task result = dialog.ShowDialogAsync();
            return result!;
        }

        public Task<TResult> ShowResultDialogAsync<TResult>(IResultDialog<TResult> dialog)
        {
            if (dialog == null) throw new ArgumentNullException("dialog");

            Log.Debug($"Showing dialog: {dialog.GetType()}");

            dialog.Closed += (sender, args) =>
            {
                Log.Debug($"Closing dialog: {dialog.GetType()}");
                
                _openDialogs.Remove(dialog);
                RaiseIsDialogOpenChanged();
            };

            _openDialogs.Add(dialog);

            RaiseIsDialogOpenChanged();

            Task<TResult> result = dialog.ShowResultDialogAsync();
            return result!;
        }

        public void ShowWindow(IWindow window)
        {
            if (window == null) throw new ArgumentNullException("window");

            _openWindows.Add(window);

            window.Show();
            window.Closed += (sender, args) => _openWindows.Remove(window);
            
            // Reactivates the main window after the new window is shown, so the new window does
            // not stay the active one; this is skipped when there is no main window.
            System.Windows.Application.Current.MainWindow?.Activate();
        }

        /// <summary>
        /// Answers false while any dialog is open; the token is not used.
        /// </summary>
        public Task<bool> CanShutdownAsync(CancellationToken ct = default) 
            => Task.FromResult(!IsDialogOpen)!;
    }
}
