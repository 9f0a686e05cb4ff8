/*
 * Groups the flash hash info of three CPUs into one 1272-bit view over a shared buffer. The three
 * nested views sit at fixed bit offsets, and num_cpus occupies the final byte. PrettyPrint prints
 * the three CPU blocks in order, then the count.
 */
using System;
using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg.Generated;


namespace ELROLIA.Common.Dsg.Generated._main
{
    public class FlashHashDataInfoCPU123 : StructWrapper
    {
        public const int SizeBits = 1272;
        /// <summary>
        /// 1272 bits round up to 159 bytes, and that is exactly how many bytes the parameterless
        /// constructor allocates.
        /// </summary>
        public const int SizeBytes = (SizeBits + 7) / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public FlashHashDataInfoCPU1 cpu1 { get; }
        public FlashHashDataInfoCPU2 cpu2 { get; }
        public FlashHashDataInfoCPU3 cpu3 { get; }
        /// <summary>
        /// Byte 158 is bit 1264; cpu3 spans bits 944 to 1264, so this byte is the last of the
        /// struct.
        /// </summary>
        public byte num_cpus { get => Underlying.Span[BytePtr + 158]; set => Underlying.Span[BytePtr + 158] = value; }

        public FlashHashDataInfoCPU123(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            cpu1 = new FlashHashDataInfoCPU1(underlying, bitIdx);
            cpu2 = new FlashHashDataInfoCPU2(underlying, 496 + bitIdx);
            cpu3 = new FlashHashDataInfoCPU3(underlying, 944 + bitIdx);
        }

        public FlashHashDataInfoCPU123(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        public FlashHashDataInfoCPU123() : this(new Memory<byte>(new byte[(SizeBytes)]), 0)
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            System.Text.StringBuilder sb = new();
            sb.AppendLine($"{pad}cpu1: # FlashHashDataInfoCPU1");
            sb.AppendLine($"{cpu1.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}cpu2: # FlashHashDataInfoCPU2");
            sb.AppendLine($"{cpu2.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}cpu3: # FlashHashDataInfoCPU3");
            sb.AppendLine($"{cpu3.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "num_cpus:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_cpus:X2}" : (object)num_cpus);
            return sb.ToString().Trim('\n');
        }
    }
}
