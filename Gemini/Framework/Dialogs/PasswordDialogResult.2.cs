/*
 * Immutable pair recording whether the user accepted the password dialog and the password entered.
 */
using NullGuard;

namespace Gemini.Framework.Dialogs;

public class PasswordDialogResult
{
	public bool UserAccepted { get; }
	public string Password { get; }

	public PasswordDialogResult(bool userAccepted, [DisallowNull] string password)
	{
		UserAccepted = userAccepted;
		Password = password;
	}
}
