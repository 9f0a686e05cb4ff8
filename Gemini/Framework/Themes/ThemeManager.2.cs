/*
 * Holds the available themes and tracks the current one. SetTheme(string) looks a theme up by key
 * and passes it to SetTheme(ITheme). That overload applies each of the theme's resource Uris
 * through AdonisUI, then records the theme and raises CurrentThemeChanged.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Gemini;

namespace Gemini.Framework.Themes
{
    public class ThemeManager : IThemeManager
    {
        readonly List<ITheme> _themes;

        public ThemeManager(IEnumerable<ITheme> themes)
        {
            if (themes == null) throw new ArgumentNullException(nameof(themes));

            // Copies the sequence, so later changes to the caller's collection don't affect the
            // manager.
            this._themes = new List<ITheme>();
            this._themes.AddRange(themes);
        }

        public IReadOnlyCollection<ITheme> Themes => _themes.AsReadOnly();

        /// <summary>
        /// Assigning this directly neither applies resources nor raises the event, while SetTheme
        /// does both.
        /// </summary>
        public ITheme CurrentTheme { get; set; }

        public event EventHandler CurrentThemeChanged;

        public ITheme GetTheme(string key)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));

            // Case-sensitive match that returns the first theme with the key, or null when none
            // matches.
            return _themes.FirstOrDefault(t => t.Key == key);
        }

        public void SetTheme(string themeKey)
        {
            if (themeKey == null) throw new ArgumentNullException(nameof(themeKey));

            var newTheme = GetTheme(themeKey);

            // An unknown key such as "blue" throws here instead of passing null on.
            if (newTheme == null)
                throw new ArgumentException($"The key {themeKey} did not match a theme.");

            SetTheme(newTheme);
        }

        public void SetTheme(ITheme newTheme)
        {
            if (newTheme == null) throw new ArgumentNullException(nameof(newTheme));

            // Reference comparison, so re-selecting the current theme does nothing and raises no
            // event.
            if (newTheme == CurrentTheme) return;

            foreach (var res in newTheme.Resources)
            {
                // Needs a running WPF Application, since Application.Current supplies the
                // dictionary being changed.
                AdonisUI.ResourceLocator.SetColorScheme(System.Windows.Application.Current.Resources, res);
            }
            
            CurrentTheme = newTheme;
            OnCurrentThemeChanged();
        }

        protected virtual void OnCurrentThemeChanged()
        {
            CurrentThemeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
