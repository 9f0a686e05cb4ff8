/*
 * Toolbox tool whose items are chosen by name and which reports its ActualWidth.
 */
using Caliburn.Micro;
using Gemini.Framework.Layout;
using Gemini.Framework.Tools;

namespace GarviZa.Modules.Toolbox;

public interface IToolbox : ITool, ILayoutItem
{
    void SetToolboxItems(string name);

    double ActualWidth { get; }
}
