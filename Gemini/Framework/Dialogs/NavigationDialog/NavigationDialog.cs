/*
 * Runs a wizard-style dialog over a chain of NavigationPage objects, each naming its successor
 * through Next. The Back, Next and Cancel buttons are created once. Pages already passed are kept
 * in a list used as a stack, so Back returns to them in reverse order. Setting Page moves the
 * event handlers to the new page, refreshes the button state and starts the page's OnOpened. A
 * page raising Proceed takes the same path as a click on Next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;

namespace Gemini.Framework.Dialogs.NavigationDialog;

public class NavigationDialog : DialogBase
{
	private readonly List<NavigationPage> _stack;
	private readonly DialogButtonBase _prevButton;
	private readonly DialogButtonBase _nextButton;
	private readonly DialogButtonBase _cancelButton;

	private NavigationPage _page;
	public NavigationPage Page
	{
		get => _page;
		private set
		{
			// Reassigning the same page returns early, so its handlers are not removed and
			// re-added and OnOpened does not run again.
			if (Equals(_page, value))
				return;

			if (_page != null)
			{
				_page.PropertyChanged -= PageOnPropertyChanged;
				_page.Proceed -= PageOnProceed;
			}

			_page = value;
			OnPageChanged();
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(Page)));

			if (_page != null)
			{
				_page.PropertyChanged += PageOnPropertyChanged;
				_page.Proceed += PageOnProceed;
			}
		}
	}

	private async void PageOnProceed(object sender, EventArgs e)
	{
		await Next();
	}

	/// <summary>
	/// Any property change on the current page refreshes both the text and the enabled state of
	/// Next, whichever property changed.
	/// </summary>
	private void PageOnPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		_nextButton.Text = Page.NextButtonText;
		_nextButton.CanClick = Page.CanProceed;
	}

	private void OnPageChanged()
	{
		// Back is enabled only while there is a page to return to.
		_prevButton.CanClick = _stack.Any();

		_nextButton.Text = Page?.NextButtonText;
		_nextButton.CanClick = Page?.CanProceed ?? false;

		// The task is not awaited, so the setter returns before the page's OnOpened has finished.
		Execute.OnUIThreadAsync(async () => await (Page?.OnOpened() ?? Task.CompletedTask));
	}

	public NavigationDialog(NavigationPage initialPage)
	{
		_stack = new List<NavigationPage>();

		_prevButton = new DialogButtonBase
		{
			Text = "< Back"
		};

		_nextButton = new DialogButtonBase
		{
			Text = "Next >",
			IsDefault = true
		};

		_cancelButton = new DialogButtonBase
		{
			Text = "Cancel",
			IsCancel = true,
		};

		BottomButtons.Add(_prevButton);
		BottomButtons.Add(_nextButton);
		BottomButtons.Add(_cancelButton);

		// Assigned through the setter so the first page gets the same hookup and button state as
		// later pages; the buttons must exist before this line.
		Page = initialPage;
	}

	/// <summary>
	/// Only Cancel goes to the base handler; Back and Next supply their own result, and any other
	/// button yields false.
	/// </summary>
	protected override Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
	{
		if (button == _cancelButton)
			return base.ButtonClickedHandlerAsync(button);

		if (button == _nextButton)
			return Next();

		if (button == _prevButton)
			return Prev();

		return Task.FromResult(false);
	}

	private Task<bool> Prev()
	{
		if (!_stack.Any())
			return Task.FromResult(false);

		// The last entry is the page left most recently.
		var previousPage = _stack.Last();
		
		_stack.Remove(previousPage);

		Page = previousPage;

		return Task.FromResult(false);
	}

	private async Task<bool> Next()
	{
		if (Page == null) 
			return false;

		// When the page's OnProceeding returns false, the current page stays and the dialog
		// remains open.
		if (!await Page.OnProceeding())
			return false;

		var nextPage = Page.Next;
		// A page with no successor is the last one, so Next closes the dialog and returns the
		// result of TryCloseAsync.
		if (nextPage == null)
			return await TryCloseAsync();

		// The current page is pushed before switching so Back can come back to it.
		_stack.Add(Page);
		Page = nextPage;
		return false;
	}
}
