/*
 * Immutable value holding a signal's known flag, high flag and integer.
 */
using GarviZa.Data;

namespace GarviZa.Modules.LogicEditor.ViewModels
{
    public readonly record struct OnlineModeSignalState(bool Known, bool High, int IntValue);
}
