/*
 * Flashes one device and the CAN gateways attached to it. It reads bootloader info from the
 * device's two CPUs through Jab and caches it per CPU. FigureOutFirmware then compares that info
 * with the firmware listed in the options to decide what each CPU should receive, and
 * RefreshBincoll uses the same cached info to look up a bincoll entry. FlashGateways opens a CAN
 * tunnel through Jab, enumerates the bus, and pushes each gateway's configuration with readback
 * and approval. Every path that creates a tunnel ends by returning the bus to normal mode.
 * RefreshBincoll reads the caches as they stand, so before either CPU has been queried it passes
 * null for that CPU.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.CANTunneling;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO.Flashing;

/// <summary>
/// A device that can be flashed. A node by itself.
/// </summary>
public abstract class FlasherNodeBase(FlasherNodeOptions options) : BasicReactiveObject
{
    private readonly ILogger<FlasherNodeBase> _logger = Logging.GetLogger<FlasherNodeBase>();

    public FlasherNodeOptions Options { get; } = options;
    /// <summary>
    /// Gateway status objects that FlashGateways configures and updates in place; when this list is
    /// empty, FlashGateways returns true without touching the bus.
    /// </summary>
    public List<GatewayFlasherStatus> Gateways { get; } = [];

    ///<summary>Cynoto I/O to communicate with the desired device.</summary>
    public abstract CynotoSimplifier? Jab { get; }

    public global::Util.SerialNumber ID => Options.SerialNumber;
    public string DisplayID => Options.SerialNumber.ToString();
    public string DisplayName => Options.DisplayName;

    private string _status = "";
    public string Status
    {
        get => _status;
        set
        {
            RaiseAndSetIfChanged(ref _status, value);
            // This log line runs on every assignment, even when the value is unchanged and no
            // change notification is raised.
            _logger.LogDebug("Node (id={id}) status: {status}", ID, _status);
        }
    }

    private double _progress = 0.0d;
    public double Progress { get => _progress; set => RaiseAndSetIfChanged(ref _progress, value); }

    private string _cpu1Version = "";
    public string CPU1Version { get => _cpu1Version; set => RaiseAndSetIfChanged(ref _cpu1Version, value); }

    private string _cpu2Version = "";
    public string CPU2Version { get => _cpu2Version; set => RaiseAndSetIfChanged(ref _cpu2Version, value); }

    private string _bincollFirmwareIdentifier = "";
    public string BincollFirmwareIdentifier { get => _bincollFirmwareIdentifier; set => RaiseAndSetIfChanged(ref _bincollFirmwareIdentifier, value); }

    /// <summary>
    /// A plain property with no change notification, unlike the others here; FlasherNodeResult
    /// reads it to build FlasherResult.Success.
    /// </summary>
    public bool Success { get; set; } = false;

    /// <summary>
    /// Set by FigureOutFirmware only when that CPU needs an update or a forced flash; null means
    /// nothing was selected for that CPU.
    /// </summary>
    public MbdFile? FirmwareCPU2 { get; set; } = null;
    public MbdFile? FirmwareCPU1 { get; set; } = null;

    #region Bootloader Stuff
    /// <summary>
    /// Per-CPU caches filled by GetBootyInfoCPU1/CPU2 and read by RefreshBincoll; they are replaced
    /// only by a fetch, including a forced one.
    /// </summary>
    private BootyInfo? _bootyInfoCPU1 = null;
    private BootyInfo? _bootyInfoCPU2 = null;

    ///<summary>
    /// Update the state of this node with the correct determined
    /// Bincoll filename.
    ///</summary>
    public void RefreshBincoll(IBinCollectionManager binCollectionManager)
    {
        // When no bincoll matches, BincollFirmwareIdentifier keeps its previous value.
        if (binCollectionManager.TryGetBincollFromFirmwareHashes(_bootyInfoCPU1, _bootyInfoCPU2, out var bincoll))
        {
            // Prefers the semantic version text and falls back to the file name without extension
            // when the bincoll has no version.
            BincollFirmwareIdentifier = bincoll.SemanticVersion?.ToString() ?? bincoll.FileNameWithoutExtension;
        }
    }

    /// <summary>
    /// Returns the cached CPU2 info unless force is true, so repeated calls cost one device query;
    /// throws when Jab is null, even if a cached value exists.
    /// </summary>
    public async Task<BootyInfo> GetBootyInfoCPU2(bool force = false)
    {
        if (Jab == null)
        {
            throw new InvalidOperationException();
        }

        // Get CPU 2 firmware data if not already done
        if (_bootyInfoCPU2 != null && !force)
        {
            return _bootyInfoCPU2;
        }

        // Jab talks to one CPU at a time through DstCpu: it is switched to 2 only for this query
        // and then set back to 1, the target the other calls here expect.
        Jab.DstCpu = 2;

        var bi = await Jab.GetBootyInfo();

        Jab.DstCpu = 1;

        _bootyInfoCPU2 = bi;
        CPU2Version = _bootyInfoCPU2.FirmwareVersion.ToString();

        return bi;
    }

    public async Task<BootyInfo> GetBootyInfoCPU1(bool force = false)
    {
        if (Jab == null)
        {
            throw new InvalidOperationException();
        }

        // Get CPU1 firmware data if not already done
        if (_bootyInfoCPU1 != null && !force)
        {
            return _bootyInfoCPU1;
        }

        // Sets DstCpu explicitly instead of relying on its current value.
        Jab.DstCpu = 1;

        var bi = await Jab.GetBootyInfo();

        _bootyInfoCPU1 = bi;
        CPU1Version = _bootyInfoCPU1.FirmwareVersion.ToString();

        return bi;
    }

    public async Task FigureOutFirmware()
    {
        // Progress moves through three values: 0 before CPU1 is queried, 0.5 after CPU1, and 1
        // after CPU2.
        Progress = 0;

        var driveBi = await GetBootyInfoCPU1();
        CPU1Version = driveBi.FirmwareVersion.ToString();

        Progress = 0.5;

        var pwrBi = await GetBootyInfoCPU2();

        Progress = 1;

        // Firmwares is keyed by the SoftwareID the bootloader reports. A CPU whose ID has no entry
        // gets no selection, and neither branch clears a firmware chosen by an earlier call.
        if (Options.Firmwares.TryGetValue(driveBi.SoftwareID, out var firmware))
        {
            // ForceFlashFirmware selects the firmware even when NeedUpdate returns false.
            if (driveBi.NeedUpdate(firmware) || Options.ForceFlashFirmware)
            {
                FirmwareCPU1 = firmware;
            }
        }

        if (Options.Firmwares.TryGetValue(pwrBi.SoftwareID, out var powerFirmware))
        {
            if (pwrBi.NeedUpdate(powerFirmware) || Options.ForceFlashFirmware)
            {
                FirmwareCPU2 = powerFirmware;
            }
        }
    }

    #endregion

    #region Gateway stuff

    ///<summary>
    /// Configure and approve gateways.
    /// 
    /// There must only be one drive in the safe state! Otherwise this will fail.
    ///</summary>
    public async Task<bool> FlashGateways(CancellationToken ct)
    {
        // The early return also leaves node Status and Progress unchanged.
        if (Gateways.Count == 0)
        {
            // No gateways to flash.
            return true;
        }

        Status = "Configuring gateways...";

        foreach (var gateway in Gateways)
        {
            // Each gateway and the node start at 0.05 so the UI shows activity before CAN
            // detection begins.
            gateway.Progress = 0.05;
            gateway.Status = "Connecting...";
        }
        Progress = 0.05;

        CANTunnelProtocol? canTunnel = null;

        // Up to 10 attempts; a failed detection and a CynotoException both move on to the next
        // attempt with no delay.
        int retryCount = 10;
        // Up to 10 attempts with no delay between them. The break is reached only after detection
        // succeeds, so canTunnel stays null when every attempt fails. Exceptions other than
        // CynotoException, including cancellation, leave the method.
        for (int i = 0; i < retryCount; i++)
        {
            _logger.LogDebug("Detecting CAN card ({I}/{RetryCount})...", i + 1, retryCount);
            
            try
            {
                var can = await Jab!.GetCANTunnelConfigModeCurrentBaud(ct);
                await can.ConfigureCAN(125, CAN_CONFIG_OPTIONS.TX_MAILBOX_FIFO | CAN_CONFIG_OPTIONS.DISABLE_ERROR_IRQS, ct);
                // A false detection result goes straight to the next attempt without creating a
                // tunnel.
                if (!await can.DetectCANCard())
                {
                    _logger.LogDebug("Failed to detect CAN connection, retrying.");
                    continue;
                }

                canTunnel = new CANTunnelProtocol(can);
            }
            catch (CynotoException e)
            {
                _logger.LogError(e, "Error during CAN configuration for GW download.");
                continue;
            }

            break;
        }

        // No tunnel was created, so the bus reset in the finally block below is never reached on
        // this path.
        if (canTunnel == null)
        {
            // No connection, skip this.
            _logger.LogError("Failed to detect CAN card");

            _logger.LogError("Failed to detect CAN connection: make sure the CAN bus is correctly connected and check termination resistors.");

            foreach (var gateway in Gateways)
            {
                gateway.Status = "Not found: check CAN connection.";
                // Each gateway gets Progress 1 and Success false, so the UI sees it as finished
                // and failed.
                gateway.Progress = 1;
                gateway.Success = false;
            }

            // Did not configure gateway.
            return false;
        }
        Progress = 0.1;

        _logger.LogDebug("CAN connection detected, setting bus in safe state and enumerating devices.");

        _logger.LogDebug("Enumerating CAN devices...");

        // The finally block resets the bus once enumeration has been attempted, even if an
        // exception or cancellation leaves the method partway.
        try
        {
        // Returns both the simplifiers and the gateways seen on the bus; only the gateways are
        // used below, and the simplifier list is only logged.
        var results = await canTunnel.EnumerateBus(ct);

        _logger.LogDebug("CAN bus now in safe state. Found {Count} simplifiers.", results.Simplifiers.Count);
        foreach (var simplifier in results.Simplifiers)
        {
            _logger.LogDebug(" - {SerialNumber}", SerialNumber.FromActual(simplifier.ID));
        }
        if (results.Gateways.Any())
        {
            _logger.LogDebug("Found {Count} gateways:", results.Gateways.Count);
            foreach (var micro in results.Gateways)
            {
                _logger.LogDebug(" - {ID1}", micro.ID);
            }
        }

        Progress = 0.3;

        _logger.LogDebug("Downloading configuration to gateway...");

        var gateways = results.Gateways;

        foreach (var gatewayNode in Gateways)
        {
            // MAke sure gw found.
            var gw = gateways.FirstOrDefault(g => g.ID == gatewayNode.Config.id_number);
            // Gateways are matched by their configured id_number against the IDs found on the bus.
            if (gw == null)
            {
                // NOT found;
                _logger.LogDebug(
                    "Error: gateway with ID {GatewayConfigIDNumber} not detected on the bus. Found gateways: {Join}",
                    gatewayNode.Config.id_number,
                    string.Join(", ", gateways.Select(g => g.ID))
                    );

                // Success is not assigned here, so an unfound gateway keeps whatever value it
                // already had, which then feeds the final result.
                gatewayNode.Status = "Not found: check CAN connection.";
                continue;
            }


            // Read back FW
            gatewayNode.Status = "Reading configuration...";
            try
            {
                gatewayNode.Progress = 0.1;

                // The versions are only logged and stored as a display string; they do not affect
                // whether the configuration is sent.
                var fwrespond = await gw.GetFirmwareVersions(ct);
                _logger.LogDebug("Gateway firmware versions: fwa={Fwa}, fwb={Fwb}, fwc={Fwc}, fwn={Fwn}.",
                    fwrespond.FirmwareVersionA, fwrespond.FirmwareVersionB, fwrespond.FirmwareVersionC, fwrespond.FirmwareVersionN);
                gatewayNode.Firmware = $"fwa={fwrespond.FirmwareVersionA}, fwb={fwrespond.FirmwareVersionB}, fwc={fwrespond.FirmwareVersionC}, fwn={fwrespond.FirmwareVersionN}.";

                gatewayNode.Progress = 0.2;
            }
            catch (CANTunnelNACKException ne)
            {
                gatewayNode.Status = $"NAK: {ne.GatewayNack}";
                _logger.LogError("Gateway NAK: {nak}", ne.GatewayNack);

                gatewayNode.Success = false;
                continue;

            }
            catch (CynotoException je)
            {
                _logger.LogDebug("Failed to read gateway firmware versions. Reason: {EMessage}", je.Message);
                gatewayNode.Success = false;
                continue;

            }

            // Read back config
            try
            {
                var returnval = await gw.GetConfig(ct);
                // A null Config means the reply had an unexpected length, and the raw bytes are
                // logged as hex for diagnosis.
                if (returnval.Config == null)
                {
                    _logger.LogError("Failed to read gateway configuration: rx len != expected (got {rxLen})", returnval.Raw.Length);
                    _logger.LogError("Gateway raw: {rxHex}", returnval.Raw.Hexlify());

                    gatewayNode.Progress = 1;
                    gatewayNode.Status = $"Config length mismatch ({returnval.Raw.Length}).";
                    gatewayNode.Success = false;
                    continue;
                }

                // Skips the download only when the stored segment is byte-for-byte equal to the
                // wanted one and the gateway reports it approved; an identical but unapproved
                // config is sent again.
                if (returnval.Config.Segment.ToArray().SequenceEqual(gatewayNode.Config.Segment.ToArray()) && returnval.ApprovedStatus == GatewayApprovedStatus.Approved)
                {
                    _logger.LogDebug("Gateway configuration is identical and approved, skipping.");
                    gatewayNode.Progress = 1;
                    gatewayNode.Status = "Done";
                    gatewayNode.Success = true;
                    continue;
                }
            }
            catch (CANTunnelNACKException ne)
            {
                gatewayNode.Status = $"NACK: {ne.GatewayNack}";
                _logger.LogError(ne, "Gateway NAK: {nak}", ne.GatewayNack);
                gatewayNode.Success = false;
                continue;
            }
            catch (CynotoException je)
            {
                _logger.LogError(je, "Failed to read back configuration from gateway.");
                gatewayNode.Status = "Error: " + je.Message;
                gatewayNode.Success = false;
                continue;
            }

            _logger.LogDebug("Downloading configuration to gateway via CAN.");

            bool success = false;
            GatewayConfig? configAfter = null;

            // Up to three rounds of send, 2 s wait and readback. Any NACK, CynotoException or
            // readback mismatch starts the next round, and success stays false after three failed
            // rounds.
            for (int retry = 0; retry < 3; retry++)
            {
                try
                {
                    gatewayNode.Status = "Downloading config...";
                    await gw.SendConfig(gatewayNode.Config, ct);

                    gatewayNode.Progress = 0.5;
                }
                catch (CANTunnelNACKException ne)
                {
                    gatewayNode.Status = $"NACK: {ne.GatewayNack}";
                    _logger.LogError(ne, "Gateway NAK: {nak}", ne.GatewayNack);

                    gatewayNode.Success = false;
                    continue;

                }
                catch (CynotoException je)
                {
                    gatewayNode.Status = "Error: " + je.Message;
                    _logger.LogError("Failed to download configuration to gateway. Reason: {EMessage}. Retrying ({I}/3).", je.Message, retry + 1);
                    // Failed to send configuration
                    gatewayNode.Success = false;
                    continue;
                }

                _logger.LogInformation("Configuration sent to gateway.");

                // Waits 2000 ms between sending and reading back; cancelling ct during the wait
                // throws out of the method through the finally block.
                await Task.Delay(2000, ct);

                // Read back
                try
                {
                    gatewayNode.Status = "Verifying...";

                    var config = await gw.GetConfig(ct);
                    configAfter = config.Config;

                    // A missing readback and a differing one are treated alike: both lead to
                    // another round.
                    if (configAfter == null || !configAfter.Segment.ToArray().SequenceEqual(gatewayNode.Config.Segment.ToArray()))
                    {
                        _logger.LogDebug("Config read back differed from sent! Retrying ({I}/3).", retry + 1);
                        continue;
                    }
                }
                catch (CANTunnelNACKException ne)
                {
                    gatewayNode.Status = $"NACK: {ne.GatewayNack}";
                    gatewayNode.Success = false;
                    continue;
                }
                catch (CynotoException je)
                {
                    gatewayNode.Status = "Error: " + je.Message;
                    _logger.LogDebug("Failed to read back configuration from gateway. Reason: {EMessage}", je.Message);
                    gatewayNode.Success = false;
                    continue;
                }

                success = true;
                break;
            }

            // Progress 0.7 is set whether or not the download succeeded.
            gatewayNode.Progress = 0.7;
            if (success && configAfter != null)
            {
                _logger.LogDebug("Config successfully read back from gateway.");

                _logger.LogDebug("TODO Approve config.");
                try
                {
                    gatewayNode.Status = "Approving...";
                    // Approval sends configAfter, the config read back from the gateway, rather
                    // than the locally held gatewayNode.Config; the two compared equal just above.
                    await gw.ApproveConfig(configAfter, ct);
                }
                catch (CANTunnelNACKException ne)
                {
                    gatewayNode.Status = $"NACK: {ne.GatewayNack}";
                    gatewayNode.Success = false;
                    continue;
                }
                catch (CynotoException je)
                {
                    _logger.LogDebug("Failed to send configuration approval to gateway. Reason: {Message}", je.Message);
                    gatewayNode.Status = "Error: " + je.Message;
                    gatewayNode.Success = false;
                    continue;
                }
                _logger.LogDebug("Gateway configuration approved.");
                gatewayNode.Success = true;
            }
            else
            {
                // Reached when all three rounds failed.
                gatewayNode.Success = false;
            }
            gatewayNode.Progress = 0.9;
        }
        }
        finally
        {
        _logger.LogDebug("Restarting bus...");
        Progress = 0.9;
        // Called after the gateway loop finishes or any exception escapes it.
        await canTunnel.ResetBusNormalMode();
        }

        Progress = 1;
        // Every gateway's Status is overwritten with "Done." here, including those marked as
        // failed or not found, so Success is the only record of the outcome.
        foreach (var gwf in Gateways)
        {
            gwf.Progress = 1;
            gwf.Status = "Done.";
        }

        _logger.LogDebug("CANBus started after gw download.");

        // True only if every gateway in the list ended with Success true; for example, with one
        // gateway approved and one not found, the result depends on the unfound gateway's earlier
        // Success value.
        return Gateways.All(gw => gw.Success == true);
    }
    #endregion
}
