/*
 * Maps a 10-byte request onto a byte buffer: the header shares the start, then a 16-bit flag set
 * at byte 4, a 16-bit baud value at byte 6 and two single bytes at 8 and 9. Each property reads or
 * writes the buffer directly at BytePtr plus its offset.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds {
    public class CynotoRequestSSP_ConfigureCAN_Data : StructWrapper {

        public new const int SizeBits = 80;
        public new const int SizeBytes = 10;

        readonly CynotoHeader hdr;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header => hdr;
        
        public CAN_CONFIG_OPTIONS flags { 
            // The enum is kept in the buffer as a 16-bit value and converted on each get and set.
            get => (CAN_CONFIG_OPTIONS)((Underlying.Get<ushort>(BytePtr + 4))); 
            set => Underlying.Set<ushort>(BytePtr + 4, (ushort)value); 
        } // flags
        public ushort baud_kbits { 
            get => (Underlying.Get<ushort>(BytePtr + 6)); 
            set => Underlying.Set<ushort>(BytePtr + 6, value); 
        } // baud_kbits
        public byte can_interface_id { 
            // Single-byte fields index the span directly, so no byte order is involved.
            get => (Underlying.Span[BytePtr + 8]); 
            set => Underlying.Span[BytePtr + 8] = value; 
        } // can_interface_id
        public byte reserved { 
            get => (Underlying.Span[BytePtr + 9]); 
            set => Underlying.Span[BytePtr + 9] = value; 
        } // reserved

        public CynotoRequestSSP_ConfigureCAN_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            hdr = new(underlying, bitIdx);
        }

        public CynotoRequestSSP_ConfigureCAN_Data() : this(new byte[SizeBytes], 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false) {
            var indentStr = new string(' ', indent);
            var pp = new StringBuilder();
            pp.AppendLine($"{indentStr}header: # CynotoHeader");
            pp.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // In hex mode flags is cast to ushort to print its raw four-digit value; otherwise the
            // enum's own text is written.
            pp.AppendFormat($"{(indentStr+"flags:").PadRight(40)}{{0,-30}} # u16\n", hex ? $"0x{(ushort)flags:X4}" : flags);
            pp.AppendFormat($"{(indentStr+"baud_kbits:").PadRight(40)}{{0,-30}} # u16\n", hex ? $"0x{baud_kbits:X4}" : baud_kbits);
            pp.AppendFormat($"{(indentStr+"can_interface_id:").PadRight(40)}{{0,-30}} # u8\n", hex ? $"0x{can_interface_id:X2}" : can_interface_id);
            pp.AppendFormat($"{(indentStr+"reserved:").PadRight(40)}{{0,-30}} # u8\n", hex ? $"0x{reserved:X2}" : reserved);
            return pp.ToString().Trim('\n');
        } // PrettyPrint
    } // class
} // ns
