using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Eight-byte packet view: four single bytes then a u32 at byte 4.
/// </summary>
public class SimpleCAN_TimeSync: StructWrapper
{
    // Bit sizes
    public const int SizeBits = 64;
    // Byte sizes
    public const int SizeBytes = 8;

    protected override int SizeBytesLocal => SizeBytes;

    // Generated accessor for field: ctrl_type
    public SIMPLE_CAN_CTRL_PKT_TYPE ctrl_type
    {
        get => (SIMPLE_CAN_CTRL_PKT_TYPE)Underlying.Get<byte>(BytePtr);
        set => Underlying.Set<byte>(BytePtr, (byte)value);
    }

    // Generated accessor for field: sender_id
    public byte sender_id
    {
        get => Underlying.Span[BytePtr + 1];
        set => Underlying.Span[BytePtr + 1] = value;
    }

    // Generated accessor for field: sync_slot_idx
    public byte sync_slot_idx
    {
        get => Underlying.Span[BytePtr + 2];
        set => Underlying.Span[BytePtr + 2] = value;
    }

    // Generated accessor for field: timestamp_upper8
    public byte timestamp_upper8
    {
        // Holds the top eight bits of a 40-bit timestamp whose low 32 bits follow; the full value
        // is upper8 << 32 | lower32, e.g. 0x01 and 0x00000002 give 0x0100000002.
        get => Underlying.Span[BytePtr + 3];
        set => Underlying.Span[BytePtr + 3] = value;
    }

    // Generated accessor for field: timestamp_lower32
    public uint timestamp_lower32
    {
        get => Underlying.Get<uint>(BytePtr + 4);
        set => Underlying.Set<uint>(BytePtr + 4, value);
    }

    // Constructor that takes a Memory<byte> which becomes the backing data, and an offset
    public SimpleCAN_TimeSync(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    // Constructor that takes a byte[] which becomes the backing data (copies the reference), and defaults to offset 0
    public SimpleCAN_TimeSync(byte[] data) : this(new Memory<byte>(data), 0) {}

    // Constructor that allocates a new underlying data array
    public SimpleCAN_TimeSync() : this(new Memory<byte>(new byte[8]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        string indentStr = new string(' ', indent);
        StringBuilder s = new StringBuilder();
        // Each field prints separately; the two timestamp halves are not joined here.
        s.AppendFormat((indentStr + "ctrl_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)this.ctrl_type:X2}" : this.ctrl_type);
        s.AppendFormat((indentStr + "sender_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.sender_id:X2}" : this.sender_id);
        s.AppendFormat((indentStr + "sync_slot_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.sync_slot_idx:X2}" : this.sync_slot_idx);
        s.AppendFormat((indentStr + "timestamp_upper8:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.timestamp_upper8:X2}" : this.timestamp_upper8);
        s.AppendFormat((indentStr + "timestamp_lower32:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.timestamp_lower32:X8}" : this.timestamp_lower32);
        return s.ToString().Trim('\n');
    }
}
