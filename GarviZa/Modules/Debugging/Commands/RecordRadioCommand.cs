/*
 * Records raw radio packets from the connected dongle to disk until the user cancels. It gets the
 * dongle, asks for a parent folder and a channel from 1 to 16, and then picks an unused numbered
 * subfolder for the output. Each packet from the channel stream goes to a file recorder, and
 * packets that pass a CRC check also go to an analyzer. A progress dialog shows the running count
 * and supplies the cancellation token. Afterwards the output folder opens in Explorer, and
 * whichever of the dialog and port were obtained are disposed however the method exits.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Serial;
using Serial.Data;
using Serial.V06;
using GarviZa.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Util;

namespace GarviZa.Modules.Debugging.Commands
{
    class RecordRadioCommand : CommandDefinition
    {
        public override string Name => "Debug.RecordRadio";

        public class Handler : GlobalCommandHandler<RecordRadioCommand>
        {
            private readonly IDialogManager _dialogManager;

            public Handler(IDialogManager dialogManager)
            {
                this._dialogManager = dialogManager;
            }

            public override async Task Run(Command command)
            {
                // Declared before the try so the finally block can dispose whatever was obtained,
                // including on the early returns.
                Dongle2? port = null;
                string outputDir;
                RadioChannel channel;
                IProgressDialogController? progDialog = null;
                try
                {
                    port = await Devices.GetDongle();
                    if (null == port)
                    {
                        await _dialogManager.ShowErrorMessage(Resources.MonitorNotConnectedMessage);
                        return;
                    }

                    var result = await _dialogManager.ShowFolderBrowserDialog(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
                    if (!result.YesWasClicked)
                        return;
                    // Tries record-pkts-1, record-pkts-2 and so on until a name is free; if 1 and
                    // 2 already exist, the output goes to record-pkts-3.
                    var nextNum = 1;
                    outputDir = Path.Combine(result.Path, $"record-pkts-{nextNum}");
                    while (Directory.Exists(outputDir))
                    {
                        nextNum++;
                        outputDir = Path.Combine(result.Path, $"record-pkts-{nextNum}");
                    }
                    int chNum;
                    // The input validator accepts anything, so the range check happens here: text
                    // such as 0, 17 or abc asks again, and cancelling the dialog ends the command.
                    while (true)
                    {
                        var chNumResult =
                            await _dialogManager.ShowResultDialogAsync(new InputDialog("Enter channel number", "1", _ => true));
                        if (!chNumResult.UserAccepted)
                            return;
                        if (int.TryParse(chNumResult.Result, out chNum) && chNum <= 16 && chNum >= 1)
                            break;
                    }

                    channel = RadioChannel.From1Based(chNum);
                    progDialog = _dialogManager.StartProgressDialogAsync();
                    progDialog!.IsIndeterminate = true;
                    var cts = progDialog.UserCancellationRequestedToken;
                    progDialog.Message = $"Recorded 0 packets on channel {channel}...";
                    var count = 0;
                    try
                    {
                        var recordDir = outputDir;
                        using var recorder =
                            new RadioPacketFileRecorder(recordDir, new RadioCrcCalculator());
                        // A second calculator, separate from the one inside the recorder, decides
                        // CRC validity and supplies the frame number passed to the analyzer.
                        var crcCalc = new RadioCrcCalculator();
                        var analyzer = new NormalOpPktsAnalyzer();
                        await foreach (var pkt in port.Listen(channel, cts))
                        {
                            if (pkt is null) continue;
                            count++;
                            recorder.Process(pkt! );
                            var crcValid = crcCalc.Update(pkt!);
                            if (crcValid)
                                analyzer.Analyze(new NormalOpPacket2(pkt!, crcCalc.CurrentFrameNumber!));
                            // The message is refreshed only every 100 counted packets, for example
                            // at 100 and 200.
                            if (count % 100 == 0)
                                progDialog.Message = $"Recorded {count} packets on channel {channel}...";
                        }
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    catch (Exception ex)
                    {
                        // Cancelling the progress dialog ends the stream with a cancellation
                        // exception, which is swallowed; any other error is shown as text, and in
                        // both cases the folder still opens.
                        await _dialogManager.ShowErrorMessage(ex.ToString());
                    }

                    Process.Start("explorer.exe", outputDir);
                }
                finally
                {
                    progDialog?.Dispose();
                    if (null != port)
                        await port.DisposeAsync();
                }
            }
        }
    }
}
