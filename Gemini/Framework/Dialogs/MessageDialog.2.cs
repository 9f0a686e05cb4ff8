/*
 * View model of a modal message box whose buttons come from the members of an enum type. The
 * parameterless constructor creates one EnumButton per enum value and uses the enum type's display
 * name as the message. The other constructor takes an explicit, non-empty list of buttons.
 * ShowResultDialogAsync waits for the dialog to close and wraps the clicked button in a
 * MessageDialogResult.
 */
using Gemini.Framework.Localization;
using Caliburn.Micro;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Gemini.Framework.Dialogs
{
	/// <summary>
	/// A message dialog.
	/// </summary>
	/// <typeparam name="TEnum">The type of task dialog button enum</typeparam>
	public class MessageDialog<TEnum> : ResultDialog<MessageDialogResult<TEnum>>
		where TEnum : struct, Enum
	{
		private string? _message;

		/// <summary>
		/// The main task dialog message string.
		/// </summary>
		public string? Message
		{
			get => _message;
			set
			{
				if (Equals(_message, value))
					return;

				_message = value;
				OnPropertyChanged(nameof(Message));
			}
		}

		/// <summary>
		/// The task dialog icon type.
		/// </summary>
		public MessageDialogType Type
		{
			get => _type;
			set
			{
				if (_type == value)
					return;

				_type = value;
				OnPropertyChanged(nameof(Type));
			}
		}

		private MessageDialogType _type = MessageDialogType.None;

		public MessageDialog()
		{
			var enumType = typeof(TEnum);

			Message = ResourceCache.Global.GetTypeDisplayName(enumType);

			// Enum.GetValues orders the values by their underlying numeric value, and that order
			// becomes the button order.
			var buttonValues = Enum.GetValues(enumType);

			foreach (var button in buttonValues.Cast<TEnum>())
			{
				BottomButtons.Add(new EnumButton<TEnum>(button));
			}
		}

		public MessageDialog(params TEnum[] buttons)
		{
			if (buttons == null)
				throw new ArgumentNullException(nameof(buttons), "[NullGuard] buttons is null.");

			_type = MessageDialogType.None;
			if (!buttons.Any())
				throw new ArgumentException("Must have at least one button.");

			GenerateButtons(buttons);
		}

		public override async Task<MessageDialogResult<TEnum>> ShowResultDialogAsync()
		{
			await ShowDialogAsync();
			// When the dialog closes without a button click, the result falls back to the cancel
			// button; Single throws unless exactly one button is marked IsCancel.
			ClickedButton ??= BottomButtons.Single(b => b.IsCancel);

			var result = new MessageDialogResult<TEnum>((EnumButton<TEnum>) ClickedButton);
			return result ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task`1<Gemini.Framework.Dialogs.MessageDialogResult`1<TEnum>> Gemini.Framework.Dialogs.MessageDialog`1::ShowResultDialogAsync()' is null.");
		}
	}
}
