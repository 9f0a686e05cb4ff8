using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Async;
using Gemini.Modules.DialogManager;
using JetBrains.Annotations;
using Util;
using Util.Logging;

namespace Gemini.Framework.Dialogs
{
    /// <summary>
    /// A generic window (useful for apps that are not Gemini applications)
    /// </summary>
    public abstract class WindowBase : PropertyChangedBase, IWindow
    {
        /// <summary>
        /// A means to close the dialog.
        /// </summary>
        public ICommand CloseCommand { get; }

        /// <summary>
        /// An event raised when the dialog has been closed.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// The location of the dialog window on its parent window. Defaults to <see cref="System.Windows.WindowStartupLocation.CenterOwner"/>
        /// </summary>
        protected WindowStartupLocation StartupLocation
        {
            get => _startupLocation;
            set
            {
                if (_startupLocation == value) return;
                _startupLocation = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(StartupLocation)));
            }
        }

        /// <summary>
        /// True iff there are any buttons.
        /// </summary>
        public bool AnyButtons => false;

        /// <summary>
        /// The window that owns this dialog. Null if the dialog is not currently shown.
        /// </summary>
        public Window? Window
        {
            get => _window;
            private set
            {
                if (Equals(_window, value)) return;
                _window = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Window)));
            }
        }

        private WindowStartupLocation _startupLocation = WindowStartupLocation.CenterOwner;
        private Window _window;
        private bool _closeApproved;

        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructs a window.
        /// </summary>
        protected WindowBase()
        {
            // The cast picks the Func<Task> overload for the method group TryClose, which returns
            // Task<bool>.
            CloseCommand = new AsyncCommand((Func<Task>) TryClose);
        }

        /// <summary>
        /// Tries to close the window by calling <see cref="CanCloseAsync"/>. If that returns true, close the window.
        /// </summary>
        public virtual async Task<bool> TryClose()
        {
            // Give the user code a chance to decline the close.
            if (await CanCloseAsync())
            {
                // Window is null if Show has not been called, and calling Close on it then throws
                // a NullReferenceException, which this catch does not handle.
                try
                {
                    // Close raises Closing; the flag tells that handler the close is already approved.
                    _closeApproved = true;
                    Window.Close();
                }
                catch (InvalidOperationException e)
                {
                    // The failure is only logged, and the method still returns true even though
                    // the window may not have closed.
                    Log.Error(e);
                }
                finally
                {
                    _closeApproved = false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Completed when the window closes. SetResult throws if it is called a second time, so
        /// each instance supports only one shown window.
        /// </summary>
        private readonly TaskCompletionSource<bool> _tcs = new();

        /// <summary>
        /// Async method to wait until the window is closed.
        /// </summary>
        /// <returns>Task that will return when window is closed.</returns>
        public virtual Task WaitForWindowCloseAsync()
        {
            return _tcs.Task;
        }

        /// <summary>
        /// A user-defined method that is called when the window is attempted to be closed. It is also called when this
        /// class attempts to close the window via <see cref="TryClose"/>.
        /// </summary>
        /// <returns></returns>
        public virtual Task<bool> CanCloseAsync(CancellationToken cancellationToken = default) => Task.FromResult(true);

        /// <summary>
        /// Shows this window.
        /// </summary>
        [UsedImplicitly]
        public void Show()
        {
            // locate the view for the VM. We'll convert it to a window if it's not already. If it's already a window,
            // we can leave it alone.
            var view = ViewLocator.LocateForModel(this, null, null);
            Window = EnsureDialogWindowForView(view);
            Window.Closed += OnWindowClosed;
            // Loaded is subscribed before Show, so the handler is attached before the window can
            // raise it.
            Window.Loaded += OnWindowLoaded;
            Window.Show();
            // Show is modeless, so this runs at once, before the window is closed.
            OnWindowShow();
        }

        /// <summary>
        /// A callback method called when the window opens.
        /// </summary>
        protected virtual void OnWindowLoaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// A callback called after the window has been shown.
        /// </summary>
        protected virtual void OnWindowShow()
        {
        }

        // handle the window closed event in user code
        private void OnWindowClosed(object sender, EventArgs e)
        {
            // Completes WaitForWindowCloseAsync before Closed is raised, so anything awaiting it
            // sees the window as already closed.
            _tcs.SetResult(true);
            Window.Closed -= OnWindowClosed;
            Window.Loaded -= OnWindowLoaded;
            Closed?.Invoke(this, EventArgs.Empty);
        }

        // takes the view and converts it to a window, if it's not already one.
        private Window EnsureDialogWindowForView(object view)
        {
            // A view that is not a Window is given a DialogView3 instead, bound to this object
            // through DataContext.
            var window = view as Window ?? new DialogView3();
            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = StartupLocation;
            window.DataContext = this;
            window.Closing += OnWindowAttemptClosing;
            return window;
        }

        // handle the window attempting to close in user code.
        [SuppressMessage("ReSharper", "AsyncVoidMethod")]
        protected virtual async void OnWindowAttemptClosing(object sender, CancelEventArgs e)
        {
            // A close already approved (by TryClose or below) goes ahead without asking again.
            // Otherwise the close is cancelled while CanCloseAsync runs, and redone if it agrees.
            if (_closeApproved) return;
            var canCloseTask = CanCloseAsync();
            if (canCloseTask.IsCompleted)
            {
                if (!await canCloseTask)
                {
                    e.Cancel = true;
                }
                return;
            }

            e.Cancel = true;
            if (await canCloseTask)
            {
                try
                {
                    _closeApproved = true;
                    Window?.Close();
                }
                catch (InvalidOperationException ex)
                {
                    Log.Error(ex);
                }
                finally
                {
                    _closeApproved = false;
                }
            }
        }
    }
}
