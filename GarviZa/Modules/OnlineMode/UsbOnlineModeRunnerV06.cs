/*
 * Runs USB online mode for devices that speak the V06 protocol. StartOverride opens the port and
 * accepts the device only if its serial number belongs to a project node and its configuration
 * SHA-1 matches the compiled project. Run then polls the device until cancelled, writing global
 * memories and debug words into the OnlineNode signal groups. The port held in _s2 is shared by
 * both steps. It is disposed on a rejected start or when the polling loop exits.
 */
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using NLog;
using Serial;
using Serial.Data.Dsg;
using Serial.V06;
using GarviZa.Modules.ProjectManager;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Util;
using Util.Logging;
using ILogger = Util.Logging.ILogger;
using Logging = Util.Logging.Logging;

namespace GarviZa.Modules.OnlineMode
{
    public class UsbOnlineModeRunnerV06 : OnlineModeRunner
    {
        private static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IDialogManager _dialogManager;

        public override OnlineModeType Mode => OnlineModeType.UsbOnline;

        /// <summary>
        /// Set by StartOverride; Run throws if it is still null, so a successful start must come
        /// first.
        /// </summary>
        private SimplifierPort2? _s2;

        public UsbOnlineModeRunnerV06(IEventAggregator eventAggregator, IDialogManager dialogManager, ProjectViewModel project) : base(
            eventAggregator, dialogManager, project)
        {
            if (eventAggregator == null) throw new ArgumentNullException(nameof(eventAggregator));
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            if (project == null) throw new ArgumentNullException(nameof(project));
            _dialogManager = dialogManager;
        }

        protected override async Task<bool> StartOverride()
        {
            // A null result means no device was found, which leads to the not-connected dialog
            // below.
            _s2 = await Devices.GetSimplifier2(default, null);

            if (_s2 != null)
            {
                var prodData = await _s2.GetProdInfo();
                // The device is rejected when no project node has a matching serial number.
                if (Project.Nodes.All(n => !n.Node.Settings.SerialNumber.Equals(prodData.SerialNumber)))
                {
                    await _dialogManager
                        .ShowErrorMessage($"The connected node with ID number {prodData.SerialNumber} is not part of this project.", DefaultButtonType.OK);

                    await _s2.DisposeAsync();

                    return false;
                }

                // A hash mismatch means the node is not running the configuration produced by the
                // current compile, so the user is told both short hashes and the port is closed.
                var nodeSha = new Sha1((await _s2.GetConfigInfo()).config_sha1);

                var projSha = Project.CompileResult.Sha1;

                if (!nodeSha.Equals(Project.CompileResult?.Sha1)) 
                {
                    var msg = string.Format(Properties.Resources.USBNodeNotUpdatedMessage, nodeSha.ShortSha1,
                        projSha.ShortSha1);

                    await _dialogManager
                        .ShowErrorMessage(msg, DefaultButtonType.OK);

                    await _s2.DisposeAsync();

                    return false;
                }

                // On success the port stays open for Run to use.
                return true;
            }

            await _dialogManager.ShowSimplifierNotConnectedError();

            return false;
        }

        protected override async Task Run(CancellationToken stopToken)
        {
            if (_s2 == null) throw new InvalidOperationException();

            await RunUsb(stopToken);
        }

        private async Task RunUsb(CancellationToken ct)
        {
            // A local copy lets the finally block dispose exactly the port this loop used.
            var s2 = _s2;
            try
            {   
                var sw = Stopwatch.StartNew();
                while (!ct.IsCancellationRequested)
                {
                    try
                    {
                        // The fatal-error check runs at most every 200 ms rather than every cycle;
                        // a nonzero code ends polling through the UsbFatalErrorException handler.
                        if (sw.ElapsedMilliseconds > 200)
                        {
                            sw.Restart();
                            var fatalErrorInfo = await s2.GetFatalErrorInfo();
                            if (fatalErrorInfo.ErrorCode != 0)
                            {
                                throw new UsbFatalErrorException(fatalErrorInfo);
                            }
                        }

                        // Read once per cycle and shared by every node polled in that cycle.
                        var allMems = (await s2.GetGlobalMemories());

                        // Node indexes 0 to 15 are scanned, and only indexes present in Nodes are
                        // queried.
                        foreach (var i in Enumerable.Range(0, 16))
                        {
                            if (ct.IsCancellationRequested)
                                break;

                            if (Nodes.Keys.Contains(i))
                            {
                                var rir = RadioInfoNodes.nodes[i];
                                var on = Nodes[i];

                                await s2.UpdateDebugData(i, rir);

                                for (var j = 0; j < 16; j++)
                                {
                                    // Memory j is the 16-bit value at byte offset j * 4 of the
                                    // block (for example, j = 3 reads offset 12). It is also
                                    // stored in rir.all_memories. Stamping UtcNow keeps
                                    // GetSignal's five-second validity check passing.
                                    on.GlobalMemories[j].SignalsUint = rir.all_memories[j] = allMems.GetUInt16(j * 4);
                                    on.GlobalMemories[j].LastUpdate = DateTime.UtcNow;
                                }

                                // Debug raw words 4 to 7 map to internal signal groups 0 to 3.
                                for (var j = 4; j <= 7; j++)
                                {
                                    on.InternalSignalsGroups[j - 4].SignalsUint = rir.debug_data.raw[j];
                                    on.InternalSignalsGroups[j - 4].LastUpdate = DateTime.UtcNow;
                                }

                                // Adds a 20 ms pause per polled node. A cancellation during this
                                // delay raises OperationCanceledException, which the general
                                // handler logs and rethrows.
                                await Task.Delay(20, ct);
                            }
                        }
                    }
                    catch (UsbFatalErrorException ex)
                    {
                        // The dialog is posted to the UI thread without being awaited, and the
                        // loop stops; the finally block then disposes the port.
                        Execute.OnUIThreadAsync(async () =>
                        {
                            await _dialogManager.ShowErrorMessage(ex.Message, DefaultButtonType.OK);
                        }).FireAndForgetSafeAsync();
                        break;
                    }
                    catch (SerialException)
                    {
                    }
                    catch (Exception ex)
                    {
                        // A SerialException is caught above and ignored, so the next cycle simply
                        // retries. Every other exception is logged and rethrown, and closed-port
                        // or IO errors also show the disconnected dialog first.
                        if (ex is PortClosedException || ex is System.IO.IOException)
                        {
                            Execute.OnUIThreadAsync(async () =>
                            {
                                await _dialogManager.ShowSimplifierDisconnectedError();
                            }).FireAndForgetSafeAsync();
                        }
                        Log.Error(ex, nameof(RunUsb));
                        throw;
                    }
                }
            }
            finally
            {
                // Runs after cancellation, a fatal error or a rethrown exception, so the port is
                // released on every exit path.
                if (s2 != null)
                    await s2.DisposeAsync();
            }
        }
    }

    /// <summary>
    /// Carries a device fatal error code, shown as four hex digits plus decimal; for example, code
    /// 26 gives "Fatal error 0x001a, dec = 26".
    /// </summary>
    internal class UsbFatalErrorException : Exception
    {
        public UsbFatalErrorException(Serial.Simplifier.FatalErrorInfo info) :
            base($"Fatal error 0x{info.ErrorCode:x4}, dec = {info.ErrorCode}") { }
    }
}
