using NullGuard;
using System;

namespace GarviZa.Modules.Toolbox;

[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.Properties)]
public class IconInfo
{
    public string TextIcon { get; }
    public Uri ImageSourceDarkTheme { get; }
    public Uri ImageSourceLightTheme { get; }
    /// <summary>
    /// True only for instances built with the URI pair.
    /// </summary>
    public bool IsImage => ImageSourceDarkTheme != null;
    public bool IsMdl2 => !string.IsNullOrEmpty(TextIcon);

    public IconInfo(Uri dark, Uri light)
    {
        ImageSourceDarkTheme = dark;
        ImageSourceLightTheme = light;
    }
    public IconInfo(string textIcon) => TextIcon = textIcon;
}
