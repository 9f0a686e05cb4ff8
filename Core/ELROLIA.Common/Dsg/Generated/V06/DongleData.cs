/*
 * Defines two packed records that are read and written in place over a shared byte buffer. The
 * first is a 6-byte header of signal strength, status and a 32-bit time stamp. The second is an
 * 11-byte settings block of channel, power, three 16-bit timings, filter, maximum length and a
 * flags enum. Each field accessor works at a fixed byte offset from BytePtr, so a wrapper built on
 * a slice of a larger buffer edits that buffer directly. Both classes can also own a fresh zeroed
 * array, and PrettyPrint renders every field on its own aligned line.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated.V06;
/// <summary>
/// Six bytes: rssi at 0, status at 1 and time_stamp at bytes 2 to 5.
/// </summary>
public class DongleRadioPktHeader : StructWrapper
{
    public const int SizeBits = 8 + 8 + 32;
    public const int SizeBytes = SizeBits / 8;
    protected override int SizeBytesLocal => 6;
    /// <summary>
    /// rssi is signed, so a stored byte 0xC4 reads back as -60.
    /// </summary>
    public sbyte rssi { get => this.Underlying.Get<sbyte>(BytePtr + 0); set => this.Underlying.Set<sbyte>(BytePtr + 0, value); }
    public byte status { get => Underlying.Span[BytePtr + 1]; set => Underlying.Span[BytePtr + 1] = value; }
    public uint time_stamp { get => this.Underlying.Get<uint>(BytePtr + 2); set => this.Underlying.Set<uint>(BytePtr + 2, value); }
    public DongleRadioPktHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }
    public DongleRadioPktHeader(byte[] data): this(new Memory<byte>(data),0) {}
    public DongleRadioPktHeader(): this(new Memory<byte>(new byte[SizeBytes]),0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spc = new string(' ', indent);
        System.Text.StringBuilder sb = new ();
        // In hex mode the signed value prints as its raw byte, so -60 shows as 0xC4.
        sb.Append(($"{spc}rssi:").PadRight(40) + $"{((hex)?$"0x{rssi:X2}" : $"{rssi}"),-30} # i8\n");
        sb.Append(($"{spc}status:").PadRight(40) + $"{((hex)?$"0x{status:X2}" : $"{status}"),-30} # u8\n");
        sb.Append(($"{spc}time_stamp:").PadRight(40) + $"{((hex)?$"0x{time_stamp:X8}" : $"{time_stamp}"),-30} # u32\n");
        return sb.ToString().Trim('\n');
    }
}
public class DongleSettings : StructWrapper
{
    /// <summary>
    /// 8 + 8 + 16 + 16 + 16 + 8 + 8 + 8 = 88 bits, so SizeBytes is 11 and flags sits in the last
    /// byte, offset 10.
    /// </summary>
    public const int SizeBits = 8 + 8 + 16 + 16 + 16 + 8 + 8 + 8;
    public const int SizeBytes = SizeBits / 8;
    protected override int SizeBytesLocal => SizeBytes;
    public byte channel { get => Underlying.Span[BytePtr + 0]; set => Underlying.Span[BytePtr + 0] = value; }
    public byte power { get => Underlying.Span[BytePtr + 1]; set => Underlying.Span[BytePtr + 1] = value; }
    public ushort rx_wait_time { get => this.Underlying.Get<ushort>(BytePtr + 2); set => this.Underlying.Set<ushort>(BytePtr + 2, value); }
    public ushort scan_min_time { get => this.Underlying.Get<ushort>(BytePtr + 4); set => this.Underlying.Set<ushort>(BytePtr + 4, value); }
    public ushort scan_max_time { get => this.Underlying.Get<ushort>(BytePtr + 6); set => this.Underlying.Set<ushort>(BytePtr + 6, value); }
    public byte filter { get => Underlying.Span[BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value; }
    public byte max_len { get => Underlying.Span[BytePtr + 9]; set => Underlying.Span[BytePtr + 9] = value; }
    /// <summary>
    /// The setter casts to byte, so the enum is stored in a single byte.
    /// </summary>
    public DONGLE_SETTINGS_FLAGS flags { get => (DONGLE_SETTINGS_FLAGS)this.Underlying.Get<byte>(BytePtr + 10); set => this.Underlying.Set<byte>(BytePtr + 10, (byte)value); }
    public DongleSettings(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }
    public DongleSettings(byte[] data): this(new Memory<byte>(data),0) {}
    public DongleSettings(): this(new Memory<byte>(new byte[SizeBytes]),0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spc = new string(' ', indent);
        System.Text.StringBuilder sb = new ();
        sb.Append(($"{spc}channel:").PadRight(40) + $"{((hex)?$"0x{channel:X2}" : $"{channel}"),-30} # u8\n");
        sb.Append(($"{spc}power:").PadRight(40) + $"{((hex)?$"0x{power:X2}" : $"{power}"),-30} # u8\n");
        sb.Append(($"{spc}rx_wait_time:").PadRight(40) + $"{((hex)?$"0x{rx_wait_time:X4}" : $"{rx_wait_time}"),-30} # u16\n");
        sb.Append(($"{spc}scan_min_time:").PadRight(40) + $"{((hex)?$"0x{scan_min_time:X4}" : $"{scan_min_time}"),-30} # u16\n");
        sb.Append(($"{spc}scan_max_time:").PadRight(40) + $"{((hex)?$"0x{scan_max_time:X4}" : $"{scan_max_time}"),-30} # u16\n");
        sb.Append(($"{spc}filter:").PadRight(40) + $"{((hex)?$"0x{filter:X2}" : $"{filter}"),-30} # u8\n");
        sb.Append(($"{spc}max_len:").PadRight(40) + $"{((hex)?$"0x{max_len:X2}" : $"{max_len}"),-30} # u8\n");
        // Hex mode casts flags to byte so that X2 gives two digits; decimal mode uses the enum's
        // own ToString.
        sb.Append(($"{spc}flags:").PadRight(40) + $"{((hex)?$"0x{(byte)flags:X2}" : $"{flags}"),-30} # u8\n");
        return sb.ToString().Trim('\n');
    }
}
