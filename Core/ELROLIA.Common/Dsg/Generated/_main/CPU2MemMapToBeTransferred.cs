/*
 * Gives typed read and write access to a fixed 416-byte block of CPU2 status, counters and debug
 * values held in a Memory<byte>, without copying them into fields. Scalar properties read and
 * write straight through Underlying at a byte offset from BytePtr. Arrays and nested structs are
 * created once in the constructor as wrappers over the same buffer, each at a bit offset plus
 * bitIdx, so every view sees every write. PrettyPrint walks the same layout in order, formatting
 * scalars itself and handing nested blocks to their own PrettyPrint with a deeper indent.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class CPU2MemMapToBeTransferred : StructWrapper
{
    /// <summary>
    /// Size of the whole block in bits, always SizeBytes × 8 (416 × 8 = 3328); the child offsets in
    /// the constructor use the same bit units.
    /// </summary>
    public const int SizeBits = 3328;
    public const int SizeBytes = 416;
    
    /// <summary>
    /// Reports the fixed 416-byte length to StructWrapper; the last scalar, free_stack_words at
    /// byte 412, leaves bytes 413–415 unmapped inside that length.
    /// </summary>
    protected override int SizeBytesLocal => SizeBytes;
    

    /// <summary>
    /// Byte 0 of the block; bytes 1–3 are skipped so that the next int starts at offset 4.
    /// </summary>
    public byte internal_mem
    {
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    /// <summary>
    /// Four-byte signed value at bytes 4–7; Get and Set take an absolute index into Underlying,
    /// which is why BytePtr is added to every offset.
    /// </summary>
    public int interrupt_timing_total_adjusted
    {
        get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 4);
        set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 4, value);
    }
    public byte num_c2c_duplicate_pkt_count
    {
        get => Underlying.Span[BytePtr + 8];
        set => Underlying.Span[BytePtr + 8] = value;
    }
    public byte num_c2c_not_plus1_pkt_count
    {
        get => Underlying.Span[BytePtr + 9];
        set => Underlying.Span[BytePtr + 9] = value;
    }
    public byte rlyStates
    {
        get => Underlying.Span[BytePtr + 10];
        set => Underlying.Span[BytePtr + 10] = value;
    }
    public byte mainTaskState
    {
        get => Underlying.Span[BytePtr + 11];
        set => Underlying.Span[BytePtr + 11] = value;
    }
    /// <summary>
    /// Last single byte before a gap: bytes 13–15 are not mapped, and cpu2RelayPower starts on the
    /// 4-byte boundary at 16.
    /// </summary>
    public byte cpu2RelayStatus
    {
        get => Underlying.Span[BytePtr + 12];
        set => Underlying.Span[BytePtr + 12] = value;
    }
    /// <summary>
    /// Stored and returned as a raw int; the fp1616 or fp0824 tag that PrettyPrint shows is only a
    /// label, and this class applies no scaling.
    /// </summary>
    public int cpu2RelayPower
    {
        get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 16);
        set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 16, value);
    }
    public int cpu2SIOPower
    {
        get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 20);
        set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 20, value);
    }
    public ushort cpu2SIOPowerAd
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 24);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 24, value);
    }
    public ushort radioRptTimes
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 26);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 26, value);
    }
    public int cpu2Plus12CVol1
    {
        get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 28);
        set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 28, value);
    }
    public int cpu2Plus12CVol2
    {
        get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 32);
        set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 32, value);
    }
    public int cpu1Vol
    {
        get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 36);
        set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 36, value);
    }
    /// <summary>
    /// Sixteen ushorts at bytes 40–71 (bit 320); the wrapper is built in the constructor, so this
    /// property returns the same object for the life of the instance.
    /// </summary>
    public ArrayWrapper<ushort> raw_adc_mux_vals { get; }
    /// <summary>
    /// Sixteen ushorts at bytes 72–103 (bit 576), ending right before qlog_missed_msgs at byte 104.
    /// </summary>
    public ArrayWrapper<ushort> tmr_12mhz_in_ftick { get; }
    public uint qlog_missed_msgs
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 104);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 104, value);
    }
    public ushort canRxPacketCounter
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 108);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 108, value);
    }
    public ushort canTxPacketCounter
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 110);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 110, value);
    }
    public ushort radioRxPacketCounter
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 112);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 112, value);
    }
    public byte radioTxPacketCounter
    {
        get => Underlying.Span[BytePtr + 114];
        set => Underlying.Span[BytePtr + 114] = value;
    }
    public byte radioTxPktCountErrors
    {
        get => Underlying.Span[BytePtr + 115];
        set => Underlying.Span[BytePtr + 115] = value;
    }
    public int vrefVolMv
    {
        get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 116);
        set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 116, value);
    }
    public int vrefVol
    {
        get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 120);
        set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 120, value);
    }
    public uint vrefAd
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 124);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 124, value);
    }
    public uint dbg2
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 128);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 128, value);
    }
    /// <summary>
    /// Nested struct at byte 132 (bit 1056); the next field at byte 140 limits it to 8 bytes.
    /// </summary>
    public SioMatch sioMatch { get; }
    /// <summary>
    /// Followed by two unmapped bytes, 142–143, before safetyFake begins at byte 144.
    /// </summary>
    public ushort radioCanMemMismatchCounterMax
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 140);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 140, value);
    }
    /// <summary>
    /// Nested struct at byte 144 (bit 1152), with 20 bytes up to irqTiming.
    /// </summary>
    public SafetyFake safetyFake { get; }
    /// <summary>
    /// Nested struct at byte 164 (bit 1312), with 72 bytes up to canMissedPackets at byte 236.
    /// </summary>
    public IrqTiming irqTiming { get; }
    /// <summary>
    /// Sixteen bytes at 236–251, directly before missedNrmPackets at byte 252.
    /// </summary>
    public ArrayWrapper<byte> canMissedPackets { get; }
    public uint missedNrmPackets
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 252);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 252, value);
    }
    /// <summary>
    /// Sixteen bytes at 256–271 (bit 2048), followed by radioMissedPacketsTotal as sixteen ushorts
    /// at 272–303 (bit 2176).
    /// </summary>
    public ArrayWrapper<byte> radioMissedPacketsInstanceMax { get; }
    public ArrayWrapper<ushort> radioMissedPacketsTotal { get; }
    public uint canStaticInfo
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 304);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 304, value);
    }
    /// <summary>
    /// Fourteen CPU2SIOAnalogue entries starting at byte 308 (bit 2464). The 32 in the constructor
    /// matches the spacing: 14 × 32 bits = 56 bytes, which ends exactly at logic_general_dbg_var at
    /// byte 364.
    /// </summary>
    public CompoundArrayWrapper<CPU2SIOAnalogue> sioAnalgue { get; }
    public uint logic_general_dbg_var
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 364);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 364, value);
    }
    /// <summary>
    /// Eight uints at bytes 368–399 (bit 2944).
    /// </summary>
    public ArrayWrapper<uint> code_coverage { get; }
    /// <summary>
    /// dbg sits at byte 400 (bit 3200) and err_info at byte 404 (bit 3232), which leaves 4 bytes
    /// for each before frame_counter_upper at byte 408.
    /// </summary>
    public CPU2DebugInfo dbg { get; }
    public CPU2ErrorInfo err_info { get; }
    public uint frame_counter_upper
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 408);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 408, value);
    }
    public byte free_stack_words
    {
        get => Underlying.Span[BytePtr + 412];
        set => Underlying.Span[BytePtr + 412] = value;
    }

    /// <summary>
    /// Binds this view to underlying starting at bit bitIdx. Every child offset below adds bitIdx,
    /// so the same layout holds when this block is nested inside a larger struct.
    /// </summary>
    public CPU2MemMapToBeTransferred(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Children are built here once, not in the getters. Any layout change has to keep these
        // bit offsets in step with the byte offsets in the scalar properties, where bit offset =
        // byte offset × 8 (for example 320 = 40 × 8).
        raw_adc_mux_vals = new ArrayWrapper<ushort>(320 + bitIdx, underlying, [16]);
        tmr_12mhz_in_ftick = new ArrayWrapper<ushort>(576 + bitIdx, underlying, [16]);
        sioMatch = new SioMatch(underlying, 1056 + bitIdx);
        safetyFake = new SafetyFake(underlying, 1152 + bitIdx);
        irqTiming = new IrqTiming(underlying, 1312 + bitIdx);
        canMissedPackets = new ArrayWrapper<byte>(1888 + bitIdx, underlying, [16]);
        radioMissedPacketsInstanceMax = new ArrayWrapper<byte>(2048 + bitIdx, underlying, [16]);
        radioMissedPacketsTotal = new ArrayWrapper<ushort>(2176 + bitIdx, underlying, [16]);
        sioAnalgue = new CompoundArrayWrapper<CPU2SIOAnalogue>(2464 + bitIdx, 32, underlying, [14]);
        code_coverage = new ArrayWrapper<uint>(2944 + bitIdx, underlying, [8]);
        dbg = new CPU2DebugInfo(underlying, 3200 + bitIdx);
        err_info = new CPU2ErrorInfo(underlying, 3232 + bitIdx);
    }
    /// <summary>
    /// Wraps data without copying it, so setters write into the caller's array and later changes to
    /// the array show up in the getters.
    /// </summary>
    public CPU2MemMapToBeTransferred(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates a fresh zeroed 416-byte buffer, so every getter returns 0 until a setter runs.
    /// </summary>
    public CPU2MemMapToBeTransferred() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    /// <summary>
    /// Builds a text dump of "name: value # type" lines. indent sets the leading spaces, hex
    /// switches scalars to fixed-width hexadecimal, and nested members recurse with indent + 2.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        // The label plus indent is padded to 40 columns, the value is left-aligned in 30, and the
        // type tag follows. In hex mode the digit count follows the field width: X2 for bytes, X4
        // for ushorts, X8 for 32-bit values.
        sb.AppendFormat((indentStr + "internal_mem:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{internal_mem:X2}" : internal_mem);
        // For a negative int the X8 form shows its two's-complement bits, so -1 prints as
        // 0xFFFFFFFF, while decimal mode prints -1.
        sb.AppendFormat((indentStr + "interrupt_timing_total_adjusted:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{interrupt_timing_total_adjusted:X8}" : interrupt_timing_total_adjusted);
        sb.AppendFormat((indentStr + "num_c2c_duplicate_pkt_count:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_c2c_duplicate_pkt_count:X2}" : num_c2c_duplicate_pkt_count);
        sb.AppendFormat((indentStr + "num_c2c_not_plus1_pkt_count:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_c2c_not_plus1_pkt_count:X2}" : num_c2c_not_plus1_pkt_count);
        sb.AppendFormat((indentStr + "rlyStates:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{rlyStates:X2}" : rlyStates);
        sb.AppendFormat((indentStr + "mainTaskState:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{mainTaskState:X2}" : mainTaskState);
        sb.AppendFormat((indentStr + "cpu2RelayStatus:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu2RelayStatus:X2}" : cpu2RelayStatus);
        sb.AppendFormat((indentStr + "cpu2RelayPower:").PadRight(40) + "{0,-30} # fp1616\n", hex ? $"0x{cpu2RelayPower:X8}" : cpu2RelayPower);
        sb.AppendFormat((indentStr + "cpu2SIOPower:").PadRight(40) + "{0,-30} # fp0824\n", hex ? $"0x{cpu2SIOPower:X8}" : cpu2SIOPower);
        sb.AppendFormat((indentStr + "cpu2SIOPowerAd:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{cpu2SIOPowerAd:X4}" : cpu2SIOPowerAd);
        sb.AppendFormat((indentStr + "radioRptTimes:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{radioRptTimes:X4}" : radioRptTimes);
        sb.AppendFormat((indentStr + "cpu2Plus12CVol1:").PadRight(40) + "{0,-30} # fp0824\n", hex ? $"0x{cpu2Plus12CVol1:X8}" : cpu2Plus12CVol1);
        sb.AppendFormat((indentStr + "cpu2Plus12CVol2:").PadRight(40) + "{0,-30} # fp0824\n", hex ? $"0x{cpu2Plus12CVol2:X8}" : cpu2Plus12CVol2);
        sb.AppendFormat((indentStr + "cpu1Vol:").PadRight(40) + "{0,-30} # fp1616\n", hex ? $"0x{cpu1Vol:X8}" : cpu1Vol);
        // Array and struct members get a header line naming their element type, followed by the
        // child's own dump indented two more spaces.
        sb.AppendLine($"{indentStr}raw_adc_mux_vals: # ushort");
        sb.AppendLine($"{raw_adc_mux_vals.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}tmr_12mhz_in_ftick: # ushort");
        sb.AppendLine($"{tmr_12mhz_in_ftick.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "qlog_missed_msgs:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{qlog_missed_msgs:X8}" : qlog_missed_msgs);
        sb.AppendFormat((indentStr + "canRxPacketCounter:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{canRxPacketCounter:X4}" : canRxPacketCounter);
        sb.AppendFormat((indentStr + "canTxPacketCounter:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{canTxPacketCounter:X4}" : canTxPacketCounter);
        sb.AppendFormat((indentStr + "radioRxPacketCounter:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{radioRxPacketCounter:X4}" : radioRxPacketCounter);
        sb.AppendFormat((indentStr + "radioTxPacketCounter:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radioTxPacketCounter:X2}" : radioTxPacketCounter);
        sb.AppendFormat((indentStr + "radioTxPktCountErrors:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radioTxPktCountErrors:X2}" : radioTxPktCountErrors);
        sb.AppendFormat((indentStr + "vrefVolMv:").PadRight(40) + "{0,-30} # fp1616\n", hex ? $"0x{vrefVolMv:X8}" : vrefVolMv);
        sb.AppendFormat((indentStr + "vrefVol:").PadRight(40) + "{0,-30} # fp0824\n", hex ? $"0x{vrefVol:X8}" : vrefVol);
        sb.AppendFormat((indentStr + "vrefAd:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{vrefAd:X8}" : vrefAd);
        sb.AppendFormat((indentStr + "dbg2:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{dbg2:X8}" : dbg2);
        sb.AppendLine($"{indentStr}sioMatch: # SioMatch");
        sb.AppendLine($"{sioMatch.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "radioCanMemMismatchCounterMax:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{radioCanMemMismatchCounterMax:X4}" : radioCanMemMismatchCounterMax);
        sb.AppendLine($"{indentStr}safetyFake: # SafetyFake");
        sb.AppendLine($"{safetyFake.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}irqTiming: # IrqTiming");
        sb.AppendLine($"{irqTiming.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}canMissedPackets: # byte");
        sb.AppendLine($"{canMissedPackets.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "missedNrmPackets:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{missedNrmPackets:X8}" : missedNrmPackets);
        sb.AppendLine($"{indentStr}radioMissedPacketsInstanceMax: # byte");
        sb.AppendLine($"{radioMissedPacketsInstanceMax.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}radioMissedPacketsTotal: # ushort");
        sb.AppendLine($"{radioMissedPacketsTotal.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "canStaticInfo:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{canStaticInfo:X8}" : canStaticInfo);
        sb.AppendLine($"{indentStr}sioAnalgue: # CPU2SIOAnalogue");
        sb.AppendLine($"{sioAnalgue.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "logic_general_dbg_var:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{logic_general_dbg_var:X8}" : logic_general_dbg_var);
        sb.AppendLine($"{indentStr}code_coverage: # uint");
        sb.AppendLine($"{code_coverage.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}dbg: # CPU2DebugInfo");
        sb.AppendLine($"{dbg.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}err_info: # CPU2ErrorInfo");
        sb.AppendLine($"{err_info.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "frame_counter_upper:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{frame_counter_upper:X8}" : frame_counter_upper);
        sb.AppendFormat((indentStr + "free_stack_words:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{free_stack_words:X2}" : free_stack_words);
        // Trim('\n') drops the trailing newline left by the last AppendFormat, so a parent that
        // embeds this dump with AppendLine does not get a blank line.
        return sb.ToString().Trim('\n');
    }
}
}
