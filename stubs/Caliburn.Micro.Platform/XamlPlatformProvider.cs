// Stand-in for Caliburn.Micro's WPF platform provider: runs Execute.OnUIThread* on the application's dispatcher,
// runs the view hooks when a view loads, and closes a screen's window when the screen closes.
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro;

internal class XamlPlatformProvider : IPlatformProvider
{
    private static Dispatcher Dispatcher => Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;

    public bool InDesignMode => false;

    public bool PropertyChangeNotificationsOnUIThread => true;

    public void BeginOnUIThread(Action action) => Dispatcher.BeginInvoke(action);

    public Task OnUIThreadAsync(Func<Task> action) =>
        Dispatcher.CheckAccess() ? action() : Dispatcher.InvokeAsync(action).Task.Unwrap();

    public void OnUIThread(Action action)
    {
        if (Dispatcher.CheckAccess())
            action();
        else
            Dispatcher.Invoke(action);
    }

    public object GetFirstNonGeneratedView(object view) => view;

    public void ExecuteOnFirstLoad(object view, Action<object> handler)
    {
        if (view is not FrameworkElement element || element.IsLoaded)
        {
            handler(view);
            return;
        }

        RoutedEventHandler? loaded = null;
        loaded = (_, _) =>
        {
            element.Loaded -= loaded;
            handler(view);
        };
        element.Loaded += loaded;
    }

    public void ExecuteOnLayoutUpdated(object view, Action<object> handler)
    {
        if (view is not FrameworkElement element)
        {
            handler(view);
            return;
        }

        EventHandler? updated = null;
        updated = (_, _) =>
        {
            element.LayoutUpdated -= updated;
            handler(view);
        };
        element.LayoutUpdated += updated;
    }

    public Func<CancellationToken, Task> GetViewCloseAction(object viewModel, ICollection<object> views, bool? dialogResult)
    {
        // Only a view that is itself a window is closed: a screen hosted inside another view leaves it open.
        return _ =>
        {
            foreach (var window in views.OfType<Window>())
                window.Close();
            return Task.CompletedTask;
        };
    }
}
