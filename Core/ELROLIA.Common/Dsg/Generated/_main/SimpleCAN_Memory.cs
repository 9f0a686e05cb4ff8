using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Eight-byte view holding two u16 counts followed by one u32.
/// </summary>
public class SimpleCAN_Memory: StructWrapper
{
    // Bit sizes
    public const int SizeBits = 64;
    // Byte sizes
    public const int SizeBytes = 8;

    protected override int SizeBytesLocal => SizeBytes;

    // Generated accessor for field: safe_memories
    public ushort safe_memories
    {
        get => Underlying.Get<ushort>(BytePtr);
        set => Underlying.Set<ushort>(BytePtr, value);
    }

    // Generated accessor for field: unsafe_memories
    public ushort unsafe_memories
    {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set => Underlying.Set<ushort>(BytePtr + 2, value);
    }

    // Generated accessor for field: flags_timestamp_crc24
    public uint flags_timestamp_crc24
    {
        // Kept as a single raw u32; any split into flags, timestamp and CRC bits is left to the
        // caller.
        get => Underlying.Get<uint>(BytePtr + 4);
        set => Underlying.Set<uint>(BytePtr + 4, value);
    }

    // Constructor that takes a Memory<byte> which becomes the backing data, and an offset
    public SimpleCAN_Memory(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    // Constructor that takes a byte[] which becomes the backing data (copies the reference), and defaults to offset 0
    public SimpleCAN_Memory(byte[] data) : this(new Memory<byte>(data), 0) {}

    // Constructor that allocates a new underlying data array
    public SimpleCAN_Memory() : this(new Memory<byte>(new byte[8]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        string indentStr = new string(' ', indent);
        StringBuilder s = new StringBuilder();
        // Hex width X4 matches the two-byte field, so 5 prints as 0x0005.
        s.AppendFormat((indentStr + "safe_memories:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.safe_memories:X4}" : this.safe_memories);
        s.AppendFormat((indentStr + "unsafe_memories:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.unsafe_memories:X4}" : this.unsafe_memories);
        s.AppendFormat((indentStr + "flags_timestamp_crc24:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.flags_timestamp_crc24:X8}" : this.flags_timestamp_crc24);
        return s.ToString().Trim('\n');
    }
}
