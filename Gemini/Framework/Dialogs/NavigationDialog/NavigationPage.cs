/*
 * Base class for one page of a NavigationDialog. It holds the link to the following page, whether
 * moving on is allowed, and the Next button text, and raises change notification only on a real
 * change. Subclasses override OnOpened and OnProceeding to act on opening and leaving, and call
 * TryProceed to advance without a button click.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Caliburn.Micro;

namespace Gemini.Framework.Dialogs.NavigationDialog;

public class NavigationPage : PropertyChangedBase
{
	private NavigationPage? _next;
	public NavigationPage? Next
	{
		get => _next;
		set
		{
			if (Equals(_next, value))
				return;
			_next = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(Next)));
		}
	}

	private bool _canProceed;

	public virtual bool CanProceed
	{
		get => _canProceed;
		set
		{
			if (_canProceed == value)
				return;
			_canProceed = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(CanProceed)));
		}
	}

	private string? _nextButtonText = "Next >";
	public virtual string? NextButtonText
	{
		get => _nextButtonText;
		set
		{
			if (string.Equals(_nextButtonText, value, StringComparison.Ordinal))
				return;
			_nextButtonText = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(NextButtonText)));
		}
	}

	public event EventHandler Proceed;

	public virtual Task OnOpened()
	{
		return Task.CompletedTask;
	}

	public virtual Task<bool> OnProceeding()
	{
		return Task.FromResult(true);
	}

	protected void TryProceed()
	{
		// Proceed is raised only while CanProceed is true, so a page cannot advance past a
		// disabled Next.
		if (CanProceed)
			RaiseProceed();
	}

	private void RaiseProceed()
	{
		Proceed?.Invoke(this, EventArgs.Empty);
	}
}
