// Generated file for structure Req_BBL_BootyPrg_Prepare from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A 26-byte layout: two uints at offsets 0 and 4, two single bytes at offsets 8 and 9, then
    /// two uint arrays starting at byte 10 and byte 18. Scalar fields are read on each access,
    /// while the arrays are wrapper objects built once in the constructor over the same memory.
    /// </summary>
    public class RadioMisc_Req_BBL_BootyPrg_Prepare : StructWrapper
    {
        public const int SizeBits = 208;
        public const int SizeBytes = 26;

        protected override int SizeBytesLocal => SizeBytes;
        
        public uint src_data_offset_in_buffer
        {
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }
        public uint src_data_length
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        public byte cpu
        {
            get => Underlying.Span[BytePtr + 8];
            set => Underlying.Span[BytePtr + 8] = value;
        }
        public BBLBP_MODE bblbp_mode
        {
            get => (BBLBP_MODE)Underlying.Get<byte>(BytePtr + 9);
            set => Underlying.Set<byte>(BytePtr + 9, (byte)value);
        }
        /// <summary>
        /// Created in the constructor and never replaced; it reads and writes the shared buffer
        /// rather than holding its own values.
        /// </summary>
        public ArrayWrapper<uint> fw_hash { get; }
        public ArrayWrapper<uint> bl_hash { get; }

        public RadioMisc_Req_BBL_BootyPrg_Prepare(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Array positions are given in bits and add bitIdx directly, because these wrappers
            // are built from underlying rather than through BytePtr; 80 bits is byte 10, right
            // after bblbp_mode at byte 9.
            fw_hash = new ArrayWrapper<uint>(80 + bitIdx, underlying, 2);
            // 80 + 2 × 32 = 144, so bl_hash begins where fw_hash's two uints end, and 144 + 2 × 32
            // = 208 = SizeBits.
            bl_hash = new ArrayWrapper<uint>(144 + bitIdx, underlying, 2);
        }
        public RadioMisc_Req_BBL_BootyPrg_Prepare(byte[] data) : this(new Memory<byte>(data), 0) {}
        /// <summary>
        /// Chains to the main constructor, so both hash wrappers are also set up over the zeroed
        /// 26-byte buffer.
        /// </summary>
        public RadioMisc_Req_BBL_BootyPrg_Prepare() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat((ind + "src_data_offset_in_buffer:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{src_data_offset_in_buffer:X8}" : (object)src_data_offset_in_buffer );
            sb.AppendFormat((ind + "src_data_length:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{src_data_length:X8}" : (object)src_data_length );
            sb.AppendFormat((ind + "cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu:X2}" : (object)cpu );
            sb.AppendFormat((ind + "bblbp_mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)bblbp_mode:X2}" : (object)bblbp_mode );
            // Each array prints as a header line followed by the wrapper's own output, indented
            // two more spaces; hex is passed through so that the elements match the scalar format.
            sb.AppendLine($"{ind}fw_hash: # uint");
            sb.AppendLine($"{fw_hash.PrettyPrint(indent: indent + 2, hex: hex)}");
            sb.AppendLine($"{ind}bl_hash: # uint");
            sb.AppendLine($"{bl_hash.PrettyPrint(indent: indent + 2, hex: hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
