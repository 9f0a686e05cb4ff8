/*
 * Brings every USB-attached unit with old firmware up to v08. UpgradeAllViaUSB enumerates devices
 * once and hands each V06, V07 and V07 booty unit to its own routine. V06 units go through a v07
 * intermediate image, wait to reappear on USB as V07, and then continue through the V07 path. A
 * failure on one unit is logged and does not stop the others, and the device collection is
 * disposed only after all units are done.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Old;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO.Flashing;

/// <summary>
/// Upgrades all devices found via USB. Called by the device manager, to not step on the feet of the network flasher.
/// </summary>
public class USBUpgrader
{
    private readonly IDeviceFactory _deviceFactory;
    private readonly ILogger<USBUpgrader> _logger = Logging.GetLogger<USBUpgrader>();
    /// <summary>
    /// Success lines are only added here and never cleared, so repeated calls on one instance log
    /// earlier results too.
    /// </summary>
    private readonly List<string> _upgradeResults = new();

    public USBUpgrader(IDeviceFactory deviceFactory)
    {
        _deviceFactory = deviceFactory;
    }

    public async Task UpgradeAllViaUSB()
    {
        var devs = await _deviceFactory.GetAllSimplifiers();

        // Each device type is handled in turn, and an exception only skips that unit; its result
        // line is then not added.
        foreach (var (id, port) in devs.V06)
        {
            try
            {
                await DoUpgradeV06(id, port);
                _upgradeResults.Add($" - Successfully upgraded {id} from V06 -> V07 -> V08");
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An exception occurred during DoUpgradeV06 of node {id}", id);
            }
        }

        foreach (var (id, port) in devs.V07)
        {
            try
            {
                await DoUpgradeV07(id, port);
                _upgradeResults.Add($" - {id} from V07 -> V08");
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An exception occurred during DoUpgradeV07 of node {id}", id);
            }
        }

        foreach (var (id, bootyDevice) in devs.V07Bootys)
        {
            try
            {
                await DoUpgradeBooty(bootyDevice);
                _upgradeResults.Add($" - {id} from V07 (booty) -> V08");
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An exception occurred during DoUpgradeBooty of node {id}", id);
            }
        }

        foreach (var (id, jab) in devs.V08)
        {
            _logger.LogInformation("{id} already v08, skipping.", id);
        }

        await Task.Delay(1000);

        devs.Dispose();

        _logger.LogInformation("Successfully upgraded all via USB:");
        
        foreach (var s in _upgradeResults)
        {
            _logger.LogInformation(s);
        }
    }

    private async Task DoUpgradeBooty(CynotoSimplifier bootyDevice)
    {
        _logger.LogInformation("Upgrading simplifier v07(booty) -> v2.0 (v08) on port {port}", bootyDevice.PortName);

        await bootyDevice.EnsureInBigBoot();
        
        // Both CPUs' booty info is read first because each CPU's software ID chooses its own image
        // from the upgrade collection; CPU2 is written with FlashMbdWithBooty before CPU1, and
        // DstCpu is left at 1.
        bootyDevice.DstCpu = 2;
        var bootyInfoCPU2 = await bootyDevice.GetBootyInfo();
        bootyDevice.DstCpu = 1;
        var bootyInfoCPU1 = await bootyDevice.GetBootyInfo();

        var cpu1 = UpgradeFirmwareCollection.Collection.GetMbd(bootyInfoCPU1.SoftwareID);
        var cpu2 = UpgradeFirmwareCollection.Collection.GetMbd(bootyInfoCPU2.SoftwareID);
        
        await bootyDevice.FlashMbdWithBooty(cpu2);
        await bootyDevice.FlashMbd(cpu1);
        
        _logger.LogDebug("Booty device {id} successfully upgraded to v08.", bootyInfoCPU1.SerialNumber);
    }

    private async Task DoUpgradeV06(SerialNumber id, SimplifierV06 port, byte? newHwVer = null, byte? newVariant = null, CancellationToken ct = default)
    {
        _logger.LogInformation("Upgrading simplifier {id} v06->v07 on port {port}", id, port.PortName);
        
        await port.EnterProgrammingMode();
        var prodInfo = await port.GetProdInfo();

        // Hardware version and variant come from the unit's production data unless the caller
        // passes them, and a zero ID is replaced by the serial number stored there.
        newHwVer ??= prodInfo.ProductionData.hw_version;
        
        if (id.IsZero)
        {
            id = SerialNumber.FromActual(prodInfo.ProductionData.serial_number);
        }
        
        newVariant ??= (byte)prodInfo.ProductionData.prod_id2;

        (var cpu1Stage2, _) = UpgradeFirmwareCollection.Collection.GetFirmware(newHwVer.Value);
        (var cpu1Intermediate, var cpu2Intermediate) = UpgradeFirmwareCollection.Collection.GetFirmwareV07Intermediate(newHwVer.Value);

        _logger.LogInformation("id (with control digit): {id}", id);
        _logger.LogInformation("hw_version: {hw}", newHwVer);
        _logger.LogInformation("variant: {var}", newVariant);
        
        // Both CPU1 images get the unit's ID, hardware version and variant written in. The final
        // image is also saved to a file named after the ID in the working directory. The
        // intermediate one is read back, so a patch that did not take effect aborts before
        // anything is written to the unit.
        cpu1Stage2.PatchProductionData(id.Actual, newHwVer.Value, newVariant.Value);
        cpu1Intermediate.PatchProductionData(id.Actual, newHwVer.Value, newVariant.Value);
        
        await File.WriteAllBytesAsync($"patched-2.0-for-{id}.bin", cpu1Stage2.FirmwareBinary, ct);

        if (cpu1Intermediate.ExtractProductionData().id_code != id.Actual)
        {
            throw new Exception($"patched-2.0-for-{id} failed to patch production data");
        }

        // CPU2's intermediate image goes first; failures on either CPU are logged as warnings, and
        // the upgrade goes on to the reconnection wait, which throws if the unit does not come
        // back as V07.
        try
        {
            await port.UpgradeCPU2(cpu2Intermediate.GetBytes());
            _logger.LogInformation("CPU2 done.");
        }
        catch (Exception e)
        {
            _logger.LogWarning(e, "An exception occurred during upgrading CPU2 v06->v07, but continuing anyway.");
        }
        try
        {
            await port.UpgradeCPU1(cpu1Intermediate.GetBytes());
        }
        catch (Exception e)
        {
            _logger.LogWarning(e, "An exception occurred during upgrading CPU1 v06->v07, but continuing anyway.");
        }
        
        SimplifierV07? device = null;

        // The wait ends once the ID reappears as a V07 device, through cancellation, or after 30 tries
        // (about a minute). Collections that do not hold the device are disposed before retrying.
        for (int i = 0; i < 30; i++)
        {
            ct.ThrowIfCancellationRequested();
            
            await Task.Delay(2000, ct);
            var comPorts = await _deviceFactory.GetAllSimplifiers();

            _logger.LogInformation("Reconnecting to node as V07...");
            if (comPorts.V07.TryGetValue(id, out device))
            {
                break;
            }
            
            _logger.LogInformation("V07 unit with id {id} not found, retrying...", id);
            comPorts.Dispose();
        }

        if (device == null)
        {
            throw new Exception($"V07 unit with id {id} not found after upgrading from V06");
        }
        
        _logger.LogInformation("Found node again as v07!");

        // The hardware version and variant found here are passed on so the V07 step uses them
        // instead of reading the production data again.
        await DoUpgradeV07(id, device, newHwVer, newVariant);
    }

    private async Task DoUpgradeV07(SerialNumber id, SimplifierV07 jab, byte? newHwVer = null, byte? newVariant = null)
    {
        _logger.LogInformation("Upgrading simplifier v07->v2.0 on port {port}", jab.PortName);

        // Up to three attempts are made to probe and enter the bootloader; exceptions go to the
        // console, and after three failures the code still carries on to the probes below.
        for (int i = 0; i < 3; i++)
        {
            try
            {
                var _ = await jab.Probe();
                _logger.LogInformation("Entering bootloader...");
                await jab.EnsureInBootLoader();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                continue;
            }
            break;
        }

        // Probe and the upgrade calls address the CPU named by DstCpu, so it is switched to 2 and
        // back to 1; when both CPUs already report IsBooty, the unit is left as it is.
        ProbeWrapper probeInfo = await jab.Probe();
        jab.DstCpu = 2;
        ProbeWrapper probeCPU2 = await jab.Probe();
        jab.DstCpu = 1;
        
        if (probeInfo.IsBooty && probeCPU2.IsBooty)
        {
            _logger.LogInformation("No need to upgrade. op_flags: {ProbeOpFlags}", probeInfo.OpFlags);
            return;
        }

        _logger.LogInformation("Getting info...");
        var info = await jab.GetAllInfo();

        if (id.IsZero)
        {
            id = SerialNumber.FromActual(info.ProductionData.id_code);
            _logger.LogInformation("Setting id {id}", id);
        }
        
        // As in the V06 path, values passed in take precedence over the production data, which
        // only fills what the caller left null.
        newHwVer ??= info.ProductionData.header.hw_version;
        newVariant ??= info.ProductionData.product_sub_nr;

        _logger.LogInformation("id_number: {sn}\nhardware_version: {hw}\nvariant: {pdsubNr}\n", id.Actual, newHwVer, newVariant);

        (var cpu1Stage2, var cpu2) = UpgradeFirmwareCollection.Collection.GetFirmware(newHwVer.Value);

        jab.DstCpu = 2;
        // CPU2 is only rewritten when its probe lacks the BOOTY flag, while CPU1 is always patched
        // and rewritten; both writes use the buffer address from the product description table.
        if (!(await jab.Probe()).OpFlags.HasFlag(PROBE_OP_FLAGS.BOOTY))
        {
            _logger.LogInformation("Upgrading CPU2 (takes about 10 seconds)...");
            await jab.UpgradeFirmwareCPU2(info.ProductDescrTable.boot_extbuf_ptr,  cpu2.GetBytes());
            _logger.LogInformation("CPU2 upgraded.");
        }

        jab.DstCpu = 1;
        _logger.LogInformation("Upgrading CPU1...");
        cpu1Stage2.PatchProductionData(id.Actual, newHwVer.Value, newVariant.Value);
        await jab.UpgradeFirmwareCPU1(info.ProductDescrTable.boot_extbuf_ptr, cpu1Stage2.FirmwareBinary);
        
        _logger.LogInformation("Done.");
    }
}
