using System;
using System.ComponentModel;
using System.Reflection;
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

public abstract class WindowBase : PropertyChangedBase, IWindow
{
    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private readonly ICommand _closeCommand;
    [NotNull] public ICommand CloseCommand => _closeCommand ?? throw new InvalidOperationException();

    protected WindowBase()
    {
        // The close command can always run. Whether the window closes is decided by CanCloseAsync.
        _closeCommand = new AsyncCommand(TryClose);
    }

    public virtual async Task<bool> TryClose()
    {
        if (await CanCloseAsync())
        {
            try
            {
                // Close throws InvalidOperationException if it is called while the window is
                // already closing, for example from inside Closing. That case is logged and still
                // reported as closed.
                // Close raises Closing; the flag tells that handler the close is already approved.
                _closeApproved = true;
                Window.Close();
            }
            catch (InvalidOperationException e)
            {
                Log.LogError(e, "");
            }
            finally
            {
                _closeApproved = false;
            }

            return true;
        }

        return false;
    }

    private WindowStartupLocation _startupLocation = WindowStartupLocation.CenterOwner;
    private bool _closeApproved;
    public event EventHandler Closed;
    /// <summary>
    /// The task is created once and completed once, so the instance supports one show and close
    /// cycle. A second close would make SetResult throw.
    /// </summary>
    private readonly TaskCompletionSource<bool> _tcs = new();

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

    /// <summary>
    /// Windows never have a bottom button row, unlike dialogs.
    /// </summary>
    public bool AnyButtons => false;

    public virtual Task WaitForWindowCloseAsync()
    {
        return _tcs.Task;
    }

    public virtual Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
    {
        return Task.FromResult(true);
    }

    private Window _window;

    public Window Window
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

    public void Show()
    {
        var view = ViewLocator.LocateForModel(this, null, null);
        Window = EnsureDialogWindowForView(view);
        Window.Closed += OnWindowClosed;

        Window.Loaded += OnWindowLoaded;

        Window.Show();
        OnWindowShow();
    }

    protected virtual void OnWindowLoaded(object sender, RoutedEventArgs e)
    {
    }

    protected virtual void OnWindowShow()
    {
    }

    private void OnWindowClosed(object sender, EventArgs e)
    {
        // The task completes before Closed is raised, so code awaiting WaitForWindowCloseAsync
        // resumes with the window already shut.
        _tcs.SetResult(true);
        Window.Closed -= OnWindowClosed;
        Window.Loaded -= OnWindowLoaded;
        Closed?.Invoke(this, EventArgs.Empty);
    }

    private Window EnsureDialogWindowForView(object view)
    {
        var window = view as Window ?? new DialogView3();

        window.Owner = Application.Current.MainWindow;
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
        // A close already approved (by TryClose or below) goes ahead without asking again.
        // Otherwise the close is cancelled while CanCloseAsync runs, and redone if it agrees.
        if (_closeApproved)
            return;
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
                Log.LogError(ex, "");
            }
            finally
            {
                _closeApproved = false;
            }
        }
    }
}
