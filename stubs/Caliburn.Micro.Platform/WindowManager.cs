// Stand-in for Caliburn.Micro's WPF window manager: shows a view model in a window (its view if that is a
// window, else a window holding the view), activates it, and asks it (IGuardClose) before the window closes.
using System.Windows;
using System.Windows.Data;

namespace Caliburn.Micro;

public interface IWindowManager
{
    Task ShowWindowAsync(object rootModel);
}

public class WindowManager : IWindowManager
{
    public async Task ShowWindowAsync(object rootModel)
    {
        var view = ViewLocator.LocateForModel(rootModel, null!, null!);
        var window = view as Window ?? new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
        ViewModelBinder.Bind(rootModel, view, null!);
        window.DataContext = rootModel;

        if (rootModel is IHaveDisplayName && BindingOperations.GetBinding(window, Window.TitleProperty) == null)
            window.SetBinding(Window.TitleProperty, nameof(IHaveDisplayName.DisplayName));

        if (rootModel is IActivate activate)
            await activate.ActivateAsync();

        if (rootModel is IGuardClose guard)
        {
            var closingChecked = false;
            window.Closing += async (_, e) =>
            {
                if (closingChecked || e.Cancel)
                    return;
                e.Cancel = true;
                if (!await guard.CanCloseAsync(CancellationToken.None))
                    return;
                closingChecked = true;
                window.Close();
            };
        }

        if (rootModel is IDeactivate deactivate)
            window.Closed += async (_, _) => await deactivate.DeactivateAsync(true);

        window.Show();
    }
}
