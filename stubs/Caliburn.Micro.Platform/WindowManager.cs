// Stand-in for Caliburn.Micro's WPF window manager: shows a view model whose view is a window (the main window),
// activates it, and asks it (IGuardClose) before the window closes.
using System.Windows;

namespace Caliburn.Micro;

public interface IWindowManager
{
    Task ShowWindowAsync(object rootModel);
}

public class WindowManager : IWindowManager
{
    public async Task ShowWindowAsync(object rootModel)
    {
        var window = (Window)ViewLocator.LocateForModel(rootModel, null!, null!);
        ViewModelBinder.Bind(rootModel, window, null!);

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
                // Close may not be called while Closing is being handled, so it runs on a later pass.
                await Task.Yield();
                closingChecked = true;
                window.Close();
            };
        }

        if (rootModel is IDeactivate deactivate)
            window.Closed += async (_, _) => await deactivate.DeactivateAsync(true);

        window.Show();
    }
}
