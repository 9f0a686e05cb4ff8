/*
 * Lays out the program request as an extended request header followed by a 32-bit external flash
 * address, 16 bytes in all. The header is a wrapper over the same memory, and xf_addr reads and
 * writes the buffer directly. PrettyPrint shows the header block and then the address.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    public class CynotoRequestSSP_XFlashProgram_Data : Util.StructWrapper
    {
        public const Int32 SizeBits = 0x00000080;
        public const Int32 SizeBytes = 0x00000010;

        /// <summary>
        /// The extended request header takes the 12 bytes before xf_addr, instead of the 4 that
        /// CynotoHeader takes in the other types here.
        /// </summary>
        readonly CynotoHeaderReqExtended header_;
        protected override Int32 SizeBytesLocal { get { return SizeBytes; } }

        public CynotoHeaderReqExtended header { get { return header_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderReqExtended Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashProgram_Data::header()' is null."); } }
        /// <summary>
        /// Placed at 0xC, right after the extended header; its four bytes end at 0x10, which equals
        /// SizeBytes.
        /// </summary>
        public UInt32 xf_addr { get { return Underlying.Get<UInt32>(BytePtr + 0x0000000C); } set { Underlying.Set<UInt32>(BytePtr + 0x0000000C, value); } }

        public CynotoRequestSSP_XFlashProgram_Data(Memory<Byte> underlying, Int32 bitIdx)
            : base(underlying, bitIdx)
        {
            // Built over the caller's memory and bit index, so the header and xf_addr share one
            // buffer.
            this.header_ = new CynotoHeaderReqExtended(underlying, bitIdx);
        }

        /// <summary>
        /// Starts from a zeroed 16-byte array at bit 0, so xf_addr is 0 until set.
        /// </summary>
        public CynotoRequestSSP_XFlashProgram_Data() : this(new byte[SizeBytes], 0) { }

        #region Object
        public override String PrettyPrint(Int32 indent = 0, Boolean hex = false)
        {
            String indt = new String(' ', indent);
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(@$"{indt}header: # CynotoHeaderReqExtended");
            sb.AppendLine(@$"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((indt + "xf_addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{xf_addr:X8}" : (Object) xf_addr);

            return sb.ToString().Trim('\n');
        }
        #endregion
    }
}
