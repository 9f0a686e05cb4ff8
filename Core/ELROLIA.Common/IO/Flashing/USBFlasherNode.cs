using Microsoft.Extensions.Logging;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Properties;
using ELROLIA.Common.Protos;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO.Flashing;

public class USBFlasherNode : FlasherNodeBase
{
    private readonly IBinCollectionManager _binCollectionManager;
    private readonly ILogger<USBFlasherNode> _logger;

    private CynotoSimplifier? _jab;

    public USBFlasherNode(FlasherNodeOptions options, IBinCollectionManager binCollectionManager) : base(options)
    {
        _binCollectionManager = binCollectionManager;
        _logger = Logging.GetLogger<USBFlasherNode>();
    }

    public override CynotoSimplifier Jab => _jab ?? throw new InvalidOperationException("Jab not set.");
    public SimplifierFlashHashes? FlashHashes { get; set; }
    public JTSoftwareID? CurrentMbdSW { get; private set; }

    /// <summary>
    /// CPU2's boot info decides which firmware applies, and it is only rewritten when its hash
    /// differs. Early returns after boot failures leave FlashHashes unset and Success false, and only
    /// log what the unit reports about itself.
    /// </summary>
    public async Task Flash(SimplifierPortCollection devs, CancellationToken ct = default)
    {
        CynotoSimplifier jab = Jab;

        await jab.Probe(ct);
        BootyInfo cpu2Booty;
        
        try
        {
            await jab.EnsureInBigBoot(ct);
        
            jab.DstCpu = 2;
            cpu2Booty = await jab.GetBootyInfo(ct);
            // The destination is switched back to CPU1 because later calls assume CPU1 is the
            // target.
            jab.DstCpu = 1;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "node {nodeId}", ID);
            foreach (var device in devs.V08.Where(d2 => d2.Value == Jab))
            {
                await eepromInspector(device);
            }
            return;
        }
        
        var currentCPU1MbdSw = cpu2Booty.SoftwareID;

        // The firmware is looked up by CPU2's software ID among the node's firmwares.
        if (!Options.Firmwares.TryGetValue(currentCPU1MbdSw, out var fw))
        {
            throw new Exception("MBD firmware is not known for software ID: " + currentCPU1MbdSw);
        }

        Status = "Flashing firmware...";
        
        // Programming runs only when the unit's hashes differ from the image, and the unit must
        // then report the image's hashes or the node fails.
        if (cpu2Booty.NeedUpdate(fw))
        {
            await jab.FlashMbdWithBooty(fw, ct: ct);
            if ((await jab.GetBootyInfo(ct)).NeedUpdate(fw))
            {
                throw new Exception("Prog memory hash is not matching. Failed to program MBD firmware?");
            }
        }
        else
        {
            // hash matching already, flashing is unecessary
            Progress = 1.0;
        }

        // reset/reboot
        await jab.FlashMbd(fw, true, true, ct: ct);
        // This pause gives the unit time to reboot before big-boot mode is entered again.
        await Task.Delay(2000, ct);
        Progress = 1.0;

        try
        {
            await jab.EnsureInBigBoot(ct: ct);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "node {nodeId}", ID);
            foreach (var device in devs.V08.Where(d2 => d2.Value == Jab))
            {
                await eepromInspector(device);
            }
            
            return;
        }

        FlashHashes = await jab.TryGetFlashHashes();
        var bootyInfoCPU1 = await GetBootyInfoCPU1(true);
        await GetBootyInfoCPU2(true);
        CurrentMbdSW = bootyInfoCPU1.SoftwareID;
        RefreshBincoll(_binCollectionManager);

        // Then the node's logic, settings and gateways, as the radio download writes them: the
        // logic to CPU2 first, then CPU1, each leaving the unit in the bootloader.
        if (Options.Logic is { } logic)
        {
            Status = Resources.StatusFlashingLogic;
            await jab.FlashMbd(logic.CPU2File, false, true, ct);
            await jab.FlashMbd(logic.CPU1File, false, true, ct);
        }

        if (Options.Settings != null)
        {
            Status = Resources.StatusWritingSettings;
            await jab.WriteSettings(Options.Settings, ct);
        }

        var gatewaysDone = await FlashGateways(ct);
        if (!gatewaysDone)
        {
            Status = Resources.StatusFailedToDownloadConfigToGateways;
        }

        // CPU2 restarts without an answer, then CPU1, so the unit runs normally again.
        jab.DstCpu = 2;
        await jab.Reset(CynotoResetType.NormalModeNoAnswer, ct);
        jab.DstCpu = 1;
        await jab.Reset(CynotoResetType.NormalMode, ct);
        Success = gatewaysDone;
        if (Success) Status = Resources.StatusDone;

        foreach (var device in devs.V08.Where(d2 => d2.Value == Jab))
        {
            await eepromInspector(device);
        }
        
        // Failures are only logged, so the inspection never changes the flash outcome.
        async Task eepromInspector(KeyValuePair<SerialNumber, CynotoSimplifier> kv)
        {
            try
            {
                var bootyInfo = await kv.Value.GetBootyInfo();
                _logger.LogInformation("node {nodeId} has firmware {fw} id {sn}", kv.Key, bootyInfo.FirmwareVersion, bootyInfo.SerialNumber);
            }
            catch (Exception)
            {
                _logger.LogInformation("node {nodeId} is v08 but reading its info failed", kv.Key);
            }
        }
    }

    public void SetJab(CynotoSimplifier jab) => _jab = jab;
}
