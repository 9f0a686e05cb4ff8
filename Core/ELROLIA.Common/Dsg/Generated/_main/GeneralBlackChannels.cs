/*
 * Gives typed access to a 1808-byte block: shared UART counters at its head, an array of 16
 * GeneralBlackChannel records, and a 32-bit bad_uart_packets count at its end. Head and tail
 * scalars are read and written at byte offsets on every access. pad and channels are built once in
 * the constructor at bit offsets relative to bitIdx. PrettyPrint prints the head fields, then the
 * pad bytes and each channel through the array wrappers, then the tail count.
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



public class GeneralBlackChannels : StructWrapper
{
    public const int SizeBits = 14464;
    public const int SizeBytes = 1808;
    
    protected override int SizeBytesLocal => SizeBytes;


    /// <summary>
    /// The four ushorts sit at bytes 0, 2, 4 and 6, and channels_in_init_or_probe follows as one
    /// byte at offset 8.
    /// </summary>
    public ushort bad_uart_crc { get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr); set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr, value); }
    public ushort uart_num_rx_packets { get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2); set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value); }
    public ushort dtz_got_uart_rx_pkt { get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4); set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 4, value); }
    public ushort dtz_master_reset { get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 6); set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 6, value); }
    /// <summary>just an indicator that some GBC channel is not in the CONNECTED state, not one-to-one to chn idx</summary>
    public byte channels_in_init_or_probe { get => Underlying.Span[BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value; }
    public ArrayWrapper<byte> pad { get; }
    public CompoundArrayWrapper<GeneralBlackChannel> channels { get; }
    public uint bad_uart_packets { get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 1804); set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 1804, value); }

    public GeneralBlackChannels(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // pad is three bytes from bit 72 (byte 9), right after channels_in_init_or_probe, and it
        // ends at bit 96 where channels start.
        pad = new ArrayWrapper<byte>(72 + bitIdx, underlying, new[] {3});
        // Sixteen 896-bit channels starting at bit 96 end at 96 + 16 × 896 = 14432 bits, which is
        // byte 1804, where bad_uart_packets sits; its four bytes bring the block to 1808. Changing
        // the channel count or GeneralBlackChannel's size moves that boundary, so the
        // bad_uart_packets offset and SizeBytes have to change with it.
        channels = new CompoundArrayWrapper<GeneralBlackChannel>(96 + bitIdx, 896, underlying, new[] {16});
    }
    
    public GeneralBlackChannels(byte[] data) : this(data, 0) { }
    public GeneralBlackChannels() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((ind + "bad_uart_crc:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{bad_uart_crc:X4}" : bad_uart_crc);
        sb.AppendFormat((ind + "uart_num_rx_packets:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{uart_num_rx_packets:X4}" : uart_num_rx_packets);
        sb.AppendFormat((ind + "dtz_got_uart_rx_pkt:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{dtz_got_uart_rx_pkt:X4}" : dtz_got_uart_rx_pkt);
        sb.AppendFormat((ind + "dtz_master_reset:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{dtz_master_reset:X4}" : dtz_master_reset);
        sb.AppendFormat((ind + "channels_in_init_or_probe:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{channels_in_init_or_probe:X2}" : channels_in_init_or_probe);
        sb.AppendLine($"{ind}pad: # byte");
        sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}channels: # GeneralBlackChannel");
        sb.AppendLine($"{channels.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((ind + "bad_uart_packets:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{bad_uart_packets:X8}" : bad_uart_packets);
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
