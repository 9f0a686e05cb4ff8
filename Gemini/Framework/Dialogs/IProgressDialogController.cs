/*
 * Contract for code that drives a progress dialog. It reports progress and text through the Report
 * overloads or the IProgress sinks, watches the token for a user cancel, and ends the dialog with
 * FinishAsync or Dispose.
 */
using System;
using ELROLIA.Common.Util;
using System.Threading;
using System.Threading.Tasks;

namespace Gemini.Framework.Dialogs;

public interface IProgressDialogController : IDisposable
{
	/// <summary>
	/// Default body derived from the token, so an implementer only has to supply the token.
	/// </summary>
	bool UserCancelRequested => UserCancellationRequestedToken.IsCancellationRequested;
	CancellationToken UserCancellationRequestedToken { get; }

	IProgress<ProgressMessage> Progress { get; }
	IProgress<double> ProgressDouble { get; }

	double CurrentProgress { get; set; }

	string Message { get; set; }
	string DisplayName { get; set; }

	bool IsIndeterminate { get; set; }
	bool CanCancel { get; set; }
	bool DoubleCheckBeforeCancel { get; set; }

	void Report(string message);
	void Report(double progress);
	void Report(double progress, string message);

	Task FinishAsync();
}
