/*
 * Defines the SSP_GetLogicInfo request and answer packets; each is stamped at construction with
 * command ID 8230 and its payload size. The request carries only the 4-byte header. The answer is
 * 20 bytes. After the header come two pairs of uint values, p_logic_header with logic_header_size
 * and p_logic_memmap with logic_memmap_size. These are read and written in place in the buffer and
 * rendered field by field by PrettyPrint.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    #region Request
    public class CynotoRequestSSP_GetLogicInfo : CynotoReqBase
    {
        public const string NAME = "SSP_GetLogicInfo";
        public const ushort ID = 8230;
        public override string Name => NAME;
        public override ushort Id => ID;

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;

        /// <summary>
        /// Because the setter is public, a Data assigned later supplies Header in place of this
        /// one, without the length and cmd that the constructor writes.
        /// </summary>
        public CynotoRequestSSP_GetLogicInfo_Data Data { get; set; } = new CynotoRequestSSP_GetLogicInfo_Data();

        /// <summary>
        /// The Data initializer has already run, so the header exists here; the (byte) cast keeps
        /// only the low 8 bits of Data.Size.
        /// </summary>
        public CynotoRequestSSP_GetLogicInfo()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = CynotoRequestSSP_GetLogicInfo.ID;
        }
    }
    #endregion

    #region Answer
    public class CynotoAnswerSSP_GetLogicInfo : CynotoAnsBase
    {
        public const string NAME = "SSP_GetLogicInfo";
        public const ushort ID = 8230;
        public override string Name => NAME;
        public override ushort Id => ID;

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;

        public CynotoAnswerSSP_GetLogicInfo_Data Data { get; set; } = new CynotoAnswerSSP_GetLogicInfo_Data();

        public CynotoAnswerSSP_GetLogicInfo()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = CynotoAnswerSSP_GetLogicInfo.ID;
        }
    }
    #endregion

    #region Data
    /// <summary>
    /// This body is only the header: SizeBytes 4 covers exactly the header.
    /// </summary>
    public class CynotoRequestSSP_GetLogicInfo_Data : StructWrapper
    {
        public const int SizeBits = 32; 
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header { get; }

        public CynotoRequestSSP_GetLogicInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => header = new CynotoHeader(underlying, bitIdx);

        public CynotoRequestSSP_GetLogicInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    
        public CynotoRequestSSP_GetLogicInfo_Data() : this(new Memory<byte>(new byte[CynotoRequestSSP_GetLogicInfo_Data.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// The 20-byte answer body holds the header in bytes 0–3, then four 4-byte fields at offsets 4,
    /// 8, 12 and 16; SizeBits 160 is 20 × 8.
    /// </summary>
    public class CynotoAnswerSSP_GetLogicInfo_Data : StructWrapper
    {
        public const int SizeBits = 160; 
        public const int SizeBytes = 20;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header { get; }
        public uint p_logic_header
        {
            // BytePtr + 4 reads the four bytes right after the header, and each following field
            // steps 4 bytes further.
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public uint logic_header_size
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }
        public uint p_logic_memmap
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set(BytePtr + 12, value);
        }
        public uint logic_memmap_size
        {
            get => Underlying.Get<uint>(BytePtr + 16);
            set => Underlying.Set(BytePtr + 16, value);
        }

        public CynotoAnswerSSP_GetLogicInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => header = new CynotoHeader(underlying, bitIdx);

        /// <summary>
        /// Wraps the caller's array without copying, so the setters change that array; it needs 20
        /// bytes to cover logic_memmap_size.
        /// </summary>
        public CynotoAnswerSSP_GetLogicInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    
        /// <summary>
        /// Allocates a zeroed 20-byte buffer, so all four values read 0 until they are set.
        /// </summary>
        public CynotoAnswerSSP_GetLogicInfo_Data() : this(new Memory<byte>(new byte[CynotoAnswerSSP_GetLogicInfo_Data.SizeBytes]), 0) { }

        /// <summary>
        /// In hex mode each uint prints as eight hex digits; for example, a logic_header_size of
        /// 256 shows as 0x00000100.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((indentStr + "p_logic_header:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{p_logic_header:X8}" : p_logic_header);
            sb.AppendFormat((indentStr + "logic_header_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{logic_header_size:X8}" : logic_header_size);
            sb.AppendFormat((indentStr + "p_logic_memmap:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{p_logic_memmap:X8}" : p_logic_memmap);
            sb.AppendFormat((indentStr + "logic_memmap_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{logic_memmap_size:X8}" : logic_memmap_size);
            return sb.ToString().Trim('\n');
        }
    }
    #endregion
}
