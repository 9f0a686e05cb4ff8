/*
 * Asks for a network ID, then searches radio channels 1 to 16 through the connected dongle for a
 * reply whose first ID matches it. The handler takes the ID from an input dialog and shows an
 * indeterminate progress dialog. It wraps the dongle in a SimplifierMonitor2 and turns the
 * matching reply's IDs into RadioFlasherNode entries on the channel where the match was found.
 * After the user confirms a safe-state warning, it runs the flasher and lists each node whose
 * FatalErrorBefore is nonzero. Once the monitor exists, the finally block disposes it on every
 * exit path.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Serial.Data;
using Serial.V06;
using System;
using System.Linq;
using System.Threading.Tasks;
using Util;

namespace GarviZa.Modules.Communication.Commands
{
    public class CheckFatalErrorsCommand : CommandDefinition
    {
        public override string Name => "Communication.ScanStatus";
        public class Handler : GlobalCommandHandler<CheckFatalErrorsCommand>
        {
            private readonly IDialogManager _dialogManager;

            /// <summary>
            /// The dialog manager is injected and required; a null argument fails at construction
            /// rather than on the first run.
            /// </summary>
            public Handler(IDialogManager dialogManager)
            {
                _dialogManager = dialogManager ?? throw new ArgumentNullException(nameof(dialogManager));
            }

            public override async Task Run(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));

                // The validator accepts only non-empty, all-digit input that SerialNumber.IsValid
                // also accepts, so Result can be parsed again below once the user accepts.
                var dlgRes = await _dialogManager.ShowResultDialogAsync(new InputDialog("Enter network Id (node 1 Id number):", "",
                    s => s != null && s.Length > 0 && s.All(char.IsDigit) && SerialNumber.IsValid(long.Parse(s)),
                    "Invalid Id."));
                if (dlgRes.UserAccepted)
                {
                    var id = SerialNumber.FromValue(long.Parse(dlgRes.Result));
                    using (var progressDialog = _dialogManager.StartProgressDialogAsync())
                    {
                        progressDialog.Message = "Scanning";
                        progressDialog.IsIndeterminate = true;

                        // Declared outside the try so the finally block can dispose it; it stays
                        // null if no dongle is found.
                        SimplifierMonitor2 monitor = null;
                        try
                        {
                            var nodeState = new MonitorNodeState(id);
                            var dongle = await Serial.Devices.GetDongle();
                            if (dongle == null)
                            {
                                await _dialogManager.ShowMonitorNotConnectedError();
                                return;
                            }
                            else
                            {
                                // The dongle is brought up to date before the monitor is built on
                                // it.
                                await dongle.EnsureUpdated(_dialogManager);
                                monitor = new SimplifierMonitor2(dongle);
                            }

                            RadioCrcCalculator crc = null;
                            // Each channel gets up to 15 seconds, so a full scan can take about
                            // four minutes unless the user cancels through the progress dialog
                            // token.
                            for (var i = 1; i <= 16; ++i)
                            {
                                await monitor.SetChannel(RadioChannel.From1Based(i));
                                crc = await monitor.CollectCrcDebugData(TimeSpan.FromSeconds(15), ct: progressDialog.UserCancellationRequestedToken);

                                if (crc != null && crc.Ids.ids[0] == id)
                                {
                                    break;
                                }
                                else if (crc == null)
                                {
                                    // Only a missing reply triggers the safe-state call; a reply
                                    // from a different network simply moves the scan to the next
                                    // channel.
                                    await monitor.SetUnitInSafeState(nodeState, progressDialog.UserCancellationRequestedToken);
                                }
                            }

                            // A null value, or a reply whose first ID differs from the entered
                            // network ID, means none of the 16 attempts reached the network.
                            if (crc == null || crc.Ids.ids[0] != id)
                            {
                                await _dialogManager.ShowErrorMessage($"Failed to connect to network {id}.");
                                return;
                            }

                            // After the break, monitor.Channel is the channel where the network
                            // answered, so every node keeps that channel for both OldChannel and
                            // NewChannel.
                            var flasher = new RadioFlasher(monitor, IoC.Get<IDefsManager>())
                            {
                                Params = { OldChannel = monitor.Channel }
                            };
                            flasher.Nodes = crc.Ids.ids
                                    .Where(i => !i.IsZero)
                                    .Select(i => new RadioFlasherNode(i, new RadioFlasherParams() { OldChannel = monitor.Channel, NewChannel = monitor.Channel })
                                    {
                                        // Numbers follow positions in the full ID list, zero
                                        // entries included. For example, IDs [A, 0, B] give A the
                                        // number 1 and B the number 3. A repeated ID takes the
                                        // number of its first occurrence.
                                        NewNodeNumber = crc.Ids.ids.ToList().IndexOf(i) + 1,
                                    }).ToList();

                            var dlgRes2 = await _dialogManager.ShowWarningMessage($"This action will set network {id} in safe state and turn off all outputs. Continue?",
                                DefaultButtonType.Yes, DefaultButtonType.No);

                            // Any answer other than Yes ends the command without flashing; the
                            // finally block still disposes the monitor.
                            if (dlgRes2.Result != DefaultButtonType.Yes)
                            {
                                return;
                            }

                            await flasher.Flash();

                            // The progress dialog is closed before the result message so the two
                            // do not overlap.
                            await progressDialog.FinishAsync();

                            // Each nonzero code is printed as at least four hex digits, so 0x1a
                            // appears as "Node 2 has error 0x001a".
                            var errors = string.Join("\n", flasher.Nodes.Where(n => n.MonitorState.FatalErrorBefore != 0).Select(n => $"Node {n.NewNodeNumber} has error 0x{n.MonitorState.FatalErrorBefore:x4}"));
                            if (string.IsNullOrWhiteSpace(errors))
                            {
                                await _dialogManager.ShowInfoMessage("No errors.");
                            }
                            else
                            {
                                await _dialogManager.ShowInfoMessage(errors);
                            }
                        }
                        finally
                        {
                            monitor?.Dispose();
                        }
                    }
                }
            }
        }
    }
}
