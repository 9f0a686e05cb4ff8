/*
 * Reads and writes a 12-byte block in a shared buffer: a 32-bit value tagged ptr32, two u16 fields
 * and a signed i16, each at a fixed byte offset from BytePtr. There are no nested wrappers, so the
 * constructor only forwards to StructWrapper.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemMapCPUCommon3 : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// counters is held as a signed int even though PrettyPrint tags it ptr32. In hex mode X8
        /// shows its raw 32 bits, so -1 prints as 0xFFFFFFFF.
        /// </summary>
        public int counters { get => Underlying.Get<int>(BytePtr); set => Underlying.Set<int>(BytePtr, value); }
        public ushort input_v_filtered_mv { get => Underlying.Get<ushort>(BytePtr + 4); set => Underlying.Set<ushort>(BytePtr + 4, value); }
        public ushort dummy { get => Underlying.Get<ushort>(BytePtr + 6); set => Underlying.Set<ushort>(BytePtr + 6, value); }
        /// <summary>
        /// Signed 16-bit value at byte 8. No accessor covers bytes 10 and 11, but they still count
        /// toward SizeBytes = 12.
        /// </summary>
        public short filtered_temperature_tenth_degC { get => Underlying.Get<short>(BytePtr + 8); set => Underlying.Set<short>(BytePtr + 8, value); }
        public MemMapCPUCommon3(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public MemMapCPUCommon3(byte[] data) : this(new System.Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a zeroed 12-byte buffer, so every field starts at zero.
        /// </summary>
        public MemMapCPUCommon3() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat((i + "counters:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{counters:X8}" : counters);
            sb.AppendFormat((i + "input_v_filtered_mv:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{input_v_filtered_mv:X4}" : input_v_filtered_mv);
            sb.AppendFormat((i + "dummy:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{dummy:X4}" : dummy);
            sb.AppendFormat((i + "filtered_temperature_tenth_degC:").PadRight(40) + "{0,-30} # i16\n", hex ? $"0x{filtered_temperature_tenth_degC:X4}" : filtered_temperature_tenth_degC);
            return sb.ToString().Trim('\n');
        }
    }
}
