/*
 * Edits a value of type T by choosing from a bindable list of ListEditorItem entries that the
 * caller fills. The selection is not stored; SelectedItem is looked up from Value on each read,
 * and choosing an item writes that item's value back into Value. An optional predicate recomputes
 * each item's enabled flag whenever the inspector reports a change. A list-editor attribute
 * decides whether searching is offered, and searching is off when the attribute is absent.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using NullGuard;
using PropertyChanged;
using Util;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class ListEditorViewModel<T> : SingleValueEditor<T>
    {
        private readonly IObservableCollection<ListEditorItem> _items;
        private Func<T, bool> _itemEnabledPredicate;
        private bool _canSearch;

        public IObservableCollection<ListEditorItem> Items
        {
            get { return _items; }
        }

        public Func<T, bool> ItemEnabledPredicate
        {
            get { return _itemEnabledPredicate; }

            set
            {
                if (Equals(_itemEnabledPredicate, value))
                    return;

                _itemEnabledPredicate = value;
                OnPropertyChanged(nameof(ItemEnabledPredicate));
            }
        }

        public bool CanSearch
        {
            get { return _canSearch; }

            set
            {
                if (_canSearch == value)
                    return;

                _canSearch = value;
                OnPropertyChanged(nameof(CanSearch));
            }
        }

        /// <summary>
        /// DependsOn makes each change to Value also announce SelectedItem, because the getter
        /// derives it. Example: with items holding 1 and 2 and Value 2, the getter returns the
        /// second item; items whose Value is null never match.
        /// </summary>
        [DependsOn(nameof(Value))]
        public ListEditorItem SelectedItem
        {
            get { return Items.FirstOrDefault(i => i.Value?.Equals(Value) ?? false); }
            set
            {
                if (Equals(SelectedItem, value))
                    return;

                // Selecting null or an item without a value leaves Value as it was; a non-null
                // item value must be a T or the cast throws.
                if (value?.Value != null)
                    Value = (T)value.Value;

                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        public ListEditorViewModel(IEditable editable) : base(editable)
        {
            _items = new BindableCollection<ListEditorItem>();

            var attr = editable.GetAttribute<InspectorListEditorAttribute>();
            CanSearch = attr?.CanSearch ?? false;
        }

        public async Task SearchItems()
        {
            var dialogManager = IoC.Get<IDialogManager>();
            await dialogManager.ShowInfoMessage("Test.", DefaultButtonType.OK, DefaultButtonType.Cancel);
        }

        public override void OnInspectorChanged()
        {
            base.OnInspectorChanged();

            // Without a predicate, each item keeps its current enabled flag.
            if (ItemEnabledPredicate == null) 
                return;

            foreach (var item in Items)
            {
                if(item.Value != null)
                    item.IsEnabled = ItemEnabledPredicate((T)item.Value);
            }
        }
    }
}
