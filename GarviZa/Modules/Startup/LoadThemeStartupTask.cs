/*
 * Applies the saved theme at startup by looking up a theme under the lowercased name of the
 * settings' theme key. If no theme matches, it logs an error and writes the Dark key back into
 * settings. It then looks up again and sets the theme only when that lookup finds one.
 */
using System;
using System.Threading.Tasks;
using Gemini;
using Gemini.Framework;
using Gemini.Framework.Themes;
using Microsoft.Extensions.Logging;
using NullGuard;
using GarviZa.Modules.SettingsEditor;
using Protos.GarviZa;

namespace GarviZa.Modules.Startup;

[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.Properties)]
public class LoadThemeStartupTask : IStartupTask
{
    private readonly IThemeManager _themeManager;
    private readonly ISettingsManager _settingsManager;
    private readonly ILogger _logger;

    public LoadThemeStartupTask(IThemeManager themeManager, ISettingsManager settingsManager)
    {
        _logger = ELROLIA.Common.Framework.Logging.GetLogger<LoadThemeStartupTask>();
        _themeManager = themeManager;
        _settingsManager = settingsManager;
    }

    public Task OnStartup(string[] args, IProgress<string> progress)
    {
        var key = _settingsManager.Settings.General.ThemeKey;
        var theme = _themeManager.GetTheme(key.ToString().ToLowerInvariant());
        if (theme == null)
        {
            _logger.LogError("Loaded invalid theme key {GarviZaThemeKey} from settings. Resetting to default theme.", key);
            _settingsManager.Settings.General.ThemeKey = key = GarviZaThemeKey.Dark;
        }
        // This lookup also repeats when the first one succeeded; after a reset, it finds the theme
        // for the Dark key.
        theme = _themeManager.GetTheme(key.ToString().ToLowerInvariant());
        if (theme != null)
        {
            _themeManager.SetTheme(theme);
        }

        return Task.CompletedTask;
    }
}
