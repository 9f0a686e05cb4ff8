/*
 * Carries the theme being replaced and the theme replacing it for a theme-change notification;
 * both are fixed at construction.
 */
using System;

namespace Gemini.Framework.Themes
{
    public class ThemeChangedEventArgs : EventArgs
    {
        private readonly ITheme oldTheme;
        private readonly ITheme newTheme;

        public ITheme OldTheme
        {
            get { return oldTheme; }
        }

        public ITheme NewTheme
        {
            get { return newTheme; }
        }

        /// <summary>
        /// Both themes are required; a null for either throws ArgumentNullException before any
        /// field is assigned.
        /// </summary>
        public ThemeChangedEventArgs(ITheme oldTheme, ITheme newTheme)
        {
            if (oldTheme == null) throw new ArgumentNullException(nameof(oldTheme));
            if (newTheme == null) throw new ArgumentNullException(nameof(newTheme));
            this.oldTheme = oldTheme;
            this.newTheme = newTheme;
        }
    }
}
