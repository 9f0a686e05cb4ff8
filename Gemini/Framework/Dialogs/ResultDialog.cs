/*
 * Base for dialogs shown through a method that returns a typed result, as PasswordDialog does.
 */
using System.Threading.Tasks;

namespace Gemini.Framework.Dialogs;

public abstract class ResultDialog<TResult> : DialogBase, IResultDialog<TResult>
{
	public abstract Task<TResult> ShowResultDialogAsync();
}
