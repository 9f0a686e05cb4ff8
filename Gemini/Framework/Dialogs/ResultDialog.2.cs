namespace Gemini.Framework.Dialogs;

/// <summary>
/// Base for dialogs that return a typed answer; null means no answer or cancelled.
/// </summary>
public abstract class ResultDialog<TResult> : DialogBase, IResultDialog<TResult>
{
	/// <summary>
	/// When dialog result is expected, this method will show the dialog to the user and return the given answer or null it not possible or cancelled.
	/// </summary>
	public abstract Task<TResult?> ShowResultDialogAsync();
}
