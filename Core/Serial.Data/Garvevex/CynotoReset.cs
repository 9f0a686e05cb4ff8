/*
 * Defines the Reset request and answer layouts over caller-supplied memory, each opening with a
 * 4-byte CynotoHeader. Enum-typed fields are stored as raw 32-bit values and converted by casting,
 * so any uint read back becomes a RESET_MAGIC_TYPE even when no named member matches it.
 */
namespace Serial.Data.Garvevex;

using System;
using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoRequestReset_Data : StructWrapper
{
    /// <summary>
    /// Three 32-bit words make 12 bytes: header at 0-3, magic at 4-7 and reset_magic at 8-11.
    /// </summary>
    public new const int SizeBits = (4 * 8) + (4 * 8) + (4 * 8);
    public new const int SizeBytes = SizeBits / 8;

    protected override int SizeBytesLocal => SizeBytes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;
    public CynotoHeader header => _header;
    public uint magic
    {
        get => Underlying.Get<uint>(BytePtr + 4);
        set => Underlying.Set<uint>(BytePtr + 4, value);
    }
    public RESET_MAGIC_TYPE reset_magic
    {
        get => (RESET_MAGIC_TYPE)Underlying.Get<uint>(BytePtr + 8);
        set => Underlying.Set<uint>(BytePtr + 8, (uint)value);
    }

    public CynotoRequestReset_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new(underlying, bitIdx);
    }
    public CynotoRequestReset_Data() : this(new byte[SizeBytes], 0)
    {
    }
}

public class CynotoAnswerReset_Data : StructWrapper
{
    /// <summary>
    /// Two 32-bit words make 8 bytes: the header, then reset_reasonmagic at bytes 4-7.
    /// </summary>
    public new const int SizeBits = (4 * 8) + (4 * 8);
    public new const int SizeBytes = SizeBits / 8;

    protected override int SizeBytesLocal => SizeBytes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;
    public CynotoHeader header => _header;
    public RESET_MAGIC_TYPE reset_reasonmagic
    {
        get => (RESET_MAGIC_TYPE)Underlying.Get<uint>(BytePtr + 4);
        set => Underlying.Set<uint>(BytePtr + 4, (uint)value);
    }

    public CynotoAnswerReset_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new(underlying, bitIdx);
    }
    /// <summary>
    /// The buffer starts zeroed, so reset_reasonmagic reads as the enum's value 0 until it is
    /// written.
    /// </summary>
    public CynotoAnswerReset_Data() : this(new byte[SizeBytes], 0)
    {
    }
}
