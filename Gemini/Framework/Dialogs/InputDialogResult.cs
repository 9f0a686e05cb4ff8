/*
 * Carries whether the input dialog was accepted, together with the text it held when it closed.
 */
using System.ComponentModel.DataAnnotations;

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
