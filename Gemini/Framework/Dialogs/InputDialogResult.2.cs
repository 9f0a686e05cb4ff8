/*
 * Immutable pair of whether the user accepted the input dialog and the text it held.
 */
namespace Gemini.Framework.Dialogs
{
	public class InputDialogResult
	{
		public bool UserAccepted { get; }
		public string Result { get; }

		public InputDialogResult(bool userAccepted, string result)
		{
			UserAccepted = userAccepted;
			Result = result;
		}
	}
}
