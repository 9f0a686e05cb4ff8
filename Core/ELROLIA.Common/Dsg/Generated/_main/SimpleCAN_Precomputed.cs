using System.Text;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Seventy-two-byte view: five single-byte values, three padding bytes, then a 64-entry map.
/// </summary>
public class SimpleCAN_Precomputed: StructWrapper
{
    // Bit sizes
    public const int SizeBits = 576;
    // Byte sizes
    public const int SizeBytes = 72;

    protected override int SizeBytesLocal => SizeBytes;

    // Generated accessor for field: lowest_tx_id
    public byte lowest_tx_id
    {
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }

    // Generated accessor for field: pkt_len_fticks
    public byte pkt_len_fticks
    {
        get => Underlying.Span[BytePtr + 1];
        set => Underlying.Span[BytePtr + 1] = value;
    }

    // Generated accessor for field: tx_prepare_pkt_slot
    public byte tx_prepare_pkt_slot
    {
        get => Underlying.Span[BytePtr + 2];
        set => Underlying.Span[BytePtr + 2] = value;
    }

    // Generated accessor for field: tx_prepare_cpu2_slot
    public byte tx_prepare_cpu2_slot
    {
        get => Underlying.Span[BytePtr + 3];
        set => Underlying.Span[BytePtr + 3] = value;
    }

    // Generated accessor for field: slot_adjust_slot
    public byte slot_adjust_slot
    {
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }

    // Generated accessor for field: pad_reserved
    private static readonly int[] pad_reserved_Dims = { 3 };
    /// <summary>
    /// Fills bytes 5 through 7 so the map begins on an eight-byte boundary.
    /// </summary>
    public ArrayWrapper<byte> pad_reserved { get; }

    // Generated accessor for field: rx_ids_to_idx_map
    private static readonly int[] rx_ids_to_idx_map_Dims = { 64 };
    /// <summary>
    /// One byte per entry, 64 entries at bytes 8 through 71.
    /// </summary>
    public ArrayWrapper<byte> rx_ids_to_idx_map { get; }

    // Constructor that takes a Memory<byte> which becomes the backing data, and an offset
    public SimpleCAN_Precomputed(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit offsets: 40 bits is byte 5 and 64 bits is byte 8, matching the layout above.
        pad_reserved = new ArrayWrapper<byte>(bitIdx + 40 + 0, underlying, pad_reserved_Dims);
        rx_ids_to_idx_map = new ArrayWrapper<byte>(bitIdx + 64 + 0, underlying, rx_ids_to_idx_map_Dims);
    }

    // Constructor that takes a byte[] which becomes the backing data (copies the reference), and defaults to offset 0
    public SimpleCAN_Precomputed(byte[] data) : this(new Memory<byte>(data), 0) {}

    // Constructor that allocates a new underlying data array
    public SimpleCAN_Precomputed() : this(new Memory<byte>(new byte[72]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        string indentStr = new string(' ', indent);
        StringBuilder s = new StringBuilder();
        s.AppendFormat((indentStr + "lowest_tx_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.lowest_tx_id:X2}" : this.lowest_tx_id);
        s.AppendFormat((indentStr + "pkt_len_fticks:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.pkt_len_fticks:X2}" : this.pkt_len_fticks);
        s.AppendFormat((indentStr + "tx_prepare_pkt_slot:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.tx_prepare_pkt_slot:X2}" : this.tx_prepare_pkt_slot);
        s.AppendFormat((indentStr + "tx_prepare_cpu2_slot:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.tx_prepare_cpu2_slot:X2}" : this.tx_prepare_cpu2_slot);
        s.AppendFormat((indentStr + "slot_adjust_slot:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.slot_adjust_slot:X2}" : this.slot_adjust_slot);
        s.AppendLine($"{indentStr}pad_reserved: # byte");
        // Padding is still printed so the dump covers every byte of the struct.
        s.AppendLine($"{pad_reserved.PrettyPrint(indent + 2, hex)}");
        s.AppendLine($"{indentStr}rx_ids_to_idx_map: # byte");
        s.AppendLine($"{rx_ids_to_idx_map.PrettyPrint(indent + 2, hex)}");
        return s.ToString().Trim('\n');
    }
}
