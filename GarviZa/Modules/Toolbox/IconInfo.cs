/*
 * Describes an icon either as a text glyph or as a pair of image URIs for the dark and light
 * themes. Each constructor fills only one of these forms, so IsImage and IsMdl2 tell which form an
 * instance holds.
 */
using NullGuard;
using System;

namespace GarviZa.Modules.Toolbox;

[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.Properties)]
public class IconInfo
{
    [AllowNull]
    public string TextIcon { get; }
    [AllowNull]
    public Uri ImageSourceDarkTheme { get; }
    [AllowNull]
    public Uri ImageSourceLightTheme { get; }
    public bool IsImage => ImageSourceDarkTheme != null;
    public bool IsMdl2 => !string.IsNullOrEmpty(TextIcon);

    public IconInfo(Uri dark, Uri light)
    {
        ImageSourceDarkTheme = dark;
        ImageSourceLightTheme = light;
    }
    public IconInfo(string textIcon) => TextIcon = textIcon;
}
