/*
 * Dark theme descriptor with key "dark" and a localized display name. Resources returns a single
 * resource dictionary Uri, which ThemeManager applies.
 */
using System;
using System.Collections.Generic;
using Gemini.Properties;

namespace Gemini.Framework.Themes
{
    public class DarkTheme : ITheme
    {
        public string DisplayName => Gemini.Properties.Resources.Theme_Dark;

        public string Key => "dark";

        public IEnumerable<Uri> Resources => new[] { ThemeResources };

        public Uri ThemeResources => new Uri("pack://application:,,,/Gemini;component/Resources/DarkTheme.xaml");
    }
}
