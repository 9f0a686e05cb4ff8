/*
 * Finds and opens ELROLIA USB serial devices. ScanDevices builds a per-platform list of candidate
 * ports: on Windows, registry entries filtered by VID/PID and by ports that actually open; on
 * Linux, parsed udevadm output. The Get methods walk that list, open each port, and keep only
 * devices that answer the expected protocol. GetAllSimplifiers tries the Cynoto protocol first and
 * falls back to the V06 protocol on the same open port, sorting results into a
 * SimplifierPortCollection keyed by serial number. Returned objects keep their ports open.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Drivers;
using ELROLIA.Common.IO.Old;
using ELROLIA.Common.Util;
using RadioChannel = Util.RadioChannel;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO;

/// <summary>
/// Settings handed to the factory; DongleBusyWait is passed to each JTSerialPort the factory
/// creates for a dongle.
/// </summary>
public class DeviceFactoryOptions
{
    public bool DongleBusyWait { get; set; }
    public bool SimplifierBusyWait { get; set; }
}

/// <summary>
/// Holds the simplifiers found by GetAllSimplifiers, one dictionary per protocol generation, each
/// keyed by the unit's serial number; a later port reporting the same serial replaces the earlier
/// entry.
/// </summary>
public class SimplifierPortCollection : IDisposable
{
    public Dictionary<SerialNumber, SimplifierV06> V06 { get; } = new();
    public Dictionary<SerialNumber, SimplifierV07> V07 { get; } = new();
    public Dictionary<SerialNumber, CynotoSimplifier> V07Bootys { get; } = new();
    public Dictionary<SerialNumber, CynotoSimplifier> V08 { get; } = new();

    /// <summary>
    /// Disposes every held device and swallows each exception, so one failing device does not keep
    /// the rest open.
    /// </summary>
    public void Dispose()
    {
        foreach (var v06 in V06.Values)
            try
            {
                v06.Dispose();
            }
            catch (Exception)
            {
            }

        foreach (var v07 in V07.Values)
            try
            {
                v07.Dispose();
            }
            catch (Exception)
            {
            }

        foreach (var booty in V07Bootys.Values)
            try
            {
                booty.Dispose();
            }
            catch (Exception)
            {
            }

        foreach (var promBooty in V08.Values)
            try
            {
                promBooty.Dispose();
            }
            catch (Exception)
            {
            }
    }

    /// <summary>
    /// True when at least one simplifier of any kind was found.
    /// </summary>
    public bool Any()
    {
        return V06.Count != 0 || V07.Count != 0 || V07Bootys.Count != 0 || V08.Count != 0;
    }
}

public class DeviceFactory : IDeviceFactory
{
    private readonly ILogger<DeviceFactory> _logger;
    private readonly DeviceFactoryOptions _options;

    public DeviceFactory(ILogger<DeviceFactory> logger, DeviceFactoryOptions options)
    {
        _logger = logger;
        _options = options;
    }

    /// <summary>
    /// Wraps a port built by DeviceHelper.CreateSerialPort (115200 baud, 100 ms timeouts, DTR on)
    /// and opens it before returning, so the result is ready for commands; open failures propagate
    /// to the caller.
    /// </summary>
    public async Task<CynotoSerialPort> CynotoSerialPort(string portName, int baud = 115200)
    {
        var port = new CynotoSerialPort(DeviceHelper.CreateSerialPort(portName));
        await port.OpenPortAsync();
        return port;
    }

    public async Task<CynotoSimplifier> CynotoSimplifier(string portName)
    {
        return new CynotoSimplifier(await CynotoSerialPort(portName));
    }


    /// <summary>
    /// Unlike GetDongle, this neither scans nor sets a channel; the port is built with the
    /// DongleBusyWait option.
    /// </summary>
    public RadioDongle RadioDongle(string portName)
    {
        return new RadioDongle(new JTSerialPort(portName, _options.DongleBusyWait));
    }

    /// <summary>
    /// Returns the first scanned dongle that accepts a channel change. IO and permission errors on
    /// one port are logged, that port is disposed and the next dongle is tried; other exceptions
    /// propagate.
    /// </summary>
    public async Task<RadioDongle> GetDongle()
    {
        foreach (var dongleUsb in (await ScanDevices()).Dongles)
        {
            JTSerialPort? port = null;
            try
            {
                port = new JTSerialPort(dongleUsb.OptimalDeviceName, _options.DongleBusyWait);
                var dongle = new RadioDongle(port);
                // This first exchange doubles as the connection test, because a failure here lands
                // in the catch blocks below.
                await dongle.SetChannel(RadioChannel.From11Based(11));
                return dongle;
            }
            catch (IOException ex)
            {
                _logger.LogError(ex, "Failed to connect to dongle on port {port}", dongleUsb.OptimalDeviceName);
                port?.Dispose();
            }
            catch (UnauthorizedAccessException privEx)
            {
                _logger.LogError(privEx, "Failed to connect to dongle on port {port}", dongleUsb.OptimalDeviceName);
                port?.Dispose();
            }
        }

        // Reached when no dongle was listed or every one failed; the caller gets null.
        _logger.LogError("No dongle found.");
        return null;
    }

    /// <summary>
    /// Collects Cynoto simplifiers in booty mode whose software major version is 2, keyed by serial
    /// number; every other port is disposed and skipped.
    /// </summary>
    public async Task<Dictionary<SerialNumber, CynotoSimplifier>> GetAllCynotoSimplifiers()
    {
        var result = new Dictionary<SerialNumber, CynotoSimplifier>();
        foreach (var cynotoSimplifierDevice in (await ScanDevices()).Simplifiers)
        {
            CynotoSimplifier simplifier;
            try
            {
                simplifier = await CynotoSimplifier(cynotoSimplifierDevice.OptimalDeviceName);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                // Ports that cannot be opened are skipped without logging.
                continue;
            }
            try
            {
                var probeResult = await simplifier.Probe();
                if (!probeResult.OpFlags.HasFlag(PROBE_OP_FLAGS.BOOTY))
                {
                    _logger.LogError("Port {portName} was not a booty device.", cynotoSimplifierDevice.DeviceName);
                    simplifier.Dispose();
                    continue;
                }

                var bootyInfo = await simplifier.GetBootyInfo();
                // Example: a booty device reporting software version 3.x is disposed and left out.
                if (bootyInfo.SoftwareID.Major == 2)
                    result[bootyInfo.UnitInfo.SerialNumber] = simplifier;
                else
                    simplifier.Dispose();
            }
            catch (Exception ex) // Quite broad here, but there is a lot of random shit that can go wrong
            {
                simplifier.Dispose();
                // IO, permission and Cynoto errors are expected for ports that are missing or hold
                // another kind of device, so only other failures are logged.
                if (ex is not IOException
                    and not UnauthorizedAccessException
                    and not CynotoException) // Not found or wrong device simplifier
                    _logger.LogError(ex, "Failed to connect to port: {portName}", cynotoSimplifierDevice.OptimalDeviceName);
            }
        }

        return result;
    }

    public async Task<IDPico> IDPico(string deviceName)
    {
        return new IDPico(await CynotoSerialPort(deviceName));
    }


    /// <summary>
    /// Each port is tried in order as Cynoto (booty V08, booty V07, plain V07) and then as V06. The
    /// same open SerialPort is reused for the V06 attempt, so it is disposed only when both
    /// attempts fail.
    /// </summary>
    public async Task<SimplifierPortCollection> GetAllSimplifiers()
    {
        var result = new SimplifierPortCollection();
        var infos = await ScanDevices();
        foreach (var deviceInfo in infos.Simplifiers)
        {
            var serialPort = DeviceHelper.CreateSerialPort(deviceInfo.OptimalDeviceName);
            try
            {
                // CreateSerialPort returns a closed port; if opening fails, this device is skipped
                // before any protocol is tried.
                if (!serialPort.IsOpen) serialPort.Open();
            }
            catch (FileNotFoundException ioe)
            {
                // FileNotFoundException derives from IOException, so this branch and the next
                // behave the same.
                _logger.LogError(ioe, "Failed to connect to port: {portName}", deviceInfo.OptimalDeviceName);
                serialPort.Dispose();
                continue;
            }
            catch (IOException ioe)
            {
                _logger.LogError(ioe, "Failed to connect to port: {portName}", deviceInfo.OptimalDeviceName);
                serialPort.Dispose();
                continue;
            }
            catch (UnauthorizedAccessException auth)
            {
                _logger.LogError(auth, "Failed to connect to port: {portName}", deviceInfo.OptimalDeviceName);
                serialPort.Dispose();
                continue;
            }

            try
            {
                var driver = new CynotoSerialPort(serialPort);
                var jab = new CynotoSimplifier(driver);
                // Booty devices are split by firmware major version: 8 goes to V08, and any other
                // value goes to V07Bootys.
                if ((await jab.Probe()).IsBooty)
                {
                    var bootyInfo = await jab.GetBootyInfo();
                    if (bootyInfo.FirmwareVersion.MajorVersion == 8)
                    {
                        result.V08[bootyInfo.SerialNumber] = jab;
                        _logger.LogInformation("Found Booty V08 simplifier: {sn}", bootyInfo.SerialNumber);
                    }
                    else
                    {
                        result.V07Bootys[bootyInfo.SerialNumber] = jab;
                        _logger.LogInformation("Found Booty V07 simplifier: {sn}", bootyInfo.SerialNumber);
                    }
                }
                else
                {
                    // A non-booty Cynoto device is taken as a V07 simplifier; GetAllInfo both
                    // fetches the serial key and confirms the protocol, since a throw here falls
                    // through to the V06 attempt.
                    var v07 = new SimplifierV07(jab);
                    var info = await v07.GetAllInfo();
                    result.V07[info.SerialNumber] = v07;
                    _logger.LogInformation("Found V07 simplifier: {sn}", info.SerialNumber);
                }

                // Success with the Cynoto protocol skips the V06 attempt below.
                continue;
            }
            catch (Exception ex)
            {
                // Any failure in the Cynoto attempt, including a throw from GetAllInfo, leads on
                // to the V06 attempt with the port still open.
                _logger.LogDebug(ex, "Port {port} was not jab, testing as V06...", deviceInfo.OptimalDeviceName);
            }

            try
            {
                // Clears leftover bytes from the failed Cynoto exchange and waits briefly, so the
                // V06 read does not parse stale replies.
                await serialPort.BaseStream.FlushAsync();
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                await serialPort.BaseStream.FlushAsync();
                await Task.Delay(100);
                var v06 = new SimplifierV06(serialPort);
                // The serial number comes from the V06 production data; a failed read lands in the
                // catch below, which disposes the port.
                var sn = SerialNumber.FromActual((await v06.ReadProdDataLowLevel()).idNumber);
                _logger.LogInformation("Found V06 simplifier: {sn}", sn);
                result.V06[sn] = v06;
            }
            catch (Exception ex)
            {
                _logger.LogDebug(ex, "Port {port} was not V06 either.", deviceInfo.OptimalDeviceName);
                serialPort.Dispose();
            }
        }


        _logger.LogInformation("Found {numV08} V08, {numBooty} booty, {numV07} V07, {numV06} V06.", result.V08.Count,
            result.V07Bootys.Count, result.V07.Count, result.V06.Count);
        return result;
    }


    /// <summary>
    /// Dispatches on the running OS; other platforms get PlatformNotSupportedException.
    /// </summary>
    public Task<USBScanInfo> ScanDevices()
    {
        if (OS.IsLinux) return ScanDevicesLinux();
        if (OS.IsWindows) return ScanDevicesWindows();
        throw new PlatformNotSupportedException();
    }

    /// <summary>
    /// Walks the USB enumeration tree in the registry: for each listed VID/PID key, each instance's
    /// Device Parameters give a COM port name and a SymbolicName. Only ports that also opened in
    /// GetRealSerialPortsAsync are kept.
    /// </summary>
    private async Task<USBScanInfo> ScanDevicesWindows()
    {
        if (!OperatingSystem.IsWindows())
            throw new PlatformNotSupportedException("Only supported on Windows.");


        var result = new USBScanInfo();

        var realPorts = await GetRealSerialPortsAsync();
        // Without any openable port no registry entry could match, so the registry walk is
        // skipped.
        if (!realPorts.Any())
            return result; // Fast possible return

        var vidPids = new[]
        {
            "VID_28E9&PID_018A",
            "VID_28E9&PID_018B",
            "VID_16C0&PID_05E1"
        };
        var usbKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USB");
        if (usbKey == null)
        {
            _logger.LogError("Registry key HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Enum\\USB does not exist. This has been observed to happen in Wine.");
            return result;
        }

        foreach (var regVidPid in usbKey.GetSubKeyNames())
        {
            if (!vidPids.Contains(regVidPid))
                continue; // 0x28E9 is the VID for ELROLIA stuff

            // Example: for "VID_28E9&PID_018A", Split gives "VID_28E9" and "PID_018A",
            // Substring(4) drops the four-character prefix, and base-16 parsing yields vid 0x28E9
            // and pid 0x018A.
            var vid = Convert.ToInt32(regVidPid.Split("&")[0].Substring(4), 16);
            var pid = Convert.ToInt32(regVidPid.Split("&")[1].Substring(4), 16);

            var vidPidKey = usbKey.OpenSubKey(regVidPid);
            if (vidPidKey == null)
            {
                _logger.LogError("Failed to open sub key {regVidPid}", regVidPid);
                continue;
            }

            foreach (var usbSer in vidPidKey.GetSubKeyNames())
            {
                var usbKey2 = vidPidKey.OpenSubKey(usbSer);
                if (usbKey2 == null)
                {
                    _logger.LogDebug("Failed to open sub key {usbSer}", usbSer);
                    continue;
                }

                var deviceParams = usbKey2.OpenSubKey("Device Parameters");
                if (deviceParams == null)
                {
                    _logger.LogDebug("Failed to get Device Parameters for subkey {usbSer}", usbSer);
                    continue;
                }

                var portName = deviceParams.GetValue("PortName")?.ToString();
                if (portName == null)
                {
                    _logger.LogDebug("No device port name found for {reg}", regVidPid);
                    continue;
                }

                // Registry entries whose port did not open during this scan are skipped.
                if (!realPorts.Contains(portName))
                    continue;

                _logger.LogDebug("Found USB registry key: {port}", portName);

                var deviceSerRaw = deviceParams.GetValue("SymbolicName")?.ToString();
                if (deviceSerRaw == null)
                {
                    _logger.LogDebug("Symbolic name was null.");
                    continue;
                }

                // The third '#'-separated field of the symbolic name is used as the device serial.
                var deviceSer = deviceSerRaw.Split('#')[2];

                var info = new USBDeviceInfo(vid, pid, portName, deviceSer);

                _logger.LogDebug("Found USB device: VID={vid:X4}, PID={pid:X4}, DeviceName={deviceName}, DeviceSerial={ser}, Type={typ}", vid, pid, portName, deviceSer, info.DeviceType);
                result.Devices.Add(info);
            }
        }

        return result;
    }

    /// <summary>
    /// Probes every listed port by opening and closing it on a worker task, so a port that hangs on
    /// Open cannot block the scan. Only ports whose 100 ms timed wait succeeds are returned; ports
    /// that throw are dropped silently.
    /// </summary>
    private async Task<string[]> GetRealSerialPortsAsync()
    {
        var ports = new List<string>();

        foreach (var maybePort in SerialPort.GetPortNames())
            try
            {
                var task = Task.Run(() =>
                {
                    var p = DeviceHelper.CreateSerialPort(maybePort);
                    p.Open();
                    p.Close();
                });

                if (await task.WithTimeout(TimeSpan.FromMilliseconds(100)))
                    ports.Add(maybePort);
                else
                    _logger.LogDebug("Ignoring ghost port {port}", maybePort);
            }
            catch
            {
                // Fail = this one is fake
            }

        await Task.Delay(100);
        return ports.ToArray();
    }


    /// <summary>
    /// Asks udevadm about every serial port name and adds each device whose output
    /// USBDeviceInfo.FromUdevAdm can parse. A failed command is logged as an error and a
    /// FormatException at debug level, and neither stops the loop.
    /// </summary>
    private async Task<USBScanInfo> ScanDevicesLinux()
    {
        if (!OS.IsLinux)
            throw new PlatformNotSupportedException("Only supported on Linux.");

        var result = new USBScanInfo();
        var ports = await DeviceHelper.GetPortNames();
        foreach (var port in ports)
        {
            var udevadmResult = await OS.RunCommandAsync("udevadm", "info --query=all --name=" + port);
            if (udevadmResult.ExitCode != 0)
            {
                _logger.LogError("Failed to run udevadm for port {port}.", port);
            }
            else
                try
                {
                    var deviceInfo = USBDeviceInfo.FromUdevAdm(udevadmResult.StandardOutput);
                    result.Devices.Add(deviceInfo);
                }
                catch (FormatException ex)
                {
                    _logger.LogDebug(ex, "Failed to parse udevadm device on port {port}.", port);
                }
        }

        return result;
    }

}
