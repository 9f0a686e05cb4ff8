using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// View over a 152-byte firmware debug block; fields are read and written in place at BytePtr, so
/// edits show up in the shared buffer at once.
/// </summary>
public class SimpleCAN_Debug: StructWrapper
{
    // Bit sizes
    public const int SizeBits = 1216;
    // Byte sizes
    public const int SizeBytes = 152;

    protected override int SizeBytesLocal => SizeBytes;

    // Generated accessor for field: tx_packets_total
    public uint tx_packets_total
    {
        // The u32 counters are read with Underlying.Get, so byte order is whatever that helper
        // applies; the u8 fields bypass it and index the span directly.
        get => Underlying.Get<uint>(BytePtr);
        set => Underlying.Set<uint>(BytePtr, value);
    }

    // Generated accessor for field: rx_packets_total
    public uint rx_packets_total
    {
        get => Underlying.Get<uint>(BytePtr + 4);
        set => Underlying.Set<uint>(BytePtr + 4, value);
    }

    // Generated accessor for field: tx_packets_failed
    public byte tx_packets_failed
    {
        get => Underlying.Span[BytePtr + 8];
        set => Underlying.Span[BytePtr + 8] = value;
    }

    // Generated accessor for field: sync_rx_count
    public byte sync_rx_count
    {
        get => Underlying.Span[BytePtr + 9];
        set => Underlying.Span[BytePtr + 9] = value;
    }

    // Generated accessor for field: sync_tx_count
    public byte sync_tx_count
    {
        get => Underlying.Span[BytePtr + 10];
        set => Underlying.Span[BytePtr + 10] = value;
    }

    // Generated accessor for field: cpu2_flags
    public SIMPLECAN_C2C_FLAGS cpu2_flags
    {
        // Cast without range check: a byte outside the enum's named values still reads back as
        // that number.
        get => (SIMPLECAN_C2C_FLAGS)Underlying.Get<byte>(BytePtr + 11);
        set => Underlying.Set<byte>(BytePtr + 11, (byte)value);
    }

    // Generated accessor for field: rx_valid_cnt
    private static readonly int[] rx_valid_cnt_Dims = { 64 };
    /// <summary>
    /// Sixty-four one-byte counters occupy bytes 12 through 75; the second array follows directly
    /// at byte 76.
    /// </summary>
    public ArrayWrapper<byte> rx_valid_cnt { get; }

    // Generated accessor for field: rx_invalid_cnt
    private static readonly int[] rx_invalid_cnt_Dims = { 64 };
    public ArrayWrapper<byte> rx_invalid_cnt { get; }

    // Generated accessor for field: bad_sync_pkts
    public byte bad_sync_pkts
    {
        get => Underlying.Span[BytePtr + 140];
        set => Underlying.Span[BytePtr + 140] = value;
    }

    // Generated accessor for field: good_sync_pkts
    public byte good_sync_pkts
    {
        get => Underlying.Span[BytePtr + 141];
        set => Underlying.Span[BytePtr + 141] = value;
    }

    // Generated accessor for field: rx_dropped_count
    public uint rx_dropped_count
    {
        // Bytes 142 and 143 sit unused so this u32 starts on a four-byte boundary at 144.
        get => Underlying.Get<uint>(BytePtr + 144);
        set => Underlying.Set<uint>(BytePtr + 144, value);
    }

    // Generated accessor for field: bad_seed_count
    public uint bad_seed_count
    {
        get => Underlying.Get<uint>(BytePtr + 148);
        set => Underlying.Set<uint>(BytePtr + 148, value);
    }

    // Constructor that takes a Memory<byte> which becomes the backing data, and an offset
    public SimpleCAN_Debug(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Array offsets are in bits, not bytes: 96 bits is byte 12 and 608 bits is byte 76 (12 +
        // 64).
        rx_valid_cnt = new ArrayWrapper<byte>(bitIdx + 96 + 0, underlying, rx_valid_cnt_Dims);
        rx_invalid_cnt = new ArrayWrapper<byte>(bitIdx + 608 + 0, underlying, rx_invalid_cnt_Dims);
    }

    // Constructor that takes a byte[] which becomes the backing data (copies the reference), and defaults to offset 0
    public SimpleCAN_Debug(byte[] data) : this(new Memory<byte>(data), 0) {}

    // Constructor that allocates a new underlying data array
    public SimpleCAN_Debug() : this(new Memory<byte>(new byte[152]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        string indentStr = new string(' ', indent);
        StringBuilder s = new StringBuilder();
        // Name padded to 40 columns, value to 30, then a trailing type tag; hex mode widens each
        // value to its full field width, e.g. X8 for a u32.
        s.AppendFormat((indentStr + "tx_packets_total:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.tx_packets_total:X8}" : this.tx_packets_total);
        s.AppendFormat((indentStr + "rx_packets_total:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.rx_packets_total:X8}" : this.rx_packets_total);
        s.AppendFormat((indentStr + "tx_packets_failed:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.tx_packets_failed:X2}" : this.tx_packets_failed);
        s.AppendFormat((indentStr + "sync_rx_count:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.sync_rx_count:X2}" : this.sync_rx_count);
        s.AppendFormat((indentStr + "sync_tx_count:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.sync_tx_count:X2}" : this.sync_tx_count);
        // In hex mode the enum formats as its underlying number; otherwise its name is printed.
        s.AppendFormat((indentStr + "cpu2_flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)this.cpu2_flags:X2}" : this.cpu2_flags);
        s.AppendLine($"{indentStr}rx_valid_cnt: # byte");
        s.AppendLine($"{rx_valid_cnt.PrettyPrint(indent + 2, hex)}");
        s.AppendLine($"{indentStr}rx_invalid_cnt: # byte");
        s.AppendLine($"{rx_invalid_cnt.PrettyPrint(indent + 2, hex)}");
        s.AppendFormat((indentStr + "bad_sync_pkts:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.bad_sync_pkts:X2}" : this.bad_sync_pkts);
        s.AppendFormat((indentStr + "good_sync_pkts:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.good_sync_pkts:X2}" : this.good_sync_pkts);
        s.AppendFormat((indentStr + "rx_dropped_count:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.rx_dropped_count:X8}" : this.rx_dropped_count);
        s.AppendFormat((indentStr + "bad_seed_count:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.bad_seed_count:X8}" : this.bad_seed_count);
        // Trims only leading and trailing newlines so nested output can be appended with
        // AppendLine without blank lines.
        return s.ToString().Trim('\n');
    }
}
