/*
 * Base of all menu view models; each one holds its submenu items in a bindable Children
 * collection.
 */
using Caliburn.Micro;
using NullGuard;

namespace Gemini.Modules.MainMenu.ViewModels
{
    public class MenuItemBase : PropertyChangedBase
    {
        readonly IObservableCollection<MenuItemBase> _children = new BindableCollection<MenuItemBase>();

        public IObservableCollection<MenuItemBase> Children => _children;
    }
}
