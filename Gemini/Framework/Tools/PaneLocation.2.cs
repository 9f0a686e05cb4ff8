/*
 * Pane sides a tool may prefer: left, right or bottom.
 */
namespace Gemini.Framework.Tools
{
    public enum PaneLocation
    {
        Left,
        Right,
        Bottom
    }
}
