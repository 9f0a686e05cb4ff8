/*
 * The three edges where a tool pane may prefer to sit: left, right and bottom.
 */
namespace Gemini.Framework.Tools;

public enum PaneLocation
{
    Left,
    Right,
    Bottom
}
