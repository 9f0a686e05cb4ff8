/*
 * Whether a toolbar item shows only its icon, or its icon and text.
 */
namespace Gemini.Framework.ToolBars
{
    public enum ToolBarItemDisplay
    {
        IconOnly,
        IconAndText
    }
}
