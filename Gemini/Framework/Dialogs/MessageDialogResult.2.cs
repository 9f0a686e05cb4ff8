using System;

namespace Gemini.Framework.Dialogs
{
	/// <summary>
	/// The result of a task dialog prompt.
	/// </summary>
	/// <typeparam name="TEnum">The type of task dialog button enum</typeparam>
	public class MessageDialogResult<TEnum>
		where TEnum: struct, Enum
	{
		public EnumButton<TEnum> Button { get => _button ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Dialogs.EnumButton`1<TEnum> Gemini.Framework.Dialogs.MessageDialogResult`1::Button()' is null."); }

		/// <summary>
		/// The enum member of the button that closed the dialog.
		/// </summary>
		public TEnum Result => Button.Value;

		/// <summary>
		/// Creates a new task dialog result.
		/// </summary>
		/// <param name="button">The button.</param>
		public MessageDialogResult(EnumButton<TEnum> button) => 
			_button = button ?? 
				  throw new ArgumentNullException(nameof(button), 
					  "[NullGuard] button is null.");

        private readonly EnumButton<TEnum>? _button;

    }
}
