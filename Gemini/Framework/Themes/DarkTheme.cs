/*
 * Describes the dark theme: a localized display name, the lookup key "dark", and one pack URI to
 * its XAML dictionary, which Resources returns as a single-element sequence.
 */
using System;
using System.Collections.Generic;
using Gemini.Properties;

namespace Gemini.Framework.Themes
{
    public class DarkTheme : ITheme
    {
        public string DisplayName
        {
            get { return Gemini.Properties.Resources.Theme_Dark; }
        }

        public string Key
        {
            get { return "dark"; }
        }

        public IEnumerable<Uri> Resources
        {
            get { return new[] { ThemeResources }; }
        }

        public Uri ThemeResources
        {
            get { return new Uri("pack://application:,,,/Gemini;component/Resources/DarkTheme.xaml"); }
        }
    }
}
