/*
 * Defines a settings category whose visibility follows the application's debug mode. It starts
 * hidden and becomes visible or hidden again each time the app raises InDebugModeChanged.
 */
using System;
using Gemini;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Modules.ToolBars;
using Gemini.Modules.UndoRedo;

namespace GarviZa.Modules.SettingsEditor.Categories
{
    public class DebugCategory : SettingsCategoryBase
    {
        public DebugCategory(ISettingsManager settingsManager, IApp app) : base(settingsManager)
        {
            // The base constructor has already received settingsManager by the time this check
            // runs.
            if (settingsManager == null) throw new ArgumentNullException(nameof(settingsManager));
            if (app == null) throw new ArgumentNullException(nameof(app));
            // It starts hidden whatever InDebugMode is now, so it stays hidden until the next
            // change event.
            this.IsVisible = false;
            // ReSharper disable once ConvertClosureToMethodGroup
            app.InDebugModeChanged += (sender, args) => IsVisible = app.InDebugMode;
        }
    }
}
