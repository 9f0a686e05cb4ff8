/*
 * Maps a 52-byte status block as two SrRawStatus views, sr and srbackup, at bytes 0 and 16, plus
 * an SrStable view from byte 32 to the end; PrettyPrint dumps each one in turn.
 */
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using System;
using System.Text;

#nullable disable

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class SafeRelayStatus : StructWrapper
    {
        public const int SizeBits = 416;
        public const int SizeBytes = 52;
        protected override int SizeBytesLocal { get; } = SizeBytes;
        public SrRawStatus sr { get; }
        public SrRawStatus srbackup { get; }
        public SrStable srStable { get; }
        public SafeRelayStatus(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Bit offsets 0, 128 and 256 are bytes 0, 16 and 32, so each SrRawStatus spans 16
            // bytes and srStable the final 20.
            sr = new SrRawStatus(underlying, bitIdx +0 );
            srbackup = new SrRawStatus(underlying, bitIdx +128 );
            srStable = new SrStable(underlying, bitIdx +256 );
        }

        /// <summary>
        /// Wraps data without copying, so all three views write into the caller's array.
        /// </summary>
        public SafeRelayStatus(byte[] data) : this(data.AsMemory(), 0) { }
        public SafeRelayStatus() : this(new byte[SizeBytes]) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var indentString = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{indentString}sr: # SrRawStatus");
            sb.AppendLine($"{sr.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}srbackup: # SrRawStatus");
            sb.AppendLine($"{srbackup.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}srStable: # SrStable");
            sb.AppendLine($"{srStable.PrettyPrint(indent + 2, hex)}");
            // Trims '\n' so the dump nests inside a parent's output.
            return sb.ToString().Trim('\n');
        }
    }
}
