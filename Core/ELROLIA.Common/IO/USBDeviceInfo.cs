using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO;

/// <summary>
/// One USB serial device: its VID/PID, port name and USB serial string. The kind follows the
/// VID/PID pairs (28E9:018A Simplifier, 28E9:018B radio dongle, 16C0:05E1 ID pico).
/// </summary>
public class USBDeviceInfo(int vid, int pid, string deviceName, string? deviceSerial, string? deviceNameByID = null)
{
    public int Vid { get; } = vid;
    public int Pid { get; } = pid;
    public string DeviceName { get; } = deviceName;
    public string? DeviceSerial { get; } = deviceSerial;

    /// <summary>
    /// The /dev/serial/by-id link where there is one (it stays the same across replugging), else
    /// the port name.
    /// </summary>
    public string OptimalDeviceName { get; } = deviceNameByID ?? deviceName;

    public DeviceType DeviceType => (Vid, Pid) switch
    {
        (0x28E9, 0x018A) => DeviceType.Simplifier,
        (0x28E9, 0x018B) => DeviceType.RadioDongle,
        (0x16C0, 0x05E1) => DeviceType.IDPico,
        _ => DeviceType.Unknown,
    };

    /// <summary>
    /// A Simplifier's USB serial string is its ID number (with control digit).
    /// </summary>
    public bool TryGetIDFromSerial(out SerialNumber id)
    {
        id = default;
        if (!long.TryParse(DeviceSerial, out var value) || value == 0 || !SerialNumber.IsValid(value))
            return false;
        id = new SerialNumber(value);
        return true;
    }

    /// <summary>
    /// Reads the "E: KEY=value" lines of `udevadm info --query=all`; throws FormatException when
    /// the device has no USB vendor/model IDs or no device node.
    /// </summary>
    public static USBDeviceInfo FromUdevAdm(string udevadmOutput)
    {
        var env = udevadmOutput.Split('\n')
            .Select(l => l.Trim())
            .Where(l => l.StartsWith("E: ") && l.Contains('='))
            .Select(l => l[3..].Split('=', 2))
            .GroupBy(kv => kv[0])
            .ToDictionary(g => g.Key, g => g.First()[1]);

        if (!env.TryGetValue("ID_VENDOR_ID", out var vid) || !env.TryGetValue("ID_MODEL_ID", out var pid) ||
            !env.TryGetValue("DEVNAME", out var devName))
            throw new FormatException("Not a USB device with a device node.");

        var byId = env.GetValueOrDefault("DEVLINKS", "").Split(' ')
            .FirstOrDefault(l => l.StartsWith("/dev/serial/by-id/"));

        return new USBDeviceInfo(Convert.ToInt32(vid, 16), Convert.ToInt32(pid, 16), devName,
            env.GetValueOrDefault("ID_SERIAL_SHORT"), byId);
    }
}
