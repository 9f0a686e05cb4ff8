/*
 * Root view model of the main menu, exposing its top-level items as a bindable collection.
 */
using Caliburn.Micro;
using NullGuard;

namespace Gemini.Modules.MainMenu.ViewModels
{
    public class MainMenuViewModel : PropertyChangedBase, IMainMenu
    {
        readonly IObservableCollection<MenuItemBase> _items = new BindableCollection<MenuItemBase>();

        public IObservableCollection<MenuItemBase> Items => _items;
    }
}
