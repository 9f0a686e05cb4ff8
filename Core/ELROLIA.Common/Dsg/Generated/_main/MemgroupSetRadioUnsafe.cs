/*
 * Maps a 98-byte block onto a shared buffer as three 16-element u16 arrays, raw, mem and age,
 * followed by a u16 link_ok. The array views share the caller's memory, so element writes go
 * straight into it. PrettyPrint lists the arrays, then link_ok.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemgroupSetRadioUnsafe : StructWrapper
    {
        public const int SizeBits = 784;
        public const int SizeBytes = 98;
        protected override int SizeBytesLocal => MemgroupSetRadioUnsafe.SizeBytes;

        public ArrayWrapper<ushort> raw { get; }
        public ArrayWrapper<ushort> mem { get; }
        public ArrayWrapper<ushort> age { get; }
        public ushort link_ok
        {
            // 3 arrays × 32 bytes = 96, so link_ok sits at byte 96 here, not at 128 as in the
            // four-array radio layout, and ends the record at byte 98.
            get => Underlying.Get<ushort>(BytePtr + 96);
            set => Underlying.Set(BytePtr + 96, value);
        }

        public MemgroupSetRadioUnsafe(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        { 
            // Offsets 0, 256 and 512 bits follow each other with no gap, each sized for 16
            // two-byte elements.
            raw = new ArrayWrapper<ushort>(bitIdx, underlying, 16);
            mem = new ArrayWrapper<ushort>(256 + bitIdx, underlying, 16);
            age = new ArrayWrapper<ushort>(512 + bitIdx, underlying, 16);
        }
        public MemgroupSetRadioUnsafe(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MemgroupSetRadioUnsafe() : this(new Memory<byte>(new byte[MemgroupSetRadioUnsafe.SizeBytes]), 0) { }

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
            sb.AppendFormat((padStr + "link_ok:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.link_ok:X4}" : this.link_ok);
            return sb.ToString().Trim('\n');
        }
    }
}
