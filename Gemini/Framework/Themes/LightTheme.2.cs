/*
 * Light theme descriptor with key "light" and a localized name. Resources yields only the
 * LightTheme.xaml Uri, while the AdonisUI light color scheme and an AvalonDock theme dictionary
 * are exposed as separate properties.
 */
using System;
using System.Collections.Generic;
using Gemini.Properties;

namespace Gemini.Framework.Themes
{
    public class LightTheme : ITheme
    {
        public string DisplayName => Gemini.Properties.Resources.Theme_Light;

        public string Key => "light";

        public IEnumerable<Uri> Resources => new[] { ThemeResources };

        public Uri ThemeResources => new Uri("pack://application:,,,/Gemini;component/Resources/LightTheme.xaml");
    
        public Uri AdonisTheme => AdonisUI.ResourceLocator.LightColorScheme;

        public Uri AvalonDockTheme => new Uri("pack://application:,,,/Gemini;component/Resources/AvalonDockLightTheme.xaml");
    }
}
