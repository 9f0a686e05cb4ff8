/*
 * Shows 16 numbered memory slots of a node, with odd numbers on the left and even numbers on the
 * right. Each slot is labelled with the name and background brush of the global memory source that
 * uses its number. The constructor creates the slots, subscribes to the node's LogicChanged event
 * and fills them once. Every later logic change repeats that fill.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Util;
using JetBrains.Annotations;
using GarviZa.Data.Logic;
using GarviZa.Modules.LogicEditor.Views.Blocks;
using Caliburn.Micro;
using System;
using System.Windows.Media;
using Microsoft.Extensions.Logging;

namespace GarviZa.Modules.ProjectManager.NodeParts.NodeMemories
{
    public class NodeMemoriesViewModel : PropertyChangedBase
    {
        private static readonly Microsoft.Extensions.Logging.ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly NodeViewModel _node;

        public IObservableCollection<NodeMemoryViewModel> MemoriesLeft { get; }

        public IObservableCollection<NodeMemoryViewModel> MemoriesRight { get; }

        public NodeMemoriesViewModel([NotNull] NodeViewModel node)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));

            MemoriesLeft = new BindableCollection<NodeMemoryViewModel>();
            MemoriesRight = new BindableCollection<NodeMemoryViewModel>();

            _node = node;

            InitMemories();

            _node.Node.LogicContainer.LogicChanged += LogicContainerOnLogicChanged;
            RefreshMemories();

        }

        private void InitMemories()
        {
            for (int i = 1; i <= 16; i++)
            {
                if (i % 2 == 0)
                    MemoriesRight.Add(new NodeMemoryViewModel(i));
                else
                    MemoriesLeft.Add(new NodeMemoryViewModel(i));
            }
        }

        private void LogicContainerOnLogicChanged(object sender, EventArgs e)
        {
            RefreshMemories();
        }

        private void RefreshMemories()
        {
            // Only memory sources marked global are considered, taken from the node's block view
            // models.
            var memorySources = _node.BlockViewModels
                .OfType<MemorySourceViewModel>()
                .Where(m => m.IsGlobal)
                .ToList();

            foreach (var memory in MemoriesLeft.Concat(MemoriesRight))
            {
                // The first source with a matching MemoryNumber wins if several share one. A slot
                // with no match gets a null name and a light grey brush (0xDD for each channel).
                var memorySource = memorySources.FirstOrDefault(m => m.Block.MemoryNumber == memory.Number);
                memory.MemoryName = memorySource?.MemoryName;
                memory.BackgroundBrush = memorySource?.BackgroundColorBrush ?? new SolidColorBrush(Color.FromRgb(0xDD, 0xDD, 0xDD));
            }
        }
    }

    public class NodeMemoryViewModel : PropertyChangedBase
    {
        private string _memoryName;
        private Brush _backgroundBrush;

        public int Number { get; }

        public string MemoryName
        {
            get => _memoryName;
            set
            {
                // An ordinal comparison keeps an unchanged name from raising a notification on
                // every refresh.
                if (string.Equals(_memoryName, value, StringComparison.Ordinal)) return;
                _memoryName = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(MemoryName)));
            }
        }

        public Brush BackgroundBrush
        {
            get => _backgroundBrush;
            set
            {
                if (Equals(_backgroundBrush, value)) return;
                _backgroundBrush = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(BackgroundBrush)));
            }
        }

        public NodeMemoryViewModel(int number)
        {
            Number = number;
        }
    }
}
