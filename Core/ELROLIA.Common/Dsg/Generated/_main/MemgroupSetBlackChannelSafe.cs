/*
 * Maps a 226-byte block onto a shared buffer as seven 16-element u16 arrays. One u16 scalar,
 * rx_link_ok, sits between the four receive arrays and the three transmit arrays. The array views
 * are created once in the constructor over the same memory, each at its own bit offset. rx_link_ok
 * is read and written at byte 128 on each access. PrettyPrint emits the members in layout order
 * and nests each array two spaces deeper.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemgroupSetBlackChannelSafe : StructWrapper
    {
        public const int SizeBits = 1808;
        public const int SizeBytes = 226;
        protected override int SizeBytesLocal => MemgroupSetBlackChannelSafe.SizeBytes;

        public ArrayWrapper<ushort> raw_rx { get; }
        public ArrayWrapper<ushort> rx { get; }
        public ArrayWrapper<ushort> rx_invalid { get; }
        public ArrayWrapper<ushort> rx_age { get; }
        public ushort rx_link_ok
        {
            // Byte 128 is bit 1024, where the four receive arrays of 32 bytes each end.
            get => Underlying.Get<ushort>(BytePtr + 128);
            set => Underlying.Set(BytePtr + 128, value);
        }
        public ArrayWrapper<ushort> tx { get; }
        public ArrayWrapper<ushort> tx_invalid { get; }
        public ArrayWrapper<ushort> tx_age { get; }

        public MemgroupSetBlackChannelSafe(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        { 
            // Offsets step by 256 bits, the size of 16 u16 elements, so raw_rx, rx, rx_invalid and
            // rx_age occupy bits 0, 256, 512 and 768 with no gaps between them.
            raw_rx = new ArrayWrapper<ushort>(bitIdx, underlying, 16);
            rx = new ArrayWrapper<ushort>(256 + bitIdx, underlying, 16);
            rx_invalid = new ArrayWrapper<ushort>(512 + bitIdx, underlying, 16);
            rx_age = new ArrayWrapper<ushort>(768 + bitIdx, underlying, 16);
            // The transmit arrays start at bit 1040, not 1024, to skip the 16 bits of rx_link_ok.
            // tx_age ends at 1552 + 256 = 1808 bits, which matches SizeBits.
            tx = new ArrayWrapper<ushort>(1040 + bitIdx, underlying, 16);
            tx_invalid = new ArrayWrapper<ushort>(1296 + bitIdx, underlying, 16);
            tx_age = new ArrayWrapper<ushort>(1552 + bitIdx, underlying, 16);
        }
        public MemgroupSetBlackChannelSafe(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MemgroupSetBlackChannelSafe() : this(new Memory<byte>(new byte[MemgroupSetBlackChannelSafe.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var padStr = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{padStr}raw_rx: # ushort");
            sb.AppendLine($"{this.raw_rx.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}rx: # ushort");
            sb.AppendLine($"{this.rx.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}rx_invalid: # ushort");
            sb.AppendLine($"{this.rx_invalid.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}rx_age: # ushort");
            sb.AppendLine($"{this.rx_age.PrettyPrint(indent + 2, hex)}");
            // rx_link_ok prints as a single scalar line in its layout position, between the
            // receive and transmit arrays.
            sb.AppendFormat((padStr + "rx_link_ok:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.rx_link_ok:X4}" : this.rx_link_ok);
            sb.AppendLine($"{padStr}tx: # ushort");
            sb.AppendLine($"{this.tx.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}tx_invalid: # ushort");
            sb.AppendLine($"{this.tx_invalid.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{padStr}tx_age: # ushort");
            sb.AppendLine($"{this.tx_age.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
