/*
 * Wraps the button that closed a dialog and maps it to a DefaultButtonType, giving None when the
 * button is not a DefaultButton.
 */
using System;

namespace Gemini.Framework.Dialogs
{
	public class DialogResult
	{
		private readonly DialogButtonBase _button;

		public DefaultButtonType DefaultButtonResult
		{
			get
			{
				if (Button is DefaultButton button)
					return button.DefaultButtonType;
				return DefaultButtonType.None;
			}
		}

		public DialogButtonBase Button => _button;

		public DialogResult(DialogButtonBase button)
		{
			if (button == null)
				throw new ArgumentNullException("button");

			_button = button;
		}
	}
}
