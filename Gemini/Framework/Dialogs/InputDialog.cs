/*
 * Asks the user for a text value that a caller-supplied predicate checks, and disables the accept
 * button while the input is invalid. Setting Input raises the validity notifications and refreshes
 * the accept button. Accepting sets UserAccepted and then closes the dialog. ShowResultDialogAsync
 * waits for the dialog to close and pairs that flag with the final input.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Gemini.Properties;

namespace Gemini.Framework.Dialogs
{
	public class InputDialog : ResultDialog<InputDialogResult>
	{
		private readonly Func<string, bool> _inputIsValid;

		private string _message;
		private string _invalidInputMessage;
		private string _input;
		private bool _userAccepted;

		public string Message
		{
			get => _message;
			[UsedImplicitly]
			set
			{
				if (string.Equals(_message, value, StringComparison.Ordinal))
					return;

				_message = value;
				OnPropertyChanged(() => Message);
			}
		}

		public string InvalidInputMessage
		{
			get => _invalidInputMessage;
			[UsedImplicitly]
			set
			{
				if (string.Equals(_invalidInputMessage, value, StringComparison.Ordinal))
					return;

				_invalidInputMessage = value;
				OnPropertyChanged(() => InvalidInputMessage);
			}
		}

		/// <summary>
		/// With no predicate, as after the parameterless constructor, every input counts as valid.
		/// </summary>
		public bool InputIsValid => _inputIsValid?.Invoke(Input) ?? true;

		public bool InputIsInvalid => !InputIsValid;

		public string Input
		{
			get => _input;
			[UsedImplicitly]
			set
			{
				if (string.Equals(_input, value, StringComparison.Ordinal))
					return;

				_input = value;
				// Validity is derived from Input, so both validity properties are announced with
				// it and the accept button's CanClick is recomputed.
				OnPropertyChanged(() => InputIsValid);
				OnPropertyChanged(() => InputIsInvalid);
				OnInputChanged();
				OnPropertyChanged(() => Input);
			}
		}

		public bool UserAccepted
		{
			get => _userAccepted;
			private set
			{
				if (_userAccepted == value)
					return;

				_userAccepted = value;
				OnPropertyChanged(() => UserAccepted);
			}
		}

		private DialogButtonBase AcceptButton { get; } = new DialogButtonBase
		{
			Text = Resources.Button_Accept,
			IsDefault = true,
		};

		private DialogButtonBase CancelButton { get; } = new DialogButtonBase
		{
			Text = Resources.Button_Cancel,
			IsCancel = true,
		};

		public InputDialog()
		{
			AcceptButton.Clicked += (sender, args) => OnAcceptClick();
			CancelButton.Clicked += (sender, args) => OnCancelClick();
			BottomButtons.Add(AcceptButton);
			BottomButtons.Add(CancelButton);
		}

		/// <summary>
		/// The predicate is stored before Input is set, so the first accept-button refresh already
		/// uses it rather than treating the input as valid.
		/// </summary>
		public InputDialog([NotNull] string message, [NotNull] string initialValue, [NotNull] Func<string, bool> inputIsValid, string invalidInputMessage = null) : this()
		{
			if (message == null) throw new ArgumentNullException("message");
			if (initialValue == null) throw new ArgumentNullException("initialValue");
			if (inputIsValid == null) throw new ArgumentNullException("inputIsValid");

			_inputIsValid = inputIsValid;
			Message = message;
			Input = initialValue;
			InvalidInputMessage = invalidInputMessage ?? Resources.Invalid;
		}

		private void OnInputChanged()
		{
			RefreshAcceptButton();
		}

		private void RefreshAcceptButton()
		{
			AcceptButton.CanClick = InputIsValid;
		}

		/// <summary>
		/// Returns without closing when the input is invalid, which leaves UserAccepted false.
		/// </summary>
		private async void OnAcceptClick()
		{
			if (!InputIsValid)
				return;

			UserAccepted = true;
			await TryCloseAsync();
		}

		/// <summary>
		/// Cancel closes without setting UserAccepted, so the result reports a rejected input.
		/// </summary>
		private async void OnCancelClick()
		{
			await TryCloseAsync();
		}

		public override async Task<InputDialogResult> ShowResultDialogAsync()
		{
			await ShowDialogAsync();

			// Input is returned even after a cancel, so callers must check UserAccepted.
			return new InputDialogResult(UserAccepted, Input);
		}
	}
}
