/*
 * Runs a wizard-style dialog over NavigationPage objects chained through their Next property. Back
 * and Next call Prev and Next, which swap pages while a history list keeps the pages left behind;
 * the Page setter moves event subscriptions to the new page and refreshes the buttons. A page
 * raising Proceed takes the same Next path, and accepting a page whose Next is null closes the
 * dialog.
 */
using System.ComponentModel;
using NullGuard;
using Util;
using Util.Logging;

namespace Gemini.Framework.Dialogs.NavigationDialog;

public class NavigationDialog : DialogBase
{
	#region Fields

	/// <summary>
	/// Pages left by Next, oldest first; Prev removes the last one, and Back is clickable only
	/// while the list has entries.
	/// </summary>
	private readonly List<NavigationPage> _stack;
	private readonly DialogButtonBase _prevButton;
	private readonly DialogButtonBase _nextButton;
	private readonly DialogButtonBase _cancelButton;
	[AllowNull]
	private NavigationPage _page;

	#endregion


	#region Properties

	[AllowNull]
	public NavigationPage Page
	{
		get => _page;
		private set
		{
			if (Equals(_page, value)) return;

			// Detaching the old page first stops a page that is no longer shown from changing the
			// buttons or advancing the dialog.
			if (_page != null)
			{
				_page.PropertyChanged -= PageOnPropertyChanged;
				_page.Proceed -= PageOnProceed;
			}

			_page = value;
			OnPageChanged();
			OnPropertyChanged(nameof(Page));

			if (_page != null)
			{
				_page.PropertyChanged += PageOnPropertyChanged;
				_page.Proceed += PageOnProceed;
			}
		}
	}

	private async void PageOnProceed(object? sender, EventArgs e)
	{
		await Next();
	}

	#endregion


	#region Event Handlers

	private void PageOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		_nextButton.Text = Page.NextButtonText;
		_nextButton.CanClick = Page.CanProceed;
	}

	#endregion


	#region Constructors

	public NavigationDialog([DisallowNull] NavigationPage initialPage)
	{
		_stack = new List<NavigationPage>();
		_prevButton = new DialogButtonBase { Text = "< Back" };
		_nextButton = new DialogButtonBase { Text = "Next >", IsDefault = true };
		_cancelButton = new DialogButtonBase { Text = "Cancel", IsCancel = true };
		BottomButtons.Add(_prevButton);
		BottomButtons.Add(_nextButton);
		BottomButtons.Add(_cancelButton);
		Page = initialPage;
	}

	#endregion


	#region Methods

	private void OnPageChanged()
	{
		_prevButton.CanClick = _stack.Any();
		_nextButton.Text = Page?.NextButtonText;
		_nextButton.CanClick = Page?.CanProceed ?? false;
		Page?.OnOpened().FireAndForgetSafeAsync();
	}

	protected override Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
	{
		if (ReferenceEquals(button, _cancelButton))
			return base.ButtonClickedHandlerAsync(button);
		if (ReferenceEquals(button, _nextButton))
			return Next();
		if (ReferenceEquals(button, _prevButton))
			return Prev();

		return Task.FromResult(false);
	}

	private Task<bool> Prev()
	{
		if (!_stack.Any())
			return Task.FromResult(false);

		var page = _stack.Last();
		_stack.Remove(page);
		Page = page;

		return Task.FromResult(false);
	}

	private async Task<bool> Next()
	{
		if (Page is null)
			return false;

		if (!await Page.OnProceeding())
			return false;

		var next = Page.Next;

		if (next is null)
		{
			return await TryCloseAsync();
		}

		// With pages A, B and C in a chain, two Next clicks leave A and B here, so Back returns to
		// B.
		_stack.Add(Page);
		Page = next;

		return false;
	}

	#endregion
}
