/*
 * Gives typed access to a 260-byte buffer of 16 SimpleCAN_DelayPacket entries followed by four
 * one-byte index fields: a head and three separate tails. The packet array is built once in the
 * constructor, while the index bytes are read and written straight through Underlying on each
 * access. PrettyPrint prints every packet, then the four indices.
 */
#nullable enable
using System.Buffers.Binary;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main;

// ReSharper disable InconsistentNaming
// ReSharper disable NotAccessedField.Local
// ReSharper disable RedundantUsingDirective
// ReSharper disable ArrangeDefaultValueWhenTypeNotEvident
#pragma warning disable CA1822
// ReSharper disable PartialTypeWithSinglePart



public class SimpleCAN_DelayBuffer : StructWrapper
{
    public const int SizeBits = 2080;
    public const int SizeBytes = 260;
    
    protected override int SizeBytesLocal => SizeBytes;


    public CompoundArrayWrapper<SimpleCAN_DelayPacket> packets { get; }
    /// <summary>
    /// The entries take 16 × 128 = 2048 bits, exactly 256 bytes, so head sits at byte 256 and the
    /// tails at bytes 257–259. These are plain bytes: nothing here keeps them below the entry count
    /// of 16, so any value from 0 to 255 can be stored.
    /// </summary>
    public byte head { get => Underlying.Span[BytePtr + 256]; set => Underlying.Span[BytePtr + 256] = value; }
    public byte tail_c2c_started { get => Underlying.Span[BytePtr + 257]; set => Underlying.Span[BytePtr + 257] = value; }
    public byte tail_c2c_ready { get => Underlying.Span[BytePtr + 258]; set => Underlying.Span[BytePtr + 258] = value; }
    public byte tail_normaltick { get => Underlying.Span[BytePtr + 259]; set => Underlying.Span[BytePtr + 259] = value; }

    public SimpleCAN_DelayBuffer(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // Entries are 128 bits (16 bytes) each, and the array starts at bitIdx itself with no
        // header before it.
        packets = new CompoundArrayWrapper<SimpleCAN_DelayPacket>(bitIdx, 128, underlying, new[] {16});
    }
    
    public SimpleCAN_DelayBuffer(byte[] data) : this(data, 0) { }
    public SimpleCAN_DelayBuffer() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendLine($"{ind}packets: # SimpleCAN_DelayPacket");
        sb.AppendLine($"{packets.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((ind + "head:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{head:X2}" : head);
        sb.AppendFormat((ind + "tail_c2c_started:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{tail_c2c_started:X2}" : tail_c2c_started);
        sb.AppendFormat((ind + "tail_c2c_ready:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{tail_c2c_ready:X2}" : tail_c2c_ready);
        sb.AppendFormat((ind + "tail_normaltick:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{tail_normaltick:X2}" : tail_normaltick);
        return sb.ToString().Trim('\n');
    }
    #region Standard Methods

    #endregion
}

#pragma warning restore CA1822
// ReSharper restore PartialTypeWithSinglePart
// ReSharper restore RedundantUsingDirective
// ReSharper restore ArrangeDefaultValueWhenTypeNotEvident
// ReSharper restore NotAccessedField.Local
// ReSharper restore InconsistentNaming
