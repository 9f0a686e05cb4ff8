/*
 * Marks an enum field whose generated button acts as the dialog's cancel button.
 */
using System;

namespace Gemini.Framework.Dialogs
{
	[AttributeUsage(AttributeTargets.Field)]
	public class DialogCancelAttribute : Attribute
	{		
	}
}
