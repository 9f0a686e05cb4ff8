namespace GarviZa.Modules.StatusBar;

/// <summary>
/// When a tool implements this interface status bar will be able to show this info.
/// </summary>
public interface IHaveStatusBarData
{
    /// <summary>
    /// Text shown in the status bar.
    /// </summary>
    string Text { get; }

    bool SomethingActive { get; }
}
