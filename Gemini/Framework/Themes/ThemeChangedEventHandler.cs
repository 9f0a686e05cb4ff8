/*
 * Delegate type for handlers that receive a sender and ThemeChangedEventArgs.
 */
namespace Gemini.Framework.Themes;

public delegate void ThemeChangedEventHandler(object sender, ThemeChangedEventArgs e);
