/*
 * Defines the request and answer packets for SSP_GetQLogMsgs. Each pairs a name and numeric ID
 * with a Data record that views its bytes. Both constructors write the record size into the header
 * length and the ID into cmd, so a new packet already has a consistent header. The request is 6
 * bytes: a CynotoHeader plus a 16-bit max_logs_to_read. The answer is 8 bytes and holds only the
 * extended answer header. The answer's ID is one more than the request's.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

#pragma warning disable CS8605

////////////////////////////////////////////////

namespace ELROLIA.Common.Dsg.Generated._main 
{
    /// <summary>
    /// Request packet on the plain header. Name, Id, Header and PktData all expose its single Data
    /// record to the base class.
    /// </summary>
    public class CynotoRequestSSP_GetQLogMsgs                 : CynotoReqBase                {
        public const string NAME = "SSP_GetQLogMsgs"; 
        public const ushort ID = 8226; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        /// <summary>
        /// Reads through the current Data, so replacing Data also changes which header the base
        /// sees.
        /// </summary>
        public override CynotoHeader Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        /// <summary>
        /// The initializer runs before the constructor body, so Data already exists when the header
        /// is stamped.
        /// </summary>
        public CynotoRequestSSP_GetQLogMsgs_Data Data { get; set; } = new CynotoRequestSSP_GetQLogMsgs_Data();
        #endregion Data property - boilerplate

        public CynotoRequestSSP_GetQLogMsgs() : base()
        {
            // Data.Size is cast to byte, so the length field only holds record sizes below 256.
            // This one is 6.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8226;
        }
        
    }
    /// <summary>
    /// This answer is built on the extended answer header instead of the plain one, so its Data
    /// type has to expose a CynotoHeaderAnsExtended.
    /// </summary>
    public class CynotoAnswerSSP_GetQLogMsgs                 : CynotoAnsBaseExt             {
        public const string NAME = "SSP_GetQLogMsgs"; 
        /// <summary>
        /// 8227, one above the request's 8226.
        /// </summary>
        public const ushort ID = 8227; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        public override CynotoHeaderAnsExtended Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        public CynotoAnswerSSP_GetQLogMsgs_Data Data { get; set; } = new CynotoAnswerSSP_GetQLogMsgs_Data();
        #endregion Data property - boilerplate

        public CynotoAnswerSSP_GetQLogMsgs() : base()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8227;
        }
        
    }

    public partial class CynotoRequestSSP_GetQLogMsgs_Data : StructWrapper
    {
        /// <summary>
        /// 48 bits: header at 0–31, then max_logs_to_read at 32–47.
        /// </summary>
        public const int SizeBits = 48; 
        public const int SizeBytes = 6; 
        protected override int SizeBytesLocal => 6;
        public CynotoHeader header {get;}
        #region ushort max_logs_to_read BEGIN 32
            /// <summary>
            /// 32/8 = 4, so the count covers bytes 4–5 after the header.
            /// </summary>
            public ushort @max_logs_to_read { 
                get { return Underlying.Get<ushort>(BytePtr + 32/8); } 
                set { Underlying.Set(BytePtr + 32/8, (ushort)value); } 
            } 
        #endregion ushort max_logs_to_read END 48

        public CynotoRequestSSP_GetQLogMsgs_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeader(underlying, bitIdx);
        }

        public CynotoRequestSSP_GetQLogMsgs_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoRequestSSP_GetQLogMsgs_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }


    public partial class CynotoAnswerSSP_GetQLogMsgs_Data : StructWrapper
    {
        /// <summary>
        /// All 64 bits are the extended header, so CynotoHeaderAnsExtended spans 8 bytes here.
        /// </summary>
        public const int SizeBits = 64; 
        public const int SizeBytes = 8; 
        protected override int SizeBytesLocal => 8;
        public CynotoHeaderAnsExtended header {get;}

        public CynotoAnswerSSP_GetQLogMsgs_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeaderAnsExtended(underlying, bitIdx);
        }

        public CynotoAnswerSSP_GetQLogMsgs_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoAnswerSSP_GetQLogMsgs_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }

    public partial class CynotoRequestSSP_GetQLogMsgs_Data
    {
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string s = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{s}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            // X4 pads to four hex digits, for example 100 becomes 0x0064.
            sb.AppendFormat((s + "max_logs_to_read:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{max_logs_to_read:X4}" : max_logs_to_read);
                            return sb.ToString().Trim('\n');
        }
    }

    public partial class CynotoAnswerSSP_GetQLogMsgs_Data
    {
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
