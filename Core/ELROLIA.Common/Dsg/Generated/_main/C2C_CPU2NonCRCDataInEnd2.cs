/*
 * Maps a 6-byte record of three 16-bit fields onto a shared buffer, at byte offsets 0, 2 and 4
 * from BytePtr. Getters and setters read and write that memory in place. PrettyPrint renders the
 * three values as aligned lines, in decimal or four-digit hex.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_CPU2NonCRCDataInEnd2 : StructWrapper
    {
        /************ Size ************/

        public const int SizeBits = sizeof(ushort) * 8 * 3;
        /// <summary>
        /// Three ushorts: 3 × 2 = 6 bytes, or 48 bits.
        /// </summary>
        public const int SizeBytes = sizeof(ushort) * 3;
        protected override int SizeBytesLocal => C2C_CPU2NonCRCDataInEnd2.SizeBytes;

        /************ Fields ************/

        public ushort glb_mem_xored
        {
            get => Underlying.Get<ushort>(BytePtr + 0);
            set => Underlying.Set<ushort>(BytePtr + 0, value);
        }

        public ushort simplecan_mem_xored
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set<ushort>(BytePtr + 2, value);
        }

        public ushort bl_ch_mem_xored
        {
            get => Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set<ushort>(BytePtr + 4, value);
        }

        /************ Struct Decoding ************/

        public C2C_CPU2NonCRCDataInEnd2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Wraps the caller's array from offset 0 without copying, so setters change that array.
        /// </summary>
        public C2C_CPU2NonCRCDataInEnd2(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Allocates a zeroed buffer of SizeBytes, so all three fields start at 0.
        /// </summary>
        public C2C_CPU2NonCRCDataInEnd2() : this(new byte[C2C_CPU2NonCRCDataInEnd2.SizeBytes])
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // (object) gives both arms of the conditional one type. In hex, 4660 prints as 0x1234.
            sb.AppendFormat((prefix + "glb_mem_xored:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.glb_mem_xored:X4}" : (object)this.glb_mem_xored);
            sb.AppendFormat((prefix + "simplecan_mem_xored:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.simplecan_mem_xored:X4}" : (object)this.simplecan_mem_xored);
            sb.AppendFormat((prefix + "bl_ch_mem_xored:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.bl_ch_mem_xored:X4}" : (object)this.bl_ch_mem_xored);
            return sb.ToString().Trim('\n');

        }

    }

}
