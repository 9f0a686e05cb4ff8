/*
 * Reads stored log messages from the memory module of a USB-connected simplifier and shows them in
 * a dialog. The nested Handler finds the simplifier, puts it into programming mode, checks for the
 * memory module, loads an optional DsgOutput file, reads the logs under a cancellable progress
 * dialog, then displays them. Once the simplifier is found, it is disposed on every exit path,
 * including early returns and exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using NullGuard;
using NLog;
using Protos.Dsg;
using Serial;
using Serial.Dalsavel.Logs;
using Serial.V06;
using GarviZa.Modules.Communication.Logs;
using GarviZa.Properties;

namespace GarviZa.Modules.Communication.Commands
{
	public class ReadLogsV06Command : CommandDefinition
	{
		public override string Name
			=> "Communication.ReadLogsV06";

		public class Handler : GlobalCommandHandler<ReadLogsV06Command>
		{
			private readonly IDialogManager _dialogManager;

			public Handler(
				[AllowNull] IDialogManager dialogManager)
			{
				if (dialogManager == null)
				{
					throw new ArgumentNullException(nameof(dialogManager), "[NullGuard] dialogManager is null.");
				}

				_dialogManager = dialogManager;
			}

			public override async Task Run(
				[AllowNull] Command command)
			{
				if (command == null)
				{
					throw new ArgumentNullException(nameof(command), "[NullGuard] command is null.");
				}

				// A null result means no USB simplifier is reachable, so the user sees an error
				// and nothing else runs.
				SimplifierPort2? simplifier = await Serial.Devices.GetSimplifier2();
				if (simplifier == null)
				{
					await _dialogManager.ShowErrorMessage("Logs can only be read via USB. Connect simplifier and try again.");
					return;
				}

				try
				{
					await simplifier.EnterProgrammingMode();
					MemcardControllerV06? memcard = await simplifier.GetMemcardIfInstalled();
					if (memcard == null)
					{
						await _dialogManager.ShowErrorMessage("Memory module not present in simplifier.");
						return;
					}

					// If log_cmds.pb exists in the working directory, it is parsed and given to
					// the memcard before reading; otherwise DsgOutput is cleared to null.
					memcard.DsgOutput = File.Exists("log_cmds.pb")
						? DsgOutput.Parser.ParseFrom(await File.ReadAllBytesAsync("log_cmds.pb"))
						: null;

					IProgressDialogController? progressController = _dialogManager.StartProgressDialogAsync();
					progressController.Message = Resources.ReadingLogs;
					progressController.IsIndeterminate = true;

					List<LogMessage>? logs;
					try
					{
						logs = await memcard.ReadLogs(progressController.UserCancellationRequestedToken);
					}
					finally
					{
						await progressController.FinishAsync();
					}

					await _dialogManager.ShowDialogAsync(
						new LogMessageDialog(logs!));
				}
				finally
				{
					simplifier?.Dispose();
				}
			}
		}
	}
}
