/*
 * Defines the ReadSettingsBasicInfo request and answer layouts as views over caller-supplied
 * memory. Each opens with a 4-byte CynotoHeader built over the same memory and bit index, so
 * header and payload accessors work on one buffer.
 */
namespace Serial.Data.Garvevex;

using System;
using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoRequestReadSettingsBasicInfo_Data : StructWrapper
{
    /// <summary>
    /// 40 bits make 5 bytes: header at bytes 0-3 and settings_collection_idx at byte 4.
    /// </summary>
    public new const int SizeBits = 4 * 8 + 1 * 8;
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

    public CynotoRequestReadSettingsBasicInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new(underlying, bitIdx);
    }
    public CynotoRequestReadSettingsBasicInfo_Data() : this(new byte[SizeBytes], 0) { }

}

public class CynotoAnswerReadSettingsBasicInfo_Data : StructWrapper
{
    /// <summary>
    /// Header, four single bytes and one 32-bit value make 96 bits, or 12 bytes. Offsets 4 to 7
    /// hold the byte fields, and settings_union_ptr fills offsets 8 to 11.
    /// </summary>
    public new const int SizeBits = (4 * 8) + (1 * 8) + (1 * 8) + (1 * 8) + (1 * 8) + (4 * 8);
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
    public byte num_blocks
    {
        get => Underlying.Span[BytePtr + 5];
        set => Underlying.Span[BytePtr + 5] = value;
    }
    public byte num_settings_collections
    {
        get => Underlying.Span[BytePtr + 6];
        set => Underlying.Span[BytePtr + 6] = value;
    }
    /// <summary>
    /// pad carries no meaning read anywhere here. It keeps settings_union_ptr at offset 8.
    /// </summary>
    public byte pad
    {
        get => Underlying.Span[BytePtr + 7];
        set => Underlying.Span[BytePtr + 7] = value;
    }
    public int settings_union_ptr
    {
        // Stored as a signed int through Underlying.Get and Set at BytePtr + 8, unlike the uint
        // fields of the other packets.
        get => Underlying.Get<int>(BytePtr + 8);
        set => Underlying.Set<int>(BytePtr + 8, value);
    }

    public CynotoAnswerReadSettingsBasicInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        _header = new(underlying, bitIdx);
    }
    public CynotoAnswerReadSettingsBasicInfo_Data() : this(new byte[SizeBytes], 0) { }
}
