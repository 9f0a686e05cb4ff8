/*
 * Lists a project's three passwords, for opening, editing and uploading. Each is wrapped in a
 * PasswordViewModel that works directly on a Password object from the project's password
 * container. The dialog keeps no copy of those objects, so a set or cleared password changes the
 * container as soon as that entry's own action completes. Only the edit entry gets a Cleared
 * callback.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using GarviZa.Data;

namespace GarviZa.Modules.ProjectManager.Dialogs.PasswordManagerDialog;

public class ManagePasswordsDialog : DialogBase
{
    private readonly ProjectViewModel project;

    private readonly IObservableCollection<PasswordViewModel> passwords;

    public ProjectViewModel Project => project;

    public IObservableCollection<PasswordViewModel> Passwords => passwords;

    public ManagePasswordsDialog(IDialogManager dialogManager, ProjectViewModel project)
    {
        ArgumentNullException.ThrowIfNull(dialogManager);
        ArgumentNullException.ThrowIfNull(project);

        passwords = new BindableCollection<PasswordViewModel>();
        this.project = project;

        DisplayName = Properties.Resources.Passwords;
        BottomButtons.Add(new OkButton());
        BottomButtons.Add(new CancelButton());

        var passwordContainer = project.Project.PasswordContainer;
        Passwords.Add(new PasswordViewModel(dialogManager, passwordContainer.LoadProjectPassword)
        {
            PasswordName = Properties.Resources.Open,
            PasswordDescription = Properties.Resources.PasswordOpenDescription
        });

        Passwords.Add(new PasswordViewModel(dialogManager, passwordContainer.EditProjectPassword)
        {
            PasswordName = Properties.Resources.Edit,
            PasswordDescription = Properties.Resources.PasswordEditDescription,
            Cleared = OnEditPasswordCleared
        });

        Passwords.Add(new PasswordViewModel(dialogManager, passwordContainer.CompileAndDownload)
        {
            PasswordName = Properties.Resources.Upload,
            PasswordDescription = Properties.Resources.PasswordUploadDescription
        });
    }

    /// <summary>
    /// Clearing the edit password marks the project as no longer password-protected.
    /// ProjectSettingsDialog reads that flag to make its inspectors read-only and to skip saving.
    /// </summary>
    private async Task OnEditPasswordCleared()
    {
        Project.PasswordProtected = false;
    }
}
