/*
 * Lays out the ReadMem answer buffer as an 8-byte struct that holds only the extended header, read
 * and written in place over the supplied memory.
 */
namespace Serial.Data.Garvevex;
using Serial.Data.Dsg;
using Serial.Data.Structs;

using System;
using Util;

public class CynotoAnswerReadMem_Data : StructWrapper
{
    #region Fields

    /// <summary>
    /// Two 32-bit words make 64 bits, so SizeBytes is 8. The extended header takes all of it, and
    /// no payload fields follow.
    /// </summary>
    public new const int SizeBits = (4 * 8) + (4 * 8);
    public new const int SizeBytes = SizeBits / 8;

    protected override int SizeBytesLocal => SizeBytes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CynotoHeaderAnsExtended _header;

    #endregion

    #region FieldAccess

    /// <summary>length=64 offset=0</summary>
    public CynotoHeaderAnsExtended header => _header;

    #endregion

    #region Structors

    public CynotoAnswerReadMem_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new(underlying, bitIdx);
    }
    /// <summary>
    /// Allocates a zeroed 8-byte array starting at bit 0. The header is built over that same
    /// memory, so writes through header change these bytes.
    /// </summary>
    public CynotoAnswerReadMem_Data() : this(new byte[SizeBytes], 0) { }

    #endregion
}
