/*
 * Gives typed read and write access to a 524-byte parameter block that sits in a shared byte
 * buffer. Scalar properties read and write in place at byte offsets from BytePtr through
 * Underlying.Get/Set. The nested wrappers are built once in the constructor over the same buffer
 * at bit offsets, so all of them address this block's bytes. PrettyPrint walks the fields in
 * layout order and hands each nested block its own PrettyPrint, two spaces deeper.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class LogicConfigParametersCPU1 : StructWrapper
    {
        public const int SizeBits = 4192;
        public const int SizeBytes = 524;
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// dbg_params is stored as a raw u32 at byte 0 and cast to DBG_PARAMS on every get and set,
        /// so bit patterns with no named enum member still round-trip.
        /// </summary>
        public DBG_PARAMS dbg_params { get => (DBG_PARAMS)Underlying.Get<uint>(BytePtr); set => Underlying.Set<uint>(BytePtr, (uint)value); }
        public ushort status_flags_start { get => Underlying.Get<ushort>(BytePtr + 4); set => Underlying.Set<ushort>(BytePtr + 4, value); }
        public ushort status_flags_size { get => Underlying.Get<ushort>(BytePtr + 6); set => Underlying.Set<ushort>(BytePtr + 6, value); }
        public MemTMOs ms_tmo_unsafe { get; }
        public ArrayWrapper<ushort> all_used_IOs { get; }
        public UsedMemories used_mems_safe_area { get; }
        public UsedMemories used_mems_nonsafe_area { get; }
        /// <summary>
        /// Nested offsets are in bits: 64 is byte 8 and 352 is byte 44. The 16 ushorts of
        /// all_used_IOs take 256 bits and end at 608, where used_mems_safe_area starts. The two
        /// UsedMemories blocks start 1792 bits apart, and the second ends at SizeBits = 4192.
        /// </summary>
        public LogicConfigParametersCPU1(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { ms_tmo_unsafe = new MemTMOs(underlying, 64 + bitIdx); all_used_IOs = new ArrayWrapper<ushort>(352 + bitIdx, underlying, new int[] { 16 }); used_mems_safe_area = new UsedMemories(underlying, 608 + bitIdx); used_mems_nonsafe_area = new UsedMemories(underlying, 2400 + bitIdx); }
        public LogicConfigParametersCPU1(byte[] data) : this(new System.Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a zeroed buffer of SizeBytes, so every field reads as zero until it is set.
        /// </summary>
        public LogicConfigParametersCPU1() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat((i + "dbg_params:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{(uint)dbg_params:X8}" : dbg_params);
            sb.AppendFormat((i + "status_flags_start:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{status_flags_start:X4}" : status_flags_start);
            sb.AppendFormat((i + "status_flags_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{status_flags_size:X4}" : status_flags_size);
            sb.AppendLine($"{i}ms_tmo_unsafe: # MemTMOs");
            sb.AppendLine($"{ms_tmo_unsafe.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{i}all_used_IOs: # ushort");
            sb.AppendLine($"{all_used_IOs.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{i}used_mems_safe_area: # UsedMemories");
            sb.AppendLine($"{used_mems_safe_area.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{i}used_mems_nonsafe_area: # UsedMemories");
            sb.AppendLine($"{used_mems_nonsafe_area.PrettyPrint(indent + 2, hex)}");
            // Trim('\n') removes only newlines at the two ends and leaves the inner line breaks.
            return sb.ToString().Trim('\n');
        }
    }
}
