/*
 * A multi-select list box that wraps each bound item in an ElementItem, unless the item already is
 * one.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace GraphEditor.Controls
{
    public class ElementItemsControl : ListBox
    {
        public ElementItemsControl()
        {
            SelectionMode = SelectionMode.Multiple;
            ((INotifyCollectionChanged)Items).CollectionChanged += OnCollectionChanged;
        }

        private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Items without a generated container get null from ContainerFromItem and are skipped, so
        /// the result can hold fewer entries than Items.
        /// </summary>
        public IEnumerable<ElementItem> GetElementItems()
        {
            foreach (var item in Items)
            {
                var container = (ElementItem)ItemContainerGenerator.ContainerFromItem(item);
                if (container != null)
                    yield return container;
            }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ElementItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ElementItem;
        }
    }
}
