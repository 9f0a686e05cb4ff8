/*
 * Lets block view models expose their input or output pin view models as enumerables.
 */
using System.Collections.Generic;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public interface IInputBlockViewModel
{
    IEnumerable<InputPinViewModel> PinViewModels { get; }
}

public interface IOutputBlockViewModel
{
    IEnumerable<OutputPinViewModel> PinViewModels { get; }
}
