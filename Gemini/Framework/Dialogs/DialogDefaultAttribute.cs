/*
 * Marks an enum field whose generated button becomes the dialog's default button.
 */
using System;

namespace Gemini.Framework.Dialogs
{
	[AttributeUsage(AttributeTargets.Field)]
	public class DialogDefaultAttribute : Attribute
	{
	}
}
