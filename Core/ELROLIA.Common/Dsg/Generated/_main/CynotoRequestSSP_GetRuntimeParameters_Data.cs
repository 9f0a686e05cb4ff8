/*
 * Defines the SSP_GetRuntimeParameters request and answer packets with their byte layouts. The
 * request is a 4-byte record with only a plain CynotoHeader. The answer is an 8-byte record with
 * only the extended answer header, and neither side carries payload fields. Each packet class
 * stamps its header with the record size and its own ID on construction. The base classes reach
 * the bytes through Header and PktData.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;

#pragma warning disable CS8605

////////////////////////////////////////////////

namespace ELROLIA.Common.Dsg.Generated._main 
{
    /// <summary>
    /// Request packet with ID 8708. Header and PktData both point to the same Data instance.
    /// </summary>
    public class CynotoRequestSSP_GetRuntimeParameters        : CynotoReqBase                {
        public const string NAME = "SSP_GetRuntimeParameters"; 
        public const ushort ID = 8708; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        public override CynotoHeader Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        public CynotoRequestSSP_GetRuntimeParameters_Data Data { get; set; } = new CynotoRequestSSP_GetRuntimeParameters_Data();
        #endregion Data property - boilerplate

        public CynotoRequestSSP_GetRuntimeParameters() : base()
        {
            // Writes 4 as the length, then 8708 as cmd. Both go into the shared buffer that Data
            // wraps.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8708;
        }
        
    }
    /// <summary>
    /// Answer packet on the extended answer header, with ID 8709, one above the request.
    /// </summary>
    public class CynotoAnswerSSP_GetRuntimeParameters        : CynotoAnsBaseExt             {
        public const string NAME = "SSP_GetRuntimeParameters"; 
        public const ushort ID = 8709; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        public override CynotoHeaderAnsExtended Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        public CynotoAnswerSSP_GetRuntimeParameters_Data Data { get; set; } = new CynotoAnswerSSP_GetRuntimeParameters_Data();
        #endregion Data property - boilerplate

        public CynotoAnswerSSP_GetRuntimeParameters() : base()
        {
            // Length becomes 8, since the extended header fills the whole answer record.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8709;
        }
        
    }

    public partial class CynotoRequestSSP_GetRuntimeParameters_Data : StructWrapper
    {
        /// <summary>
        /// 32 bits, all header, so this request only needs length and cmd set.
        /// </summary>
        public const int SizeBits = 32; 
        public const int SizeBytes = 4; 
        protected override int SizeBytesLocal => 4;
        public CynotoHeader header {get;}

        public CynotoRequestSSP_GetRuntimeParameters_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeader(underlying, bitIdx);
        }

        public CynotoRequestSSP_GetRuntimeParameters_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoRequestSSP_GetRuntimeParameters_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }


    public partial class CynotoAnswerSSP_GetRuntimeParameters_Data : StructWrapper
    {
        /// <summary>
        /// 64 bits with no fields after the header, so the extended answer header alone is 8 bytes.
        /// </summary>
        public const int SizeBits = 64; 
        public const int SizeBytes = 8; 
        protected override int SizeBytesLocal => 8;
        public CynotoHeaderAnsExtended header {get;}

        public CynotoAnswerSSP_GetRuntimeParameters_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeaderAnsExtended(underlying, bitIdx);
        }

        public CynotoAnswerSSP_GetRuntimeParameters_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoAnswerSSP_GetRuntimeParameters_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }

    public partial class CynotoRequestSSP_GetRuntimeParameters_Data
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

    public partial class CynotoAnswerSSP_GetRuntimeParameters_Data
    {
        /// <summary>
        /// The label names CynotoHeaderAnsExtended so the output shows which header variant was
        /// decoded.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string s = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{s}header: # CynotoHeaderAnsExtended");
            sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

}
