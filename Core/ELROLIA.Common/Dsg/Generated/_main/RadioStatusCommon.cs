/*
 * Gives a 196-byte radio status block named fields: scalar counters and timing values in bytes
 * 0–35, then three 16-element arrays. The scalar properties read and write the buffer at BytePtr
 * plus a fixed byte offset. The arrays are ArrayWrapper views that the constructor builds over the
 * same memory, at bit offsets shifted by bitIdx. PrettyPrint prints the scalars first, then each
 * array under its own header, indented two more spaces.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    /// <summary>
    /// RadioStatus used for diagnosing the radio data connection
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RadioStatusCommon : StructWrapper
    {
        /// <summary>
        /// 196 bytes is 36 bytes of scalars, plus 16 × 4 for rx_cnt, 16 × 4 for missed_pkts and 16
        /// × 2 for time_slot.
        /// </summary>
        public const int SizeBits = 196 * 8;
        public const int SizeBytes = SizeBits / 8;

        protected override int SizeBytesLocal => SizeBytes;

        public byte invalid_pktlen_value
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }

        /// <summary>
        /// Starts at offset 2, so byte 1 is not mapped by any property.
        /// </summary>
        public ushort invalid_pktlen_accum
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);
        }

        public ushort rx_exception_cnt
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 4, value);
        }

        public ushort com_exception_cnt
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 6);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 6, value);
        }

        /// <summary>
        /// The signed int fields at offsets 8–27 can hold negative values, unlike the uint fields
        /// that follow.
        /// </summary>
        public int interrupt_timing_total_adjusted_since_last
        {
            get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 8);
            set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 8, value);
        }

        public int interrupt_timing_total_adjusted_since_last_accum
        {
            get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 12);
            set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 12, value);
        }

        public int filtered_diff_per_ms
        {
            get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 16);
            set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 16, value);
        }

        public int filtered_diff_per_ms_adj_accum
        {
            get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 20);
            set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 20, value);
        }

        public int radio_tx_trig_time
        {
            get => ByteArrayExtensions.Get<int>(Underlying, BytePtr + 24);
            set => ByteArrayExtensions.Set<int>(Underlying, BytePtr + 24, value);
        }

        public uint idle_ms
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 28);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 28, value);
        }

        public uint tx_cnt
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 32);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 32, value);
        }

	/// <summary>
	/// These three arrays are set once in the constructor and share the struct's buffer.
	/// </summary>
	public ArrayWrapper<uint> rx_cnt { get; }

	public ArrayWrapper<uint> missed_pkts { get; }

	public ArrayWrapper<ushort> time_slot { get; }

        public RadioStatusCommon(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// The offsets are in bits, and bitIdx is added so that the arrays follow the struct's
			// own position. 288 bits is byte 36, right after tx_cnt. 36 + 16 × 4 = 100 bytes = 800
			// bits for missed_pkts. 100 + 64 = 164 bytes = 1312 bits for time_slot, which ends at
			// 164 + 32 = 196 bytes.
			rx_cnt = new ArrayWrapper<uint>(288 + bitIdx, underlying, 16);
			missed_pkts = new ArrayWrapper<uint>(800 + bitIdx, underlying, 16);
			time_slot = new ArrayWrapper<ushort>(1312 + bitIdx, underlying, 16);
        }

        public RadioStatusCommon(byte[] data) : this(new Memory<byte>(data), 0) { }

        /// <summary>
        /// Allocates a zero-filled buffer of exactly SizeBytes, so all counters and array elements
        /// start at 0.
        /// </summary>
        public RadioStatusCommon() : this(new Memory<byte>(new byte[196]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            sb.AppendFormat((indentString + "invalid_pktlen_value:").PadRight(40) + "{0,-30} # u8\n", hex ? "0x" + invalid_pktlen_value.ToString("X2") : invalid_pktlen_value);
			sb.AppendFormat((indentString + "invalid_pktlen_accum:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + invalid_pktlen_accum.ToString("X4") : invalid_pktlen_accum);
			sb.AppendFormat((indentString + "rx_exception_cnt:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + rx_exception_cnt.ToString("X4") : rx_exception_cnt);
			sb.AppendFormat((indentString + "com_exception_cnt:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + com_exception_cnt.ToString("X4") : com_exception_cnt);
			// PadRight never truncates, so this 49-character label runs past the 40-character
			// column and pushes its value out of line.
			sb.AppendFormat((indentString + "interrupt_timing_total_adjusted_since_last:").PadRight(40) + "{0,-30} # i32\n", hex ? "0x" + interrupt_timing_total_adjusted_since_last.ToString("X8") : interrupt_timing_total_adjusted_since_last);
			sb.AppendFormat((indentString + "interrupt_timing_total_adjusted_since_last_accum:").PadRight(40) + "{0,-30} # i32\n", hex ? "0x" + interrupt_timing_total_adjusted_since_last_accum.ToString("X8") : interrupt_timing_total_adjusted_since_last_accum);
			sb.AppendFormat((indentString + "filtered_diff_per_ms:").PadRight(40) + "{0,-30} # i32\n", hex ? "0x" + filtered_diff_per_ms.ToString("X8") : filtered_diff_per_ms);
			sb.AppendFormat((indentString + "filtered_diff_per_ms_adj_accum:").PadRight(40) + "{0,-30} # i32\n", hex ? "0x" + filtered_diff_per_ms_adj_accum.ToString("X8") : filtered_diff_per_ms_adj_accum);
			// In hex mode, signed values print in two's complement: -1 shows as 0xFFFFFFFF.
			sb.AppendFormat((indentString + "radio_tx_trig_time:").PadRight(40) + "{0,-30} # i32\n", hex ? "0x" + radio_tx_trig_time.ToString("X8") : radio_tx_trig_time);
			sb.AppendFormat((indentString + "idle_ms:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + idle_ms.ToString("X8") : idle_ms);
			sb.AppendFormat((indentString + "tx_cnt:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + tx_cnt.ToString("X8") : tx_cnt);
			// Each array gets a header line and then its own PrettyPrint output, which is indented
			// two spaces deeper.
			sb.AppendLine($"{indentString}rx_cnt: # uint");
			sb.AppendLine($"{rx_cnt.PrettyPrint(indent + 2, hex)}");
			sb.AppendLine($"{indentString}missed_pkts: # uint");
			sb.AppendLine($"{missed_pkts.PrettyPrint(indent + 2, hex)}");
			sb.AppendLine($"{indentString}time_slot: # ushort");
			sb.AppendLine($"{time_slot.PrettyPrint(indent + 2, hex)}");

            return sb.ToString().Trim('\n');
        }
    }
}
