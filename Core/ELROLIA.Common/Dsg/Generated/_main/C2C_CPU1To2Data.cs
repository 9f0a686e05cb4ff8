/*
 * Maps a 160-byte C2C block in a Memory<byte> onto typed members. Nested structures are built once
 * in the constructor at fixed bit offsets added to bitIdx. The scalar fields compute their byte
 * position from BytePtr on every access, and their setters write straight into Underlying. In
 * layout order the block holds header, early non-CRC data, counters and padding, timers, signals,
 * the direct payload, the black-channel packet, a 16-bit tick, flags, two CAN entries, filler and
 * two trailing non-CRC blocks, and PrettyPrint emits every member in that order.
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



public class C2C_CPU1To2Data : StructWrapper
{
    public const int SizeBits = 1280;
    public const int SizeBytes = 160;
    
    protected override int SizeBytesLocal => SizeBytes;


    public C2CHeader header { get; }
    public C2C_CPU1EarlyNonCRCData nocrc_data_start { get; }
    /// <summary>seq idx (32-bit symbol)</summary>
    public byte pktCounter { get => Underlying.Span[BytePtr + 12]; set => Underlying.Span[BytePtr + 12] = value; }
    /// <summary>should go from 0-199 every 200ms in normal op</summary>
    public byte tick_1kHz { get => Underlying.Span[BytePtr + 13]; set => Underlying.Span[BytePtr + 13] = value; }
    /// <summary>
    /// pad0 is two bytes at bit 112 (byte 14), after pktCounter at byte 12 and tick_1kHz at byte
    /// 13, and it ends at bit 128 where timer_to_be_synced starts.
    /// </summary>
    public ArrayWrapper<byte> pad0 { get; }
    public C2C_UnionTimersToBeSynced timer_to_be_synced { get; }
    public C2C_SignalsFromCPU1 signals_from_cpu1 { get; }
    /// <summary>rxStatus, WH bst bits, ano related status, commands for CPU1, commands ack for CPU2 and dbg pkt</summary>
    public C2C_CPU1DirectPayload payload { get; }
    /// <summary>For detailed payload structure</summary>
    public C2C_CPU1GeneralBlackChannelPkt gbc_to_cpu2 { get; }
    /// <summary>for convenience (only used in case of uncorruptible pkt errors)</summary>
    public ushort tick_counter_synced_low16 { get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 76); set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 76, value); }
    /// <summary>
    /// _pad3 at byte 78 and cpu1_simplecan_flags at byte 79 follow the 16-bit tick at bytes 76–77
    /// and bring the layout to byte 80, which is bit 640 where can_pkts begins.
    /// </summary>
    public byte _pad3 { get => Underlying.Span[BytePtr + 78]; set => Underlying.Span[BytePtr + 78] = value; }
    public byte cpu1_simplecan_flags { get => Underlying.Span[BytePtr + 79]; set => Underlying.Span[BytePtr + 79] = value; }
    /// <summary>one of the can channels is a derivative of the hdlc decoded one in cpu2</summary>
    public CompoundArrayWrapper<C2C_CANData> can_pkts { get; }
    public ArrayWrapper<uint> fillup { get; }
    /// <summary>copy of stuff in the start, given that incoming buffer is not pointer ring buffer</summary>
    public C2C_CPU1NonCRCDataInEnd1 nocrc_data_end1 { get; }
    public C2C_CPU1NonCRCDataInEnd2 nocrc_data_end2 { get; }

    /// <summary>
    /// Child offsets are in bits and are added to bitIdx, so this layout works at bit 0 of its own
    /// array or nested inside a larger buffer.
    /// </summary>
    public C2C_CPU1To2Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new C2CHeader(underlying, bitIdx);
        nocrc_data_start = new C2C_CPU1EarlyNonCRCData(underlying, 64 + bitIdx);
        pad0 = new ArrayWrapper<byte>(112 + bitIdx, underlying, new[] {2});
        timer_to_be_synced = new C2C_UnionTimersToBeSynced(underlying, 128 + bitIdx);
        signals_from_cpu1 = new C2C_SignalsFromCPU1(underlying, 160 + bitIdx);
        payload = new C2C_CPU1DirectPayload(underlying, 352 + bitIdx);
        gbc_to_cpu2 = new C2C_CPU1GeneralBlackChannelPkt(underlying, 448 + bitIdx);
        // Two 96-bit CAN entries starting at bit 640 end at 640 + 2 × 96 = 832, where fillup
        // begins; fillup's five uints take 5 × 32 = 160 bits, so nocrc_data_end1 starts at 992.
        can_pkts = new CompoundArrayWrapper<C2C_CANData>(640 + bitIdx, 96, underlying, new[] {2});
        fillup = new ArrayWrapper<uint>(832 + bitIdx, underlying, new[] {5});
        nocrc_data_end1 = new C2C_CPU1NonCRCDataInEnd1(underlying, 992 + bitIdx);
        // nocrc_data_end2 starts at bit 1248, leaving 32 bits before the 1280-bit end of the
        // block.
        nocrc_data_end2 = new C2C_CPU1NonCRCDataInEnd2(underlying, 1248 + bitIdx);
    }
    
    /// <summary>
    /// A byte[] converts implicitly to Memory&lt;byte&gt;, so this overload views the caller's
    /// array from bit 0; the parameterless overload allocates a zeroed array of SizeBytes.
    /// </summary>
    public C2C_CPU1To2Data(byte[] data) : this(data, 0) { }
    public C2C_CPU1To2Data() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendLine($"{ind}header: # C2CHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}nocrc_data_start: # C2C_CPU1EarlyNonCRCData");
        sb.AppendLine($"{nocrc_data_start.PrettyPrint(indent + 2, hex)}");
        // Each scalar line pads the indented name to 40 characters, left-aligns the value in a
        // 30-character column and ends with a type tag. With hex on, the digit count matches the
        // field width, X2 for a byte and X4 for a ushort, so 12 prints as 0x0C.
        sb.AppendFormat((ind + "pktCounter:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pktCounter:X2}" : pktCounter);
        sb.AppendFormat((ind + "tick_1kHz:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{tick_1kHz:X2}" : tick_1kHz);
        sb.AppendLine($"{ind}pad0: # byte");
        sb.AppendLine($"{pad0.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}timer_to_be_synced: # C2C_UnionTimersToBeSynced");
        sb.AppendLine($"{timer_to_be_synced.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}signals_from_cpu1: # C2C_SignalsFromCPU1");
        sb.AppendLine($"{signals_from_cpu1.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}payload: # C2C_CPU1DirectPayload");
        sb.AppendLine($"{payload.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}gbc_to_cpu2: # C2C_CPU1GeneralBlackChannelPkt");
        sb.AppendLine($"{gbc_to_cpu2.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((ind + "tick_counter_synced_low16:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{tick_counter_synced_low16:X4}" : tick_counter_synced_low16);
        sb.AppendFormat((ind + "_pad3:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{_pad3:X2}" : _pad3);
        sb.AppendFormat((ind + "cpu1_simplecan_flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu1_simplecan_flags:X2}" : cpu1_simplecan_flags);
        sb.AppendLine($"{ind}can_pkts: # C2C_CANData");
        sb.AppendLine($"{can_pkts.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}fillup: # uint");
        sb.AppendLine($"{fillup.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}nocrc_data_end1: # C2C_CPU1NonCRCDataInEnd1");
        sb.AppendLine($"{nocrc_data_end1.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}nocrc_data_end2: # C2C_CPU1NonCRCDataInEnd2");
        sb.AppendLine($"{nocrc_data_end2.PrettyPrint(indent + 2, hex)}");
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
