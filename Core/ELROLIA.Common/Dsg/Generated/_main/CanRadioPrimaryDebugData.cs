/*
 * Overlays a 32-byte debug record on a byte buffer and exposes its fields as properties. Three
 * uints, four single bytes, an 8-byte reserved array, two ushorts and a final uint are laid out
 * back to back. Getters and setters work directly on the shared memory at BytePtr plus a fixed
 * byte offset. The only array, _reserved2, is created in the constructor at a bit offset.
 * PrettyPrint emits the fields in that same layout order.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using System.Numerics;
using static global::Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CanRadioPrimaryDebugData : StructWrapper
{
    public const int SizeBits = 256;
    public const int SizeBytes = 32;
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// network_id, my_serial_nr and logic_hash occupy bytes 0 to 11, 4 bytes each.
    /// </summary>
    public uint network_id
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 0);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 0, value);

    }

    public uint my_serial_nr
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4, value);

    }

    public uint logic_hash
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 8);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 8, value);

    }

    /// <summary>
    /// The four single-byte fields at bytes 12 to 15 index the span directly, with no conversion.
    /// </summary>
    public byte distance_to_master
    {
        get => Underlying.Span[BytePtr + 12];
        set => Underlying.Span[BytePtr + 12] = value;

    }

    public byte mapping_version
    {
        get => Underlying.Span[BytePtr + 13];
        set => Underlying.Span[BytePtr + 13] = value;

    }

    public byte num_normal_nodes
    {
        get => Underlying.Span[BytePtr + 14];
        set => Underlying.Span[BytePtr + 14] = value;

    }

    public byte my_mems_idx_len
    {
        get => Underlying.Span[BytePtr + 15];
        set => Underlying.Span[BytePtr + 15] = value;

    }

    /// <summary>
    /// _reserved2 fills bytes 16 to 23, between my_mems_idx_len and active_channels, so the ushorts
    /// start at byte 24.
    /// </summary>
    public ArrayWrapper<byte> _reserved2 { get; }

    public ushort active_channels
    {
        get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 24);
        set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 24, value);

    }

    public ushort channel_info
    {
        get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 26);
        set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 26, value);

    }

    /// <summary>
    /// frame_counter_upper at bytes 28 to 31 is the last field; it ends exactly at SizeBytes, 32.
    /// </summary>
    public uint frame_counter_upper
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 28);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 28, value);

    }

    public CanRadioPrimaryDebugData(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // Bit 128 from bitIdx is byte 16, and the 8 elements reach byte 23.
        _reserved2 = new ArrayWrapper<byte>(bitIdx + 128, underlying, new int[]{8});
    }

    /// <summary>
    /// The array is wrapped without copying, so later setter calls write into the caller's array.
    /// </summary>
    public CanRadioPrimaryDebugData(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }

    public CanRadioPrimaryDebugData()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentString = new string(' ', indent);

        StringBuilder sb = new StringBuilder();
        // The hex width follows the field type: X8 for u32, X4 for u16, X2 for u8. A network_id of
        // 255 prints as 0x000000FF.
        sb.AppendFormat(($"{indentString}network_id:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{network_id:X8}" : network_id);
        sb.AppendFormat(($"{indentString}my_serial_nr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{my_serial_nr:X8}" : my_serial_nr);
        sb.AppendFormat(($"{indentString}logic_hash:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{logic_hash:X8}" : logic_hash);
        sb.AppendFormat(($"{indentString}distance_to_master:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{distance_to_master:X2}" : distance_to_master);
        sb.AppendFormat(($"{indentString}mapping_version:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{mapping_version:X2}" : mapping_version);
        sb.AppendFormat(($"{indentString}num_normal_nodes:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_normal_nodes:X2}" : num_normal_nodes);
        sb.AppendFormat(($"{indentString}my_mems_idx_len:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{my_mems_idx_len:X2}" : my_mems_idx_len);
        // The reserved array is printed like any other field, as a header and then its elements.
        sb.AppendLine($"{indentString}_reserved2: # byte");
        sb.AppendLine($"{_reserved2.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat(($"{indentString}active_channels:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{active_channels:X4}" : active_channels);
        sb.AppendFormat(($"{indentString}channel_info:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{channel_info:X4}" : channel_info);
        sb.AppendFormat(($"{indentString}frame_counter_upper:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{frame_counter_upper:X8}" : frame_counter_upper);

        return sb.ToString().Trim('\n');
    }
}
