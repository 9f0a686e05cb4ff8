/*
 * Maps a 100-byte block onto a shared buffer: a one-byte head and a one-byte tail, a u16 pad, then
 * eight LogicQLog records handled by one compound array wrapper over the same memory. PrettyPrint
 * lists the three scalars and then the records, indented two spaces deeper.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class LogicQLogs : StructWrapper
    {
        public const int SizeBits = 800;
        public const int SizeBytes = 100;
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// head and tail are single bytes indexed straight in the span, so no byte-order conversion
        /// applies to them.
        /// </summary>
        public byte head { get => Underlying.Span[BytePtr]; set => Underlying.Span[BytePtr] = value; }
        public byte tail { get => Underlying.Span[BytePtr + 1]; set => Underlying.Span[BytePtr + 1] = value; }
        public ushort pad { get => Underlying.Get<ushort>(BytePtr + 2); set => Underlying.Set<ushort>(BytePtr + 2, value); }
        public CompoundArrayWrapper<LogicQLog> logs { get; }
        /// <summary>
        /// Eight records of 96 bits (12 bytes) each start at bit 32, right after head, tail and
        /// pad: 32 + 8 × 96 = 800, which equals SizeBits.
        /// </summary>
        public LogicQLogs(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { logs = new CompoundArrayWrapper<LogicQLog>(32 + bitIdx, 96, underlying, new int[] { 8 }); }
        public LogicQLogs(byte[] data) : this(new System.Memory<byte>(data), 0) { }
        public LogicQLogs() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat((i + "head:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{head:X2}" : head);
            sb.AppendFormat((i + "tail:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{tail:X2}" : tail);
            sb.AppendFormat((i + "pad:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{pad:X4}" : pad);
            sb.AppendLine($"{i}logs: # LogicQLog");
            sb.AppendLine($"{logs.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
