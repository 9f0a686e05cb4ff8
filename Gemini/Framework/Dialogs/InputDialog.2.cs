/*
 * View model of a modal text prompt with Accept and Cancel buttons and an optional validator. Each
 * change to Input re-runs the validator through InputIsValid, raises change notifications, and
 * enables or disables Accept to match. Clicking Accept while the input is valid sets UserAccepted
 * and closes the dialog. Cancel closes it with UserAccepted left false. ShowResultDialogAsync
 * waits for the dialog to close and packs UserAccepted and the current Input into an
 * InputDialogResult.
 */
using Gemini.Framework.Localization;
using Gemini.Properties;
using Caliburn.Micro;
using System;
using System.Threading.Tasks;

namespace Gemini.Framework.Dialogs
{
	public class InputDialog : ResultDialog<InputDialogResult>
	{
		/// <summary>
		/// Null when the parameterless constructor is used, in which case every input counts as
		/// valid.
		/// </summary>
		private readonly Func<string, bool>? _inputIsValid;

		private string? _message;
		private string? _invalidInputMessage;
		private string? _input;
		private bool _userAccepted;

        private DialogButtonBase AcceptButton { get; } = new()
		{
			Text = Resources.Button_Accept,
			IsDefault = true,
		};

		private DialogButtonBase CancelButton { get; } = new()
		{
			Text = Resources.Button_Cancel,
			IsCancel = true,
		};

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

		public string? InvalidInputMessage
		{
			get => _invalidInputMessage;
			set
			{
				if (Equals(_invalidInputMessage, value))
					return;

				_invalidInputMessage = value;
				OnPropertyChanged(nameof(InvalidInputMessage));
			}
		}

		/// <summary>
		/// True when no validator is set or the validator returns true for the current Input; false
		/// only when the validator returns false.
		/// </summary>
		public bool InputIsValid => _inputIsValid?.Invoke(Input!) != false;
		public bool InputIsInvalid => !InputIsValid;

		public string? Input
		{
			get => _input;
			set
			{
				if (Equals(_input, value))
					return;

				// Update the validation-dependent properties first, since we want to refresh it
				// before we refresh the Input property. Some validation summaries may want to
				// display Input in the message.
				_input = value;
				OnPropertyChanged(nameof(InputIsValid));
				OnPropertyChanged(nameof(InputIsInvalid));

				// Now refresh the view
				OnInputChanged();
				OnPropertyChanged(nameof(Input));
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
				OnPropertyChanged(nameof(UserAccepted));
			}
		}

        /// <summary>
        /// Wires the two buttons to their handlers and adds them in display order, Accept before
        /// Cancel.
        /// </summary>
        public InputDialog()
        {
            AcceptButton.Clicked += (sender, args) => OnAcceptClick();
            CancelButton.Clicked += (sender, args) => OnCancelClick();

            BottomButtons.Add(AcceptButton);
            BottomButtons.Add(CancelButton);
        }

        public InputDialog(string message, string initialValue, Func<string, bool> inputIsValid, string? invalidInputMessage = null)
            : this()
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message), "[NullGuard] message is null.");
            if (initialValue == null)
                throw new ArgumentNullException(nameof(initialValue), "[NullGuard] initialValue is null.");
            if (inputIsValid == null)
                throw new ArgumentNullException(nameof(inputIsValid), "[NullGuard] inputIsValid is null.");

            // Stored before Input is assigned, so the Input setter validates the initial value and
            // sets Accept's enabled state with the real validator.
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

		private async void OnAcceptClick()
		{
			// Guards against an Accept click that arrives while the input is invalid; nothing
			// happens in that case.
			if (!InputIsValid)
				return;

			UserAccepted = true;
			await TryCloseAsync();
		}

		private async void OnCancelClick()
		{
			await TryCloseAsync();
		}

		public override async Task<InputDialogResult> ShowResultDialogAsync()
		{
			await ShowDialogAsync();
            // The current Input is returned even when the user cancelled, so callers must check
            // UserAccepted.
            var result = new InputDialogResult(UserAccepted, Input!);
            return result ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task`1<Gemini.Framework.Dialogs.InputDialogResult> Gemini.Framework.Dialogs.InputDialog::ShowResultDialogAsync()' is null.");
        }
    }
}
