/*
 * Backs a list inspector editor whose selection is derived from the edited value of type T rather
 * than stored. SelectedItem is found by matching item values against Value, and setting it writes
 * the item's value back. Items come from the constructor or are rebuilt by LoadNewItems through
 * the LoadItems factory. OnInspectorChanged re-evaluates each item's IsEnabled with
 * ItemEnabledPredicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class ListEditorViewModel<T> : SingleValueEditor<T>
	{
		private readonly IObservableCollection<ListEditorItem> _items;

		/// <summary>
		/// 새로고침시 호출할 아이템 생성 함수
		/// </summary>
		private Func<IEnumerable<ListEditorItem>> _loadItems;

		public Func<IEnumerable<ListEditorItem>> LoadItems
		{
			get => _loadItems;
			set
			{
				if (Equals(_loadItems, value))
					return;

				_loadItems = value;
				OnPropertyChanged(() => LoadItems);
			}
		}

		public IObservableCollection<ListEditorItem> Items => _items;

		/// <summary>
		/// 아이템 활성화 여부
		/// </summary> 
		private Func<T, bool> _itemEnabledPredicate;

		public Func<T, bool> ItemEnabledPredicate
		{
			get => _itemEnabledPredicate;
			set
			{
				if (Equals(_itemEnabledPredicate, value))
					return;

				_itemEnabledPredicate = value;
				OnPropertyChanged(() => ItemEnabledPredicate);
			}
		}

		/// <summary>
		/// 검색 기능 사용 여부
		/// </summary>
		private bool _canSearch;

		public bool CanSearch
		{
			get => _canSearch;
			set
			{
				if (_canSearch == value)
					return;

				_canSearch = value;
				OnPropertyChanged(() => CanSearch);
			}
		}

		public ListEditorItem SelectedItem
		{
			// Returns the first item whose Value equals the edited value, or null when none
			// matches, for example right after Items is cleared.
			get => Items.FirstOrDefault(i => i.Value?.Equals(Value) == true);
			set
			{
				if (Equals(SelectedItem, value))
					return;

				// A null item, or one with a null Value, leaves Value unchanged; the change
				// notification is still raised.
				if (value?.Value != null)
				{
					Value = (T)value.Value;
				}

				OnPropertyChanged(() => SelectedItem);
			}
		}

		public ListEditorViewModel(IEditable editable)
			: base(editable)
		{
			if (editable == null) throw new ArgumentNullException(nameof(editable));

			_items = new BindableCollection<ListEditorItem>();
			// Searching stays off unless the member carries an InspectorListEditorAttribute with
			// CanSearch set.
			CanSearch = editable.GetAttribute<InspectorListEditorAttribute>()?.CanSearch ?? false;
		}

		public ListEditorViewModel(IEditable editable, IEnumerable<ListEditorItem> items)
			: this(editable)
		{
			if (editable == null) throw new ArgumentNullException(nameof(editable));
			if (items == null) throw new ArgumentNullException(nameof(items));

			Items.AddRange(items);
		}

		public async Task SearchItems()
		{
			var message = "Test.";
			await IoC.Get<IDialogManager>().ShowInfoMessage(message, DefaultButtonType.OK, DefaultButtonType.Cancel);
		}

		public void LoadNewItems()
		{
			if (LoadItems == null)
				return;

			// Captured before Clear, because the derived SelectedItem can no longer be found once
			// the list is empty.
			var oldSelected = SelectedItem;
			Items.Clear();
			foreach (var item in LoadItems())
				Items.Add(item);

			// Item을 초기화하면서 SelectedItem도 함께 초기화됨. 이로인해 Attached된 대상에 InvalidOperationException이 발생됨.
			SelectedItem = Items.FirstOrDefault(f => f.Value == oldSelected?.Value);
			Refresh();
		}

		public override void OnInspectorChanged()
		{
			base.OnInspectorChanged();

			if (ItemEnabledPredicate == null)
				return;

			foreach (var item in Items)
			{
				if(item.Value == null)
					continue;

				// Item values must be castable to T, or the cast throws; items with a null Value
				// keep their current IsEnabled.
				item.IsEnabled = ItemEnabledPredicate((T)item.Value);
			}
		}
	}
}
