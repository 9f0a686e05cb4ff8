/*
 * Defines the SSP_CPU3_Test1 request and answer layouts. Both are 4 bytes and carry only a
 * CynotoHeader built over the supplied memory at the same bit index, with no payload accessors.
 */
namespace Serial.Data.Garvevex;

using System;
using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoRequestSSP_CPU3_Test1_Data : StructWrapper
{
    /// <summary>
    /// One 32-bit word is exactly the header, so SizeBytes is 4.
    /// </summary>
    public new const int SizeBits = (4 * 8);
    public new const int SizeBytes = SizeBits / 8;

    protected override int SizeBytesLocal => SizeBytes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;
    public CynotoHeader header => _header;

    public CynotoRequestSSP_CPU3_Test1_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new(underlying, bitIdx);
    }
    public CynotoRequestSSP_CPU3_Test1_Data() : this(new byte[SizeBytes], 0) { }
}

public class CynotoAnswerSSP_CPU3_Test1_Data : StructWrapper
{
    /// <summary>
    /// Four single bytes also total 32 bits, or 4 bytes, and the header takes all of it.
    /// </summary>
    public new const int SizeBits = (1 * 8) + (1 * 8) + (1 * 8) + (1 * 8);
    public new const int SizeBytes = SizeBits / 8;

    protected override int SizeBytesLocal => SizeBytes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;
    public CynotoHeader header => _header;

    public CynotoAnswerSSP_CPU3_Test1_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new(underlying, bitIdx);
    }
    /// <summary>
    /// Wraps a new zeroed 4-byte array starting at bit 0.
    /// </summary>
    public CynotoAnswerSSP_CPU3_Test1_Data() : this(new byte[SizeBytes], 0) { }
}
