/*
 * A request body of 4 bytes consisting only of a header, which is constructed over the same memory
 * and position so the two share storage.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds {
    public class CynotoRequestSSP_CPU3_Test1_Data : StructWrapper {

        public new const int SizeBits = 32;
        public new const int SizeBytes = 4;

        readonly CynotoHeader hdr;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header => hdr;
        

        public CynotoRequestSSP_CPU3_Test1_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            hdr = new(underlying, bitIdx);
        }

        /// <summary>
        /// A new 4-byte array gives a zeroed body ready for the owning command to fill in.
        /// </summary>
        public CynotoRequestSSP_CPU3_Test1_Data() : this(new byte[SizeBytes], 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false) {
            var indentStr = new string(' ', indent);
            var pp = new StringBuilder();
            pp.AppendLine($"{indentStr}header: # CynotoHeader");
            // The header prints two spaces deeper than the label above it.
            pp.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            return pp.ToString().Trim('\n');
        } // PrettyPrint
    } // class
} // ns
