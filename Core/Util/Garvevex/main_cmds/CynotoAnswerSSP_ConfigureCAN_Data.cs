/*
 * Maps a 10-byte answer over a byte buffer: the header shares the first bytes, a 32-bit result
 * sits at byte 4 and a 16-bit baud value at byte 8. Each property reads or writes the buffer at
 * BytePtr plus its offset.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds {
    public class CynotoAnswerSSP_ConfigureCAN_Data : StructWrapper {

        public new const int SizeBits = 80;
        public new const int SizeBytes = 10;

        readonly CynotoHeader hdr;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header => hdr;
        
        public int can_init_result { 
            // Offsets count from BytePtr, so the same layout works for a body placed inside a
            // larger buffer.
            get => (Underlying.Get<int>(BytePtr + 4)); 
            set => Underlying.Set<int>(BytePtr + 4, value); 
        } // can_init_result
        public ushort current_baud { 
            get => (Underlying.Get<ushort>(BytePtr + 8)); 
            set => Underlying.Set<ushort>(BytePtr + 8, value); 
        } // current_baud

        public CynotoAnswerSSP_ConfigureCAN_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            hdr = new(underlying, bitIdx);
        }

        public CynotoAnswerSSP_ConfigureCAN_Data() : this(new byte[SizeBytes], 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false) {
            var indentStr = new string(' ', indent);
            var pp = new StringBuilder();
            pp.AppendLine($"{indentStr}header: # CynotoHeader");
            pp.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // In hex mode an int of -1 prints as 0xFFFFFFFF; the label pads to 40 characters and
            // the value to 30.
            pp.AppendFormat($"{(indentStr+"can_init_result:").PadRight(40)}{{0,-30}} # i32\n", hex ? $"0x{can_init_result:X8}" : can_init_result);
            pp.AppendFormat($"{(indentStr+"current_baud:").PadRight(40)}{{0,-30}} # u16\n", hex ? $"0x{current_baud:X4}" : current_baud);
            return pp.ToString().Trim('\n');
        } // PrettyPrint
    } // class
} // ns
