/*
 * Reads log messages from a device returned by Devices.GetJab and shows them in a dialog. Decoding
 * uses definitions parsed from "_log_cmds.pb" in the working directory when that file exists. If
 * no device is connected or the device reports no memory card, an error message is shown instead
 * and no logs are read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Google.Protobuf;
using Protos.Dsg;
using Serial;
using Serial.Dalsavel;
using Serial.Dalsavel.Logs;
using GarviZa.Modules.Communication.Logs;

namespace GarviZa.Modules.Communication.Commands
{
    public class ReadLogsCommand : CommandDefinition
    {
        public override string Name => "Communication.ReadLogsV07";

        public class Handler : GlobalCommandHandler<ReadLogsCommand>
        {
            private readonly IDialogManager _dialogManager;

            public Handler(IDialogManager dialogManager)
            {
                if (dialogManager == null)
                {
                    throw new ArgumentNullException(nameof(dialogManager));
                }
                _dialogManager = dialogManager;
            }

            public override async Task Run(Command command)
            {
                if (command == null)
                {
                    throw new ArgumentNullException(nameof(command));
                }
                // The dialog is awaited inside this using block, so the device object is disposed
                // only after the dialog closes.
                using (var jab4Simplifier = await Devices.GetJab())
                {
                    if (jab4Simplifier == null)
                    {
                        await _dialogManager.ShowErrorMessage(
                            "Logs can only be read via USB. Connect simplifier and try again.");
                    }
                    else
                    {
                        if (!await jab4Simplifier.CheckHasMemoryCard())
                        {
                            await _dialogManager.ShowErrorMessage(
                                "Memory module not present in simplifier.");
                        }
                        else
                        {
                            // DstCpu is set on the device object before ReadLogs sends anything
                            // through it.
                            jab4Simplifier.DstCpu = 3;
                            LogDefsCollection logDefsCollection;

                            // The file is looked up relative to the working directory. A parse
                            // failure throws and is not caught here. A missing file builds the
                            // collection from null.
                            if (File.Exists("_log_cmds.pb"))
                            {
                                var parser = DsgOutput.Parser;
                                var output = parser.ParseFrom(await File.ReadAllBytesAsync("_log_cmds.pb"));
                                logDefsCollection = new LogDefsCollection(output);
                            }
                            else
                            {
                                logDefsCollection = new LogDefsCollection(null);
                            }
                            // All messages from the async stream are gathered before the dialog
                            // opens, so the dialog gets the complete list once the stream ends.
                            var list = new List<LogMessage>();

                            var messages = logDefsCollection.ReadLogs(jab4Simplifier);
                            await foreach (var item in messages)
                            {
                                list.Add(item);
                            }

                            await _dialogManager.ShowDialogAsync(new LogMessageDialog(list));
                        }
                    }
                }
            }
        }
    }
}
