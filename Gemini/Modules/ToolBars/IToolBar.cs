/*
 * A toolbar with a visibility flag and an observable collection of item view models.
 */
using Caliburn.Micro;
using Gemini.Modules.ToolBars.ViewModels;

namespace Gemini.Modules.ToolBars;

public interface IToolBar
{
    bool IsVisible { get; set; }
    IObservableCollection<ToolBarItemBase> Items { get; }
}
