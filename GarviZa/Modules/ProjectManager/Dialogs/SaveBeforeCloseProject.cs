/*
 * Save, don't save or cancel choice; Save is the default, Cancel cancels.
 */
using Gemini.Framework.Dialogs;

namespace GarviZa.Modules.ProjectManager.Dialogs;

public enum SaveBeforeCloseProject
{
    [DialogDefault]
    Save,
    NoSave,
    [DialogCancel]
    Cancel
}
