/*
 * Cancel or Save choice for the settings dialog; Save is the default.
 */
using Gemini.Framework.Dialogs;

namespace GarviZa.Modules.SettingsEditor;

public enum SettingsDialogButtons
{
    Cancel,
    [DialogDefault]
    Save
}
