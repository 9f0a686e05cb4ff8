using System;

namespace Gemini.Framework.Dialogs
{
	/// <summary>
	/// Marks an enum member as the cancel button of a message dialog.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class DialogCancelAttribute : Attribute
	{
	}
}
