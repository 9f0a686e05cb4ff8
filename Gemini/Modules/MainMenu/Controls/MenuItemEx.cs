/*
 * Menu item that builds its own child containers: a MenuItemSeparator view model becomes a
 * Separator, and any other item becomes another MenuItemEx, so the same rule holds at every
 * nesting level.
 */
using System.Windows;
using System.Windows.Controls;
using Gemini.Modules.MainMenu.ViewModels;

namespace Gemini.Modules.MainMenu.Controls
{
    public class MenuItemEx : MenuItem
    {
        object _currentItem;

        static MenuItemEx()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MenuItemEx), new FrameworkPropertyMetadata(typeof(MenuItemEx)));
        }

        /// <summary>
        /// Called for each item before GetContainerForItemOverride, so the item is stored here for
        /// that call to use.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            _currentItem = item;
            return base.IsItemItsOwnContainerOverride(item);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return GetContainer(this, _currentItem);
        }

        internal static DependencyObject GetContainer(FrameworkElement frameworkElement, object item)
        {
            if (item is MenuItemSeparator)
                return new Separator();

            return new MenuItemEx();
        }
    }
}
