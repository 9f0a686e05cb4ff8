/*
 * Lays out the ReadMem request as a 4-byte CynotoHeader followed by a 32-bit addr and a 16-bit
 * length, 10 bytes in all, read and written in place.
 */
namespace Serial.Data.Garvevex;

using System;
using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoRequestReadMem_Data : StructWrapper
{
    public new const int SizeBits = (4 * 8) + (4 * 8) + (2 * 8);
    public new const int SizeBytes = SizeBits / 8;

    protected override int SizeBytesLocal => SizeBytes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;
    public CynotoHeader header => _header;

    public uint addr
    {
        get => Underlying.Get<uint>(BytePtr + 4);
        set => Underlying.Set<uint>(BytePtr + 4, value);
    }
    /// <summary>
    /// This payload length at bytes 8-9 is separate from header.length, which the packet classes
    /// set to the buffer size.
    /// </summary>
    public ushort length
    {
        get => Underlying.Get<ushort>(BytePtr + 8);
        set => Underlying.Set<ushort>(BytePtr + 8, value);
    }

    public CynotoRequestReadMem_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new(underlying, bitIdx);
    }
    public CynotoRequestReadMem_Data() : this(new byte[SizeBytes], 0)
    {
    }
}
