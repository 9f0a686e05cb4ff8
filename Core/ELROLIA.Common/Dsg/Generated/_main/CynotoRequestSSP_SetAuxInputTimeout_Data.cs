/*
 * Defines the SSP_SetAuxInputTimeout packets. The request is 36 bytes: a plain CynotoHeader
 * followed by sixteen 16-bit tmo values. The answer is a 4-byte header-only record. Request and
 * answer share ID 8514 and the same cmd value, so Id alone does not tell their direction. Each
 * packet's constructor writes the record size as the header length.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;

#pragma warning disable CS8605

////////////////////////////////////////////////

namespace ELROLIA.Common.Dsg.Generated._main 
{
    /// <summary>
    /// Request packet with one Data record.
    /// </summary>
    public class CynotoRequestSSP_SetAuxInputTimeout          : CynotoReqBase                {
        public const string NAME = "SSP_SetAuxInputTimeout"; 
        public const ushort ID = 8514; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        public override CynotoHeader Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        public CynotoRequestSSP_SetAuxInputTimeout_Data Data { get; set; } = new CynotoRequestSSP_SetAuxInputTimeout_Data();
        #endregion Data property - boilerplate

        public CynotoRequestSSP_SetAuxInputTimeout() : base()
        {
            // Length 36 fits in a byte. cmd gets the same 8514 the answer uses.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8514;
        }
        
    }
    public class CynotoAnswerSSP_SetAuxInputTimeout           : CynotoAnsBase                {
        public const string NAME = "SSP_SetAuxInputTimeout"; 
        /// <summary>
        /// Same value as the request ID. Only the class type distinguishes the reply.
        /// </summary>
        public const ushort ID = 8514; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        public override CynotoHeader Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        public CynotoAnswerSSP_SetAuxInputTimeout_Data Data { get; set; } = new CynotoAnswerSSP_SetAuxInputTimeout_Data();
        #endregion Data property - boilerplate

        public CynotoAnswerSSP_SetAuxInputTimeout() : base()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8514;
        }
        
    }

    public partial class CynotoRequestSSP_SetAuxInputTimeout_Data : StructWrapper
    {
        /// <summary>
        /// 288 bits: 32 header bits plus 16 × 16 tmo bits.
        /// </summary>
        public const int SizeBits = 288; 
        public const int SizeBytes = 36; 
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header {get;}
        public ArrayWrapper<ushort> @tmo {get;}

        public CynotoRequestSSP_SetAuxInputTimeout_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeader(underlying, bitIdx);
            // Starts right after the header at bit 32 + bitIdx. The 16 elements end at bit 288.
            this.tmo = new ArrayWrapper<ushort>(32 + bitIdx, underlying, 16); 
        }

        public CynotoRequestSSP_SetAuxInputTimeout_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoRequestSSP_SetAuxInputTimeout_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }

    public partial class CynotoAnswerSSP_SetAuxInputTimeout_Data : StructWrapper
    {
        /// <summary>
        /// Header only, so the reply is just length and cmd.
        /// </summary>
        public const int SizeBits = 32; 
        public const int SizeBytes = 4; 
        protected override int SizeBytesLocal => 4;
        public CynotoHeader header {get;}

        public CynotoAnswerSSP_SetAuxInputTimeout_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeader(underlying, bitIdx);
        }

        public CynotoAnswerSSP_SetAuxInputTimeout_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoAnswerSSP_SetAuxInputTimeout_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }

    public partial class CynotoRequestSSP_SetAuxInputTimeout_Data
    {
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string s = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{s}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            // The array is printed under its own label, indented two more spaces, one element per
            // its own PrettyPrint.
            sb.AppendLine($"{s}tmo: # ushort");
            sb.AppendLine($"{tmo.PrettyPrint(indent+2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

    public partial class CynotoAnswerSSP_SetAuxInputTimeout_Data
    {
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string s = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{s}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

}
