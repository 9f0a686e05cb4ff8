/*
 * Holds one wizard page's state for NavigationDialog: the page after it, whether proceeding is
 * allowed, and the Next button caption. Each setter raises a change notification that the dialog
 * uses to refresh its Next button.
 */
using NullGuard;
using Util;

namespace Gemini.Framework.Dialogs.NavigationDialog;

public class NavigationPage : PropertyChangedBase
{
	#region Properties

	[AllowNull]
	public NavigationPage Next
	{
		get => _next;
		set
		{
			if (Equals(_next, value)) return;

			_next = value;
			OnPropertyChanged(nameof(Next));
		}
	}

	public virtual bool CanProceed
	{
		get => _canProceed;
		set
		{
			if (_canProceed == value) return;

			_canProceed = value;
			OnPropertyChanged(nameof(CanProceed));
		}
	}

	[AllowNull]
	public virtual string NextButtonText
	{
		get => _nextButtonText;
		set
		{
			if (string.Equals(_nextButtonText, value, StringComparison.Ordinal)) return;

			_nextButtonText = value;
			OnPropertyChanged(nameof(NextButtonText));
		}
	}

	public event EventHandler? Proceed;

	#endregion


	public virtual Task OnOpened() => Task.CompletedTask;

	public virtual Task<bool> OnProceeding() => Task.FromResult(true);

	/// <summary>
	/// Lets a subclass advance on its own; nothing happens while CanProceed is false, otherwise
	/// Proceed is raised for the hosting dialog.
	/// </summary>
	protected void TryProceed()
	{
		if (CanProceed) RaiseProceed();
	}

	private void RaiseProceed()
	{
		Proceed?.Invoke(this, EventArgs.Empty);
	}

	#region Fields

	private NavigationPage? _next;
	private bool _canProceed;
	private string? _nextButtonText = "Next >";

	#endregion
}
