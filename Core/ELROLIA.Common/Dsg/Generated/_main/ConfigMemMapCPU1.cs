/*
 * Maps a 16992-bit (2124-byte) CPU1 memory image onto typed views that all share one buffer.
 * Nested structs and arrays are placed by bit offset, and the scalar fields read and write their
 * bytes directly on each access. Every offset is added to the constructor's bitIdx, so the map can
 * sit anywhere inside a larger buffer. PrettyPrint dumps every part in layout order, and each
 * nested dump is indented two spaces deeper.
 */
using System;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using ELROLIA.Common.Dsg.Generated;


namespace ELROLIA.Common.Dsg.Generated._main
{
    public class ConfigMemMapCPU1 : StructWrapper
    {
        public const int SizeBits = 16992;
        /// <summary>
        /// Rounds up to whole bytes; 16992 bits divide exactly into 2124 bytes, so nothing is added
        /// here.
        /// </summary>
        public const int SizeBytes = (SizeBits + 7) / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public MemMapCPUCommon1 common1 { get; }
        public MemMapCPUCommon2 common2 { get; }
        public ConfigCPU1UnsafeMems nonsafe_mems { get; }
        public MemMapCPUCommon3 c3 { get; }
        public CompoundArrayWrapper<UnionIntBlock> my_data { get; }
        public MemoryStatistics memory_stats { get; }
        public ArrayWrapper<byte> led_indications { get; }
        /// <summary>
        /// Byte 2100 is bit 16800, directly after led_indications (16672 + 16 × 8 bits);
        /// logic_fatal_error and reserved1 follow at bytes 2104 and 2106.
        /// </summary>
        public uint synced_timer_from_fw { get => Underlying.Get<uint>(BytePtr + 2100); set => Underlying.Set<uint>(BytePtr + 2100, value); }
        public ushort logic_fatal_error { get => Underlying.Get<ushort>(BytePtr + 2104); set => Underlying.Set<ushort>(BytePtr + 2104, value); }
        public ushort reserved1 { get => Underlying.Get<ushort>(BytePtr + 2106); set => Underlying.Set<ushort>(BytePtr + 2106, value); }
        public ArrayWrapper<uint> logic_fatal_args { get; }

        public ConfigMemMapCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            common1 = new MemMapCPUCommon1(underlying, bitIdx);
            common2 = new MemMapCPUCommon2(underlying, 32 + bitIdx);
            nonsafe_mems = new ConfigCPU1UnsafeMems(underlying, 7712 + bitIdx);
            c3 = new MemMapCPUCommon3(underlying, 13248 + bitIdx);
            // 64 elements of 32 bits span 2048 bits, from 13344 to 15392, where memory_stats
            // begins.
            my_data = new CompoundArrayWrapper<UnionIntBlock>(13344 + bitIdx, 32, underlying, new int[] { 64 });
            memory_stats = new MemoryStatistics(underlying, 15392 + bitIdx);
            led_indications = new ArrayWrapper<byte>(16672 + bitIdx, underlying, new int[] { 16 });
            // Bit 16864 is byte 2108, just after reserved1; four 32-bit entries end at bit 16992,
            // which is SizeBits, so this array closes the layout.
            logic_fatal_args = new ArrayWrapper<uint>(16864 + bitIdx, underlying, new int[] { 4 });
        }

        /// <summary>
        /// Memory&lt;byte&gt; wraps the caller's array without copying it, so setters write into
        /// that array.
        /// </summary>
        public ConfigMemMapCPU1(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Allocates a zeroed buffer of exactly SizeBytes, so every field reads as zero until it is
        /// set.
        /// </summary>
        public ConfigMemMapCPU1() : this(new Memory<byte>(new byte[(SizeBytes)]), 0)
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            System.Text.StringBuilder sb = new();
            sb.AppendLine($"{pad}common1: # MemMapCPUCommon1");
            sb.AppendLine($"{common1.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}common2: # MemMapCPUCommon2");
            sb.AppendLine($"{common2.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}nonsafe_mems: # ConfigCPU1UnsafeMems");
            sb.AppendLine($"{nonsafe_mems.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}c3: # MemMapCPUCommon3");
            sb.AppendLine($"{c3.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}my_data: # UnionIntBlock");
            sb.AppendLine($"{my_data.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}memory_stats: # MemoryStatistics");
            sb.AppendLine($"{memory_stats.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}led_indications: # byte");
            sb.AppendLine($"{led_indications.PrettyPrint(indent + 2, hex)}");
            // The label is padded to column 40 and the value is left-aligned in 30 characters
            // before the type tag. The (object) cast gives both branches of the conditional a
            // common type, because one is a hex string and the other the raw number.
            sb.AppendFormat((pad + "synced_timer_from_fw:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{synced_timer_from_fw:X8}" : (object)synced_timer_from_fw);
            sb.AppendFormat((pad + "logic_fatal_error:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{logic_fatal_error:X4}" : (object)logic_fatal_error);
            sb.AppendFormat((pad + "reserved1:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{reserved1:X4}" : (object)reserved1);
            sb.AppendLine($"{pad}logic_fatal_args: # uint");
            sb.AppendLine($"{logic_fatal_args.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
