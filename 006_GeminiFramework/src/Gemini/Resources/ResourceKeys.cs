namespace Gemini.Resources;

public static class ResourceKeys
{
    /// <summary>
    /// Constants are copied into calling assemblies, so a renamed key needs those callers rebuilt.
    /// </summary>
    public const string SeparatorBrushKey = "SeparatorBrush";
    public const string ExpanderArrowBrushKey = "ExpanderArrowBrush";
}
