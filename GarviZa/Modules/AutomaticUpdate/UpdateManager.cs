/*
 * Checks for and installs application updates by running Squirrel's Update.exe as a child process.
 * An update check starts at startup as a startup task, or when the user runs the menu command. A
 * check runs Update.exe with --checkForUpdate against the release-channel URL and parses the JSON
 * at the end of its output into a CheckForUpdatesResult. If a newer version exists and the user
 * accepts the dialog, Update.exe --update runs while a progress dialog shows its percentage. The
 * manager then arranges a restart through Update.exe and closes the main window. Without
 * Update.exe on disk, the app counts as not deployed and no update work runs.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using Caliburn.Micro;
using Gemini;
using Gemini.Framework.Dialogs;
using Microsoft.Extensions.Logging;
using GarviZa.Data;
using GarviZa.Modules.AppState;
using GarviZa.Properties;
using ELROLIA.Common;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;

namespace GarviZa.Modules.AutomaticUpdate
{
	public class UpdateManager : IUpdateManager, IStartupTask
	{
		private readonly ILogger<UpdateManager> _logger;
		private readonly IDialogManager _dialogManager;
		private readonly IAppState _appState;
		private readonly IAppInfo _appInfo;

		/// <summary>
		/// Base URL of the release channels, taken from the command-line arguments singleton.
		/// </summary>
		private static string BucketUrl => SMCommandLineArgs.Instance.ReleaseChannelsUrl;
		private const string BucketName = "releasechannels";

		private string ReleaseChannelBucketDirectory { get; }
		private string ReleaseUrl { get; }

		/// <summary>
		/// Deployed means only that Update.exe exists at the path given by the app info.
		/// </summary>
		private bool IsDeployed { get => File.Exists(_appInfo.SquirrelUpdateExe); }

		public UpdateManager(IDialogManager dialogManager, IAppState appState, IAppInfo appInfo)
		{
			ArgumentNullException.ThrowIfNull(dialogManager);
			ArgumentNullException.ThrowIfNull(appState);
			ArgumentNullException.ThrowIfNull(appInfo);
			_logger = Logging.GetLogger<UpdateManager>();
			_dialogManager = dialogManager;
			_appState = appState;
			_appInfo = appInfo;

			// When not deployed, ReleaseChannelBucketDirectory and ReleaseUrl are left unassigned;
			// the methods that start Update.exe check IsDeployed before using them.
			if (!IsDeployed) return;

			ReleaseChannelBucketDirectory = $"{_appInfo.ReleaseChannelName}/{RuntimeInformation.RuntimeIdentifier}";

			// Example: channel name "beta" on runtime "win-x64" gives "beta/win-x64" and a
			// ReleaseUrl of "{BucketUrl}/beta/win-x64/".
			ReleaseUrl = $"{BucketUrl}/{ReleaseChannelBucketDirectory}/";
		}

		/// <summary>
		/// Delta threshold: at 3 or more deltas, CheckForUpdates checks again with delta updates
		/// ignored.
		/// </summary>
		public const int NumDeltasDownloadFullPackage = 3;

		/// <inheritdoc />
		public async Task OnStartup(string[] args, IProgress<string> progress)
		{
			ArgumentNullException.ThrowIfNull(args);
			ArgumentNullException.ThrowIfNull(progress);

			_logger.LogInformation("Releases URL: {path}", ReleaseUrl);

			if (!IsDeployed)
			{
				_logger.LogInformation("This app is not deployed.");
				return;
			}

			// Debug and None stop here; Testing, PreRelease, Live and any value not listed carry
			// on to the update check.
			switch (_appInfo.ReleaseChannel)
			{
				case ReleaseChannel.Debug:
				case ReleaseChannel.None:
					_logger.LogInformation("Standalone app, no updates.");
					return;

				case ReleaseChannel.Testing:
				case ReleaseChannel.PreRelease:
				case ReleaseChannel.Live:
					break;

			}

			// squirrel calls us with the --squirrel-updated
			_logger.LogInformation("This app is deployed.");
			// Squirrel starts the new version with --squirrel-updated, so this shows the success
			// message with the version now running.
			if (args.Any(a => a == "--squirrel-updated")) await _dialogManager.ShowInfoMessage(string.Format(Resources.InfoSuccessfullyUpdated, _appInfo.Version));

			// This setting only affects the startup check; UserRequestCheckForUpdates does not
			// read it.
			if (_appState.State.Settings.General.NoCheckUpdates)
			{
				_logger.LogInformation("Automatic app update checks are disabled.");
				return;
			}

			var checkForUpdatesResult = await CheckForUpdates();

			if (checkForUpdatesResult is null)
			{
				_logger.LogError("Failed to retrieve updates list");
				return;
			}

			if (!checkForUpdatesResult.UpdateAvailable)
			{
				_logger.LogInformation("No updates available.");
				return;
			}

			_logger.LogInformation("Found newer version: {ver}.", checkForUpdatesResult.FutureVersion);

			var dlg = new UpdateAvailableDialog(checkForUpdatesResult.FutureVersion);
			await _dialogManager.ShowDialogAsync(dlg);

			// A null ClickedButton, meaning the dialog closed without a button, counts as a
			// decline.
			if (dlg.ClickedButton?.IsAccept == true)
			{
				_logger.LogInformation("User OKed app update.");
				await UpdateAndRestartApp(checkForUpdatesResult);
				return;
			}
		}

		public async Task UserRequestCheckForUpdates()
		{
			if (!IsDeployed)
			{
				await _dialogManager.ShowInfoMessage(Resources.ErrorAppNotDeployed);
				return;
			}

			CheckForUpdatesResult? checkForUpdatesResult;
			// The progress dialog is disposed before any result dialog opens, so the two are never
			// shown together.
			using (var progress = _dialogManager.StartProgressDialogAsync())
			{
				progress.Message = Resources.CheckingForUpdates;
				progress.IsIndeterminate = true;
				checkForUpdatesResult = await CheckForUpdates();
			}

			if (checkForUpdatesResult is null)
			{
				await _dialogManager.ShowInfoMessage(Resources.ErrorFailedToGetUpdatesList);
				return;
			}

			if (checkForUpdatesResult.UpdateAvailable)
			{
				var dlg = new UpdateAvailableDialog(checkForUpdatesResult.FutureVersion);
				await _dialogManager.ShowDialogAsync(dlg);

				if (dlg.ClickedButton?.IsAccept == true)
				{
					_logger.LogInformation("User OKed app update.");
					await UpdateAndRestartApp(checkForUpdatesResult);
					return;
				}
			}
			else
			{
				await _dialogManager.ShowInfoMessage(Resources.NoUpdatesAvailable);
			}
		}

		private static bool _isWaitingForExit = false;

		/// <summary>
		/// Runs up to two passes. Example: a first result with NumDeltas 3 triggers a second run
		/// with --ignoreDeltaUpdates; with 2 the first result is kept. A null from either pass is
		/// returned as null.
		/// </summary>
		private async Task<CheckForUpdatesResult?> CheckForUpdates(CancellationToken ct = default)
		{
			var checkResult = await CheckForUpdatesPrivate(noDeltas: false, ct);
			if (checkResult is null) return null;

			if (checkResult.NumDeltas >= NumDeltasDownloadFullPackage)
			{
				_logger.LogInformation("More than {NumDeltasDownloadFullPackage}, checking again without deltas to download full pkg.", NumDeltasDownloadFullPackage);
				checkResult = await CheckForUpdatesPrivate(noDeltas: true, ct);
			}

			return checkResult;
		}
		private async Task<CheckForUpdatesResult?> CheckForUpdatesPrivate(bool noDeltas, CancellationToken ct = default)
		{
			if (!IsDeployed) throw new InvalidOperationException("Not deployed _appInfo.");

			// The URL is quoted so it stays a single argument for Update.exe.
			var checkForUpdatesArgs = $"--checkForUpdate=\"{ReleaseUrl}\"";
			if (noDeltas) checkForUpdatesArgs += " --ignoreDeltaUpdates";
			_logger.LogInformation("Checking for updates with args: {args}", checkForUpdatesArgs);

			using var checkForUpdatesProcess = new Process();
			checkForUpdatesProcess.StartInfo = new ProcessStartInfo()
			{
				FileName = _appInfo.SquirrelUpdateExe,
				Arguments = checkForUpdatesArgs,
				CreateNoWindow = true,
				UseShellExecute = false,
				RedirectStandardError = true,
				RedirectStandardOutput = true,
			};
			checkForUpdatesProcess.EnableRaisingEvents = true;

			try
			{
				var stdOut = new StringBuilder();

				// Standard error and standard output both go into one builder, so the JSON may
				// come from either stream; only standard output is logged.
				checkForUpdatesProcess.ErrorDataReceived += (_, e) =>
				{
					stdOut.Append(e.Data);
				};
				checkForUpdatesProcess.OutputDataReceived += (_, e) =>
				{
					_logger.LogInformation("UpdateProcess: {ArgsData}", e.Data);
					stdOut.Append(e.Data);
				};

				checkForUpdatesProcess.Start();
				checkForUpdatesProcess.BeginOutputReadLine();
				checkForUpdatesProcess.BeginErrorReadLine();

				// give squirrel 10 seconds to eventually retrieve the list of releases
				using var timeoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
				// Linked so that either the 10-second timeout or the caller's token cancels the
				// wait; cancellation throws and the catch below turns it into null.
				using var timeoutOrDlgCancel = CancellationTokenSource.CreateLinkedTokenSource(timeoutCts.Token, ct);

				var cts = timeoutOrDlgCancel;

				_logger.LogInformation("Starting check for update process");
				await Task.Delay(200, cts.Token);
				await checkForUpdatesProcess.WaitForExitAsync(cts.Token);

				_logger.LogInformation("check for update process finished");

				// Splits on line-break characters, keeps the last segment, and drops everything
				// before its first '{'. Example: "ready {\"futureVersion\":...}" becomes
				// "{\"futureVersion\":...}".
				var result = new String(stdOut.ToString().Split(['\n', '\r']).Last().SkipWhile(c => c != '{').ToArray());
				_logger.LogInformation("Updates list: {json}", result);

				// A segment with no '{' leaves an empty string, which fails this check and returns
				// null.
				if (!result.StartsWith('{'))
				{
					_logger.LogError("Response was not valid json: {json}", result);
					return null;
				}

				// Malformed JSON throws here and missing fields throw in the constructor; both are
				// caught below.
				var doc = JsonDocument.Parse(result);
				return new(_appInfo.Version, doc);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "");
				return null;
			}
		}

		private async Task UpdateAndRestartApp(CheckForUpdatesResult? checkForUpdatesResult = null)
		{
			if (!IsDeployed) throw new InvalidOperationException("Not deployed.");

			string args = $"--update=\"{ReleaseUrl}\"";
			// More deltas than the threshold are only logged; the arguments stay the same.
			if (checkForUpdatesResult?.NumDeltas > NumDeltasDownloadFullPackage)
			{
				_logger.LogInformation("Got {CNumDeltas} deltas, should now download full package instead of deltas.", checkForUpdatesResult.NumDeltas);
				_logger.LogInformation("// TODO");
			}

			_logger.LogInformation("Update.exe args: {Args}", args);

			using (var progress = _dialogManager.StartProgressDialogAsync())
			{
				progress.Message = Resources.StartingUpdate;
				progress.CanCancel = false;
				progress.IsIndeterminate = false;

				var updateProcess = new Process()
				{
					StartInfo = new ProcessStartInfo()
					{
						FileName = _appInfo.SquirrelUpdateExe,
						Arguments = args,
						CreateNoWindow = true,
						UseShellExecute = false,
						RedirectStandardError = true,
						RedirectStandardOutput = true,
					},
					EnableRaisingEvents = true,
				};

				// Only lines that parse as numbers in the range (0, 100] move the bar. Example:
				// "55" gives the Installing message and reports 0.55; "0" or plain text lines are
				// logged and ignored.
				updateProcess.OutputDataReceived += (_, args) =>
				{
					_logger.LogInformation("UpdateProcess: {ArgsData}", args.Data);

					if (!double.TryParse(args.Data, out var currentSquirrelProgress)) return;
					if (currentSquirrelProgress is <= 0 or > 100) return;

					var message = GetSquirrelProgressMessage(currentSquirrelProgress);
					currentSquirrelProgress /= 100;

					progress.Report(currentSquirrelProgress, message);
				};

				_logger.LogInformation("Starting update process");
				updateProcess.Start();

				_logger.LogInformation("BeginOutputReadLine");
				updateProcess.BeginOutputReadLine();
				updateProcess.BeginErrorReadLine();

				// we can't use Task.Wait here, the Update window must continue to redraw
				// since this is an STA thread.
				await updateProcess.WaitForExitAsync();


			}
			

			// Runs after Update.exe exits whatever its exit code; the restart is arranged before
			// the main window closes so Update.exe can wait for this process to end.
			RestartAppOnExit();
			await IoC.Get<IMainWindow>().TryCloseAsync();
		}

		public void RestartAppOnExit()
		{
			// The static flag makes repeated calls in one process start Update.exe only once.
			if (_isWaitingForExit) return;

			Process.Start(_appInfo.SquirrelUpdateExe, $"--processStartAndWait GarviZa.exe");

			_logger.LogInformation("Now waiting for application exit and then restarting via Update.exe.");
			_isWaitingForExit = true;
		}

		/// <summary>
		/// Maps a Squirrel progress percentage to a user-facing stage message.
		/// </summary>
		internal static string GetSquirrelProgressMessage(double currentSquirrelProgress)
		{
			// Example: 39.9 gives Downloading, 40 up to 79.9 gives Installing, and 80 or more
			// gives Finishing.
			if (currentSquirrelProgress < 40)
				return Resources.Downloading;

			if (currentSquirrelProgress < 80)
				return Resources.Installing;

			return Resources.Finishing;
		}

	}
}
