/*
 * Gives typed read and write access to an 8-byte error-inject answer payload held in a byte
 * buffer: a CynotoHeader over the first 4 bytes, then inject_type at byte 4, index at byte 5 and
 * fatal_error_code at bytes 6–7, all relative to BytePtr. The properties read and write the buffer
 * in place, so no state is kept apart from it, and PrettyPrint renders the current bytes as
 * indented text.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    #region Data
    public class CynotoAnswerSSP_ErrorInject_Data : StructWrapper
    {
        public const int SizeBits = 64; 
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header { get; }
        public ERROR_INJECT_TYPE inject_type
        {
            // The raw byte is cast to the enum with no range check, so a byte that matches no
            // named member still reads back as that numeric value.
            get => (ERROR_INJECT_TYPE)Underlying.Get<byte>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, (byte)value);
        }
        public byte index
        {
            get => this.Underlying.Span[BytePtr + 5];
            set => this.Underlying.Span[BytePtr + 5] = value;
        }
        public ushort fatal_error_code
        {
            get => Underlying.Get<ushort>(BytePtr + 6);
            set => Underlying.Set(BytePtr + 6, value);
        }

        public CynotoAnswerSSP_ErrorInject_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => header = new CynotoHeader(underlying, bitIdx);

        /// <summary>
        /// new Memory&lt;byte&gt;(data) wraps the array without copying, so the setters write
        /// straight into the caller's array.
        /// </summary>
        public CynotoAnswerSSP_ErrorInject_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    
        public CynotoAnswerSSP_ErrorInject_Data() : this(new Memory<byte>(new byte[CynotoAnswerSSP_ErrorInject_Data.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // Without hex the enum prints as its member name; in hex mode it is cast back to byte
            // so it shows as two hex digits.
            sb.AppendFormat((indentStr + "inject_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)inject_type:X2}" : inject_type);
            sb.AppendFormat((indentStr + "index:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{index:X2}" : index);
            sb.AppendFormat((indentStr + "fatal_error_code:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{fatal_error_code:X4}" : fatal_error_code);
            return sb.ToString().Trim('\n');
        }
    }
    #endregion
}
