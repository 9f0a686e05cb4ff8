/*
 * Defines the SSP_GetFatalErrorInfo request and answer packets; each is stamped at construction
 * with command ID 8228 and the byte size of its payload. The request is only a 4-byte header. The
 * answer is a 52-byte record read in place from the buffer: magic, error_code and same_counter,
 * then a four-entry array of earlier codes, four uint arguments, line and reentrant_check,
 * isr_number, and an extdata descriptor made of type, length, ptr_to_extdata and extdata_crc32.
 * PrettyPrint walks these fields in layout order.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    #region Request
    public class CynotoRequestSSP_GetFatalErrorInfo : CynotoReqBase
    {
        public const string NAME = "SSP_GetFatalErrorInfo";
        public const ushort ID = 8228;
        public override string Name => NAME;
        public override ushort Id => ID;

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;

        public CynotoRequestSSP_GetFatalErrorInfo_Data Data { get; set; } = new CynotoRequestSSP_GetFatalErrorInfo_Data();

        /// <summary>
        /// The stamped length comes from Data.Size of a body that holds only the header.
        /// </summary>
        public CynotoRequestSSP_GetFatalErrorInfo()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = CynotoRequestSSP_GetFatalErrorInfo.ID;
        }
    }
    #endregion

    #region Answer
    public class CynotoAnswerSSP_GetFatalErrorInfo : CynotoAnsBase
    {
        public const string NAME = "SSP_GetFatalErrorInfo";
        public const ushort ID = 8228;
        public override string Name => NAME;
        public override ushort Id => ID;

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;

        public CynotoAnswerSSP_GetFatalErrorInfo_Data Data { get; set; } = new CynotoAnswerSSP_GetFatalErrorInfo_Data();

        public CynotoAnswerSSP_GetFatalErrorInfo()
        {
            // The answer body declares SizeBytes 52, well inside the range of the (byte) length
            // cast.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = CynotoAnswerSSP_GetFatalErrorInfo.ID;
        }
    }
    #endregion

    #region Data
    /// <summary>
    /// This body is only the header: SizeBytes 4 covers exactly the header and there are no other
    /// fields.
    /// </summary>
    public class CynotoRequestSSP_GetFatalErrorInfo_Data : StructWrapper
    {
        public const int SizeBits = 32; 
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header { get; }

        public CynotoRequestSSP_GetFatalErrorInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => header = new CynotoHeader(underlying, bitIdx);

        public CynotoRequestSSP_GetFatalErrorInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    
        public CynotoRequestSSP_GetFatalErrorInfo_Data() : this(new Memory<byte>(new byte[CynotoRequestSSP_GetFatalErrorInfo_Data.SizeBytes]), 0) { }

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
    /// Each accessor addresses a fixed byte offset from BytePtr, and the offsets run from byte 4 to
    /// byte 51 with no gaps. For example, isr_number at 40 and extdata_type at 41 are single bytes,
    /// followed by extdata_len at 42–43.
    /// </summary>
    public class CynotoAnswerSSP_GetFatalErrorInfo_Data : StructWrapper
    {
        public const int SizeBits = 416; 
        public const int SizeBytes = 52;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header { get; }
        public uint magic
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public ushort error_code
        {
            get => Underlying.Get<ushort>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }
        public ushort same_counter
        {
            get => Underlying.Get<ushort>(BytePtr + 10);
            set => Underlying.Set(BytePtr + 10, value);
        }
        /// <summary>
        /// Unlike the scalar fields, this array is positioned in the constructor by a bit offset
        /// rather than through BytePtr.
        /// </summary>
        public ArrayWrapper<ushort> fatal_errors_prev { get; }
        public uint arg0
        {
            get => Underlying.Get<uint>(BytePtr + 20);
            set => Underlying.Set(BytePtr + 20, value);
        }
        public uint arg1
        {
            get => Underlying.Get<uint>(BytePtr + 24);
            set => Underlying.Set(BytePtr + 24, value);
        }
        public uint arg2
        {
            get => Underlying.Get<uint>(BytePtr + 28);
            set => Underlying.Set(BytePtr + 28, value);
        }
        public uint arg3
        {
            get => Underlying.Get<uint>(BytePtr + 32);
            set => Underlying.Set(BytePtr + 32, value);
        }
        public ushort line
        {
            get => Underlying.Get<ushort>(BytePtr + 36);
            set => Underlying.Set(BytePtr + 36, value);
        }
        public ushort reentrant_check
        {
            get => Underlying.Get<ushort>(BytePtr + 38);
            set => Underlying.Set(BytePtr + 38, value);
        }
        public byte isr_number
        {
            get => this.Underlying.Span[BytePtr + 40];
            set => this.Underlying.Span[BytePtr + 40] = value;
        }
        public byte extdata_type
        {
            get => this.Underlying.Span[BytePtr + 41];
            set => this.Underlying.Span[BytePtr + 41] = value;
        }
        public ushort extdata_len
        {
            get => Underlying.Get<ushort>(BytePtr + 42);
            set => Underlying.Set(BytePtr + 42, value);
        }
        public uint ptr_to_extdata
        {
            get => Underlying.Get<uint>(BytePtr + 44);
            set => Underlying.Set(BytePtr + 44, value);
        }
        public uint extdata_crc32
        {
            get => Underlying.Get<uint>(BytePtr + 48);
            set => Underlying.Set(BytePtr + 48, value);
        }

        public CynotoAnswerSSP_GetFatalErrorInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new CynotoHeader(underlying, bitIdx);
            // Bit 96 + bitIdx is byte 12 when bitIdx is 0. Four 2-byte entries then span bytes
            // 12–19 and end exactly where arg0 starts at byte 20, so the count must stay 4 to keep
            // the two from sharing bytes.
            fatal_errors_prev = new ArrayWrapper<ushort>(96 + bitIdx, underlying, 4);
        }

        /// <summary>
        /// Accessors reach up to byte 51, so the array needs at least 52 bytes for all of them to
        /// address inside it; the array is wrapped, not copied.
        /// </summary>
        public CynotoAnswerSSP_GetFatalErrorInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    
        /// <summary>
        /// Allocates a zeroed 52-byte buffer, so every field reads 0 until it is set.
        /// </summary>
        public CynotoAnswerSSP_GetFatalErrorInfo_Data() : this(new Memory<byte>(new byte[CynotoAnswerSSP_GetFatalErrorInfo_Data.SizeBytes]), 0) { }

        /// <summary>
        /// Fields print in buffer order. The array gets a label line with its element type and is
        /// then printed by its own PrettyPrint at indent + 2.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((indentStr + "magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{magic:X8}" : magic);
            sb.AppendFormat((indentStr + "error_code:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{error_code:X4}" : error_code);
            sb.AppendFormat((indentStr + "same_counter:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{same_counter:X4}" : same_counter);
            sb.AppendLine($"{indentStr}fatal_errors_prev: # ushort");
            sb.AppendLine($"{fatal_errors_prev.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((indentStr + "arg0:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{arg0:X8}" : arg0);
            sb.AppendFormat((indentStr + "arg1:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{arg1:X8}" : arg1);
            sb.AppendFormat((indentStr + "arg2:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{arg2:X8}" : arg2);
            sb.AppendFormat((indentStr + "arg3:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{arg3:X8}" : arg3);
            sb.AppendFormat((indentStr + "line:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{line:X4}" : line);
            sb.AppendFormat((indentStr + "reentrant_check:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{reentrant_check:X4}" : reentrant_check);
            sb.AppendFormat((indentStr + "isr_number:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{isr_number:X2}" : isr_number);
            sb.AppendFormat((indentStr + "extdata_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{extdata_type:X2}" : extdata_type);
            sb.AppendFormat((indentStr + "extdata_len:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{extdata_len:X4}" : extdata_len);
            // In hex mode ptr_to_extdata prints as eight hex digits; for example, 4096 shows as
            // 0x00001000.
            sb.AppendFormat((indentStr + "ptr_to_extdata:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{ptr_to_extdata:X8}" : ptr_to_extdata);
            sb.AppendFormat((indentStr + "extdata_crc32:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{extdata_crc32:X8}" : extdata_crc32);
            return sb.ToString().Trim('\n');
        }
    }
    #endregion
}
