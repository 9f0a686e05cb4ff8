using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Async;
using Gemini.Modules.DialogManager;
using Util;
using Util.Logging;

namespace Gemini.Framework.Dialogs
{
    /// <summary>
    /// A base dialog.
    /// </summary>
    public abstract class DialogBase : ViewAware, IDialog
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
        /// Whether or not the dialog can close.
        /// </summary>
        public virtual bool CanClose => true;

        /// <summary>
        /// True iff the dialog is being closed through <see cref="TryCloseAsync"/>.
        /// </summary>
        public bool ClosingFromCode
        {
            // Set to true just before the window is closed from code; the closing handler checks
            // it so that close is let through instead of being cancelled and retried.
            get => _closingFromCode;
            protected set
            {
                if (_closingFromCode == value) return;
                _closingFromCode = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ClosingFromCode)));
            }
        }

        /// <summary>
        /// True iff the window is allowed to close.
        /// </summary>
        protected bool WindowAllowClose
        {
            get => _windowAllowClose;
            set
            {
                if (_windowAllowClose == value) return;
                _windowAllowClose = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(WindowAllowClose)));
            }
        }

        /// <summary>
        /// The style of the window. <see cref="Gemini.Framework.Dialogs.DialogWindowStyle"/> for details.
        /// </summary>
        public virtual DialogWindowStyle Style => DialogWindowStyle.Title;

        /// <summary>
        /// All the available bottom buttons.
        /// </summary>
        public IObservableCollection<DialogButtonBase> BottomButtons { get; } = new BindableCollection<DialogButtonBase>();

        /// <summary>
        /// The most recent button to be clicked. Null if the dialog has not been closed with a button or has not been
        /// opened.
        /// </summary>
        public DialogButtonBase ClickedButton
        {
            get => _clickedButton;
            protected set
            {
                if (Equals(_clickedButton, value)) return;
                _clickedButton = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ClickedButton)));
            }
        }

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
        public bool AnyButtons => BottomButtons.Any();

        /// <summary>
        /// Whether or not the dialog is currently trying to close.
        /// </summary>
        public bool TryingToClose
        {
            get => _tryingToClose;
            set
            {
                if (_tryingToClose == value) return;
                _tryingToClose = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TryingToClose)));
            }
        }

        /// <summary>
        /// The window that owns this dialog. Null if the dialog is not currently shown.
        /// </summary>
        protected Window Window
        {
            get => _window;
            private set
            {
                if (Equals(_window, value)) return;
                _window = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Window)));
            }
        }

        /// <summary>
        /// The title of the dialog.
        /// </summary>
        public string DisplayName
        {
            get => _displayName;
            set
            {
                if (string.Equals(_displayName, value)) return;
                _displayName = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DisplayName)));
            }
        }

        private bool _closingFromCode;
        private bool _windowAllowClose;
        private DialogButtonBase _clickedButton;
        private WindowStartupLocation _startupLocation = WindowStartupLocation.CenterOwner;
        private bool _tryingToClose;
        private Window _window;
        private string _displayName;

        private readonly List<DialogButtonBase> _subscribedButtons = new();

        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructs a dialog.
        /// </summary>
        protected DialogBase()
        {
            // Closing through the command counts as pressing the cancel button, so ClickedButton
            // becomes the first button marked IsCancel, or null if none is.
            CloseCommand = new AsyncCommand(() =>
                {
                    ClickedButton = BottomButtons.FirstOrDefault(b => b.IsCancel);
                    return TryCloseAsync();
                }, () => CanClose);

            // Every change to the button list goes through one handler, so buttons added later by
            // derived classes are wired up just like the generated ones.
            BottomButtons.CollectionChanged += BottomButtonsOnCollectionChanged;
        }

        /// <summary>
        /// A callback to handle the <see cref="System.Windows.FrameworkElement.Loaded"/> event.
        /// </summary>
        /// <param name="view"></param>
        protected sealed override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            OnOpened();
        }

        /// <summary>
        /// Add standard buttons to this dialog
        /// </summary>
        /// <param name="buttons">The buttons to add</param>
        /// <remarks>
        /// Note that if you generate only one button, it will be the <em>both</em> the cancel button and the affirmative button.
        /// </remarks>
        protected void GenerateButtons<TEnum>(params TEnum[] buttons) where TEnum : struct, Enum
        {
            foreach (TEnum button in buttons)
            {
                BottomButtons.Add(new EnumButton<TEnum>(button));
            }

            // With exactly one button, that button is both default and cancel, so Enter and Escape
            // both press it.
            if (BottomButtons.Count == 1 && BottomButtons.FirstOrDefault() is { } btn)
            {
                btn.IsDefault = true;
                btn.IsCancel = true;
            }
            else if (BottomButtons.Count > 0)
            {
                // we have at least two buttons. Generate the cancel/affirmative buttons
                var first = BottomButtons.First();
                // With two or more, the first button is the default and the last is the cancel;
                // any buttons in between get neither flag. With no buttons, nothing is flagged.
                var last = BottomButtons.Last();

                first.IsDefault = true;
                last.IsCancel = true;
                
            }
        }

        // handle bottom button events in a unified manner
        private void BottomButtonsOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The sets are compared in full instead of reading the event's item lists, so a Reset
            // or Replace still leaves each button subscribed exactly once. The ToList copies are
            // needed because the loops change _subscribedButtons.
            foreach (var button in BottomButtons.Where(b => !_subscribedButtons.Contains(b)).ToList())
            {
                _subscribedButtons.Add(button);
                button.Clicked += OnButtonClicked;
            }

            foreach (var button in _subscribedButtons.Where(b => !BottomButtons.Contains(b)).ToList())
            {
                _subscribedButtons.Remove(button);
                button.Clicked -= OnButtonClicked;
            }
        }

        // handle clicking of a bottom button
        private async void OnButtonClicked(object sender, EventArgs e)
        {
            // Only buttons in BottomButtons are subscribed, so the sender is always a
            // DialogButtonBase.
            var button = (DialogButtonBase) sender;
            // ClickedButton is set before the handler runs, so CanCloseAsync and any override can
            // see which button was pressed.
            ClickedButton = button;
            await ButtonClickedHandlerAsync(button);
        }

        /// <summary>
        /// A user-defined handler for <see cref="DialogButtonBase.Clicked"/>. The default implementation calls <see cref="TryCloseAsync"/>.
        /// </summary>
        /// <param name="button"></param>
        protected virtual Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button) => TryCloseAsync();

        /// <summary>
        /// Tries to close the dialog by calling <see cref="CanCloseAsync"/>. If that returns true, close the dialog.
        /// </summary>
        public async Task<bool> TryCloseAsync(CancellationToken ct = default)
        {
            // Window is only set by ShowDialogAsync, so closing a dialog that was never shown
            // throws here.
            if (Window == null) throw new InvalidOperationException("Dialog is not open.");

            // While this is true, close requests from the window itself are cancelled and ignored,
            // which stops a second CanCloseAsync from running alongside the first.
            TryingToClose = true;

            if (!await CanCloseAsync(ct))
            {
                // A refused close resets the flag, so a later attempt can run again.
                TryingToClose = false;
                return false;
            }

            // Close may not be called while a Closing event is being handled, so it runs on a
            // later dispatcher pass.
            await Task.Yield();

            // Must be set before Window.Close: Close raises Closing synchronously, and without
            // this flag the handler would cancel the close and call TryCloseAsync again.
            ClosingFromCode = true;
            Window.Close();

            TryingToClose = false;
            return true;
        }

        /// <summary>
        /// A user-defined method that is called when the dialog is attempted to be closed. It is also called when this
        /// class attempts to close the dialog via <see cref="TryCloseAsync"/>.
        /// </summary>
        /// <returns></returns>
        public virtual Task<bool> CanCloseAsync(CancellationToken ct = default) => Task.FromResult(true);

        /// <summary>
        /// Shows this dialog asynchronously.
        /// </summary>
        public virtual async Task ShowDialogAsync()
        {
            // locate the view for the VM. We'll convert it to a window if it's not already. If it's already a window,
            // we can leave it alone.
            var view = ViewLocator.LocateForModel(this, null, null);
            // Window has to be assigned before the dialog is shown, because TryCloseAsync and
            // OnWindowClosed both read it.
            Window = EnsureDialogWindowForView(view);
            Window.Closed += OnWindowClosed;
            // This completes only after the modal window closes.
            await Window.ShowDialogAsync();
        }

        /// <summary>
        /// A callback method called when the dialog opens.
        /// </summary>
        protected virtual void OnOpened()
        {
        }

        // handle the window closed event in user code
        private void OnWindowClosed(object sender, EventArgs e)
        {
            // The handler is removed so the window no longer holds a reference to this dialog
            // through its Closed event.
            Window.Closed -= OnWindowClosed;
            Closed?.Invoke(this, EventArgs.Empty);
        }

        // These dialog types all require windows. This method takes the view and converts it to a window, if it's not
        // already one.
        private Window EnsureDialogWindowForView(object view)
        {
            // A view that is not itself a Window is given a DialogView3 instead, which is bound to
            // this view model through DataContext.
            var window = view as Window ?? new DialogView3();
            // The main window owns the dialog, so it stays above it and CenterOwner centres it
            // over it.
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
            Log.Debug("Window attempt closing.");

            // This event is raised from the window when it's closing, for any reason. We only want to call TryCloseAsync
            // when it looks like the user wants to close the window. Otherwise, we just let it close.
            if (ClosingFromCode)
                return;

            // otherwise, cancel the close then pass to user code.
            e.Cancel = true;

            // attempting to close while we're already doing so.
            if (TryingToClose)
                return;

            // e.Cancel has already been set before the await, because WPF reads the flag when the
            // handler hits its first await. The real close then goes through TryCloseAsync.
            await TryCloseAsync();
        }
    }
}
