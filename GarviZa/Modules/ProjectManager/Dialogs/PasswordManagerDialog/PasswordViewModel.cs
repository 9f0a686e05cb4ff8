/*
 * Wraps one Password for display and editing, with a name and description that notify the view
 * when they change. SetPassword and ClearPassword both go through CheckPassword first, which asks
 * for the current password only when one is stored. After a change, IsSet is announced again
 * because it reads straight from the Password and has no setter of its own.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using GarviZa.Data;

namespace GarviZa.Modules.ProjectManager.Dialogs.PasswordManagerDialog;

public class PasswordViewModel : PropertyChangedBase
{
    private readonly IDialogManager _dialogManager;
    private readonly Password _password;
    private Func<Task>? _cleared;
    private string _passwordName;
    private string _passwordDescription;

    public bool IsSet => _password.IsSet;

    public Func<Task>? Cleared
    {
        get => _cleared;
        set
        {
            if (Equals(_cleared, value))
                return;

            _cleared = value;
            NotifyOfPropertyChange(() => Cleared);
        }
    }

    public string PasswordName
    {
        get => _passwordName;
        set
        {
            if (string.Equals(_passwordName, value, StringComparison.Ordinal))
                return;

            _passwordName = value;
            NotifyOfPropertyChange(() => PasswordName);
        }
    }

    public string PasswordDescription
    {
        get => _passwordDescription;
        set
        {
            if (string.Equals(_passwordDescription, value, StringComparison.Ordinal))
                return;

            _passwordDescription = value;
            NotifyOfPropertyChange(() => PasswordDescription);
        }
    }

    public PasswordViewModel(IDialogManager dialogManager, Password password)
    {
        ArgumentNullException.ThrowIfNull(dialogManager);
        ArgumentNullException.ThrowIfNull(password);

        this._dialogManager = dialogManager;
        this._password = password;
    }

    public async Task ClearPassword()
    {
        if (!await CheckPassword())
            return;

        _password.Clear();
        NotifyOfPropertyChange(() => IsSet);
        // The callback runs only after a successful clear here. SetPassword never invokes it, even
        // when blank input clears the password there.
        Cleared?.Invoke();
    }

    /// <summary>
    /// Guard for ClearPassword: there is nothing to clear unless a password is stored.
    /// </summary>
    public bool CanClearPassword() => IsSet;

    public async Task SetPassword()
    {
        if (!await CheckPassword())
            return;

        var dialog = new InputDialog { Message = Properties.Resources.EnterNewPassword };
        var result = await _dialogManager.ShowResultDialogAsync(dialog);
        if (!result.UserAccepted)
            return;

        // Blank or whitespace-only input removes the password instead of storing it; entering
        // three spaces, for example, leaves IsSet false.
        if (string.IsNullOrWhiteSpace(result.Result))
            _password.Clear();
        else _password.Set(result.Result);

        NotifyOfPropertyChange(() => IsSet);
    }

    /// <summary>
    /// Returns true without a prompt when no password is stored. Otherwise it returns false if the
    /// user cancels, or after an error message if the entered password does not match.
    /// </summary>
    private async Task<bool> CheckPassword()
    {
        if (IsSet)
        {
            PasswordDialog dialog = new() { Text = Properties.Resources.EnterCurrentPassword };
            var result = await _dialogManager.ShowResultDialogAsync(dialog);
            if (!result.UserAccepted)
                return false;

            var current = result.Password;
            if (!_password.Check(current))
            {
                await _dialogManager.ShowErrorMessage(Properties.Resources.WrongPasswordMessage);
                return false;
            }

            return true;
        }

        return true;
    }
}
