/*
 * A layout item for tool panes, with a preferred location, width and height, a visibility flag,
 * and Show and Hide methods.
 */
using Gemini.Framework.Layout;

namespace Gemini.Framework.Tools;

public interface ITool : ILayoutItem
{
    PaneLocation PreferredLocation { get; }
    double PreferredWidth { get; }
    double PreferredHeight { get; }
    bool IsVisible { get; set; }
        
    void Show();
    void Hide();
}
