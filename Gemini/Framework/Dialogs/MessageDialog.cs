/*
 * Shows a message with enum-valued buttons and reports which value was chosen. The parameterless
 * constructor creates one button for every value of the enum and uses the enum type's display name
 * as the message. If the dialog closes without a click, the result falls back to the button marked
 * as cancel.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Gemini.Framework.Localization;

namespace Gemini.Framework.Dialogs
{
	public class MessageDialog<TEnum> : ResultDialog<MessageDialogResult<TEnum>> where TEnum : struct, Enum
	{
		private string _message;
		private MessageDialogType _type;

		public string Message
		{
			get => _message;
			set
			{
				if (string.Equals(_message, value, StringComparison.Ordinal))
					return;

				_message = value;
				OnPropertyChanged(() => Message);
			}
		}

		public MessageDialogType Type
		{
			get => _type;
			set
			{
				if (_type == value)
					return;

				_type = value;
				OnPropertyChanged(() => Type);
			}
		}

		public MessageDialog()
		{
			var enumType = typeof (TEnum);
			Message = ResourceCache.Global.GetTypeDisplayName(enumType);
			// Button order follows the order returned by Enum.GetValues.
			foreach (var buttonContents in Enum.GetValues(enumType).Cast<TEnum>())
			{
				BottomButtons.Add(new EnumButton<TEnum>(buttonContents));
			}
		}

		public MessageDialog([NotNull] params TEnum[] buttons)
		{
			if (buttons == null) throw new ArgumentNullException("buttons");
			// An empty list is rejected, since the result must come from a clicked or cancel
			// button.
			if (!buttons.Any()) throw new ArgumentException("Must have at least one button.");

			GenerateButtons(buttons);
		}

		public override async Task<MessageDialogResult<TEnum>> ShowResultDialogAsync()
		{
			await ShowDialogAsync();
			// Single throws unless exactly one button carries the cancel role, for example when
			// the enum has none.
			if (ClickedButton == null)
				ClickedButton = BottomButtons.Single(b => b.IsCancel);

			// ReSharper disable once PossibleInvalidCastException
			return new MessageDialogResult<TEnum>((EnumButton<TEnum>) ClickedButton);
		}
	}
}
