/*
 * Maps a 32-byte repeated debug record onto a byte buffer. Scalar fields are read in place at byte
 * offsets from BytePtr. Three ArrayWrapper views are built in the constructor from bit offsets
 * into the same memory. Setters change the caller's buffer, since nothing is copied. PrettyPrint
 * lists scalars on aligned lines and arrays as indented blocks, in layout order.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using System.Numerics;
using static global::Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CanRadioRepeatedDebugData : StructWrapper
{
    public const int SizeBits = 256;
    public const int SizeBytes = 32;
    protected override int SizeBytesLocal => SizeBytes;

    public ushort io_status
    {
        get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 0);
        set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 0, value);

    }

    /// <summary>
    /// Six single-byte fields follow io_status at bytes 2 to 7. temperature and voltage are kept as
    /// raw bytes, with no scaling applied here.
    /// </summary>
    public byte dbg_data_schedule
    {
        get => Underlying.Span[BytePtr + 2];
        set => Underlying.Span[BytePtr + 2] = value;

    }

    public byte gbc_link_4bits
    {
        get => Underlying.Span[BytePtr + 3];
        set => Underlying.Span[BytePtr + 3] = value;

    }

    public byte temperature
    {
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;

    }

    public byte voltage
    {
        get => Underlying.Span[BytePtr + 5];
        set => Underlying.Span[BytePtr + 5] = value;

    }

    public byte warm_start_counter
    {
        get => Underlying.Span[BytePtr + 6];
        set => Underlying.Span[BytePtr + 6] = value;

    }

    public byte start_reason
    {
        get => Underlying.Span[BytePtr + 7];
        set => Underlying.Span[BytePtr + 7] = value;

    }

    /// <summary>
    /// The two uints of internal_signals_prio occupy bytes 8 to 15.
    /// </summary>
    public ArrayWrapper<uint> internal_signals_prio { get; }

    /// <summary>
    /// logic_block_status_flags holds 8 bytes at 16 to 23, right before radio_link at byte 24.
    /// </summary>
    public ArrayWrapper<byte> logic_block_status_flags { get; }

    public ushort radio_link
    {
        get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 24);
        set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 24, value);

    }

    /// <summary>
    /// pad holds three ushorts over bytes 26 to 31, filling the record out to 32 bytes.
    /// </summary>
    public ArrayWrapper<ushort> pad { get; }

    public CanRadioRepeatedDebugData(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // The offsets count bits: 64 is byte 8, 128 is byte 16, and 208 is byte 26, right after
        // radio_link's two bytes at 24 and 25.
        internal_signals_prio = new ArrayWrapper<uint>(bitIdx + 64, underlying, new int[]{2});
        logic_block_status_flags = new ArrayWrapper<byte>(bitIdx + 128, underlying, new int[]{8});
        pad = new ArrayWrapper<ushort>(bitIdx + 208, underlying, new int[]{3});
    }

    public CanRadioRepeatedDebugData(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }

    /// <summary>
    /// The parameterless form allocates a zeroed buffer of SizeBytes, so every field starts at 0.
    /// </summary>
    public CanRadioRepeatedDebugData()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentString = new string(' ', indent);

        StringBuilder sb = new StringBuilder();
        // In hex mode a u16 shows four digits and a u8 two; otherwise the decimal value is
        // printed.
        sb.AppendFormat(($"{indentString}io_status:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{io_status:X4}" : io_status);
        sb.AppendFormat(($"{indentString}dbg_data_schedule:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{dbg_data_schedule:X2}" : dbg_data_schedule);
        sb.AppendFormat(($"{indentString}gbc_link_4bits:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{gbc_link_4bits:X2}" : gbc_link_4bits);
        sb.AppendFormat(($"{indentString}temperature:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{temperature:X2}" : temperature);
        sb.AppendFormat(($"{indentString}voltage:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{voltage:X2}" : voltage);
        sb.AppendFormat(($"{indentString}warm_start_counter:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{warm_start_counter:X2}" : warm_start_counter);
        sb.AppendFormat(($"{indentString}start_reason:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{start_reason:X2}" : start_reason);
        sb.AppendLine($"{indentString}internal_signals_prio: # uint");
        sb.AppendLine($"{internal_signals_prio.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}logic_block_status_flags: # byte");
        sb.AppendLine($"{logic_block_status_flags.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat(($"{indentString}radio_link:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{radio_link:X4}" : radio_link);
        sb.AppendLine($"{indentString}pad: # ushort");
        sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
