/*
 * Views a 4-byte answer body made only of a header; the header is built over the same memory and
 * start, so both share one buffer.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds {
    public class CynotoAnswerSSP_CPU3_Test1_Data : StructWrapper {

        public new const int SizeBits = 32;
        public new const int SizeBytes = 4;

        readonly CynotoHeader hdr;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header => hdr;
        

        /// <summary>
        /// bitIdx is passed to both the base and the header so they begin at the same position.
        /// </summary>
        public CynotoAnswerSSP_CPU3_Test1_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            hdr = new(underlying, bitIdx);
        }

        public CynotoAnswerSSP_CPU3_Test1_Data() : this(new byte[SizeBytes], 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false) {
            var indentStr = new string(' ', indent);
            var pp = new StringBuilder();
            pp.AppendLine($"{indentStr}header: # CynotoHeader");
            pp.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // Trimming removes the trailing line break from the last AppendLine.
            return pp.ToString().Trim('\n');
        } // PrettyPrint
    } // class
} // ns
