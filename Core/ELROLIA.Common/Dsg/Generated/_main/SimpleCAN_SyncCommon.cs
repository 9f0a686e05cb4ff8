using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// 24-byte view; bytes 17 through 23 are unused tail space after the last field.
/// </summary>
public class SimpleCAN_SyncCommon: StructWrapper
{
    // Bit sizes
    public const int SizeBits = 192;
    // Byte sizes
    public const int SizeBytes = 24;

    protected override int SizeBytesLocal => SizeBytes;

    // Generated accessor for field: last_sync_timestamp
    public ulong last_sync_timestamp
    {
        // Full 64-bit timestamp at byte 0, aligned to eight bytes.
        get => Underlying.Get<ulong>(BytePtr);
        set => Underlying.Set<ulong>(BytePtr, value);
    }

    // Generated accessor for field: time_since_sync_ms
    public uint time_since_sync_ms
    {
        get => Underlying.Get<uint>(BytePtr + 8);
        set => Underlying.Set<uint>(BytePtr + 8, value);
    }

    // Generated accessor for field: time_since_good_sync_ms
    public uint time_since_good_sync_ms
    {
        get => Underlying.Get<uint>(BytePtr + 12);
        set => Underlying.Set<uint>(BytePtr + 12, value);
    }

    // Generated accessor for field: last_sync_master_id
    public byte last_sync_master_id
    {
        // Single byte, so IDs above 255 cannot be stored here.
        get => Underlying.Span[BytePtr + 16];
        set => Underlying.Span[BytePtr + 16] = value;
    }

    // Constructor that takes a Memory<byte> which becomes the backing data, and an offset
    public SimpleCAN_SyncCommon(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    // Constructor that takes a byte[] which becomes the backing data (copies the reference), and defaults to offset 0
    public SimpleCAN_SyncCommon(byte[] data) : this(new Memory<byte>(data), 0) {}

    // Constructor that allocates a new underlying data array
    public SimpleCAN_SyncCommon() : this(new Memory<byte>(new byte[24]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        string indentStr = new string(' ', indent);
        StringBuilder s = new StringBuilder();
        // X16 prints all sixteen hex digits of the u64, zero-padded.
        s.AppendFormat((indentStr + "last_sync_timestamp:").PadRight(40) + "{0,-30} # u64\n", hex ? $"0x{this.last_sync_timestamp:X16}" : this.last_sync_timestamp);
        s.AppendFormat((indentStr + "time_since_sync_ms:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.time_since_sync_ms:X8}" : this.time_since_sync_ms);
        s.AppendFormat((indentStr + "time_since_good_sync_ms:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.time_since_good_sync_ms:X8}" : this.time_since_good_sync_ms);
        s.AppendFormat((indentStr + "last_sync_master_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.last_sync_master_id:X2}" : this.last_sync_master_id);
        return s.ToString().Trim('\n');
    }
}
