/*
 * Maps a 168-byte record of radio and CAN link statistics onto a byte buffer without copying it.
 * Scalar properties read and write fixed byte offsets from BytePtr. Each byte or uint array is an
 * ArrayWrapper that the constructor builds from a bit offset into the same memory. A setter here
 * therefore changes the bytes that every other view of that memory sees. PrettyPrint walks the
 * fields in layout order: each scalar gets one aligned line, and each array gets a header followed
 * by its own indented dump.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using System.Numerics;
using static global::Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CanRadioCommDbgData : StructWrapper
{
    /// <summary>
    /// SizeBits and SizeBytes match where the last field ends: simple_can_link starts at byte 160
    /// and its two uints end at byte 168.
    /// </summary>
    public const int SizeBits = 1344;
    public const int SizeBytes = 168;
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// per, rssi, mcl, dtn and energy sit back to back over bytes 0 to 87, which is why the first
    /// scalar, time_since_boot_seconds, sits at byte 88.
    /// </summary>
    public ArrayWrapper<byte> per { get; }

    public ArrayWrapper<byte> rssi { get; }

    public ArrayWrapper<byte> mcl { get; }

    public ArrayWrapper<byte> dtn { get; }

    public ArrayWrapper<byte> energy { get; }

    public uint time_since_boot_seconds
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 88);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 88, value);

    }

    public uint rtc_seconds
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 92);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 92, value);

    }

    public ushort radiocan_link_status
    {
        get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 96);
        set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 96, value);

    }

    /// <summary>
    /// flags is stored as a single byte at offset 98 and cast to and from DBG_DATA_FLAGS. Any byte
    /// value round-trips through it, whether or not the enum names it.
    /// </summary>
    public DBG_DATA_FLAGS flags
    {
        get => (DBG_DATA_FLAGS)global::Util.ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 98);
        set => global::Util.ByteArrayExtensions.Set<byte>(Underlying, BytePtr + 98, (byte)value);

    }

    /// <summary>
    /// The _reserved bytes at 99 and 103 keep the counters and the following arrays at their fixed
    /// offsets. They read and write like any other field.
    /// </summary>
    public byte _reserved0
    {
        get => Underlying.Span[BytePtr + 99];
        set => Underlying.Span[BytePtr + 99] = value;

    }

    public byte cnt_tmos_radio
    {
        get => Underlying.Span[BytePtr + 100];
        set => Underlying.Span[BytePtr + 100] = value;

    }

    public byte cnt_tmos_simplecan
    {
        get => Underlying.Span[BytePtr + 101];
        set => Underlying.Span[BytePtr + 101] = value;

    }

    public byte cnt_tmos_gbc_rx
    {
        get => Underlying.Span[BytePtr + 102];
        set => Underlying.Span[BytePtr + 102] = value;

    }

    public byte _reserved1
    {
        get => Underlying.Span[BytePtr + 103];
        set => Underlying.Span[BytePtr + 103] = value;

    }

    public ArrayWrapper<byte> maxage_radio { get; }

    public ArrayWrapper<byte> maxage_gbc_rx { get; }

    public ArrayWrapper<byte> maxage_gbc_tx { get; }

    public ArrayWrapper<byte> maxage_simplecan { get; }

    public ArrayWrapper<uint> simple_can_link { get; }

    /// <summary>
    /// Array offsets here count bits from bitIdx, while the scalar getters add byte offsets. rssi
    /// at bit 128 starts at byte 16, and its {2,16} shape covers 32 bytes, up to mcl at bit 384
    /// (byte 48). maxage_radio at bit 832 is byte 104, just after _reserved1 at byte 103.
    /// </summary>
    public CanRadioCommDbgData(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        per = new ArrayWrapper<byte>(bitIdx + 0, underlying, new int[]{16});
        rssi = new ArrayWrapper<byte>(bitIdx + 128, underlying, new int[]{2,16});
        mcl = new ArrayWrapper<byte>(bitIdx + 384, underlying, new int[]{16});
        dtn = new ArrayWrapper<byte>(bitIdx + 512, underlying, new int[]{8});
        energy = new ArrayWrapper<byte>(bitIdx + 576, underlying, new int[]{16});
        maxage_radio = new ArrayWrapper<byte>(bitIdx + 832, underlying, new int[]{8});
        maxage_gbc_rx = new ArrayWrapper<byte>(bitIdx + 896, underlying, new int[]{8});
        maxage_gbc_tx = new ArrayWrapper<byte>(bitIdx + 960, underlying, new int[]{8});
        // maxage_simplecan spans bits 1024 to 1279 (bytes 128 to 159). So simple_can_link starts
        // at bit 1280 (byte 160), and its two uints close the record at byte 168.
        maxage_simplecan = new ArrayWrapper<byte>(bitIdx + 1024, underlying, new int[]{32});
        simple_can_link = new ArrayWrapper<uint>(bitIdx + 1280, underlying, new int[]{2});
    }

    /// <summary>
    /// The array is wrapped without copying and read from bit 0. It needs at least SizeBytes bytes
    /// for every field to be reachable.
    /// </summary>
    public CanRadioCommDbgData(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }

    public CanRadioCommDbgData()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentString = new string(' ', indent);

        StringBuilder sb = new StringBuilder();
        // Each array line names only the element type. The array's own PrettyPrint prints the
        // contents two spaces deeper and passes the hex flag through.
        sb.AppendLine($"{indentString}per: # byte");
        sb.AppendLine($"{per.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}rssi: # byte");
        sb.AppendLine($"{rssi.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}mcl: # byte");
        sb.AppendLine($"{mcl.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}dtn: # byte");
        sb.AppendLine($"{dtn.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}energy: # byte");
        sb.AppendLine($"{energy.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat(($"{indentString}time_since_boot_seconds:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{time_since_boot_seconds:X8}" : time_since_boot_seconds);
        sb.AppendFormat(($"{indentString}rtc_seconds:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{rtc_seconds:X8}" : rtc_seconds);
        sb.AppendFormat(($"{indentString}radiocan_link_status:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{radiocan_link_status:X4}" : radiocan_link_status);
        // In hex mode flags is cast to its underlying byte and formatted as X2, which shows the
        // byte value.
        sb.AppendFormat(($"{indentString}flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : flags);
        sb.AppendFormat(($"{indentString}_reserved0:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{_reserved0:X2}" : _reserved0);
        sb.AppendFormat(($"{indentString}cnt_tmos_radio:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cnt_tmos_radio:X2}" : cnt_tmos_radio);
        sb.AppendFormat(($"{indentString}cnt_tmos_simplecan:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cnt_tmos_simplecan:X2}" : cnt_tmos_simplecan);
        sb.AppendFormat(($"{indentString}cnt_tmos_gbc_rx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cnt_tmos_gbc_rx:X2}" : cnt_tmos_gbc_rx);
        sb.AppendFormat(($"{indentString}_reserved1:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{_reserved1:X2}" : _reserved1);
        sb.AppendLine($"{indentString}maxage_radio: # byte");
        sb.AppendLine($"{maxage_radio.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}maxage_gbc_rx: # byte");
        sb.AppendLine($"{maxage_gbc_rx.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}maxage_gbc_tx: # byte");
        sb.AppendLine($"{maxage_gbc_tx.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}maxage_simplecan: # byte");
        sb.AppendLine($"{maxage_simplecan.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}simple_can_link: # uint");
        sb.AppendLine($"{simple_can_link.PrettyPrint(indent + 2, hex)}");

        // Trim('\n') removes newline characters from both ends of the assembled text, including
        // the one left by the final line.
        return sb.ToString().Trim('\n');
    }
}
