using System.Text;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Online;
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

    /// <summary>
    /// CPU2's boot info decides which firmware applies, and it is only rewritten when its hash
    /// differs. Early returns after boot failures leave FlashHashes unset and only log the EEPROM
    /// details.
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
            ELROLIA.Common.Framework.Logging.TrySetup();
            _logger.LogError(e, "node {nodeId}", Jab.ID);
            foreach (var device in devs.V08.Where(d2 => d2.Value == Jab))
            {
                await eepromInspector(device);
            }
            return;
        }
        
        var currentCPU1MbdSw = cpu2Booty.SoftwareID;

        SimplifierInfo info = await jab.GetInfo(ct);

        // The firmware is looked up by CPU2's software ID first, then by the two IDs from the
        // production header. The first match wins.
        var fwOpt = _binCollectionManager.GetMbd(currentCPU1MbdSw);
        if (fwOpt == null)
        {
            fwOpt = _binCollectionManager.GetMbd(info.ProductionData.header.software_id1);
            if (fwOpt == null)
            {
                fwOpt = _binCollectionManager.GetMbd(info.ProductionData.header.software_id2);
            }
        }
        
        if (fwOpt == null)
        {
            throw new Exception("MBD firmware is not known for software ID: " + Encoding.ASCII.GetString(currentCPU1MbdSw));
        }

        var fw = fwOpt.Value;
        SetStatus("Flashing firmware...");
        byte[] fw_hash = fw.Sha256;
        
        // Programming runs only when the stored hash differs, and the readback hash must then
        // equal the image hash or the node fails.
        if (!fw_hash.SequenceEqual(cpu2Booty.SoftwareBinHash))
        {
            var progMemoryHash = await jab.FlashMbdWithBooty(fw, ct: ct);
            if (!progMemoryHash.SequenceEqual(fw_hash))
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
            ELROLIA.Common.Framework.Logging.TrySetup();
            _logger.LogError(e, "node {nodeId}", Jab.ID);
            foreach (var device in devs.V08.Where(d2 => d2.Value == Jab))
            {
                await eepromInspector(device);
            }
            
            return;
        }

        // DstCpu is not changed between these two reads, so both are taken from the currently
        // selected CPU.
        var bootyInfoCPU1 = await jab.GetBootyInfo(ct);
        var bootyInfoCPU2 = await jab.GetBootyInfo(ct);
        FlashHashes = new SimplifierFlashHashes(bootyInfoCPU1.SoftwareBinHash, bootyInfoCPU2.SoftwareBinHash);
        CurrentMbdSW = bootyInfoCPU1.SoftwareID;

        foreach (var device in devs.V08.Where(d2 => d2.Value == Jab))
        {
            await eepromInspector(device);
        }
        
        // Failures are only logged, so the inspection never changes the flash outcome.
        async Task eepromInspector(KeyValuePair<SerialNumber, CynotoSimplifier> kv)
        {
            try
            {
                var (sn, pv, flags) = await kv.Value.EEPROMInspector();
                _logger.LogInformation("node {nodeId} has protovariant {pv} id {sn}", kv.Key, pv.ToLongString(), sn);
            }
            catch (Exception)
            {
                _logger.LogInformation("node {nodeId} is v08 but the eeprom inspector failed", kv.Key);
            }
        }
    }

    public void SetJab(CynotoSimplifier jab) => _jab = jab;
}
