using Util.Shared;

namespace Gemini.Framework.Dialogs;

/// <summary>
/// Disposing the controller closes the dialog and ends cancellation, so callers should dispose it
/// once their work is done.
/// </summary>
public interface IProgressDialogController : IDisposable
{
	CancellationToken UserCancellationRequestedToken { get; }
	IProgress<ProgressMessage> Progress { get; }

	/// <summary>
	/// The current progress value of this dialog printed as percentage value.
	/// The value is set between 0 and 1.
	/// </summary>
	double CurrentProgress { get; set; }

	string Message { get; set; }
	string DisplayName { get; set; }
	bool IsIndeterminate { get; set; }
	bool CanCancel { get; set; }

	void Report(string message);
	void Report(double progress);
	void Report(double progress, string message);

	Task FinishAsync();

	/// <summary>
	/// Default interface member: true once the user has pressed Cancel, derived only from the
	/// token.
	/// </summary>
	public bool UserCancelRequested => UserCancellationRequestedToken.IsCancellationRequested;
}
