// Generated file for structure Req_BroadcastPoll from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A 15-byte layout: three uints at offsets 0, 4 and 8, followed by a 3-byte array at bytes
    /// 12–14. The uints are read on each access, while the array is a wrapper built once in the
    /// constructor over the same memory.
    /// </summary>
    public class RadioMisc_Req_BroadcastPoll : StructWrapper
    {
        public const int SizeBits = 120;
        public const int SizeBytes = 15;

        protected override int SizeBytesLocal => SizeBytes;
        
        public uint id
        {
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }
        public uint mask
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        public uint random_magic
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }
        public ArrayWrapper<byte> reserved2 { get; }

        public RadioMisc_Req_BroadcastPoll(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Bit position 96 is byte 12, just after the three uints (3 × 32 = 96), and 96 + 3 × 8
            // = 120 = SizeBits.
            reserved2 = new ArrayWrapper<byte>(96 + bitIdx, underlying, 3);
        }
        public RadioMisc_Req_BroadcastPoll(byte[] data) : this(new Memory<byte>(data), 0) {}
        /// <summary>
        /// Chains to the main constructor, so reserved2 also covers the zeroed 15-byte buffer.
        /// </summary>
        public RadioMisc_Req_BroadcastPoll() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat((ind + "id:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{id:X8}" : (object)id );
            sb.AppendFormat((ind + "mask:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{mask:X8}" : (object)mask );
            sb.AppendFormat((ind + "random_magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{random_magic:X8}" : (object)random_magic );
            // The array prints as a header line followed by its elements, indented two more
            // spaces, using the same hex setting as the scalar fields.
            sb.AppendLine($"{ind}reserved2: # byte");
            sb.AppendLine($"{reserved2.PrettyPrint(indent: indent + 2, hex: hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
