/*
 * Modal dialog that asks for a password and returns whether the user accepted, along with the
 * typed text. A click records acceptance before the base handler runs. The password is read from
 * the attached view, which must implement IPasswordView, once ShowDialogAsync has completed.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Gemini.Properties;

namespace Gemini.Framework.Dialogs;

public class PasswordDialog : ResultDialog<PasswordDialogResult>
{
	private bool _userAccepted;

	private string _text = Resources.EnterPassword;
	private IPasswordView? _passwordView;

	public string Text
	{
		get => _text;
		set
		{
			if (string.Equals(_text, value, StringComparison.Ordinal))
				return;
			_text = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(Text)));
		}
	}

	public PasswordDialog()
	{
		BottomButtons.Add(new DefaultButton(DefaultButtonType.OK)
		{
			IsDefault = true,
		});

		BottomButtons.Add(new DefaultButton(DefaultButtonType.Cancel)
		{
			IsCancel = true,
		});
	}

	protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
	{
		// Of the two buttons added here only OK is default, so Cancel records a refusal.
		_userAccepted = button.IsDefault;
		return await base.ButtonClickedHandlerAsync(button);
	}

	public override async Task<PasswordDialogResult> ShowResultDialogAsync()
	{
		await ShowDialogAsync();

		// The password is read whether or not the user accepted, so the result carries the typed
		// text in both cases.
		return new PasswordDialogResult(_userAccepted, _passwordView!.Password);
	}

	protected override void OnViewAttached(object? view, object? context)
	{
		base.OnViewAttached(view, context);

		// The explicit cast throws if a non-null view does not implement IPasswordView.
		_passwordView = (IPasswordView?) view;
	}
}
