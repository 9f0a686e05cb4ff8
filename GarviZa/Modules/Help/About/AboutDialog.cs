/*
 * Supplies the About dialog with read-only strings and a single OK button. The release channel and
 * version come from app info, the runtime version from the environment, and the user and app
 * identifiers from app state. The identifier properties read state on each access.
 */
using System;
using Gemini.Framework.Dialogs;
using Microsoft.Extensions.Logging;
using GarviZa.Modules.AppState;

namespace GarviZa.Modules.Help.About;

public class AboutDialog : DialogBase
{
    private readonly ILogger<AboutDialog> _logger;
    private readonly IAppInfo _appInfo;
    private readonly IAppState _appState;
    private readonly string _copyright = "Copyright Example Systems AB 2026";

    public string ReleaseChanel => _appInfo.ReleaseChannel.ToString();

    /// <summary>
    /// The "(64-bit)" text is fixed, and the result ends with a trailing space.
    /// </summary>
    public string Version => "version " + _appInfo.Version + " (64-bit) ";

    public string DotnetVersion => ".NET version " + System.Environment.Version;

    public string Copyright => _copyright;

    /// <summary>
    /// A null ActivationInfo makes this getter throw NullReferenceException.
    /// </summary>
    public string UserGuid => _appState.State.ActivationInfo.UserGuid;

    public string AppGuid => _appState.State.AppGuid;

    public AboutDialog(
        ILogger<AboutDialog> logger,
        IAppInfo appInfo,
        IAppState appState)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _appInfo = appInfo ?? throw new ArgumentNullException(nameof(appInfo));
        _appState = appState ?? throw new ArgumentNullException(nameof(appState));

        BottomButtons.Add(new OkButton());
    }
}
