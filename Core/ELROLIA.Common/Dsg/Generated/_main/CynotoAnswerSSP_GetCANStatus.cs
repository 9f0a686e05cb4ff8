/*
 * Defines the request and answer packets for the SSP_GetCANStatus command and the byte layouts
 * they carry. Each packet class builds its Data wrapper over a fresh zeroed buffer. Its
 * constructor then stamps the header with the payload size and the command ID 9220, which both
 * packets share. Header and PktData hand that header and payload to the base class. The request
 * holds a one-byte interface selector plus three reserved bytes. The answer returns four 32-bit
 * register values, a baud value and a reserved word, all read and written in place.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    #region Request
    public class CynotoRequestSSP_GetCANStatus : CynotoReqBase
    {
        public const string NAME = "SSP_GetCANStatus";
        public const ushort ID = 9220;
        public override string Name => NAME;
        public override ushort Id => ID;

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;

        /// <summary>
        /// Because the setter is public, a Data assigned later supplies Header in place of this
        /// one, and the length and cmd written by the constructor are not carried over to it.
        /// </summary>
        public CynotoRequestSSP_GetCANStatus_Data Data { get; set; } = new CynotoRequestSSP_GetCANStatus_Data();

        /// <summary>
        /// The Data initializer runs before this body, so the header already exists when it is
        /// stamped; the (byte) cast keeps only the low 8 bits of Data.Size.
        /// </summary>
        public CynotoRequestSSP_GetCANStatus()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = CynotoRequestSSP_GetCANStatus.ID;
        }
    }
    #endregion

    #region Answer
    public class CynotoAnswerSSP_GetCANStatus : CynotoAnsBase
    {
        public const string NAME = "SSP_GetCANStatus";
        public const ushort ID = 9220;
        public override string Name => NAME;
        public override ushort Id => ID;

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;

        public CynotoAnswerSSP_GetCANStatus_Data Data { get; set; } = new CynotoAnswerSSP_GetCANStatus_Data();

        public CynotoAnswerSSP_GetCANStatus()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = CynotoAnswerSSP_GetCANStatus.ID;
        }
    }
    #endregion

    #region Data
    /// <summary>
    /// The 8-byte request body holds the header in bytes 0–3, which_interface at byte 4 and
    /// reserved at bytes 5–7.
    /// </summary>
    public class CynotoRequestSSP_GetCANStatus_Data : StructWrapper
    {
        public const int SizeBits = 64; 
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header { get; }
        public byte which_interface
        {
            get => this.Underlying.Span[BytePtr + 4];
            set => this.Underlying.Span[BytePtr + 4] = value;
        }
        public ArrayWrapper<byte> reserved { get; }

        /// <summary>
        /// Both wrappers view the same underlying memory rather than copies. reserved starts at bit
        /// 40 + bitIdx, which is byte 5 when bitIdx is 0, and with 3 one-byte entries it ends at
        /// byte 7, the last byte of SizeBytes.
        /// </summary>
        public CynotoRequestSSP_GetCANStatus_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new CynotoHeader(underlying, bitIdx);
            reserved = new ArrayWrapper<byte>(40 + bitIdx, underlying, 3);
        }

        /// <summary>
        /// new Memory&lt;byte&gt;(data) wraps the array without copying, so the setters write into
        /// the caller's array.
        /// </summary>
        public CynotoRequestSSP_GetCANStatus_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    
        public CynotoRequestSSP_GetCANStatus_Data() : this(new Memory<byte>(new byte[CynotoRequestSSP_GetCANStatus_Data.SizeBytes]), 0) { }

        /// <summary>
        /// Each scalar line pads its label to 40 characters, left-aligns the value in 30 and
        /// appends a type tag. The nested header and array print at indent + 2. Trim('\n') strips
        /// '\n' characters from both ends of the result.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((indentStr + "which_interface:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{which_interface:X2}" : which_interface);
            sb.AppendLine($"{indentStr}reserved: # byte");
            sb.AppendLine($"{reserved.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// The 24-byte answer body places can_reg_ctl at 4–7, can_reg_stat at 8–11, can_reg_tstat at
    /// 12–15, can_reg_err at 16–19, baud at 20–21 and reserved at 22–23; SizeBits 192 is 24 × 8.
    /// </summary>
    public class CynotoAnswerSSP_GetCANStatus_Data : StructWrapper
    {
        public const int SizeBits = 192; 
        public const int SizeBytes = 24;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header { get; }
        public uint can_reg_ctl
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public uint can_reg_stat
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }
        public uint can_reg_tstat
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set(BytePtr + 12, value);
        }
        public uint can_reg_err
        {
            get => Underlying.Get<uint>(BytePtr + 16);
            set => Underlying.Set(BytePtr + 16, value);
        }
        public ushort baud
        {
            get => Underlying.Get<ushort>(BytePtr + 20);
            set => Underlying.Set(BytePtr + 20, value);
        }
        public ushort reserved
        {
            get => Underlying.Get<ushort>(BytePtr + 22);
            set => Underlying.Set(BytePtr + 22, value);
        }

        public CynotoAnswerSSP_GetCANStatus_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => header = new CynotoHeader(underlying, bitIdx);

        public CynotoAnswerSSP_GetCANStatus_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    
        public CynotoAnswerSSP_GetCANStatus_Data() : this(new Memory<byte>(new byte[CynotoAnswerSSP_GetCANStatus_Data.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // Hex mode pads each value to its width, X8 for u32 and X4 for u16; for example, a
            // baud of 500 prints as 0x01F4.
            sb.AppendFormat((indentStr + "can_reg_ctl:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{can_reg_ctl:X8}" : can_reg_ctl);
            sb.AppendFormat((indentStr + "can_reg_stat:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{can_reg_stat:X8}" : can_reg_stat);
            sb.AppendFormat((indentStr + "can_reg_tstat:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{can_reg_tstat:X8}" : can_reg_tstat);
            sb.AppendFormat((indentStr + "can_reg_err:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{can_reg_err:X8}" : can_reg_err);
            sb.AppendFormat((indentStr + "baud:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{baud:X4}" : baud);
            sb.AppendFormat((indentStr + "reserved:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{reserved:X4}" : reserved);
            return sb.ToString().Trim('\n');
        }
    }
    #endregion
}
