/*
 * Defines the SSP_SetLoggingFilter packets. The request is 10 bytes: a plain CynotoHeader, two
 * single-byte settings, and a 32-bit category_mask. The answer is a 4-byte header-only
 * acknowledgment. Request and answer both use ID 8224. Each constructor stamps length and cmd.
 * Field accessors read and write the buffer on every call, so values set on Data are what the base
 * class gets through PktData.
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
    /// Request packet on the plain header.
    /// </summary>
    public class CynotoRequestSSP_SetLoggingFilter            : CynotoReqBase                {
        public const string NAME = "SSP_SetLoggingFilter"; 
        public const ushort ID = 8224; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        public override CynotoHeader Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        public CynotoRequestSSP_SetLoggingFilter_Data Data { get; set; } = new CynotoRequestSSP_SetLoggingFilter_Data();
        #endregion Data property - boilerplate

        public CynotoRequestSSP_SetLoggingFilter() : base()
        {
            // Length 10 goes into the header before the caller fills the three filter fields.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8224;
        }
        
    }
    public class CynotoAnswerSSP_SetLoggingFilter             : CynotoAnsBase                {
        public const string NAME = "SSP_SetLoggingFilter"; 
        /// <summary>
        /// Same ID as the request, so replies can only be told apart by class.
        /// </summary>
        public const ushort ID = 8224; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        public override CynotoHeader Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        public CynotoAnswerSSP_SetLoggingFilter_Data Data { get; set; } = new CynotoAnswerSSP_SetLoggingFilter_Data();
        #endregion Data property - boilerplate

        public CynotoAnswerSSP_SetLoggingFilter() : base()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8224;
        }
        
    }

    public partial class CynotoRequestSSP_SetLoggingFilter_Data : StructWrapper
    {
        /// <summary>
        /// 80 bits: header 0–31, also_set_next_boot 32–39, filter_level 40–47, category_mask 48–79.
        /// </summary>
        public const int SizeBits = 80; 
        public const int SizeBytes = 10; 
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header {get;}
        #region byte also_set_next_boot BEGIN 32
            /// <summary>
            /// Byte 4 of the record, read straight from the Span.
            /// </summary>
            public byte @also_set_next_boot { 
                get { return Underlying.Span[BytePtr + 32 / 8]; } 
                set { Underlying.Span[BytePtr + 32 / 8] = (byte)value; } 
            } 
        #endregion byte also_set_next_boot END 40
        #region byte filter_level BEGIN 40
            /// <summary>
            /// Byte 5, right after also_set_next_boot.
            /// </summary>
            public byte @filter_level { 
                get { return Underlying.Span[BytePtr + 40 / 8]; } 
                set { Underlying.Span[BytePtr + 40 / 8] = (byte)value; } 
            } 
        #endregion byte filter_level END 48
        #region uint category_mask BEGIN 48
            /// <summary>
            /// 48/8 = 6, so the mask covers bytes 6–9 and starts at an offset that is not a
            /// multiple of 4.
            /// </summary>
            public uint @category_mask { 
                get { return Underlying.Get<uint>(BytePtr + 48/8); } 
                set { Underlying.Set(BytePtr + 48/8, (uint)value); } 
            } 
        #endregion uint category_mask END 80

        /// <summary>
        /// Only the header needs an object. The scalar fields compute their position from BytePtr
        /// on each access.
        /// </summary>
        public CynotoRequestSSP_SetLoggingFilter_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeader(underlying, bitIdx);
        }

        public CynotoRequestSSP_SetLoggingFilter_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoRequestSSP_SetLoggingFilter_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }

    public partial class CynotoAnswerSSP_SetLoggingFilter_Data : StructWrapper
    {
        public const int SizeBits = 32; 
        public const int SizeBytes = 4; 
        protected override int SizeBytesLocal => 4;
        public CynotoHeader header {get;}

        public CynotoAnswerSSP_SetLoggingFilter_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeader(underlying, bitIdx);
        }

        public CynotoAnswerSSP_SetLoggingFilter_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoAnswerSSP_SetLoggingFilter_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }

    public partial class CynotoRequestSSP_SetLoggingFilter_Data
    {
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string s = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{s}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            // Single bytes print as two hex digits, for example 1 becomes 0x01.
            sb.AppendFormat((s + "also_set_next_boot:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{also_set_next_boot:X2}" : also_set_next_boot);
            sb.AppendFormat((s + "filter_level:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{filter_level:X2}" : filter_level);
            // X8 shows all 32 mask bits as eight digits, for example 5 becomes 0x00000005.
            sb.AppendFormat((s + "category_mask:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{category_mask:X8}" : category_mask);
            return sb.ToString().Trim('\n');
        }
    }

    public partial class CynotoAnswerSSP_SetLoggingFilter_Data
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
