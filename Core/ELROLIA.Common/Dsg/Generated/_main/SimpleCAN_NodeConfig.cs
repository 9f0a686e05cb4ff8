using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Six-byte per-node settings view with no padding between fields.
/// </summary>
public class SimpleCAN_NodeConfig: StructWrapper
{
    // Bit sizes
    public const int SizeBits = 48;
    // Byte sizes
    public const int SizeBytes = 6;

    protected override int SizeBytesLocal => SizeBytes;

    // Generated accessor for field: mode
    public SIMPLE_CAN_MODE mode
    {
        // Enum stored as one byte; values above 255 are truncated by the cast when set.
        get => (SIMPLE_CAN_MODE)Underlying.Get<byte>(BytePtr);
        set => Underlying.Set<byte>(BytePtr, (byte)value);
    }

    // Generated accessor for field: id_range_start_offset
    public byte id_range_start_offset
    {
        get => Underlying.Span[BytePtr + 1];
        set => Underlying.Span[BytePtr + 1] = value;
    }

    // Generated accessor for field: tx_ids_bitmask
    public ushort tx_ids_bitmask
    {
        // Sixteen bits, so at most sixteen IDs can be flagged in this mask.
        get => Underlying.Get<ushort>(BytePtr + 2);
        set => Underlying.Set<ushort>(BytePtr + 2, value);
    }

    // Generated accessor for field: tx_slot_index
    public byte tx_slot_index
    {
        // Stored in one byte, so slot indices range 0 to 255.
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }

    // Generated accessor for field: interface_id
    public byte interface_id
    {
        get => Underlying.Span[BytePtr + 5];
        set => Underlying.Span[BytePtr + 5] = value;
    }

    // Constructor that takes a Memory<byte> which becomes the backing data, and an offset
    public SimpleCAN_NodeConfig(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    // Constructor that takes a byte[] which becomes the backing data (copies the reference), and defaults to offset 0
    public SimpleCAN_NodeConfig(byte[] data) : this(new Memory<byte>(data), 0) {}

    // Constructor that allocates a new underlying data array
    public SimpleCAN_NodeConfig() : this(new Memory<byte>(new byte[6]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        string indentStr = new string(' ', indent);
        StringBuilder s = new StringBuilder();
        // Hex output of mode shows the raw byte, not the enum name.
        s.AppendFormat((indentStr + "mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)this.mode:X2}" : this.mode);
        s.AppendFormat((indentStr + "id_range_start_offset:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.id_range_start_offset:X2}" : this.id_range_start_offset);
        s.AppendFormat((indentStr + "tx_ids_bitmask:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.tx_ids_bitmask:X4}" : this.tx_ids_bitmask);
        s.AppendFormat((indentStr + "tx_slot_index:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.tx_slot_index:X2}" : this.tx_slot_index);
        s.AppendFormat((indentStr + "interface_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.interface_id:X2}" : this.interface_id);
        return s.ToString().Trim('\n');
    }
}
