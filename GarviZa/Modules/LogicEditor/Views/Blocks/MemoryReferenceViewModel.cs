using System.Linq;
using System.Threading.Tasks;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.Dialogs;
using GarviZa.Modules.LogicEditor.ViewModels;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// View model for a block that reads a memory block, found by its memory guid on the same node
    /// or, for a global memory, on another node.
    /// </summary>
    public class MemoryReferenceViewModel : LogicBlockViewModel<MemoryReference>
    {
        private MemorySourceViewModel? _source;

        public MemoryReferenceViewModel(MemoryReference block)
            : base(block)
        {
            block.SourceMemoryGuidChanged += (sender, args) => RefreshSource();
        }

        public System.Guid SourceMemoryGuid => Block.SourceMemoryGuid;

        /// <summary>
        /// The memory block view model this reference reads; null until RefreshSource finds it.
        /// </summary>
        public MemorySourceViewModel? Source
        {
            get => _source;
            private set
            {
                if (Equals(_source, value)) return;
                _source = value;
                NotifyOfPropertyChange(nameof(Source));
            }
        }

        public void RefreshSource()
        {
            Source = BlockScope.OfType<MemorySourceViewModel>()
                .FirstOrDefault(m => m.Block.MemoryGuid == Block.SourceMemoryGuid);
        }

        /// <summary>
        /// A memory on this reference's own node can always be read; one on another node only when
        /// it is global.
        /// </summary>
        public bool CanLinkTo(MemorySourceViewModel memory)
        {
            return memory.Node == Node || memory.IsGlobal;
        }

        /// <summary>
        /// A reference placed in the graph asks which memory it reads.
        /// </summary>
        public override async Task OnDrop()
        {
            var sources = await new FindMemorySourceDialog(this).ShowResultDialogAsync();
            var source = sources?.FirstOrDefault();
            if (source != null)
                Block.SourceMemoryGuid = source.MemoryGuid;
        }
    }
}
