/*
 * Maps a 130-byte block onto a shared buffer as four 16-element u16 arrays, raw, mem, age and
 * invalid, followed by a u16 link_ok at byte 128. The array views are built once in the
 * constructor and alias the caller's memory, while link_ok is read and written there on each
 * access. PrettyPrint follows the same order.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemgroupSetRadioSafe : StructWrapper
    {
        public const int SizeBits = 1040;
        public const int SizeBytes = 130;
        protected override int SizeBytesLocal => MemgroupSetRadioSafe.SizeBytes;

        public ArrayWrapper<ushort> raw { get; }
        public ArrayWrapper<ushort> mem { get; }
        public ArrayWrapper<ushort> age { get; }
        public ArrayWrapper<ushort> invalid { get; }
        public ushort link_ok
        {
            // 4 arrays × 32 bytes end at byte 128, so link_ok takes bytes 128 and 129, the last
            // two of the 130.
            get => Underlying.Get<ushort>(BytePtr + 128);
            set => Underlying.Set(BytePtr + 128, value);
        }

        public MemgroupSetRadioSafe(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        { 
            // raw starts exactly at bitIdx, and each later array sits 256 bits, or 32 bytes,
            // further on.
            raw = new ArrayWrapper<ushort>(bitIdx, underlying, 16);
            mem = new ArrayWrapper<ushort>(256 + bitIdx, underlying, 16);
            age = new ArrayWrapper<ushort>(512 + bitIdx, underlying, 16);
            invalid = new ArrayWrapper<ushort>(768 + bitIdx, underlying, 16);
        }
        public MemgroupSetRadioSafe(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MemgroupSetRadioSafe() : this(new Memory<byte>(new byte[MemgroupSetRadioSafe.SizeBytes]), 0) { }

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
            sb.AppendFormat((padStr + "link_ok:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.link_ok:X4}" : this.link_ok);
            return sb.ToString().Trim('\n');
        }
    }
}
