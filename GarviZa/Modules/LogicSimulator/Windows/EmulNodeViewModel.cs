/*
 * Exposes one emulated node to the UI. It holds references into the shared emulator memory map and
 * lets a binding turn the node's run flag on and off.
 */
using System;
using System.ComponentModel;
using Caliburn.Micro;
using Util;
using Util.c2;
using JetBrains.Annotations;

namespace GarviZa.Modules.LogicSimulator.Windows
{
    public class EmulNodeViewModel : PropertyChangedBase
    {
        [NotNull] private readonly EmulMemoryMap _memmap;
        private EmulInfoNode _infoNode;
        private MemMapCPU1And2 _nodeMemmap;
        private MemoryStatistics _radioStats;

        public int NodeIndex { get; }

        /// <summary>
        /// nodeIndex counts from 1: nodes and mm are read at nodeIndex - 1, so node 1 uses slot 0,
        /// while run_node is indexed by NodeIndex itself.
        /// </summary>
        public EmulNodeViewModel(int nodeIndex, [NotNull] EmulMemoryMap memmap)
        {
            if (memmap == null) throw new ArgumentNullException(nameof(memmap));
            _memmap = memmap;
            NodeIndex = nodeIndex;
            _infoNode = memmap.nodes[nodeIndex - 1];
            _nodeMemmap = memmap.mm[nodeIndex - 1];
            _radioStats = _nodeMemmap.cpu1.memory_stats;
        }

        public bool IsEnabled
        {
            // Any nonzero run flag counts as enabled; the setter writes 1 or 0 and notifies only
            // on a real change.
            get { return _memmap.run_node[NodeIndex] != 0; }
            set
            {
                if (IsEnabled == value) 
                    return;
                _memmap.run_node[NodeIndex] = value ? 1u : 0;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsEnabled)));
            }
        }
    }
}
