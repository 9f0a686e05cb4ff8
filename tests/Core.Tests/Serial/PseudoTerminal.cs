using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Core.Tests.SerialPart;

/// <summary>
/// A pseudo-terminal: the code under test opens <see cref="PortName"/> as its serial port, and the
/// test plays the device on <see cref="Device"/>.
/// </summary>
internal sealed class PseudoTerminal : IDisposable
{
    [DllImport("libc")] private static extern int posix_openpt(int flags);
    [DllImport("libc")] private static extern int grantpt(int fd);
    [DllImport("libc")] private static extern int unlockpt(int fd);
    [DllImport("libc")] private static extern IntPtr ptsname(int fd);

    public PseudoTerminal()
    {
        int fd = posix_openpt(0x102); // O_RDWR | O_NOCTTY
        if (fd < 0 || grantpt(fd) != 0 || unlockpt(fd) != 0)
            throw new IOException("No pseudo-terminal.");
        PortName = Marshal.PtrToStringAnsi(ptsname(fd))!;
        Device = new FileStream(new SafeFileHandle(fd, true), FileAccess.ReadWrite, 1);
    }

    public string PortName { get; }
    public Stream Device { get; }
    public void Dispose() => Device.Dispose();
}
