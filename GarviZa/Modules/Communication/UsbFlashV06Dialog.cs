/*
 * Drives a dialog that updates every node of a project over USB. The constructor builds one row
 * view model per project node and a table of their serial IDs. OnOpened starts Run as a background
 * polling loop, and Run hands each connected, known, unfinished device to FlashNode. FlashNode can
 * write CPU2 then CPU1 firmware, then the compiled configuration, then radio, CAN and
 * serial-number settings, and it reports through the row's Progress and ProgressMessage. A row
 * counts as done once Progress reaches 1, which is how both success and most errors keep it from
 * being flashed again. CanCloseAsync cancels the shared token and waits for Run to end before the
 * dialog closes.
 */
using Gemini.Framework.Dialogs;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Old;
using Serial.Simplifier;
using Serial.V06;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Serial;
using Util;
using Util.c1;
using Util.Logging;
using Util.Versioning;

namespace GarviZa.Modules.Communication
{
    public class UsbFlashV06Dialog : DialogBase
    {
        #region Fields

        private static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly UsbFlashV06DialogParams parameters;

        private readonly IDialogManager _dialogManager;

        /// <summary>
        /// Compiled project configuration that FlashNode writes to every node; the constructor
        /// casts CompileResult, so any other result type throws InvalidCastException there.
        /// </summary>
        private readonly CfgZipV06 _configuration;

        /// <summary>
        /// Firmware set to install; it is null when the parameters ask to skip firmware, which
        /// sends FlashNode straight to the configuration step.
        /// </summary>
        private readonly FirmwareCollection _newFirmware;

        private readonly IDefsManager _defsManager;

        private readonly IObservableCollection<UsbFlashV06NodeViewModel> _nodes;

        /// <summary>
        /// Cancelled by CanCloseAsync to stop the Run loop; its token is passed into Run and on to
        /// FlashNode.
        /// </summary>
        private readonly CancellationTokenSource _stopCts;

        /// <summary>
        /// Kept so CanCloseAsync can await the loop after cancelling it.
        /// </summary>
        private Task _runTask;

        /// <summary>
        /// Serial IDs indexed by node number minus one; the constructor fills it, and every flashed
        /// node receives the whole table in its settings.
        /// </summary>
        private readonly Serial.Data.Dsg.IdCollection _ids;

        #endregion Fields

        #region Properties

        public UsbFlashV06DialogParams Params => parameters ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.Communication.UsbFlashV06DialogParams GarviZa.Modules.Communication.UsbFlashV06Dialog::Params()' is null.");

