/*
 * Lays out a 36-byte record as two u16 values at bytes 0 and 2, followed by a 16-element u16
 * array. All of them read and write the same underlying buffer. The array view is built once in
 * the constructor over that memory, so its elements and the scalar properties stay in step.
 * PrettyPrint prints the scalars and then the array under its own header.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemTMOs : StructWrapper
    {
        public const int SizeBits = 288;
        public const int SizeBytes = 36;
        protected override int SizeBytesLocal => MemTMOs.SizeBytes;

        public ushort radio
        {
            get => Underlying.Get<ushort>(BytePtr + 0);
            set => Underlying.Set(BytePtr + 0, value);
        }
        public ushort simple_can
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set(BytePtr + 2, value);
        }

        public ArrayWrapper<ushort> gbc { get; }

        public MemTMOs(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        { 
            // 32 bits puts gbc at byte 4, right after radio and simple_can. Its 16 two-byte
            // elements fill bytes 4 to 35 and end exactly at SizeBytes.
            gbc = new ArrayWrapper<ushort>(32 + bitIdx, underlying, 16);
        }
        public MemTMOs(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MemTMOs() : this(new Memory<byte>(new byte[MemTMOs.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var padStr = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendFormat((padStr + "radio:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.radio:X4}" : this.radio);
            sb.AppendFormat((padStr + "simple_can:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.simple_can:X4}" : this.simple_can);
            sb.AppendLine($"{padStr}gbc: # ushort");
            sb.AppendLine($"{this.gbc.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
