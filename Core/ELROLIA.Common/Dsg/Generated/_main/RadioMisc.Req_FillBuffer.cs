// Generated file for structure Req_FillBuffer from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A 2-byte layout holding one unsigned 16-bit value at BytePtr.
    /// </summary>
    public class RadioMisc_Req_FillBuffer : StructWrapper
    {
        public const int SizeBits = 16;
        public const int SizeBytes = 2;

        protected override int SizeBytesLocal => SizeBytes;
        
        public ushort sector
        {
            // Get/Set<ushort> cover both bytes of the layout, so sector can range from 0 to 65535.
            get => Underlying.Get<ushort>(BytePtr);
            set => Underlying.Set<ushort>(BytePtr, value);
        }

        public RadioMisc_Req_FillBuffer(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public RadioMisc_Req_FillBuffer(byte[] data) : this(new Memory<byte>(data), 0) {}
        /// <summary>
        /// A zeroed 2-byte buffer, so sector reads as 0 until it is set.
        /// </summary>
        public RadioMisc_Req_FillBuffer() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            // X4 pads to four digits, so sector = 10 prints as 0x000A.
            sb.AppendFormat((ind + "sector:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sector:X4}" : (object)sector );
            return sb.ToString().Trim('\n');
        }
    }
}
