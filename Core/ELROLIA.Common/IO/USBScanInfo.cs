namespace ELROLIA.Common.IO;

/// <summary>
/// The USB serial devices found by IDeviceFactory.ScanDevices, with views by kind.
/// </summary>
public class USBScanInfo
{
    public List<USBDeviceInfo> Devices { get; } = new();

    public IEnumerable<USBDeviceInfo> Simplifiers => Devices.Where(d => d.DeviceType == DeviceType.Simplifier);
    public IEnumerable<USBDeviceInfo> Dongles => Devices.Where(d => d.DeviceType == DeviceType.RadioDongle);
}
