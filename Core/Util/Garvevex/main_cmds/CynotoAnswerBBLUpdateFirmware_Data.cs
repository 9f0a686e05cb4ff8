using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Represents a CPP struct:
    /// <code>
    /// struct CynotoAnswerBBLUpdateFirmware_Data
    /// {
    ///     CynotoHeader header; //sizeof(header) == 4 bytes
    /// };
    /// </code>
    /// </summary>
    public class CynotoAnswerBBLUpdateFirmware_Data : StructWrapper
    {
        /// <summary>
        /// The answer payload is only the 4-byte CynotoHeader, so the struct and its header share
        /// the same bytes.
        /// </summary>
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => SizeBytes;

        private readonly CynotoHeader?                                      _header; //header

        //CynotoHeader header; sizeof(header) == 4 bytes
        public CynotoHeader header => _header!;

        /// <summary>
        /// The header view starts at bitIdx, so writes through header are the whole answer.
        /// </summary>
        public CynotoAnswerBBLUpdateFirmware_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {            
            _header = new CynotoHeader(underlying, bitIdx);
        }

        public CynotoAnswerBBLUpdateFirmware_Data() : this(new byte[SizeBytes], 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var builder = new StringBuilder();
            builder.AppendLine($"{pad}header: # CynotoHeader");
            builder.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            return builder.ToString().Trim('\n')!;
        }

    }

}
