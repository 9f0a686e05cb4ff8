using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// 24-byte view; bytes 4 through 7 are skipped so the u64 at byte 8 stays aligned.
/// </summary>
public class SimpleCAN_SyncInfoCPU1: StructWrapper
{
    // Bit sizes
    public const int SizeBits = 192;
    // Byte sizes
    public const int SizeBytes = 24;

    protected override int SizeBytesLocal => SizeBytes;

    // Generated accessor for field: time_since_any_pkts
    public uint time_since_any_pkts
    {
        get => Underlying.Get<uint>(BytePtr);
        set => Underlying.Set<uint>(BytePtr, value);
    }

    // Generated accessor for field: last_sync_diff
    public ulong last_sync_diff
    {
        // Occupies bytes 8 through 15; the next u32 starts at 16.
        get => Underlying.Get<ulong>(BytePtr + 8);
        set => Underlying.Set<ulong>(BytePtr + 8, value);
    }

    // Generated accessor for field: time_since_lower_master_heard_ms
    public uint time_since_lower_master_heard_ms
    {
        get => Underlying.Get<uint>(BytePtr + 16);
        set => Underlying.Set<uint>(BytePtr + 16, value);
    }

    // Generated accessor for field: want_tx_delay_fticks
    public byte want_tx_delay_fticks
    {
        get => Underlying.Span[BytePtr + 20];
        set => Underlying.Span[BytePtr + 20] = value;
    }

    // Generated accessor for field: want_adjust_ms
    public sbyte want_adjust_ms
    {
        // Signed byte: holds -128 to 127, so an adjustment can go either way.
        get => Underlying.Get<sbyte>(BytePtr + 21);
        set => Underlying.Set<sbyte>(BytePtr + 21, value);
    }

    // Constructor that takes a Memory<byte> which becomes the backing data, and an offset
    public SimpleCAN_SyncInfoCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    // Constructor that takes a byte[] which becomes the backing data (copies the reference), and defaults to offset 0
    public SimpleCAN_SyncInfoCPU1(byte[] data) : this(new Memory<byte>(data), 0) {}

    // Constructor that allocates a new underlying data array
    public SimpleCAN_SyncInfoCPU1() : this(new Memory<byte>(new byte[24]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        string indentStr = new string(' ', indent);
        StringBuilder s = new StringBuilder();
        s.AppendFormat((indentStr + "time_since_any_pkts:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.time_since_any_pkts:X8}" : this.time_since_any_pkts);
        s.AppendFormat((indentStr + "last_sync_diff:").PadRight(40) + "{0,-30} # u64\n", hex ? $"0x{this.last_sync_diff:X16}" : this.last_sync_diff);
        s.AppendFormat((indentStr + "time_since_lower_master_heard_ms:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.time_since_lower_master_heard_ms:X8}" : this.time_since_lower_master_heard_ms);
        s.AppendFormat((indentStr + "want_tx_delay_fticks:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.want_tx_delay_fticks:X2}" : this.want_tx_delay_fticks);
        // In hex mode a negative value prints in two's-complement form, e.g. -1 as 0xFF.
        s.AppendFormat((indentStr + "want_adjust_ms:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{this.want_adjust_ms:X2}" : this.want_adjust_ms);
        return s.ToString().Trim('\n');
    }
}
