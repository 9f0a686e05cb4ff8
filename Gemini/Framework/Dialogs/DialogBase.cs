/*
 * Runs a modal dialog's view-model and its close handshake. ShowDialogAsync finds the view on the
 * UI thread, wraps it in a window owned by the main window, hooks the window's Closing and Closed
 * events, and completes once the dialog has been shown and finished. Buttons in BottomButtons are
 * subscribed as they come and go; a click records ClickedButton and by default goes through
 * TryCloseAsync. A close the user starts is first cancelled in OnWindowAttemptClosing and redone
 * through TryCloseAsync. TryCloseAsync asks CanCloseAsync, then sets ClosingFromCode so the
 * repeated Closing event lets the window go.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using JetBrains.Annotations;
using Microsoft.Extensions.Logging;
using Gemini.Framework.Async;
using Gemini.Framework.Util;
using Gemini.Modules.DialogManager;
using ELROLIA.Common.Framework;

namespace Gemini.Framework.Dialogs;

public abstract class DialogBase : ViewAware, IDialog
{
    /// <summary>
    /// The OnPropertyChanged forms the subclasses call, raising PropertyChanged as NotifyOfPropertyChange does.
    /// </summary>
    protected void OnPropertyChanged(string propertyName) => NotifyOfPropertyChange(propertyName);

    protected void OnPropertyChanged<TProperty>(System.Linq.Expressions.Expression<System.Func<TProperty>> property) => NotifyOfPropertyChange(property);

    private readonly ILogger<DialogBase> _logger = Logging.GetLogger<DialogBase>();
    private readonly ICommand _closeCommand;

    /// <summary>
    /// Buttons that currently carry the OnButtonClicked handler, kept in step with BottomButtons so
    /// each button is subscribed exactly once and is unsubscribed when removed.
    /// </summary>
    private readonly List<DialogButtonBase> _subscribedButtons
        = [];

    private readonly IObservableCollection<DialogButtonBase> _bottomButtons = new BindableCollection<DialogButtonBase>();
    [NotNull] public ICommand CloseCommand => _closeCommand ?? throw new InvalidOperationException();

    protected DialogBase()
    {
        // The cancel button is recorded as clicked before closing; if no button has IsCancel,
        // ClickedButton becomes null. The command is enabled by the virtual CanClose, which
        // TryCloseAsync itself does not consult.
        _closeCommand = new AsyncCommand(() =>
        {
            ClickedButton = BottomButtons.FirstOrDefault(b => b.IsCancel);
            return TryCloseAsync();
        }, () => CanClose);

        // Subscribing in the constructor means buttons added later, including those from
        // GenerateButtons, get their Clicked handler.
        BottomButtons.CollectionChanged += BottomButtonsOnCollectionChanged;
    }

    protected sealed override void OnViewLoaded(object view)
    {
        base.OnViewLoaded(view);
        // OnViewLoaded is sealed, so subclasses react to the view loading by overriding OnOpened.
        OnOpened();
    }

    private IDialogManager _dialogManager;

    public IDialogManager DialogManager
    {
        get => _dialogManager;
        set
        {
            if (Equals(_dialogManager, value))
                return;
            _dialogManager = value;
            NotifyOfPropertyChange(nameof(DialogManager));
        }
    }

    public event EventHandler Closed;

    public virtual bool CanClose => true;

    private bool _closingFromCode;

    public bool ClosingFromCode
    {
        get => _closingFromCode;
        protected set
        {
            if (_closingFromCode == value)
                return;
            _closingFromCode = value;
            NotifyOfPropertyChange(nameof(ClosingFromCode));
        }
    }

    private bool _windowAllowClose;

    protected bool WindowAllowClose
    {
        get => _windowAllowClose;
        set
        {
            if (_windowAllowClose == value)
                return;
            _windowAllowClose = value;
            NotifyOfPropertyChange(nameof(WindowAllowClose));
        }
    }

    public virtual DialogWindowStyle Style => DialogWindowStyle.Title;

    [NotNull]
    public IObservableCollection<DialogButtonBase> BottomButtons => _bottomButtons ?? throw new InvalidOperationException();
    

    /// <summary>
    /// Counts include buttons already in the collection. Example: GenerateButtons(Ok, Cancel) on an
    /// empty list makes Ok the default and Cancel the cancel button; a single button gets both
    /// roles; no buttons at all changes nothing.
    /// </summary>
    protected void GenerateButtons<TEnum>(params TEnum[] buttons)
        where TEnum : struct, Enum
    {
        foreach (var button in buttons)
        {
            BottomButtons.Add(new EnumButton<TEnum>(button));
        }

        if (BottomButtons.Count == 1)
        {
            var first = BottomButtons.FirstOrDefault();
            if (first != null)
            {
                first.IsDefault = true;
                first.IsCancel = true;
            }
        }
        else if (BottomButtons.Count != 0)
        {
            BottomButtons.First().IsDefault = true;
            BottomButtons.Last().IsCancel = true;
        }
    }

    private void BottomButtonsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // The whole collection is compared rather than read from the event args, so a Reset is
        // handled as well. ToList snapshots are needed because _subscribedButtons is changed
        // inside both loops.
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

    /// <summary>
    /// ClickedButton is set before the handler runs, so an override of ButtonClickedHandlerAsync
    /// can read which button was pressed.
    /// </summary>
    private async void OnButtonClicked(object sender, EventArgs e)
    {
        var button = (DialogButtonBase) sender;
        ClickedButton = button;
        await ButtonClickedHandlerAsync(button);
    }

    /// <summary>
    /// By default any button closes the dialog; overrides can validate first or keep the dialog
    /// open.
    /// </summary>
    protected virtual Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
    {
        return TryCloseAsync();
    }

    private DialogButtonBase _clickedButton;

    public DialogButtonBase ClickedButton
    {
        get => _clickedButton;
        protected set
        {
            if (Equals(_clickedButton, value))
                return;
            _clickedButton = value;
            NotifyOfPropertyChange(nameof(ClickedButton));
        }
    }

    protected WindowStartupLocation StartupLocation
    {
        get => _startupLocation;
        set
        {
            if (_startupLocation == value)
                return;
            _startupLocation = value;
            NotifyOfPropertyChange(nameof(StartupLocation));
        }
    }

    public bool AnyButtons => BottomButtons.Any();

    // Try close without force always.
    public async Task<bool> TryCloseAsync(CancellationToken ct = default)
    {
        // Window is only set by ShowDialogAsync, so closing before the dialog is shown throws.
        if (Window == null) throw new InvalidOperationException("Dialog is not open.");
        // While this is true, Closing events that arrive are cancelled without starting a second
        // close attempt.
        TryingToClose = true;

        // Check if we can close.
        if (!await CanCloseAsync(ct))
        {
            TryingToClose = false;
            return false;
        }

        // Close may not be called while a Closing event is being handled, so it runs on a later
        // dispatcher pass.
        await Task.Yield();

        // Setting this before Close makes OnWindowAttemptClosing skip its cancel, so the window
        // really closes. It is reset only when Close fails, so every later Closing event also passes.
        ClosingFromCode = true;

        try
        {
            // Close raises Closing synchronously; the handler sees ClosingFromCode and leaves
            // Cancel unset.
            Window.Close();
        }
        catch (InvalidOperationException ex)
        {
            // The flags are reset so a later close can run the whole check again.
            _logger.LogDebug(ex, "Window close failed.");
            ClosingFromCode = false;
            TryingToClose = false;
            return false;
        }

        TryingToClose = false;
        return true;
    }

    /// <summary>
    /// The default always approves; OnWindowAttemptClosing reaches it with the default token
    /// through TryCloseAsync.
    /// </summary>
    public virtual Task<bool> CanCloseAsync(CancellationToken ct = default)
    {
        return Task.FromResult(true);
    }

    private bool _tryingToClose;

    public bool TryingToClose
    {
        get => _tryingToClose;
        set
        {
            if (_tryingToClose == value)
                return;
            _tryingToClose = value;
            NotifyOfPropertyChange(nameof(TryingToClose));
        }
    }

    private Window _window;
    private WindowStartupLocation _startupLocation = WindowStartupLocation.CenterOwner;

    protected Window Window
    {
        get => _window;
        private set
        {
            if (Equals(_window, value))
                return;
            _window = value;
            NotifyOfPropertyChange(nameof(Window));
        }
    }

    public virtual Task ShowDialogAsync()
    {
        var tcs = new TaskCompletionSource<bool>();

        // The completion source carries the end of the UI-thread work back to the caller, whatever
        // thread ShowDialogAsync was called from.
        global::Caliburn.Micro.Execute.OnUIThreadAsync(async () =>
        {
            var view = ViewLocator.LocateForModel(this, null, null);
            Window = EnsureDialogWindowForView(view);
            // Removed again in OnWindowClosed after it fires once.
            Window.Closed += OnWindowClosed;

            await Window.ShowDialogAsync();

            tcs.SetResult(true);
        });

        return tcs.Task;
    }

    private string _displayName;

    public string DisplayName
    {
        get => _displayName;
        set
        {
            if (string.Equals(_displayName, value, StringComparison.Ordinal))
                return;
            _displayName = value;
            NotifyOfPropertyChange(nameof(DisplayName));
        }
    }

    protected virtual void OnOpened()
    {
    }

    private void OnWindowClosed(object sender, EventArgs e)
    {
        Window.Closed -= OnWindowClosed;
        Closed?.Invoke(this, EventArgs.Empty);
    }

    private Window EnsureDialogWindowForView(object view)
    {
        // A located view that is itself a Window is used as is; otherwise a new DialogView3 is
        // created and bound to this view-model through DataContext.
        var window = view as Window ?? new DialogView3();

        window.Owner = Application.Current.MainWindow;
        // StartupLocation is read only here, so changing it after the window exists has no effect
        // on that window.
        window.WindowStartupLocation = StartupLocation;
        window.DataContext = this;

        window.Closing += OnWindowAttemptClosing;

        return window;
    }

    /// <summary>
    ///     Default handler for when the user wants to close the window. This will generally
    ///     try and shutdown and clean. It is recommended that inheritors execute their own code
    ///     when the window is trying to close, not when it has officially closed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual async void OnWindowAttemptClosing(object sender, CancelEventArgs e)
    {
        // Trace for the title-bar close: ClosingFromCode is false, so the close is cancelled.
        // TryingToClose is false, so TryCloseAsync runs. CanCloseAsync returns true, and after the
        // yield ClosingFromCode is set. Close then raises Closing again, this handler returns
        // early, and the window closes.
        _logger.LogDebug("Window attempt closing.");
        if (ClosingFromCode) return; // Don't invoke, because this should ALWAYS close.
        e.Cancel = true; // Tell the window to not close just yet.
        if (TryingToClose) return;
        await TryCloseAsync();
    }
}
