using Gemini.Framework.Dialogs;

namespace GarviZa.Modules.SettingsEditor;

/// <summary>
/// The settings dialog that File → Settings shows (ShowSettingsDialogCommand).
/// </summary>
public interface ISettingsDialog : IDialog
{
}
