/*
 * Maps an 8-byte answer: the header shares the start, and two 16-bit fields follow at bytes 4 and
 * 6. Getters and setters go straight to the buffer, so changes show up in anything else viewing
 * the same memory.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds {
    public class CynotoAnswerSSP_ErrorInject_Data : StructWrapper {

        public new const int SizeBits = 64;
        public new const int SizeBytes = 8;

        readonly CynotoHeader hdr;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header => hdr;
        
        public ushort inject_type { 
            get => (Underlying.Get<ushort>(BytePtr + 4)); 
            set => Underlying.Set<ushort>(BytePtr + 4, value); 
        } // inject_type
        public ushort fatal_error_code { 
            get => (Underlying.Get<ushort>(BytePtr + 6)); 
            set => Underlying.Set<ushort>(BytePtr + 6, value); 
        } // fatal_error_code

        /// <summary>
        /// Base and header receive the same start, keeping the header at the front of this body.
        /// </summary>
        public CynotoAnswerSSP_ErrorInject_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            hdr = new(underlying, bitIdx);
        }

        /// <summary>
        /// Zero-filled 8-byte buffer; both fields and the header begin at zero.
        /// </summary>
        public CynotoAnswerSSP_ErrorInject_Data() : this(new byte[SizeBytes], 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false) {
            var indentStr = new string(' ', indent);
            var pp = new StringBuilder();
            pp.AppendLine($"{indentStr}header: # CynotoHeader");
            pp.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // Hex output uses four digits, so inject_type 10 prints as 0x000A; otherwise the plain
            // number is written.
            pp.AppendFormat($"{(indentStr+"inject_type:").PadRight(40)}{{0,-30}} # u16\n", hex ? $"0x{inject_type:X4}" : inject_type);
            pp.AppendFormat($"{(indentStr+"fatal_error_code:").PadRight(40)}{{0,-30}} # u16\n", hex ? $"0x{fatal_error_code:X4}" : fatal_error_code);
            return pp.ToString().Trim('\n');
        } // PrettyPrint
    } // class
} // ns
