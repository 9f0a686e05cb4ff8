using System;

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Probe answer, 16 bytes: header in bytes 0 to 3, main_cpu_nr at byte 4, op_flags at bytes 5
    /// and 6, and the constant data from byte 7 (the layout of the other generated copies).
    /// </summary>
    public class CynotoAnswerProbe_Data : StructWrapper
    {
        public const int SizeBits = 128;
        public const int SizeBytes = 16;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        public ProbeConstantData cdata { get; }

        public byte main_cpu_nr {
            get => Underlying.Span[BytePtr + 4];
            set => Underlying.Span[BytePtr + 4] = value;
        }

        public PROBE_OP_FLAGS op_flags {
            get => (PROBE_OP_FLAGS)Underlying.Get<ushort>(BytePtr + 5);
            set => Underlying.Set<ushort>(BytePtr + 5, (ushort)value);
        }

        public CynotoAnswerProbe_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new CynotoHeader(underlying, bitIdx);
            cdata = new ProbeConstantData(underlying, bitIdx + 56);
        }

        public CynotoAnswerProbe_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
