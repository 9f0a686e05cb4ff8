/*
 * Event data carrying the previous and the new theme. The constructor throws ArgumentNullException
 * if either is null, so handlers can read both without checks.
 */
using System;

namespace Gemini.Framework.Themes
{
    public class ThemeChangedEventArgs : EventArgs
    {
        public ThemeChangedEventArgs(ITheme oldTheme, ITheme newTheme)
        {
            if (oldTheme == null) throw new ArgumentNullException(nameof(oldTheme));
            if (newTheme == null) throw new ArgumentNullException(nameof(newTheme));

            OldTheme = oldTheme;
            NewTheme = newTheme;
        }

        public ITheme OldTheme { get; }

        public ITheme NewTheme { get; }
    }
}
