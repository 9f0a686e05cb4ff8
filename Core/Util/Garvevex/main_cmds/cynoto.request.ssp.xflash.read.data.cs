/*
 * Lays out the read request as a 4-byte header, a 32-bit flash address and a 32-bit read length,
 * 12 bytes in all. The scalar properties access the shared buffer directly, and PrettyPrint prints
 * the header block and then both values.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    public class CynotoRequestSSP_XFlashRead_Data : Util.StructWrapper
    {
        public const Int32 SizeBits = 0x00000060;
        /// <summary>
        /// 0xc bytes is 12 bytes, or 0x60 bits: 4 for the header and 4 each for xf_addr and
        /// read_len.
        /// </summary>
        public const Int32 SizeBytes = 0x0000000c;

        readonly CynotoHeader header_;
        protected override Int32 SizeBytesLocal { get { return SizeBytes; } }

        public CynotoHeader header { get { return header_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashRead_Data::header()' is null."); } }
        /// <summary>
        /// The address comes right after the 4-byte header, at 0x4.
        /// </summary>
        public UInt32 xf_addr { get { return Underlying.Get<UInt32>(BytePtr + 0x00000004); } set { Underlying.Set<UInt32>(BytePtr + 0x00000004, value); } }
        /// <summary>
        /// The length sits at 0x8, and its four bytes end at 0xC, the full SizeBytes.
        /// </summary>
        public UInt32 read_len { get { return Underlying.Get<UInt32>(BytePtr + 0x00000008); } set { Underlying.Set<UInt32>(BytePtr + 0x00000008, value); } }

        public CynotoRequestSSP_XFlashRead_Data(Memory<Byte> underlying, Int32 bitIdx)
            : base(underlying, bitIdx)
        {
            this.header_ = new CynotoHeader(underlying, bitIdx);
        }

        /// <summary>
        /// Starts from a zeroed 12-byte buffer at bit 0, so the address and length both read 0
        /// until set.
        /// </summary>
        public CynotoRequestSSP_XFlashRead_Data() : this(new byte[SizeBytes], 0) { }

        #region Object
        public override String PrettyPrint(Int32 indent = 0, Boolean hex = false)
        {
            String indt = new String(' ', indent);
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(@$"{indt}header: # CynotoHeader");
            sb.AppendLine(@$"{header.PrettyPrint(indent + 2, hex)}");
            // With hex, an address of 4096 prints as 0x00001000. Otherwise it prints the decimal
            // value, left-aligned in 30 columns.
            sb.AppendFormat((indt + "xf_addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{xf_addr:X8}" : (Object) xf_addr);
            sb.AppendFormat((indt + "read_len:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{read_len:X8}" : (Object) read_len);

            return sb.ToString().Trim('\n');
        }
        #endregion
    }
}
