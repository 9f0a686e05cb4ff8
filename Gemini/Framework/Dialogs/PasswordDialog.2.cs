/*
 * View model of a modal password prompt with OK and Cancel buttons and a prompt text. The clicked
 * button decides whether the user accepted. The password itself is read from the attached view
 * through IPasswordView when the result is built.
 */
using Gemini.Properties;
using System;
using System.Threading.Tasks;

namespace Gemini.Framework.Dialogs
{
	public class PasswordDialog : ResultDialog<PasswordDialogResult>
	{
		/// <summary>
		/// The main task dialog text string.
		/// </summary>
		public string Text
		{
			get => _text;
			set
			{
				if (Equals(_text, value))
					return;

				_text = value;
				OnPropertyChanged(nameof(Text));
			}
		}

		private string _text = Resources.EnterPassword;

		private bool _userAccepted;

		private IPasswordView? _passwordView;

		public PasswordDialog()
		{
			BottomButtons.Add(new DefaultButton(DefaultButtonType.OK) { IsDefault = true });
			BottomButtons.Add(new DefaultButton(DefaultButtonType.Cancel) { IsCancel = true });
		}

		protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
		{
			// OK is the only button marked IsDefault, so clicking it sets acceptance and clicking
			// Cancel clears it.
			_userAccepted = button.IsDefault;

			return await base.ButtonClickedHandlerAsync(button);
		}
		
        public override async Task<PasswordDialogResult> ShowResultDialogAsync()
        {
			await ShowDialogAsync();
            // Depends on OnViewAttached having stored a view that implements IPasswordView.
            var result = new PasswordDialogResult(_userAccepted, _passwordView!.Password);	
			return result ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task`1<Gemini.Framework.Dialogs.PasswordDialogResult> Gemini.Framework.Dialogs.PasswordDialog::ShowResultDialogAsync()' is null.");
		}

		protected override void OnViewAttached(object view, object context)
		{
			base.OnViewAttached(view, context);
			_passwordView = (IPasswordView)view;
		}
	}
}
