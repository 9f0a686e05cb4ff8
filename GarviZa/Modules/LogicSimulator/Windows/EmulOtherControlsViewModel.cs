/*
 * Builds the list of per-node enable toggles for the emulator window from a single DLL wrapper's
 * memory map.
 */
using System;
using Caliburn.Micro;
using Util;
using Util.c2;
using JetBrains.Annotations;

namespace GarviZa.Modules.LogicSimulator.Windows
{
    public class EmulOtherControlsViewModel : PropertyChangedBase
    {
        [NotNull] private readonly EmulDllWrapper _emul;

        [NotNull] private readonly IObservableCollection<EmulNodeViewModel> _enableNodes = new BindableCollection<EmulNodeViewModel>();
        [NotNull] public IObservableCollection<EmulNodeViewModel> EnableNodes => _enableNodes;

        // ReSharper disable once SuggestBaseTypeForParameter
        public EmulOtherControlsViewModel([NotNull] EmulDllWrapper emul, int numNodes)
        {
            if (emul == null) throw new ArgumentNullException(nameof(emul));
            _emul = emul;
            // Node numbers run from 1 to numNodes inclusive, matching EmulNodeViewModel's 1-based
            // index; a numNodes of zero or less leaves the list empty.
            for (int i = 1; i <= numNodes; i++)
            {
                EnableNodes.Add(new EmulNodeViewModel(i, _emul.EmulMemoryMap));
            }
        }
    }


}
