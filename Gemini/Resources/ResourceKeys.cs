// In Gemini.Framework.Themes with the themes whose dictionaries use these keys: a namespace Gemini.Resources would hide
// the class Gemini.Properties.Resources from the code in Gemini.* that reads it as Resources.
namespace Gemini.Framework.Themes;

public static class ResourceKeys
{
    /// <summary>
    /// Constants are copied into calling assemblies, so a renamed key needs those callers rebuilt.
    /// </summary>
    public const string SeparatorBrushKey = "SeparatorBrush";
    public const string ExpanderArrowBrushKey = "ExpanderArrowBrush";
}
