using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// 264-byte view: a 256-byte hash table followed by four small settings and two trailing unused
/// bytes.
/// </summary>
public class SimpleCAN_NetworkConfig: StructWrapper
{
    // Bit sizes
    public const int SizeBits = 2112;
    // Byte sizes
    public const int SizeBytes = 264;

    protected override int SizeBytesLocal => SizeBytes;

    // Generated accessor for field: node_hashes
    private static readonly int[] node_hashes_Dims = { 64 };
    /// <summary>
    /// Sixty-four u32 entries, 4 bytes each, fill bytes 0 through 255.
    /// </summary>
    public ArrayWrapper<uint> node_hashes { get; }

    // Generated accessor for field: baudrate_kbits
    public ushort baudrate_kbits
    {
        // Starts at 256, immediately after the hash table; moving the table size shifts every
        // following offset.
        get => Underlying.Get<ushort>(BytePtr + 256);
        set => Underlying.Set<ushort>(BytePtr + 256, value);
    }

    // Generated accessor for field: timeout_ms
    public ushort timeout_ms
    {
        get => Underlying.Get<ushort>(BytePtr + 258);
        set => Underlying.Set<ushort>(BytePtr + 258, value);
    }

    // Generated accessor for field: cycle_time_ms
    public byte cycle_time_ms
    {
        get => Underlying.Span[BytePtr + 260];
        set => Underlying.Span[BytePtr + 260] = value;
    }

    // Generated accessor for field: cycles_between_sync
    public byte cycles_between_sync
    {
        get => Underlying.Span[BytePtr + 261];
        set => Underlying.Span[BytePtr + 261] = value;
    }

    // Constructor that takes a Memory<byte> which becomes the backing data, and an offset
    public SimpleCAN_NetworkConfig(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit offset 0 places the array at the start of this struct, not the start of the buffer.
        node_hashes = new ArrayWrapper<uint>(bitIdx + 0, underlying, node_hashes_Dims);
    }

    // Constructor that takes a byte[] which becomes the backing data (copies the reference), and defaults to offset 0
    public SimpleCAN_NetworkConfig(byte[] data) : this(new Memory<byte>(data), 0) {}

    // Constructor that allocates a new underlying data array
    public SimpleCAN_NetworkConfig() : this(new Memory<byte>(new byte[264]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        string indentStr = new string(' ', indent);
        StringBuilder s = new StringBuilder();
        s.AppendLine($"{indentStr}node_hashes: # uint");
        // Array printed two spaces deeper beneath its own label line.
        s.AppendLine($"{node_hashes.PrettyPrint(indent + 2, hex)}");
        s.AppendFormat((indentStr + "baudrate_kbits:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.baudrate_kbits:X4}" : this.baudrate_kbits);
        s.AppendFormat((indentStr + "timeout_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.timeout_ms:X4}" : this.timeout_ms);
        s.AppendFormat((indentStr + "cycle_time_ms:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.cycle_time_ms:X2}" : this.cycle_time_ms);
        s.AppendFormat((indentStr + "cycles_between_sync:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.cycles_between_sync:X2}" : this.cycles_between_sync);
        return s.ToString().Trim('\n');
    }
}
