/*
 * Holds the registered themes, finds them by key and applies one by loading each of its resource
 * URIs into the application's resources through AdonisUI, then records it as current and raises
 * CurrentThemeChanged. The string overload resolves the key and hands off to the theme overload.
 */
using System.Collections.Generic;

namespace Gemini.Framework.Themes
{
    using System;
    using System.Linq;
    using System.Windows;
    using AdonisUI;

    public class ThemeManager : IThemeManager
    {
        private readonly List<ITheme> _themes;

        public IReadOnlyCollection<ITheme> Themes
        {
            get { return _themes.AsReadOnly(); }
        }

        /// <summary>
        /// Assigning this directly neither loads resources nor raises CurrentThemeChanged; SetTheme
        /// does both.
        /// </summary>
        public ITheme CurrentTheme { get; set; }

        public ThemeManager(IEnumerable<ITheme> themes)
        {
            if (themes == null) throw new ArgumentNullException(nameof(themes));
            _themes = new List<ITheme>();
            _themes.AddRange(themes);
        }

        public ITheme GetTheme(string key)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            // Exact, case-sensitive match; returns the first theme with that key, or null when
            // none matches.
            return _themes.FirstOrDefault(t => t.Key == key);
        }

        public void SetTheme(string themeKey)
        {
            if (themeKey == null) throw new ArgumentNullException(nameof(themeKey));
            SetTheme(GetTheme(themeKey) ?? throw new ArgumentException("The key " + themeKey + " did not match a theme."));
        }

        public void SetTheme(ITheme newTheme)
        {
            if (newTheme == null) throw new ArgumentNullException(nameof(newTheme));
            // Reselecting the same instance does nothing: no resources reloaded, no event raised.
            if (newTheme == CurrentTheme) return;

            foreach (var themeResources in newTheme.Resources)
            {
                ResourceLocator.SetColorScheme(Application.Current.Resources, themeResources, null);
            }

            CurrentTheme = newTheme;

            OnCurrentThemeChanged();
        }

        protected virtual void OnCurrentThemeChanged()
        {
            CurrentThemeChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler CurrentThemeChanged;
    }

}
