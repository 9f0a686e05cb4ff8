/*
 * Finds the icon for a type. A non-empty text icon from the global resource cache is used first.
 * Otherwise it builds pack URIs to PNG files named after the type's short name under the
 * application's DefaultIcons resources.
 */
using Gemini.Framework.Localization;
using NullGuard;
using System;
using System.IO;
using System.Windows;
using Path = System.IO.Path;

namespace GarviZa.Modules.Toolbox;

[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.Properties)]
public class TypeIconLocator : ITypeIconLocator
{
    public IconInfo GetIconForType(Type type)
    {
        var text = ResourceCache.Global.GetStringIcon(type);
        if (!string.IsNullOrEmpty(text))
        {
            return new IconInfo(text);
        }

        var path = $"pack://application:,,,/GarviZa;component/Resources/DefaultIcons/Icon_{type.Name}_darktheme.png";
        var pathDark = $"pack://application:,,,/GarviZa;component/Resources/DefaultIcons/Icon_{type.Name}_lighttheme.png";

        // The URI ending in _darktheme fills the dark-theme slot, and the one ending in
        // _lighttheme fills the light-theme slot, whatever the local variable names suggest.
        return new IconInfo(new Uri(path), new Uri(pathDark));
    }
}
