using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using GarviZa.Data;
using GarviZa.Modules.SettingsEditor;
using GarviZa.Properties;

namespace GarviZa.Modules;

/// <summary>
/// The app's own dialogs on IDialogManager: project files, passwords and device connection errors.
/// </summary>
public static class GarviZaDialogManagerExtensions
{
    private static readonly FileDialogFilter ProjectFileFilter = new(Resources.Project, "simple");

    public static Task<FileDialogResult> ShowLoadProjectDialog(this IDialogManager dialogManager)
    {
        return dialogManager.ShowLoadFileDialog(IoC.Get<ISettingsManager>().Settings.General.DefaultProjectFolder, "simple", ProjectFileFilter);
    }

    public static Task<FileDialogResult> ShowSaveProjectDialog(this IDialogManager dialogManager, string projectName)
    {
        return dialogManager.ShowSaveFileDialog(IoC.Get<ISettingsManager>().Settings.General.DefaultProjectFolder, projectName, "simple", ProjectFileFilter);
    }

    /// <summary>
    /// Asks for the password; true only when the user accepts and the password matches.
    /// </summary>
    public static async Task<bool> CheckPassword(this IDialogManager dialogManager, Password password, string message)
    {
        var result = await dialogManager.ShowResultDialogAsync(new PasswordDialog { Text = message });
        if (result.UserAccepted == false) return false;
        if (password.Check(result.Password ?? "")) return true;
        await dialogManager.ShowErrorMessage(Resources.WrongPasswordMessage);
        return false;
    }

    /// <summary>
    /// Yes/No question; true when Yes was clicked. Without waitForResult the box is only shown.
    /// </summary>
    public static async Task<bool> ShowMessageBoxAsync(this IDialogManager dialogManager, string message, bool waitForResult)
    {
        var dialog = dialogManager.ShowQuestion(message, DefaultButtonType.Yes, DefaultButtonType.No);
        return waitForResult && (await dialog).Result == DefaultButtonType.Yes;
    }

    /// <summary>
    /// With okIsYes the box also offers Cancel, so OK means "try again".
    /// </summary>
    public static Task<MessageDialogResult<DefaultButtonType>> ShowMonitorNotConnectedError(this IDialogManager dialogManager, bool okIsYes = false) =>
        okIsYes
            ? dialogManager.ShowErrorMessage(Resources.MonitorNotConnectedMessage, DefaultButtonType.OK, DefaultButtonType.Cancel)
            : dialogManager.ShowErrorMessage(Resources.MonitorNotConnectedMessage);

    public static Task ShowSimplifierNotConnectedError(this IDialogManager dialogManager) =>
        dialogManager.ShowErrorMessage(Resources.SimplifierNotConnectedMessage);
}
