/*
 * Finds the radio channel on which the network of the project's node 1 answers, and confirms that
 * the network runs the configuration the project was compiled to. ScanForNetwork tunes the monitor
 * through a list of candidate channels and collects CRC debug data on each one. It stops at the
 * first reply whose first ID matches that serial number. On success it returns that data. On a
 * missing ID, a missing monitor, no match or a hash mismatch it shows an error and returns null.
 * On a user cancel it returns null without a message. The monitor is left tuned to whichever
 * channel was tried last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Gemini.Framework.Dialogs;
using Serial;
using Serial.V06;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;
using Util;
using Util.Logging;

namespace GarviZa.Modules.OnlineMode
{
    public class OnlineModeHelper : IOnlineModeHelper
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IDialogManager _dialogManager;
        public OnlineModeHelper(IDialogManager dialogManager)
        {
            _dialogManager = dialogManager;

        }
        public async Task<RadioCrcCalculator> ScanForNetwork(ProjectViewModel project, SimplifierMonitor2 monitor)
        {
            // Single throws unless exactly one node has number 1. That node's serial number is the
            // network ID every reply is filtered by.
            SerialNumber ids = project.Nodes.Single(n => n.NodeNumber == 1).Node.Settings.SerialNumber;

            if (ids.IsZero)
            {
                await _dialogManager.ShowErrorMessage(Resources.IDNumbersNotSpecifiedError);
                return null;
            }

            if (monitor == null)
            {
                await _dialogManager.ShowMonitorNotConnectedError();
                return null;
            }

            var crc = new RadioCrcCalculator();
            // The using block disposes the progress dialog on every return path, including the
            // early null returns.
            using (IProgressDialogController dlg = _dialogManager.StartProgressDialogAsync())
            {
                dlg.Message = "Connecting...";
                dlg.IsIndeterminate = true;
                await monitor.SetChannel(crc.Channel);

                List<RadioChannel> channels = new List<RadioChannel>();

                // The last programmed channel is tried first, then the full channel list three
                // times over. With N channels that is up to 1 + 3N attempts of up to 5 seconds
                // each.
                channels.Add(project.Project.Settings.LastProgrammedRadioChannel);
                channels.AddRange(RadioChannel.All);
                channels.AddRange(RadioChannel.All);
                channels.AddRange(RadioChannel.All);

                RadioCrcCalculator data = null;

                foreach (RadioChannel chn in channels)
                {
                    // A zero channel is skipped without tuning or waiting.
                    if (chn.IsZero)
                        continue;

                    // Cancellation is checked between channels as well as inside the collect call.
                    if (dlg.UserCancelRequested)
                    {
                        Log.Debug("User cancelled while scanning for online mode network.",
                            "ScanForNetwork");
                        break;
                    }

                    dlg.Message = $"Checking channel {chn}...";

                    await monitor.SetChannel(chn);

                    try
                    {
                        // A null result means nothing usable arrived on this channel, so the loop
                        // goes on to the next one.
                        data = await monitor.CollectCrcDebugData(TimeSpan.FromSeconds(5), null, ids,
                            ct: dlg.UserCancellationRequestedToken);
                    }
                    catch (OperationCanceledException)
                    {
                        // A cancel during collection returns at once, with no error dialog.
                        return null;
                    }

                    if (data != null)
                    {
                        // Only the first ID in the received data is compared.
                        SerialNumber receivedIds = data.Ids.ids[0];
                        if (receivedIds != ids)
                        {
                            Log.Debug(
                                $"Got CRC data for network Id {receivedIds} on channel {chn} but we are looking for {ids}! Skipping.",
                                "ScanForNetwork");
                            // Clearing the data matters: without it, a foreign network heard on
                            // the last channel would be taken as a successful match after the
                            // loop.
                            data = null;
                            continue;
                        }

                        break;
                    }
                }

                // A cancel that broke the loop returns null here before the not-found error can be
                // shown.
                if (dlg.UserCancelRequested)
                {
                    return null;
                }

                if (data == null)
                {
                    await _dialogManager.ShowErrorMessage(
                        string.Format(Resources.FailedToConnectOnlineMessage, ids));
                    return null;
                }

                // The device's running configuration hash must equal the checksum of the compiled
                // project, otherwise monitoring would read a network set up from a different
                // configuration.
                var projectSha = new ShortSha1(project.CompileResult!.LogicHash);
                if (!data.ConfigSha1.Equals(projectSha))
                {
                    string message = string.Format(Resources.ConfigurationNotUpdatedMessage,
                        data.ConfigSha1, projectSha);
                    await _dialogManager.ShowErrorMessage(message);
                    return null;
                }

                // The dialog is finished only on the success path; the error paths leave it to be
                // disposed.
                await dlg.FinishAsync();
                return data;
            }
        }
    }
}
