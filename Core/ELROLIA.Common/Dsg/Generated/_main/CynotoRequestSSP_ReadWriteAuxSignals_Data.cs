/*
 * Defines the SSP_ReadWriteAuxSignals packets. Unlike the other pairs here, the request uses the
 * extended request header and the answer uses the plain one. The request is 12 bytes of header
 * only. The answer is 38 bytes: a plain header, a 16-bit age_inputs, then sixteen 16-bit
 * aux_output values. Constructors stamp length and cmd into the header. The answer's ID, 8512, is
 * one below the request's 8513, so code that matches replies must use each class's own Id.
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
    /// Request on CynotoReqBaseExt, so Header is typed as CynotoHeaderReqExtended.
    /// </summary>
    public class CynotoRequestSSP_ReadWriteAuxSignals         : CynotoReqBaseExt             {
        public const string NAME = "SSP_ReadWriteAuxSignals"; 
        public const ushort ID = 8513; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        public override CynotoHeaderReqExtended Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        public CynotoRequestSSP_ReadWriteAuxSignals_Data Data { get; set; } = new CynotoRequestSSP_ReadWriteAuxSignals_Data();
        #endregion Data property - boilerplate

        public CynotoRequestSSP_ReadWriteAuxSignals() : base()
        {
            // Length is 12, the size of the extended request header.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8513;
        }
        
    }
    public class CynotoAnswerSSP_ReadWriteAuxSignals          : CynotoAnsBase                {
        public const string NAME = "SSP_ReadWriteAuxSignals"; 
        /// <summary>
        /// 8512, one less than the request ID.
        /// </summary>
        public const ushort ID = 8512; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        public override CynotoHeader Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        public CynotoAnswerSSP_ReadWriteAuxSignals_Data Data { get; set; } = new CynotoAnswerSSP_ReadWriteAuxSignals_Data();
        #endregion Data property - boilerplate

        public CynotoAnswerSSP_ReadWriteAuxSignals() : base()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8512;
        }
        
    }

    public partial class CynotoRequestSSP_ReadWriteAuxSignals_Data : StructWrapper
    {
        /// <summary>
        /// 96 bits with nothing after the header, so the extended request header alone is 12 bytes.
        /// </summary>
        public const int SizeBits = 96; 
        public const int SizeBytes = 12; 
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeaderReqExtended header {get;}

        public CynotoRequestSSP_ReadWriteAuxSignals_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeaderReqExtended(underlying, bitIdx);
        }

        public CynotoRequestSSP_ReadWriteAuxSignals_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoRequestSSP_ReadWriteAuxSignals_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }

    public partial class CynotoAnswerSSP_ReadWriteAuxSignals_Data : StructWrapper
    {
        /// <summary>
        /// 304 bits: header at 0–31, age_inputs at 32–47, then 16 ushorts of 16 bits from 48 to
        /// 304.
        /// </summary>
        public const int SizeBits = 304; 
        public const int SizeBytes = 38; 
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header {get;}
        #region ushort age_inputs BEGIN 32
            /// <summary>
            /// 32/8 = 4, the first byte after the plain header.
            /// </summary>
            public ushort @age_inputs { 
                get { return Underlying.Get<ushort>(BytePtr + 32/8); } 
                set { Underlying.Set(BytePtr + 32/8, (ushort)value); } 
            } 
        #endregion ushort age_inputs END 48
        /// <summary>
        /// The wrapper's elements live in the shared buffer, so reading aux_output reflects the
        /// current bytes.
        /// </summary>
        public ArrayWrapper<ushort> @aux_output {get;}

        public CynotoAnswerSSP_ReadWriteAuxSignals_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeader(underlying, bitIdx);
            // 16 elements × 16 bits = 256, and 48 + 256 = 304, so the array ends exactly at
            // SizeBits.
            this.aux_output = new ArrayWrapper<ushort>(48 + bitIdx, underlying, 16); 
        }

        public CynotoAnswerSSP_ReadWriteAuxSignals_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoAnswerSSP_ReadWriteAuxSignals_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }

    public partial class CynotoRequestSSP_ReadWriteAuxSignals_Data
    {
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string s = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{s}header: # CynotoHeaderReqExtended");
            sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

    public partial class CynotoAnswerSSP_ReadWriteAuxSignals_Data
    {
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string s = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{s}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            sb.AppendFormat((s + "age_inputs:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{age_inputs:X4}" : age_inputs);
            // The array has its own label line, with its elements printed below it two spaces
            // deeper.
            sb.AppendLine($"{s}aux_output: # ushort");
            sb.AppendLine($"{aux_output.PrettyPrint(indent+2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

}
