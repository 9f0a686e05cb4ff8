/*
 * Maps a 130-byte block onto a shared buffer as four 16-element u16 arrays followed by one u16
 * scalar at byte 128. The arrays are views built in the constructor over the same memory. Writes
 * through them, or through rx_link_ok, change the caller's buffer directly. PrettyPrint lists the
 * arrays, then the scalar, in the same order as the layout.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemgroupSetBlackChannelUnsafe : StructWrapper
    {
        public const int SizeBits = 1040;
        public const int SizeBytes = 130;
        protected override int SizeBytesLocal => MemgroupSetBlackChannelUnsafe.SizeBytes;

        public ArrayWrapper<ushort> raw_rx { get; }
        public ArrayWrapper<ushort> rx { get; }
        public ArrayWrapper<ushort> tx { get; }
        public ArrayWrapper<ushort> rx_age { get; }
        public ushort rx_link_ok
        {
            // 4 arrays × 16 elements × 2 bytes = 128 bytes, so rx_link_ok follows directly and
            // ends at byte 130, the full size.
            get => Underlying.Get<ushort>(BytePtr + 128);
            set => Underlying.Set(BytePtr + 128, value);
        }

        public MemgroupSetBlackChannelUnsafe(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        { 
            raw_rx = new ArrayWrapper<ushort>(bitIdx, underlying, 16);
            rx = new ArrayWrapper<ushort>(256 + bitIdx, underlying, 16);
            // Here tx is third, at bit 512, between rx and rx_age. Code written against the
            // seven-array black-channel layout must not assume tx comes after the age array.
            tx = new ArrayWrapper<ushort>(512 + bitIdx, underlying, 16);
            rx_age = new ArrayWrapper<ushort>(768 + bitIdx, underlying, 16);
        }
        public MemgroupSetBlackChannelUnsafe(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MemgroupSetBlackChannelUnsafe() : this(new Memory<byte>(new byte[MemgroupSetBlackChannelUnsafe.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var padStr = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{padStr}raw_rx: # ushort");
            sb.AppendLine($"{this.raw_rx.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}rx: # ushort");
            sb.AppendLine($"{this.rx.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}tx: # ushort");
            sb.AppendLine($"{this.tx.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}rx_age: # ushort");
            sb.AppendLine($"{this.rx_age.PrettyPrint(indent + 2, hex)}");
            // The scalar is printed last because it is last in memory.
            sb.AppendFormat((padStr + "rx_link_ok:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.rx_link_ok:X4}" : this.rx_link_ok);
            return sb.ToString().Trim('\n');
        }
    }
}
