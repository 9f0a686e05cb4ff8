/*
 * Maps an 8960-bit CPU2 memory image onto typed views over one shared buffer, laid out back to
 * back from the constructor's bitIdx. Nested structs and arrays get bit offsets, and the single
 * byte field is read and written in place through the span. PrettyPrint lists every part in layout
 * order with nested dumps indented by two more spaces.
 */
using System;
using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg.Generated;


namespace ELROLIA.Common.Dsg.Generated._main
{
    public class ConfigMemMapCPU2 : StructWrapper
    {
        public const int SizeBits = 8960;
        public const int SizeBytes = (SizeBits + 7) / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public MemMapCPUCommon1 common1 { get; }
        public CompoundArrayWrapper<UnionIntBlock> my_data { get; }
        public MemMapCPUCommon2 common2 { get; }
        public MemMapCPUCommon3 c3 { get; }
        public IOErrorStat ioerror_lo_stat { get; }
        public IOErrorStat ioerror_hi_stat { get; }
        /// <summary>
        /// Byte 1116 is bit 8928, the first bit after ioerror_hi_stat.
        /// </summary>
        public byte cpu_mismatch_pin { get => Underlying.Span[BytePtr + 1116]; set => Underlying.Span[BytePtr + 1116] = value; }
        public ArrayWrapper<byte> pad { get; }

        public ConfigMemMapCPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            common1 = new MemMapCPUCommon1(underlying, bitIdx);
            // 32 elements of 32 bits end at bit 1056, where common2 starts.
            my_data = new CompoundArrayWrapper<UnionIntBlock>(32 + bitIdx, 32, underlying, new int[] { 32 });
            common2 = new MemMapCPUCommon2(underlying, 1056 + bitIdx);
            c3 = new MemMapCPUCommon3(underlying, 8736 + bitIdx);
            // The two error stats are 48 bits each: 8832 to 8880 and 8880 to 8928.
            ioerror_lo_stat = new IOErrorStat(underlying, 8832 + bitIdx);
            ioerror_hi_stat = new IOErrorStat(underlying, 8880 + bitIdx);
            // Three bytes from bit 8936 end at 8960, matching SizeBits (1120 bytes).
            pad = new ArrayWrapper<byte>(8936 + bitIdx, underlying, new int[] { 3 });
        }

        /// <summary>
        /// The array is wrapped, not copied, so changes made through this object appear in the
        /// caller's array.
        /// </summary>
        public ConfigMemMapCPU2(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        public ConfigMemMapCPU2() : this(new Memory<byte>(new byte[(SizeBytes)]), 0)
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            System.Text.StringBuilder sb = new();
            sb.AppendLine($"{pad}common1: # MemMapCPUCommon1");
            sb.AppendLine($"{common1.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}my_data: # UnionIntBlock");
            sb.AppendLine($"{my_data.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}common2: # MemMapCPUCommon2");
            sb.AppendLine($"{common2.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}c3: # MemMapCPUCommon3");
            sb.AppendLine($"{c3.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ioerror_lo_stat: # IOErrorStat");
            sb.AppendLine($"{ioerror_lo_stat.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ioerror_hi_stat: # IOErrorStat");
            sb.AppendLine($"{ioerror_hi_stat.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "cpu_mismatch_pin:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu_mismatch_pin:X2}" : (object)cpu_mismatch_pin);
            sb.AppendLine($"{pad}pad: # byte");
            // The local string pad shadows the pad property, so the property must be reached
            // through this.
            sb.AppendLine($"{this.pad.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
