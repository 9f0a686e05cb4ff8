/*
 * Chooses whether a toolbar item shows only its icon or its icon plus text.
 */
namespace Gemini.Framework.ToolBars;

public enum ToolBarItemDisplay
{
    IconOnly,
    IconAndText
}
