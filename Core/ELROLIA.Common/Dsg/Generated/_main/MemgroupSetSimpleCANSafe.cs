/*
 * Maps a 520-byte block onto a shared buffer as four 64-element u16 arrays followed by a
 * two-element u32 array. Every member is an array view built once in the constructor over the same
 * memory, so reads and writes through any of them act on the caller's buffer. PrettyPrint nests
 * each array under its own header in layout order.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemgroupSetSimpleCANSafe : StructWrapper
    {
        public const int SizeBits = 4160;
        public const int SizeBytes = 520;
        protected override int SizeBytesLocal => MemgroupSetSimpleCANSafe.SizeBytes;

        public ArrayWrapper<ushort> raw { get; }
        public ArrayWrapper<ushort> mem { get; }
        public ArrayWrapper<ushort> age { get; }
        public ArrayWrapper<ushort> invalid { get; }
        public ArrayWrapper<uint> link_ok { get; }

        public MemgroupSetSimpleCANSafe(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        { 
            // 64 elements × 16 bits = 1024 bits per array, so raw, mem, age and invalid start at
            // bits 0, 1024, 2048 and 3072.
            raw = new ArrayWrapper<ushort>(bitIdx, underlying, 64);
            mem = new ArrayWrapper<ushort>(1024 + bitIdx, underlying, 64);
            age = new ArrayWrapper<ushort>(2048 + bitIdx, underlying, 64);
            invalid = new ArrayWrapper<ushort>(3072 + bitIdx, underlying, 64);
            // link_ok starts at bit 4096, which is byte 512. Its two 32-bit elements add 64 bits
            // and end at 4160, which matches SizeBits.
            link_ok = new ArrayWrapper<uint>(4096 + bitIdx, underlying, 2);
        }
        public MemgroupSetSimpleCANSafe(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MemgroupSetSimpleCANSafe() : this(new Memory<byte>(new byte[MemgroupSetSimpleCANSafe.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var padStr = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{padStr}raw: # ushort");
            sb.AppendLine($"{this.raw.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}mem: # ushort");
            sb.AppendLine($"{this.mem.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}age: # ushort");
            sb.AppendLine($"{this.age.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}invalid: # ushort");
            sb.AppendLine($"{this.invalid.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}link_ok: # uint");
            // link_ok is an array here, not a scalar, so it gets a header line and a nested block
            // like the others.
            sb.AppendLine($"{this.link_ok.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
