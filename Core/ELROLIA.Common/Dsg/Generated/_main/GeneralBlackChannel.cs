/*
 * Gives typed access to one 112-byte channel record in a Memory<byte>. Scalars at bytes 0–15 and
 * 108–111 are read and written through Underlying on every access. The two nested views, vars at
 * bit 128 and stat_vars at bit 832, are built once in the constructor. The record's 896 bits match
 * the element size GeneralBlackChannels passes for its channel array, so the same layout serves
 * both a standalone record and each array entry.
 */
#nullable enable
using System.Buffers.Binary;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main;

// ReSharper disable InconsistentNaming
// ReSharper disable NotAccessedField.Local
// ReSharper disable RedundantUsingDirective
// ReSharper disable ArrangeDefaultValueWhenTypeNotEvident
#pragma warning disable CA1822
// ReSharper disable PartialTypeWithSinglePart



public class GeneralBlackChannel : StructWrapper
{
    public const int SizeBits = 896;
    public const int SizeBytes = 112;
    
    protected override int SizeBytesLocal => SizeBytes;


    /// <summary>
    /// state_setup and chn_type each store one byte that is cast to and from an enum. C# does not
    /// check such casts, so a byte with no matching enum member reads back as that bare number.
    /// </summary>
    public STATE_GBC_SETUP_COMMUNICATOR state_setup { get => (STATE_GBC_SETUP_COMMUNICATOR)global::Util.ByteArrayExtensions.Get<byte>(Underlying, BytePtr); set => global::Util.ByteArrayExtensions.Set<byte>(Underlying, BytePtr, (byte)value); }
    public GBC_CHANNEL_TYPE chn_type { get => (GBC_CHANNEL_TYPE)global::Util.ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 1); set => global::Util.ByteArrayExtensions.Set<byte>(Underlying, BytePtr + 1, (byte)value); }
    /// <summary>0xFF indicates that uart used to Communicate (CPU2 GBC Channel Idx)</summary>
    public byte black_channel_idx { get => Underlying.Span[BytePtr + 2]; set => Underlying.Span[BytePtr + 2] = value; }
    public byte dtz_communicator_16ms { get => Underlying.Span[BytePtr + 3]; set => Underlying.Span[BytePtr + 3] = value; }
    /// <summary>
    /// communicator_status fills bytes 4–7 and bad_channel_crc bytes 12–15. pad1, pad2 and
    /// dtz_16ms_gen_tmo_connected fill bytes 8–11 between them, so the scalar head ends at byte 16,
    /// which is bit 128 where vars begins.
    /// </summary>
    public uint communicator_status { get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4); set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4, value); }
    public ushort pad1 { get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 8); set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 8, value); }
    public byte pad2 { get => Underlying.Span[BytePtr + 10]; set => Underlying.Span[BytePtr + 10] = value; }
    public byte dtz_16ms_gen_tmo_connected { get => Underlying.Span[BytePtr + 11]; set => Underlying.Span[BytePtr + 11] = value; }
    public uint bad_channel_crc { get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 12); set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 12, value); }
    public GBC_ChannelVars_CPU1 vars { get; }
    public GBC_ChannelStatVars_CPU1 stat_vars { get; }
    /// <summary>minus ano pkt</summary>
    public ushort dbg_num_rx_pkts { get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 108); set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 108, value); }
    public ushort _pad3 { get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 110); set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 110, value); }

    /// <summary>
    /// Only the nested views need construction, and their offsets are added to bitIdx: for a record
    /// placed at bit 896, vars lands at 896 + 128 = 1024.
    /// </summary>
    public GeneralBlackChannel(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        vars = new GBC_ChannelVars_CPU1(underlying, 128 + bitIdx);
        // stat_vars starts at bit 832, which is byte 104; the next field, dbg_num_rx_pkts, sits at
        // byte 108.
        stat_vars = new GBC_ChannelStatVars_CPU1(underlying, 832 + bitIdx);
    }
    
    public GeneralBlackChannel(byte[] data) : this(data, 0) { }
    public GeneralBlackChannel() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        // With hex off, the enum fields print their enum names; with hex on they use the X2 format
        // on the stored byte value.
        sb.AppendFormat((ind + "state_setup:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)state_setup:X2}" : state_setup);
        sb.AppendFormat((ind + "chn_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)chn_type:X2}" : chn_type);
        sb.AppendFormat((ind + "black_channel_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{black_channel_idx:X2}" : black_channel_idx);
        sb.AppendFormat((ind + "dtz_communicator_16ms:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{dtz_communicator_16ms:X2}" : dtz_communicator_16ms);
        // Unsigned 32-bit fields use X8 in hex mode, so 31 prints as 0x0000001F.
        sb.AppendFormat((ind + "communicator_status:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{communicator_status:X8}" : communicator_status);
        sb.AppendFormat((ind + "pad1:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{pad1:X4}" : pad1);
        sb.AppendFormat((ind + "pad2:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad2:X2}" : pad2);
        sb.AppendFormat((ind + "dtz_16ms_gen_tmo_connected:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{dtz_16ms_gen_tmo_connected:X2}" : dtz_16ms_gen_tmo_connected);
        sb.AppendFormat((ind + "bad_channel_crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{bad_channel_crc:X8}" : bad_channel_crc);
        sb.AppendLine($"{ind}vars: # GBC_ChannelVars_CPU1");
        // Nested views print their own fields two spaces deeper than this record's lines, under a
        // heading that names the nested type.
        sb.AppendLine($"{vars.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}stat_vars: # GBC_ChannelStatVars_CPU1");
        sb.AppendLine($"{stat_vars.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((ind + "dbg_num_rx_pkts:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{dbg_num_rx_pkts:X4}" : dbg_num_rx_pkts);
        sb.AppendFormat((ind + "_pad3:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{_pad3:X4}" : _pad3);
        return sb.ToString().Trim('\n');
    }
    #region Standard Methods

    #endregion
}

#pragma warning restore CA1822
// ReSharper restore PartialTypeWithSinglePart
// ReSharper restore RedundantUsingDirective
// ReSharper restore ArrangeDefaultValueWhenTypeNotEvident
// ReSharper restore NotAccessedField.Local
// ReSharper restore InconsistentNaming
