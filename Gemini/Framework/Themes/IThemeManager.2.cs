/*
 * Lists the available themes and switches the current one by key or by instance, raising
 * CurrentThemeChanged. Looking up a theme by key, and reading the current theme, may return null.
 */
using System;
using System.Collections.Generic;
using elrolia.Util.Annotations;

namespace Gemini.Framework.Themes
{
    public interface IThemeManager
    {
        event EventHandler CurrentThemeChanged;

        [NotNull]
        IReadOnlyCollection<ITheme> Themes { get; }

        void SetTheme([NotNull] string themeKey);
        void SetTheme([NotNull] ITheme newTheme);

        [CanBeNull]
        ITheme GetTheme([NotNull] string key);

        [CanBeNull]
        ITheme CurrentTheme { get; }
    }
}
