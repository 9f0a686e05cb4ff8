/*
 * Base class for settings categories: it keeps the settings manager it is given, exposes that
 * manager's current Settings, and subscribes in the constructor to the manager's
 * SettingsChangedFromOutside event, forwarding each raise to an overridable hook. Derived
 * categories override OnOpened, OnAccepting and the outside-change hook as needed; the base
 * versions do nothing.
 */
using Caliburn.Micro;
using Gemini.Framework.Localization;
using Protos.GarviZa;
using ELROLIA.Common.Util;
using Util;
using System.ComponentModel;
using System.Diagnostics;

namespace GarviZa.Modules.SettingsEditor;

public abstract class SettingsCategoryBase : PropertyChangedBase, ISettingsCategory
{
    private readonly ISettingsManager _settingsManager;

    /// <summary>
    /// The OnPropertyChanged form the categories call, raising PropertyChanged as NotifyOfPropertyChange does.
    /// </summary>
    protected void OnPropertyChanged(string propertyName) => NotifyOfPropertyChange(propertyName);

    public ISettingsManager SettingsManager
    {
        get => _settingsManager;
    }

    public Settings_DTO Settings => SettingsManager.Settings;

    /// <summary>
    /// Browsable(false) keeps IsVisible and IsNotifying out of property-grid style editors, so only
    /// a category's own settings appear there.
    /// </summary>
    [Browsable(false)]
    public bool IsVisible
    {
        get => _isVisible;
        set
        {
            // Returning early means PropertyChanged fires only on a real change, not on every
            // assignment.
            if (_isVisible == value) return;
            _isVisible = value;
            NotifyOfPropertyChange(nameof(IsVisible));
        }
    }

    [Browsable(false)]
    public override bool IsNotifying => base.IsNotifying;

    /// <summary>
    /// The localized name from the resource cache wins; only when it returns null is the runtime
    /// type name split into words instead.
    /// </summary>
    public string DisplayName => ResourceCache.Global.GetTypeDisplayName(this.GetType())
                                 ?? StringConversions.SplitWords(this.GetType().Name, true);

    private bool _isVisible = true;

    protected SettingsCategoryBase(ISettingsManager settingsManager)
    {
        _settingsManager = settingsManager;

        // Subscribing here ties the hook to this instance for its lifetime, so derived classes
        // need not wire the event themselves.
        SettingsManager.SettingsChangedFromOutside += OnSettingsChangedFromOutside;
    }

    private void OnSettingsChangedFromOutside(object? sender, EventArgs e)
    {
        OnSettingsChangedFromOutsideOverride();
    }

    protected virtual void OnSettingsChangedFromOutsideOverride() { }

    public virtual void OnOpened() {}

    /// <summary>
    /// The default accepts any change without work; overrides receive both snapshots to compare
    /// before the new settings are taken.
    /// </summary>
    public virtual Task OnAccepting(Settings_DTO oldSettings, Settings_DTO newSettings)
    {
        Debug.Assert(oldSettings != null);
        Debug.Assert(newSettings != null);
        return Task.CompletedTask;
    }
}
