namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using static global::Util.ByteArrayExtensions;
using System.Buffers.Binary;


public class UnitInfoHeader : StructWrapper
{
    public const int SizeBits = UnitInfoHeader.SizeBytes * 8;
    public const int SizeBytes = 44;
    protected override int SizeBytesLocal => SizeBytes;
    public uint magic { get => Underlying.Get<uint>(BytePtr); set => Underlying.Set(BytePtr, value); }
    /// <summary>
    /// Single-byte fields index Underlying.Span directly instead of going through Get and Set; they
    /// sit at offsets 4 to 7, right after magic.
    /// </summary>
    public byte unit_info_type { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
    public byte crc_type { get => Underlying.Span[BytePtr + 5]; set => Underlying.Span[BytePtr + 5] = value; }
    public byte bl_type { get => Underlying.Span[BytePtr + 6]; set => Underlying.Span[BytePtr + 6] = value; }
    public byte pd_plus_calib_size { get => Underlying.Span[BytePtr + 7]; set => Underlying.Span[BytePtr + 7] = value; }
    /// <summary>
    /// Covers bytes 8 to 15, between pd_plus_calib_size and src_major_id.
    /// </summary>
    public ArrayWrapper<uint> bl_hash { get; }
    /// <summary>
    /// Starts at byte 16, where bl_hash's eight bytes end.
    /// </summary>
    public ushort src_major_id { get => Underlying.Get<ushort>(BytePtr+16); set => Underlying.Set(BytePtr+16, value); }
    public ushort src_minor_id { get => Underlying.Get<ushort>(BytePtr+18); set => Underlying.Set(BytePtr+18, value); }
    public ushort cpu_family { get => Underlying.Get<ushort>(BytePtr+20); set => Underlying.Set(BytePtr+20, value); }
    public byte cpu_type_in_family { get => Underlying.Span[BytePtr + 22]; set => Underlying.Span[BytePtr + 22] = value; }
    public byte flags { get => Underlying.Span[BytePtr + 23]; set => Underlying.Span[BytePtr + 23] = value; }
    /// <summary>
    /// Byte 24 follows the single bytes at 22 and 23, so this 32-bit field lands on a 4-byte
    /// boundary relative to BytePtr.
    /// </summary>
    public uint fw_start_addr { get => Underlying.Get<uint>(BytePtr+24); set => Underlying.Set(BytePtr+24, value); }
    public ushort bl_xdata_size_16B { get => Underlying.Get<ushort>(BytePtr+28); set => Underlying.Set(BytePtr+28, value); }
    /// <summary>
    /// Byte 30 sits between bl_xdata_size_16B (bytes 28–29) and known_keys (byte 31).
    /// </summary>
    public byte pad { get => Underlying.Span[BytePtr + 30]; set => Underlying.Span[BytePtr + 30] = value; }
    public byte known_keys { get => Underlying.Span[BytePtr + 31]; set => Underlying.Span[BytePtr + 31] = value; }
    public ushort bl_part1_size { get => Underlying.Get<ushort>(BytePtr+32); set => Underlying.Set(BytePtr+32, value); }
    public ushort bl_part2_size { get => Underlying.Get<ushort>(BytePtr+34); set => Underlying.Set(BytePtr+34, value); }
    /// <summary>
    /// Occupies bytes 36–39, after the two 16-bit sizes at 32 and 34.
    /// </summary>
    public uint bl_part2_start { get => Underlying.Get<uint>(BytePtr+36); set => Underlying.Set(BytePtr+36, value); }
    /// <summary>
    /// Final field, bytes 40–43, so its end equals SizeBytes.
    /// </summary>
    public uint special_mode { get => Underlying.Get<uint>(BytePtr+40); set => Underlying.Set(BytePtr+40, value); }
    public UnitInfoHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Unlike the scalar properties, the array takes a bit offset: 0x40 is 64 bits, which is
        // byte 8, and 2 elements of 4 bytes run to byte 16.
        bl_hash = new ArrayWrapper<uint>(0x40 + bitIdx, underlying, 2);
    }
    public UnitInfoHeader(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    public UnitInfoHeader()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
    /// <summary>
    /// Each scalar line is the label padded to 40 columns, the value padded to 30, then a type tag;
    /// with hex set, a u8 holding 10 prints as 0x0A and a u16 holding 10 as 0x000A.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendFormat((prefix + "magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{magic:X8}" : magic);
        sb.AppendFormat((prefix + "unit_info_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{unit_info_type:X2}" : unit_info_type);
        sb.AppendFormat((prefix + "crc_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{crc_type:X2}" : crc_type);
        sb.AppendFormat((prefix + "bl_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{bl_type:X2}" : bl_type);
        sb.AppendFormat((prefix + "pd_plus_calib_size:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pd_plus_calib_size:X2}" : pd_plus_calib_size);
        sb.AppendLine($"{prefix}bl_hash: # uint");
        sb.AppendLine($"{bl_hash.PrettyPrint(indent+2, hex)}");
        sb.AppendFormat((prefix + "src_major_id:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{src_major_id:X4}" : src_major_id);
        sb.AppendFormat((prefix + "src_minor_id:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{src_minor_id:X4}" : src_minor_id);
        sb.AppendFormat((prefix + "cpu_family:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{cpu_family:X4}" : cpu_family);
        sb.AppendFormat((prefix + "cpu_type_in_family:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu_type_in_family:X2}" : cpu_type_in_family);
        sb.AppendFormat((prefix + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{flags:X2}" : flags);
        sb.AppendFormat((prefix + "fw_start_addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{fw_start_addr:X8}" : fw_start_addr);
        sb.AppendFormat((prefix + "bl_xdata_size_16B:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{bl_xdata_size_16B:X4}" : bl_xdata_size_16B);
        sb.AppendFormat((prefix + "pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad:X2}" : pad);
        sb.AppendFormat((prefix + "known_keys:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{known_keys:X2}" : known_keys);
        sb.AppendFormat((prefix + "bl_part1_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{bl_part1_size:X4}" : bl_part1_size);
        sb.AppendFormat((prefix + "bl_part2_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{bl_part2_size:X4}" : bl_part2_size);
        sb.AppendFormat((prefix + "bl_part2_start:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{bl_part2_start:X8}" : bl_part2_start);
        sb.AppendFormat((prefix + "special_mode:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{special_mode:X8}" : special_mode);
        // Trim('\n') strips newline characters at both ends, so the last field line has no
        // trailing newline.
        return sb.ToString().Trim('\n');
    }
}
