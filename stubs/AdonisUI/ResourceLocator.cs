// Stand-in for AdonisUI's ResourceLocator: the URI of its light colour scheme and the swap of one colour scheme
// dictionary for another in a resource dictionary's merged dictionaries.
using System.Windows;

namespace AdonisUI;

public static class ResourceLocator
{
    private static Uri? _currentColorScheme;

    public static Uri LightColorScheme { get; } = new("pack://application:,,,/AdonisUI;component/ColorSchemes/Light.xaml");

    /// <summary>
    /// Without currentColorSchemeResourceUri, the scheme this method set last is the one replaced.
    /// </summary>
    public static void SetColorScheme(ResourceDictionary resourceDictionary, Uri colorSchemeResourceUri, Uri? currentColorSchemeResourceUri = null)
    {
        var current = currentColorSchemeResourceUri ?? _currentColorScheme;
        foreach (var old in resourceDictionary.MergedDictionaries.Where(d => current != null && d.Source == current).ToList())
            resourceDictionary.MergedDictionaries.Remove(old);

        resourceDictionary.MergedDictionaries.Add(new ResourceDictionary { Source = colorSchemeResourceUri });
        _currentColorScheme = colorSchemeResourceUri;
    }
}
