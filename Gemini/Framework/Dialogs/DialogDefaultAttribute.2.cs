using System;

namespace Gemini.Framework.Dialogs
{
	/// <summary>
	/// Marks an enum member as the default button of a message dialog.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class DialogDefaultAttribute : Attribute
	{
	}
}
