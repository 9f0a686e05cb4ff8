/*
 * Read-only pair returned by PasswordDialog: the acceptance flag and the typed password.
 */
namespace Gemini.Framework.Dialogs;

public class PasswordDialogResult
{
	private readonly string _password;

	public bool UserAccepted { get; }

	public string Password => _password;

	public PasswordDialogResult(bool userAccepted, string password)
	{
		UserAccepted = userAccepted;
		_password = password;
	}
}
