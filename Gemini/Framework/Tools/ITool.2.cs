/*
 * A layout item with a preferred pane location, width and height, a visibility flag and a Show
 * method.
 */
using Gemini.Framework.Layout;

namespace Gemini.Framework.Tools
{
    public interface ITool : ILayoutItem
    {
        PaneLocation PreferredLocation { get; }
        double PreferredWidth { get; }
        double PreferredHeight { get; }
        bool IsVisible { get; set; }

        void Show();
    }
}
