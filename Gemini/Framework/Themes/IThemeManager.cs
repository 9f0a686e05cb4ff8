/*
 * Lists the available themes, looks one up by key, and switches the current theme by key or by
 * instance, with a CurrentThemeChanged event.
 */
using System;
using System.Collections.Generic;

namespace Gemini.Framework.Themes;

public interface IThemeManager
{
    event EventHandler CurrentThemeChanged;
    IReadOnlyCollection<ITheme> Themes { get; }

    void SetTheme(string themeKey);
    void SetTheme(ITheme newTheme);
    ITheme GetTheme(string key);
    ITheme CurrentTheme { get; }
}
