/*
 * Maps a 392-byte block onto a shared buffer as three 64-element u16 arrays, raw, mem and age,
 * followed by a two-element u32 link_ok array. All four views are created in the constructor over
 * the caller's memory and read and write it in place. PrettyPrint prints each under its own header
 * in layout order.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemgroupSetSimpleCANUnsafe : StructWrapper
    {
        public const int SizeBits = 3136;
        public const int SizeBytes = 392;
        protected override int SizeBytesLocal => MemgroupSetSimpleCANUnsafe.SizeBytes;

        public ArrayWrapper<ushort> raw { get; }
        public ArrayWrapper<ushort> mem { get; }
        public ArrayWrapper<ushort> age { get; }
        public ArrayWrapper<uint> link_ok { get; }

        public MemgroupSetSimpleCANUnsafe(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        { 
            raw = new ArrayWrapper<ushort>(bitIdx, underlying, 64);
            mem = new ArrayWrapper<ushort>(1024 + bitIdx, underlying, 64);
            age = new ArrayWrapper<ushort>(2048 + bitIdx, underlying, 64);
            // With only three 1024-bit arrays before it, link_ok starts at bit 3072, byte 384. Its
            // 64 bits end the record at 3136 bits, 392 bytes.
            link_ok = new ArrayWrapper<uint>(3072 + bitIdx, underlying, 2);
        }
        public MemgroupSetSimpleCANUnsafe(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MemgroupSetSimpleCANUnsafe() : this(new Memory<byte>(new byte[MemgroupSetSimpleCANUnsafe.SizeBytes]), 0) { }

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
            sb.AppendLine($"{padStr}link_ok: # uint");
            sb.AppendLine($"{this.link_ok.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
