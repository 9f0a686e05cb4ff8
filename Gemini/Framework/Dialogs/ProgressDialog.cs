/*
 * Dialog that shows the progress and status text of a running operation and lets the user cancel
 * it. Worker code reports through the Report overloads, which set the properties directly, or
 * through the two IProgress objects. The double sink wraps each value in a ProgressMessage and
 * passes it to the message sink, whose handler copies both onto the properties. A cancel, from the
 * button or from an attempt to close the window, disables the button and signals the token.
 * FinishAsync or Dispose sets progress to 1, closes the window from code and disposes the token
 * source.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Gemini.Properties;
using Microsoft.Extensions.Logging;
using ELROLIA.Common;
using ELROLIA.Common.Util;
using Util;

namespace Gemini.Framework.Dialogs;

public class ProgressDialog : DialogBase, IProgressDialogController
{
	private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(typeof(ProgressDialog));

	private double _currentProgress = 0;

	/// <summary>
	/// For example, a progress of 0.25 shows as 25.
	/// </summary>
	public double ProgressPercent => _currentProgress * 100;

	public double CurrentProgress
	{
		get => _currentProgress;
		set
		{
			if (_currentProgress == value)
				return;

			// Values are clamped to 0..1, so 1.3 is stored as 1 and IsFinished becomes true; the
			// equality check above compares the unclamped value.
			_currentProgress = System.Math.Clamp(value, 0, 1);

			OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsFinished)));
			NotifyOfPropertyChange(nameof(CurrentProgress));
			NotifyOfPropertyChange(nameof(ProgressPercent));
		}
	}

	public bool IsFinished => CurrentProgress >= 1.0;

	private string _message;

	private bool _isIndeterminate = false;

	private bool _doubleCheckBeforeCancel = false;

	public string Message
	{
		get => _message;
		set
		{
			if (string.Equals(_message, value, StringComparison.Ordinal))
				return;
			_message = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(Message)));
		}
	}

	public bool IsIndeterminate
	{
		get => _isIndeterminate;
		set
		{
			if (_isIndeterminate == value)
				return;
			_isIndeterminate = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsIndeterminate)));
		}
	}

	public override bool CanClose => CanCancel;

	public bool CanCancel
	{
		// The state lives on the cancel button, so CanCancel and the button's enabled state are
		// the same thing.
		get => CancelButton.CanClick;
		set
		{
			if (CanCancel == value)
				return;
			CancelButton.CanClick = value;

			// CanClose is derived from CanCancel, so both change notifications are raised.
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(CanClose)));
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(CanCancel)));
		}
	}

	public bool DoubleCheckBeforeCancel
	{
		get => _doubleCheckBeforeCancel;
		set
		{
			if (_doubleCheckBeforeCancel == value)
				return;
			_doubleCheckBeforeCancel = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(DoubleCheckBeforeCancel)));
		}
	}

	private DialogButtonBase CancelButton { get; } = new DefaultButton(DefaultButtonType.Cancel);

	public CancellationToken UserCancellationRequestedToken => _userRequestCancellationSource.Token;

	private readonly CancellationTokenSource _userRequestCancellationSource = new();

	public IProgress<ProgressMessage> Progress { get; }
	public IProgress<double> ProgressDouble { get; }

	public ProgressDialog()
	{
		this.CancelButton.Clicked += (sender, args) => this.Cancel();
		BottomButtons.Add(CancelButton);

		// System.Progress captures the synchronization context current at construction, so its
		// handlers are posted there; building the dialog on the UI thread puts the property
		// updates there too.
		var progress = new System.Progress<ProgressMessage>();
		progress.ProgressChanged += OnProgressChanged;
		Progress = progress;

		var progressDouble = new System.Progress<double>();
		ProgressDouble = progressDouble;
		progressDouble.ProgressChanged += (sender, newProgress) =>
		{
			Progress.Report(new ProgressMessage(newProgress));
		};
	}

	public void Dispose()
	{
		// Progress goes to 1 first so IsFinished is true when the window closes, since
		// CanCloseAsync only allows closing once finished.
		Report(1);

		ClosingFromCode = true;
		Window?.Close();

		_userRequestCancellationSource.Dispose();
	}

	/// <summary>
	/// Clicks never close the dialog through base handling; the cancel button works through its
	/// Clicked handler instead.
	/// </summary>
	protected override Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
	{
		return Task.FromResult(false);
	}

	private void OnProgressChanged(object? sender, ProgressMessage e)
	{
		if (e.Message != null)
			this.Message = e.Message;

		if (e.Progress.HasValue)
			CurrentProgress = e.Progress.Value;

		Log.LogDebug($@"{e.Progress:f2}: {e.Message}");
	}

	public void Cancel()
	{
		Log.LogDebug(@"Trying to cancel...");

		if (CanCancel)
		{
			// CanCancel is cleared before signalling, so a second request only logs that it could
			// not cancel and the token is cancelled once.
			CanCancel = false;
			_userRequestCancellationSource.Cancel();
			Log.LogDebug(@"Cancelled.");
		}
		else
		{
			Log.LogDebug(@"Could not cancel.");
		}
	}

	public void Report(string message)
	{
		Message = message;
	}

	public void Report(double progress)
	{
		CurrentProgress = progress;
	}

	public void Report(double progress, string message)
	{
		Message = message;
		CurrentProgress = progress;
	}

	public async Task FinishAsync()
	{
		Report(1);

		// Holds the full bar for 100 ms before the window closes.
		await Task.Delay(100);

		Dispose();
	}

	/// <summary>
	/// Closing is refused until finished. An earlier attempt becomes a cancel request if cancelling
	/// is allowed, and the window stays open.
	/// </summary>
	public override Task<bool> CanCloseAsync(CancellationToken cancellationToken = default(CancellationToken))
	{
		if (this.IsFinished)
			return Task.FromResult(true);

		if (CanCancel)
			Cancel();

		return Task.FromResult(false);
	}
}
