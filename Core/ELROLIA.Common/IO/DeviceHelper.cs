/*
 * Lists serial port names and creates serial ports with shared default settings; the by-id and
 * by-path listings run ls on the Linux /dev/serial directories.
 */
using System.IO.Ports;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.IO;

public static class DeviceHelper
{
    public static async Task<string[]> GetPortNamesByID()
    {
        if (!OS.IsLinux)
            throw new PlatformNotSupportedException("Only supported on Linux.");
        var result = await OS.RunCommandAsync("ls", "/dev/serial/by-id/");
        if (result.ExitCode != 0) return [];
        // Output lines are trimmed, blank lines dropped and duplicates removed, and each becomes
        // an absolute path; a failed ls gives an empty array.
        return result.StandardOutput
            .Split('\n')
            .Where(l => !string.IsNullOrWhiteSpace(l))
            .Select(l => "/dev/serial/by-id/" + l.Trim())
            .Distinct()
            .ToArray();
    }

    public static async Task<string[]> GetPortNamesByPath()
    {
        if (!OS.IsLinux)
            throw new PlatformNotSupportedException("Only supported on Linux.");
        var result = await OS.RunCommandAsync("ls", "/dev/serial/by-path/");
        if (result.ExitCode != 0) return [];
        return result.StandardOutput
            .Split('\n')
            .Where(l => !string.IsNullOrWhiteSpace(l))
            .Select(l => "/dev/serial/by-path/" + l.Trim())
            .Distinct()
            .ToArray();
    }

    public static Task<string[]> GetPortNames() => Task.FromResult(SerialPort.GetPortNames());

    /// <summary>
    /// Returns the port unopened, with 100 ms read and write timeouts and DTR asserted.
    /// </summary>
    public static SerialPort CreateSerialPort(string portName, int baud = 115200)
    {
        var p = new SerialPort(portName, baud);
        p.WriteTimeout = 100;
        p.ReadTimeout = 100;
        p.DtrEnable = true;
        return p;
    }
}
