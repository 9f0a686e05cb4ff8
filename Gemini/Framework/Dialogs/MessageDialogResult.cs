/*
 * Wraps the clicked enum button of a message dialog; Result reads the enum value directly from
 * that button.
 */
using System;
using JetBrains.Annotations;

namespace Gemini.Framework.Dialogs
{
	public class MessageDialogResult<TEnum> where TEnum : struct, Enum
	{
		private readonly EnumButton<TEnum> _button;

		public EnumButton<TEnum> Button => _button;

		public TEnum Result => Button.Value;

		public MessageDialogResult([NotNull] EnumButton<TEnum> button)
		{
			if (button == null) throw new ArgumentNullException("button");
			_button = button;
		}
	}
}
