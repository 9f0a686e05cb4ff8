/*
 * Two native-size fields, so the struct is 8 or 16 bytes depending on process bitness.
 */
using System.Runtime.InteropServices;

namespace ELROLIA.Common.IO.Online.Simulation;

[StructLayout(LayoutKind.Sequential)]
public struct LogicHeaders12
{
    public nint Cpu1;
    public nint Cpu2;
}
