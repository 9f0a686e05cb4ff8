/*
 * Wraps a 4-byte packet body holding only a header; the header view shares this memory and start
 * position, so writes through it land in the same buffer.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds {
    public class CynotoAnswerSSP_CPU3_PeriodicUpdate_Data : StructWrapper {

        public new const int SizeBits = 32;
        public new const int SizeBytes = 4;

        readonly CynotoHeader hdr;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header => hdr;
        

        public CynotoAnswerSSP_CPU3_PeriodicUpdate_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            hdr = new(underlying, bitIdx);
        }

        /// <summary>
        /// Allocates a new zero-filled 4-byte buffer, so every field starts at zero.
        /// </summary>
        public CynotoAnswerSSP_CPU3_PeriodicUpdate_Data() : this(new byte[SizeBytes], 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false) {
            var indentStr = new string(' ', indent);
            var pp = new StringBuilder();
            pp.AppendLine($"{indentStr}header: # CynotoHeader");
            pp.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // Trim drops the final newline left by AppendLine.
            return pp.ToString().Trim('\n');
        } // PrettyPrint
    } // class
} // ns
