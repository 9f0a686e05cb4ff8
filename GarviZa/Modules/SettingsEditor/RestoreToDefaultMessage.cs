/*
 * Restore or Cancel choice; Cancel, not Restore, is marked as the default.
 */
using Gemini.Framework.Dialogs;

namespace GarviZa.Modules.SettingsEditor;

public enum RestoreToDefaultMessage
{
    Restore,
    [DialogDefault]
    Cancel
}
