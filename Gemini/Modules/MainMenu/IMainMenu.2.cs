/*
 * Exposes the observable collection of main-menu item view models.
 */
using Caliburn.Micro;
using Gemini.Modules.MainMenu.ViewModels;

namespace Gemini.Modules.MainMenu
{
    public interface IMainMenu
    {
        IObservableCollection<MenuItemBase> Items { get; }
    }
}