        public IObservableCollection<UsbFlashV06NodeViewModel> Nodes => _nodes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Caliburn.Micro.IObservableCollection`1<GarviZa.Modules.Communication.UsbFlashV06NodeViewModel> GarviZa.Modules.Communication.UsbFlashV06Dialog::Nodes()' is null.");

        /// <summary>
        /// Shared by all instances, so the "don't ask" choice carries over to the next dialog
        /// opened in the same process; each constructor copies it into the instance field, and the
        /// instance setter copies changes back.
        /// </summary>
        public static bool SkipAskBeforeUpdateStatic { get; set; }
        private bool _skipAskBeforeUpdate;
        public bool SkipAskBeforeUpdate
        {
            get => _skipAskBeforeUpdate;
            set
            {
                if (_skipAskBeforeUpdate == value) return;
                _skipAskBeforeUpdate = value;
                OnSkipAskBeforeUpdateChanged();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SkipAskBeforeUpdate)));
            }
        }

        private void OnSkipAskBeforeUpdateChanged()
        {
            SkipAskBeforeUpdateStatic = SkipAskBeforeUpdate;
        }


        #endregion Properties

        public UsbFlashV06Dialog(IDialogManager dialogManager, ProjectViewModel project, IDefsManager defsManager, UsbFlashV06DialogParams parameters) : base()
        {
            if (dialogManager is null) throw new ArgumentNullException(nameof(dialogManager), "[NullGuard] dialogManager is null.");
            if (project is null) throw new ArgumentNullException(nameof(project), "[NullGuard] project is null.");
            if (defsManager is null) throw new ArgumentNullException(nameof(defsManager), "[NullGuard] defsManager is null.");
            if (parameters is null) throw new ArgumentNullException(nameof(parameters), "[NullGuard] parameters is null.");
            _nodes = new BindableCollection<UsbFlashV06NodeViewModel>();
            _stopCts = new CancellationTokenSource();
            _ids = new Serial.Data.Dsg.IdCollection();

            _skipAskBeforeUpdate = SkipAskBeforeUpdateStatic;

            this.parameters = parameters;
            BottomButtons.Add(new CancelButton());
            _dialogManager = dialogManager;
            _configuration = (CfgZipV06)project.CompileResult;
            _newFirmware = project.TargetInfo.FirmwareCollection;
            if (parameters.SkipFirmware) _newFirmware = null;
            _defsManager = defsManager;
            foreach (var node in project.Nodes)
            {
                var nodeVm = new UsbFlashV06NodeViewModel()
                {
                    IdNumber = node.IDNumber,
                    NodeNumber = node.NodeNumber,
                    ProgressMessage = Resources.WaitingToBeConnected,
                    Skip = node.IDNumber.IsZero,
                    DisableCAN = node.Node.Settings.DisableCan,
                    UseExtAntenna = node.Node.Settings.EnableExternalAntenna,
                };
                // A node with a zero ID cannot be matched to a device, so it starts as skipped at
                // Progress 1, which also makes it count as finished.
                if (nodeVm.Skip)
                {
                    nodeVm.Progress = 1;
                    nodeVm.ProgressMessage = Resources.Skipped;
                }
                Nodes.Add(nodeVm);
                // Node numbers are assumed to start at 1, so node number 1 fills slot 0; a
                // repeated node number overwrites the earlier ID.
                _ids.ids[node.NodeNumber - 1] = node.IDNumber;
            }
        }

        public override async Task<bool> CanCloseAsync(CancellationToken ct = default)
        {
            // Confirmation is asked only when work is outstanding and at least one node has
            // started; otherwise closing goes ahead directly. Any answer but Yes keeps the dialog
            // open.
            if (!Nodes.All(n => n.Finished || n.Skip))
            {
                if (Nodes.Any(n => n.Started))
                {
                    var result = await _dialogManager.ShowInfoMessage(Resources.CancelBeforeFinishedMessage, DefaultButtonType.Yes, DefaultButtonType.No);
                    if (result.Result != DefaultButtonType.Yes) return false;
                }
            }
            // Cancelling stops the loop at its next check. Awaiting the task means no device is
            // still being flashed when the base close runs, and a TaskCanceledException from a
            // cancelled delay is expected and ignored.
            _stopCts.Cancel();
            try
            {
                await _runTask;
            }
            catch (TaskCanceledException)
            {
            }
            return await base.CanCloseAsync(ct);
        }

        protected override void OnOpened()
        {
            // Run starts as soon as the dialog opens; its task is kept for CanCloseAsync.
            _runTask = Run(_stopCts.Token);
            _runTask.FireAndForgetSafeAsync();
        }

        public async Task Run(CancellationToken ct = default)
        {
            // Polls until every row is finished or skipped, or until the dialog is cancelling;
            // each pass waits 200 ms and then lists the connected devices again.
            while (!Nodes.All(n => n.Finished || n.Skip) && !ct.IsCancellationRequested)
            {
                await Task.Delay(200);
                using var coll = await Serial.Devices.GetConnectedSimplifiers(ct);
                foreach ((SerialNumber id, SimplifierPort2 s) in coll.Ports)
                {
                    var prodData = await s.GetProdInfo();
                    // Devices are matched to rows by serial number; a device that is not in the
                    // project is reported again on every pass while it stays connected.
                    var node = Nodes.FirstOrDefault(n => n.IdNumber.Equals(id));
                    if (node is null)
                    {
                        await _dialogManager.ShowErrorMessage(string.Format(Resources.NodeNotPartOfNetwork, id));
                        continue;
                    }
                    // Finished rows are not flashed again, including rows that failed with
                    // Progress set to 1.
                    if (node.Finished)
                    {
                        await Task.Delay(200, ct);
                        continue;
                    }
                    // Shows what the device holds before any update: the first four bytes of its
                    // config SHA-1 and its CPU1 software version.
                    node.CfgSha1 = new ShortSha1((await s.GetConfigInfo(ct)).config_sha1.Take(4).ToArray()).ToString();
                    node.Cpu1Version = prodData.SoftwareVersion.Version.ToString();
                    if (!SkipAskBeforeUpdate)
                    {
                        // Ask for ok to start
                        var okResult = await _dialogManager.ShowInfoMessage(string.Format(Resources.PressOkToStartUpdate, node.IdNumber), DefaultButtonType.OK, DefaultButtonType.Skip);
                        // Skip passes over the device only for this pass; the row is still
                        // unfinished, so the prompt comes back on the next poll while the device
                        // stays connected.
                        if (okResult.Result != DefaultButtonType.OK) continue;
                    }
                    try
                    {
                        await FlashNode(s, node, ct);
                    }
                    catch (Exception e)
                    {
                        // Any exception from FlashNode ends the row at Progress 1, so the row
                        // counts as finished and the loop does not retry it.
                        Log.Error($"Node {node.IdNumber} had an error during update.", e);
                        node.Exception = e;
                        node.Error = true;
                        node.Progress = 1;
                        node.ProgressMessage = Resources.Error;
                    }
                    // Also covers failures that FlashNode records itself without throwing, such as
                    // a disconnect, unknown hardware or a missing definition.
                    if (node.Error)
                    {
                        await _dialogManager.ShowErrorMessage(string.Format(Resources.NodeHadErrorDuringUpdate, node.IdNumber, node.ErrorLongMessage + "\n" + node.Exception?.Message));
                    }
                }
            }
            // Once the loop has ended, the Cancel button is replaced with Close.
            BottomButtons.Clear();
            BottomButtons.Add(new CloseButton());
            // Cancellation is checked first, so a cancelled run is reported as cancelled even if
            // some rows failed.
            if (ct.IsCancellationRequested)
            {
                await _dialogManager.ShowInfoMessage(Resources.UpdateCanceled);
            }
            else if (Nodes.Any(n => n.Error))
            {
                var nodeText = string.Join("\n", Nodes.Where(n => n.Error).Select(n => n.IdNumber));
                await _dialogManager.ShowInfoMessage(string.Format(Resources.UpdateCompletedWithErrorsMessage, nodeText));
            }
            else
            {
                await _dialogManager.ShowInfoMessage(Resources.UpdateCompletedMessage);
            }
        }

        private async Task FlashNode(SimplifierPort2 simplifierPort, UsbFlashV06NodeViewModel node, CancellationToken ct = default)
        {
            var s = simplifierPort;

            // Marks the row as started, so CanCloseAsync asks for confirmation before closing
            // mid-update.
            node.Started = true;
            SerialNumber id;
            try
            {
                // A failure here leaves Progress unchanged, so the row stays unfinished and Run
                // tries the device again on a later pass.
                id = (await s.GetProdInfo()).SerialNumber;
            }
            catch (Exception e)
            {
                node.ProgressMessage = Resources.Disconnected;
                node.Error = true;
                node.Exception = e;
                return;
            }
            node.ProgressMessage = Resources.Connected;

            // These product data drive the hardware lookup, the firmware version check and the
            // radio check below.
            var prodData = await s.GetProdInfo();

            // Enter programming mode
            Log.Debug("Entering programming mode", nameof(FlashNode));
            try
            {
                await s.EnterProgrammingMode();
                Log.Debug("Now in programming mode.", nameof(FlashNode));
            }
            catch (Exception e)
            {
                // If entering programming mode fails, the port is disposed and then reopened by
                // the serial number read above after a one-second pause; the method continues on
                // the new port.
                Log.Error(e);
                await s.DisposeAsync();
                await Task.Delay(1000);
                s = await Serial.Devices.GetSimplifier2(id);
            }

            // The hardware definition comes from the definitions manager by hardware version; if
            // none is found, the built-in table is searched for a matching CPU1 software ID.
            HardwareDefinition hwDef = await _defsManager.GetHardwareDefinition(prodData.ProdDataInner.hw_version, ct);
            if (hwDef is null)
            {
                // Look for the matching hwdef manually.
                hwDef = FirmwareDataHelper.HardwareDefinitions.Values.FirstOrDefault(d => d.CPU1SoftwareID.Equals(prodData.Id));
            }
            if (hwDef is null)
            {
                node.ProgressMessage = Resources.ErrorUnknownHardware;
                node.Progress = 1;
                node.Error = true;
                node.ErrorLongMessage = Resources.HardwareDefinitionMissing;
                return;
            }
            // && binds tighter than ||, so firmware is flashed when it is present and either the
            // device's CPU1 version differs or flashing is forced.
            if (_newFirmware != null && !_newFirmware.VersionCPU1.Equals(prodData.SoftwareVersion.Version) || _newFirmware != null && Params.ForceFlashFirmware)
            {
                if (!_newFirmware.Files.ContainsKey(prodData.Id))
                {
                    node.ProgressMessage = Resources.ErrorMissingFirmware;
                    node.Progress = 1;
                    node.Error = true;
                    return;
                }
                // These lookups use the hardware definition's CPU1 and CPU2 IDs; a key missing
                // here throws KeyNotFoundException, which Run catches and records on the row.
                var fwCpu1 = _newFirmware.Files[hwDef.CPU1SoftwareID];
                var fwCpu2 = _newFirmware.Files[hwDef.CPU2SoftwareID];

                // Flash firmware
                node.ProgressMessage = Resources.FlashingFirmware;
                node.Progress = 0.1;
                // CPU2 is programmed first as target 2, and CPU1 follows as target 1; each write
                // fills the device buffer before programming it.
                await s.FillBufferAsync(fwCpu2.Data, cancellationToken: ct);
                node.Progress = 0.2;
                await s.ProgramBufferAsync(2, CMD_PRG_TYPE.NEW_UPDATE, fwCpu2.SizeAligned);

                node.Progress = 0.3;
                // Images over 64 KiB need a device at v06pre49 or newer, so older devices first
                // receive an intermediate image and are then reset and put back into programming
                // mode.
                if (fwCpu1.Size > 64 * 1024)
                {
                    if (prodData.SoftwareVersion.Version.IsOlderThan("v06pre49"))
                    {

                        // One software ID is refused with an exception, which Run records as an
                        // error on the row.
                        if (prodData.Id.Equals(new JTSoftwareId(0x002, 0x00C)))
                            throw new InvalidOperationException("Tried to flash PCBK with 002-008 firmware. PCBK should never be older than V06pre49??????");
                        // This card doesn't support 64k flash writes. Upgrade so it does!
                        Log.Info($"Upgrading node to >64k firmware. hw_version: {prodData.PDRaw.hw_version}", nameof(FlashNode));
                        var upgradeFw = new FirmwareFile("_fw/SRC002-008v06pre82.mot");
                        await s.FillBufferAsync(upgradeFw.Data, cancellationToken: ct);
                        await s.ProgramBufferAsync(1, CMD_PRG_TYPE.NEW_UPDATE, upgradeFw.SizeAligned);
                        await s.ResetAsync();
                        await s.EnterProgrammingMode();
                    }
                }
                if (fwCpu1.Size > 64 * 1024)
                {
                    // The image is split at 65,536 bytes: upper holds everything after that point
                    // and lower holds the first 65,536 bytes. The upper part is written first with
                    // UPDATE_FILE and the lower part last with NEW_UPDATE.
                    var upper = fwCpu1.Data.Skip(64 * 1024).ToArray();
                    var lower = fwCpu1.Data.Take(64 * 1024).ToArray();

                    await s.FillBufferAsync(upper, cancellationToken: ct);
                    // (n + 3) & ~3 rounds up to a multiple of 4, so an upper part of 34,466 bytes
                    // is programmed as 34,468, while a 65,536-byte lower part stays 65,536.
                    await s.ProgramBufferAsync(1, CMD_PRG_TYPE.UPDATE_FILE, (uint)((upper.Length + 3) & ~3)); // Writing parts P2, P3, which are aligned to 4 bytes

                    await s.FillBufferAsync(lower, cancellationToken: ct);
                    await s.ProgramBufferAsync(1, CMD_PRG_TYPE.NEW_UPDATE, (uint)((lower.Length + 3) & ~3)); // Writing parts P1, P3, which are aligned to 4 bytes
                }
                else
                {
                    await s.FillBufferAsync(fwCpu1.Data, cancellationToken: ct);

                    node.Progress = 0.4;
                    await s.ProgramBufferAsync(1, CMD_PRG_TYPE.NEW_UPDATE, fwCpu1.SizeAligned);
                }

                node.Progress = 0.5;
                // After programming it waits three seconds, then resets and re-enters programming
                // mode for the configuration step.
                await Task.Delay(3000);
                // The row now shows the version of the firmware just written instead of the
                // version read from the device.
                node.Cpu1Version = fwCpu1.FirmwareVersion.Version.ToString();

                await s.ResetAsync();
                await s.EnterProgrammingMode();
            }

            // Flash configuration
            node.ProgressMessage = Resources.FlashingConfiguration;
            node.Progress = 0.6;
            // The configuration is flashed for this row's node number; the row then shows the
            // configuration's own short SHA-1 instead of the device's previous one.
            await s.FlashConfig(_configuration, node.NodeNumber);
            node.Progress = 0.8;
            node.CfgSha1 = _configuration.Sha1.ShortSha1.ToString();

            node.ProgressMessage = Resources.WritingSettings;
            var settingsInfo = await s.GetSettingsInfo();
            var settingsSha1 = new Sha1(settingsInfo.settings_sha1);
            SettingsDefinition settingsDef;
            try
            {
                // The settings layout is chosen by the SHA-1 the device reports; if no definition
                // matches, the row ends as an error at Progress 1 with its configuration already
                // written but its settings left unchanged.
                settingsDef = await _defsManager.GetSettingsDefinitionV06(settingsSha1);
            }
            catch (MissingDefinitionException)
            {
                node.Progress = 1;
                node.ProgressMessage = "Error: missing definition file";
                node.Error = true;
                return;
            }
            // The definition is set on the port before the settings are read, and the changes
            // below stay in memory until WriteSettings.
            s.SettingsDefinition = settingsDef;
            await s.ReadSettings();
            var settings = s.Settings;

            // Setup channel and also disable radio for DBG port, we don't have any events supporting this.
            settings.RadioSettings.Channel = Params.NewChannel;
            settings.RadioSettings.DisableRadioWithDbg = Params.DisableRadioWithDbg;
            settings.RadioSettings.DisableCAN = node.DisableCAN;

            // The radio module options apply only when bit 0x20 of prod_id2 is set; other devices
            // keep their stored values for these fields.
            var newRadio = (prodData.PDRaw.prod_id2 & 0x20) > 0;
            if (newRadio)
            {
                settings.RadioSettings.EnableNewRadioModulePA = true;
                settings.WriteSetting("radioSettings.radioTxPower", "1000"); // Initial value for new radio 
                settings.RadioSettings.UseExternalAntenna = node.UseExtAntenna;
                settings.RadioSettings.UseInsideOutsideAntenna = false;
            }



            // Every node receives the full ID table built in the constructor, not just its own ID.
            settings.SerialNumbersSettings.Set(_ids);

            await s.WriteSettings();

            await s.ResetAsync();

            // Progress reaches 1 only after the settings are written and the device is reset, and
            // that is what marks the row finished.
            node.Progress = 1;
            node.ProgressMessage = Resources.Finished;
        }
    }
}
