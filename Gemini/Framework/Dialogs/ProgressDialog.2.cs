/*
 * Shows a progress dialog and is the controller a long-running task reports through. Updates
 * arrive either by Report calls or through the Progress object, whose handler copies message and
 * value into the bound properties; a value of 1 marks the dialog finished. Cancelling happens at
 * most once: the Cancel button, or closing before completion, signals
 * UserCancellationRequestedToken and disables further cancelling. Dispose and FinishAsync force
 * completion and close the window.
 */
using System.Reflection;
using NullGuard;
using Util;
using Util.Logging;
using Util.Shared;

namespace Gemini.Framework.Dialogs;

public class ProgressDialog : DialogBase, IProgressDialogController
{
	#region Fields

	private readonly CancellationTokenSource _userRequestCancellationSource = new();
	private double _currentProgress;
	private string? _message;
	private bool _isIndeterminate;
	private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

	#endregion


	#region Properties

	public double ProgressPercent => _currentProgress * 100;

	public double CurrentProgress
	{
		get => _currentProgress;
		set
		{
			if (_currentProgress == value) return;

			// The equality test uses the raw value before clamping, so input such as 1.5 is stored
			// as 1 and IsFinished becomes true.
			_currentProgress = Math.Clamp(value, 0, 1);

			OnPropertyChanged(nameof(IsFinished));
			NotifyOfPropertyChange(nameof(CurrentProgress));
			NotifyOfPropertyChange(nameof(ProgressPercent));
		}
	}

	public bool IsFinished => CurrentProgress >= 1;

	[AllowNull]
	public string? Message
	{
		get => _message;
		set
		{
			if (string.Equals(_message, value, StringComparison.Ordinal)) return;

			_message = value;
			OnPropertyChanged(nameof(Message));
		}
	}

	public bool IsIndeterminate
	{
		get => _isIndeterminate;
		set
		{
			if (_isIndeterminate == value) return;

			_isIndeterminate = value;
			OnPropertyChanged(nameof(IsIndeterminate));
		}
	}

	public override bool CanClose => CanCancel;

	public bool CanCancel
	{
		get => CancelButton.CanClick;
		set
		{
			if (CanCancel == value) return;

			CancelButton.CanClick = value;
			OnPropertyChanged(nameof(CanClose));
			OnPropertyChanged(nameof(CanCancel));
		}
	}

	public CancellationToken UserCancellationRequestedToken => _userRequestCancellationSource.Token;

	[DisallowNull]
	public IProgress<ProgressMessage> Progress { get; }

	private DialogButtonBase CancelButton { get; } = new DefaultButton(DefaultButtonType.Cancel);

	#endregion


	#region Constructors

	public ProgressDialog()
	{
		CancelButton.Clicked += (sender, args) => Cancel();
		BottomButtons.Add(CancelButton);

		// Progress<T> posts ProgressChanged to the synchronization context current at
		// construction, so building the dialog on the UI thread lets background reports update
		// bound properties on that thread.
		var progress = new Progress<ProgressMessage>();
		progress.ProgressChanged += OnProgressChanged;
		Progress = progress;
	}

	public void Dispose()
	{
		// Setting progress to 1 first makes IsFinished true, which CanCloseAsync checks before
		// anything else.
		Report(1);

		ClosingFromCode = true;
		Window?.Close();

		_userRequestCancellationSource.Dispose();
	}

	#endregion


	#region Methods

	protected override Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
	{
		return Task.FromResult(false);
	}

	#endregion


	#region Event Handlers

	private void OnProgressChanged(object? sender, ProgressMessage e)
	{
		if (e.Message is not null)
			Message = e.Message;

		if (e.Progress.HasValue)
			CurrentProgress = e.Progress.Value;

		Log.Debug($"{e.Progress:f2}: {e.Message}");
	}

	#endregion


	public void Cancel()
	{
		Log.Debug("Trying to cancel...");

		if (CanCancel)
		{
			CanCancel = false;
			_userRequestCancellationSource.Cancel();
			Log.Debug("Cancelled.");
		}
		else
		{
			Log.Debug("Could not cancel.");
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
		await Task.Delay(100);
		Dispose();
	}

	public override Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
	{
		// Closing before completion is refused; if cancelling is still allowed, the close attempt
		// is turned into a cancellation request.
		if (IsFinished)
			return Task.FromResult(true);

		if (CanCancel)
			Cancel();

		return Task.FromResult(false);
	}
}
