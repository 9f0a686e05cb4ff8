/*
 * Lets the user pick memory sources that a given memory reference can link to. The constructor
 * scans the reference's block scope for MemorySourceViewModel entries accepted by
 * reference.CanLinkTo, wraps each in a list item and fills Sources. The OK button starts disabled
 * and is enabled only while SelectedItem is non-null. ShowResultDialogAsync shows the dialog
 * modally, then returns null unless an accepting button closed it; otherwise it returns the
 * distinct blocks behind SelectedItems.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gemini.Framework.Dialogs;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.Views.Blocks;
using GarviZa.Properties;
using Caliburn.Micro;
using PropertyChangedBase = Caliburn.Micro.PropertyChangedBase;

namespace GarviZa.Modules.LogicEditor.Dialogs
{
    public class FindMemorySourceDialog : ResultDialog<List<MemorySource>>
    {
        /// <summary>
        /// Kept as a field so that selection changes can switch its CanClick flag.
        /// </summary>
        private readonly OkButton _okButton;
        private readonly IObservableCollection<MemorySourceListItemViewModel> _sources = new BindableCollection<MemorySourceListItemViewModel>();
        private MemorySourceListItemViewModel _selectedItem;
        private readonly List<MemorySourceViewModel> _selectedItems = new List<MemorySourceViewModel>();

        public OkButton OkButton => _okButton ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Dialogs.OkButton GarviZa.Modules.LogicEditor.Dialogs.FindMemorySourceDialog::OkButton()' is null.");
        public IObservableCollection<MemorySourceListItemViewModel> Sources => _sources ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Caliburn.Micro.IObservableCollection`1<GarviZa.Modules.LogicEditor.Dialogs.MemorySourceListItemViewModel> GarviZa.Modules.LogicEditor.Dialogs.FindMemorySourceDialog::Sources()' is null.");

        public MemorySourceListItemViewModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // Reassigning the same item returns early, so no button update and no change
                // notification are raised.
                if (Equals(_selectedItem, value)) return;
                _selectedItem = value;
                // The OK button state is updated before PropertyChanged fires, so listeners
                // already see a consistent button.
                OnSelectedItemChanged();
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(SelectedItem)));
            }
        }

        public List<MemorySourceViewModel> SelectedItems => _selectedItems ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.List`1<GarviZa.Modules.LogicEditor.Views.Blocks.MemorySourceViewModel> GarviZa.Modules.LogicEditor.Dialogs.FindMemorySourceDialog::SelectedItems()' is null.");

        private void OnSelectedItemChanged()
        {
            OkButton.CanClick = SelectedItem != null;
        }

        public FindMemorySourceDialog(MemoryReferenceViewModel reference)
        {
            if (reference == null) throw new ArgumentNullException(nameof(reference), "[NullGuard] reference is null.");

            // Starts unclickable because no item is selected yet; OnSelectedItemChanged enables it
            // once one is.
            _okButton = new OkButton { CanClick = false };
            BottomButtons.Add(_okButton);
            BottomButtons.Add(new CancelButton());
            DisplayName = Resources.FindMemorySource;
            // The query is deferred and runs inside AddRange. NodeFlair is "Local" when the
            // reference has no node or the source sits on the same node; otherwise it shows the
            // source's GlobalMemoryId.
            var sources =  reference.BlockScope
                .OfType<MemorySourceViewModel>()
                .Where(reference.CanLinkTo)
                .Select(m => new MemorySourceListItemViewModel
                {
                    MemoryName = m.MemoryName, Memory = m, Background = m.BackgroundColorBrush, Color = (int)m.Block.Color,
                    NodeFlair = reference.Node == null || m.Node == reference.Node ? "Local"
                        : m.GlobalMemoryId
                });
            Sources.AddRange(sources);
        }

        public override async Task<List<MemorySource>> ShowResultDialogAsync()
        {
            await this.ShowDialogAsync();
            // A null ClickedButton makes the comparison `null != true` true, so closing without a
            // button and clicking Cancel both yield null rather than an empty list.
            if (ClickedButton?.IsAccept != true) return null;
            // Distinct collapses entries that share a block, so each MemorySource appears once in
            // the result.
            return SelectedItems.Select(i=>i.Block).Distinct().ToList();
        }
    }
}
