/*
 * Delegate for handlers that receive ThemeChangedEventArgs from a sender.
 */
namespace Gemini.Framework.Themes
{
    public delegate void ThemeChangedEventHandler(object sender, ThemeChangedEventArgs e);
}
