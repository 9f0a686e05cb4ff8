/*
 * Describes the light theme with key "light", a localized display name and a pack URI to its XAML
 * resource dictionary.
 */
using System;
using System.Collections.Generic;
using AdonisUI;
using Gemini.Properties;

namespace Gemini.Framework.Themes
{
    public class LightTheme : ITheme
    {
        public string DisplayName
        {
            get { return Gemini.Properties.Resources.Theme_Light; }
        }

        public string Key
        {
            get { return "light"; }
        }

        public IEnumerable<Uri> Resources
        {
            // Yields only ThemeResources; the AdonisUI colour scheme and AvalonDock dictionary
            // below are exposed as separate properties and are not part of this sequence.
            get { return new[] { ThemeResources }; }
        }

        public Uri ThemeResources
        {
            get { return new Uri("pack://application:,,,/Gemini;component/Resources/LightTheme.xaml"); }
        }

        public Uri AdonisTheme
        {
            get { return ResourceLocator.LightColorScheme; }
        }

        public Uri AvalonDockTheme
        {
            get { return new Uri("pack://application:,,,/Gemini;component/Resources/AvalonDockLightTheme.xaml"); }
        }
    }
}
