using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Protos.GarviZa;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Properties;

namespace GarviZa.Modules.LogicEditor.Dialogs
{
    /// <summary>
    /// Asks for the memory type and the memory names when a block's outputs are promoted to
    /// memories; one entry per enabled output, named from the block's memory name seed.
    /// </summary>
    public class PromoteOutputsToMemoriesDialog : DialogBase
    {
        private MemorySourceType _type = MemorySourceType.Local;

        public PromoteOutputsToMemoriesDialog(LogicBlockViewModel block)
        {
            ArgumentNullException.ThrowIfNull(block);

            DisplayName = Resources.PromoteOutputsToMemories;
            OutputList = block.EnabledOutputConnectors
                .Select(o => new PromotedOutputViewModel(o, block.MemoryNameSeed + o.DisplayName))
                .ToList();
            BottomButtons.Add(new OkButton());
            BottomButtons.Add(new CancelButton());
        }

        public List<PromotedOutputViewModel> OutputList { get; }

        /// <summary>
        /// The memory types a promotion can create.
        /// </summary>
        public IEnumerable<MemorySourceType> Types => new[]
        {
            MemorySourceType.Local, MemorySourceType.GlobalSafe, MemorySourceType.GlobalSafeUnlatched, MemorySourceType.GlobalNonSafe
        };

        public MemorySourceType Type
        {
            get => _type;
            set
            {
                if (_type == value) return;
                _type = value;
                NotifyOfPropertyChange(nameof(Type));
            }
        }
    }

    /// <summary>
    /// One output to promote and the name its memory gets.
    /// </summary>
    public class PromotedOutputViewModel : PropertyChangedBase
    {
        public PromotedOutputViewModel(OutputConnectorViewModel outputConnector, string memoryName)
        {
            OutputConnector = outputConnector;
            MemoryName = memoryName;
        }

        public OutputConnectorViewModel OutputConnector { get; }

        public string MemoryName { get; set; }
    }
}
