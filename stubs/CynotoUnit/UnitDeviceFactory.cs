// Stand-in for the program's DeviceFactory, which finds units by scanning the machine's USB serial
// ports: it hands out CynotoSimplifiers over the SimplifierUnits it is given, as the USB device jobs
// ask for them. The radio dongle and the ID pico have no stand-in.
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Drivers;
using ELROLIA.Common.IO.Old;
using SerialNumber = Util.SerialNumber;

namespace CynotoUnit;

public class UnitDeviceFactory(params SimplifierUnit[] units) : IDeviceFactory
{
    /// <summary>
    /// Each unit shows as a Simplifier on the USB, its ID number as its USB serial.
    /// </summary>
    public Task<USBScanInfo> ScanDevices()
    {
        var scan = new USBScanInfo();
        scan.Devices.AddRange(units.Select(u => new USBDeviceInfo(0x28E9, 0x018A, u.DriverSpecificName, u.SerialNumber.Value.ToString())));
        return Task.FromResult(scan);
    }

    public Task<CynotoSimplifier> CynotoSimplifier(string portName) =>
        Task.FromResult(new CynotoSimplifier(units.Single(u => u.DriverSpecificName == portName)));

    /// <summary>
    /// Sorted as DeviceFactory sorts booty units: on V08 when the firmware says so.
    /// </summary>
    public async Task<SimplifierPortCollection> GetAllSimplifiers()
    {
        var result = new SimplifierPortCollection();
        foreach (var unit in units)
        {
            var jab = new CynotoSimplifier(unit);
            await jab.Probe();
            var info = await jab.GetBootyInfo();
            (info.FirmwareVersion.MajorVersion == 8 ? result.V08 : result.V07Bootys)[info.SerialNumber] = jab;
        }
        return result;
    }

    public Task<CynotoSerialPort> CynotoSerialPort(string portName, int baud = 115200) => throw new NotSupportedException("No serial ports.");
    public RadioDongle RadioDongle(string portName) => throw new NotSupportedException("No radio dongle.");
    public Task<RadioDongle> GetDongle() => throw new NotSupportedException("No radio dongle.");
    public Task<Dictionary<SerialNumber, CynotoSimplifier>> GetAllCynotoSimplifiers() => throw new NotSupportedException();
    public Task<IDPico> IDPico(string deviceName) => throw new NotSupportedException("No ID pico.");
}
