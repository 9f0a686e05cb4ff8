/*
 * A status bar whose displayed text can be read and replaced.
 */
namespace Gemini.Modules.StatusBar;

public interface IStatusBar
{
    string Text { get; set; }
}
