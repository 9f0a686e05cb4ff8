using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Seventy-two-byte view: seven bytes of settings then a 64-entry index list starting at byte 7.
/// </summary>
public class SimpleCanConfig: StructWrapper
{
    // Bit sizes
    public const int SizeBits = 576;
    // Byte sizes
    public const int SizeBytes = 72;

    protected override int SizeBytesLocal => SizeBytes;

    // Generated accessor for field: baud_rate_kbits
    public ushort baud_rate_kbits
    {
        // Placed at byte 0 here, unlike the network settings view which stores its baud rate at
        // byte 256.
        get => Underlying.Get<ushort>(BytePtr);
        set => Underlying.Set<ushort>(BytePtr, value);
    }

    // Generated accessor for field: mode
    public SIMPLE_CAN_MODE mode
    {
        get => (SIMPLE_CAN_MODE)Underlying.Get<byte>(BytePtr + 2);
        set => Underlying.Set<byte>(BytePtr + 2, (byte)value);
    }

    // Generated accessor for field: cycle_time_ms
    public byte cycle_time_ms
    {
        get => Underlying.Span[BytePtr + 3];
        set => Underlying.Span[BytePtr + 3] = value;
    }

    // Generated accessor for field: tx_slot_index
    public byte tx_slot_index
    {
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }

    // Generated accessor for field: num_tx_ids
    public byte num_tx_ids
    {
        get => Underlying.Span[BytePtr + 5];
        set => Underlying.Span[BytePtr + 5] = value;
    }

    // Generated accessor for field: num_rx_ids
    public byte num_rx_ids
    {
        get => Underlying.Span[BytePtr + 6];
        set => Underlying.Span[BytePtr + 6] = value;
    }

    // Generated accessor for field: id_index_list
    private static readonly int[] id_index_list_Dims = { 64 };
    /// <summary>
    /// Bytes 7 through 70; byte 71 is the only byte after it and belongs to no field.
    /// </summary>
    public ArrayWrapper<byte> id_index_list { get; }

    // Constructor that takes a Memory<byte> which becomes the backing data, and an offset
    public SimpleCanConfig(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // 56 bits is byte 7, so this list is not aligned and directly follows num_rx_ids.
        id_index_list = new ArrayWrapper<byte>(bitIdx + 56 + 0, underlying, id_index_list_Dims);
    }

    // Constructor that takes a byte[] which becomes the backing data (copies the reference), and defaults to offset 0
    public SimpleCanConfig(byte[] data) : this(new Memory<byte>(data), 0) {}

    // Constructor that allocates a new underlying data array
    public SimpleCanConfig() : this(new Memory<byte>(new byte[72]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        string indentStr = new string(' ', indent);
        StringBuilder s = new StringBuilder();
        s.AppendFormat((indentStr + "baud_rate_kbits:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.baud_rate_kbits:X4}" : this.baud_rate_kbits);
        s.AppendFormat((indentStr + "mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)this.mode:X2}" : this.mode);
        s.AppendFormat((indentStr + "cycle_time_ms:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.cycle_time_ms:X2}" : this.cycle_time_ms);
        s.AppendFormat((indentStr + "tx_slot_index:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.tx_slot_index:X2}" : this.tx_slot_index);
        // Printed as stored; nothing here checks these counts against the 64 list entries.
        s.AppendFormat((indentStr + "num_tx_ids:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.num_tx_ids:X2}" : this.num_tx_ids);
        s.AppendFormat((indentStr + "num_rx_ids:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.num_rx_ids:X2}" : this.num_rx_ids);
        s.AppendLine($"{indentStr}id_index_list: # byte");
        s.AppendLine($"{id_index_list.PrettyPrint(indent + 2, hex)}");
        return s.ToString().Trim('\n');
    }
}
