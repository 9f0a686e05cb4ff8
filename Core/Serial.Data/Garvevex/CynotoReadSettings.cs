/*
 * Defines the byte layouts of the ReadSettings request and answer as views over a caller-supplied
 * Memory<byte>. Each starts with its header at the wrapper's start, followed by single-byte fields
 * read and written directly at fixed offsets from BytePtr. The request uses the 4-byte
 * CynotoHeader and the answer the 8-byte extended one.
 */
namespace Serial.Data.Garvevex;

using System;
using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoRequestReadSettings_Data : StructWrapper
{
    /// <summary>
    /// 32 + 8 + 8 bits make 6 bytes: header at bytes 0-3, settings_collection_idx at 4 and
    /// block_index at 5.
    /// </summary>
    public new const int SizeBits = 4 * 8 + 1 * 8 + 1 * 8;
    public new const int SizeBytes = SizeBits / 8;

    protected override int SizeBytesLocal => SizeBytes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;
    public CynotoHeader header => _header;
    public byte settings_collection_idx
    {
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }
    public byte block_index
    {
        get => Underlying.Span[BytePtr + 5];
        set => Underlying.Span[BytePtr + 5] = value;
    }

    public CynotoRequestReadSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new(underlying, bitIdx);
    }
    public CynotoRequestReadSettings_Data() : this(new byte[SizeBytes], 0) { }
}

public class CynotoAnswerReadSettings_Data : StructWrapper
{
    /// <summary>
    /// 32 + 32 + 8 bits make 9 bytes. The extended header spans bytes 0-7, so block_index sits at
    /// byte 8.
    /// </summary>
    public new const int SizeBits = (4 * 8) + (4 * 8) + (1 * 8);
    public new const int SizeBytes = SizeBits / 8;

    protected override int SizeBytesLocal => SizeBytes;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CynotoHeaderAnsExtended _header;
    public CynotoHeaderAnsExtended header => _header;
    public byte block_index
    {
        get => Underlying.Span[BytePtr + 8];
        set => Underlying.Span[BytePtr + 8] = value;
    }

    public CynotoAnswerReadSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new(underlying, bitIdx);
    }
    public CynotoAnswerReadSettings_Data() : this(new byte[SizeBytes], 0) { }
}
