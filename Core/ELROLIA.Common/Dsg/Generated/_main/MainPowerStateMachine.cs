/*
 * Maps a 16-byte record onto a shared byte buffer: two unsigned 32-bit values, one signed 32-bit
 * value and one unsigned 16-bit value. Each is read or written at a fixed offset from BytePtr on
 * every access, so the buffer is the only storage. Bytes 14 and 15 of the 16-byte size have no
 * property. PrettyPrint renders the four fields in layout order as aligned name, value and type
 * lines.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MainPowerStateMachine : StructWrapper
    {
        public const int SizeBits = 128;
        public const int SizeBytes = 16;
        protected override int SizeBytesLocal => MainPowerStateMachine.SizeBytes;

        public uint timeout
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set(BytePtr + 0, value);
        }
        public uint shortCircuitAtAdcCount
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public int overCurrentEnergy
        {
            // Read as int, unlike its unsigned neighbours, so negative values come back negative.
            get => Underlying.Get<int>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }
        public ushort overHighCurrentLimitCounter
        {
            get => Underlying.Get<ushort>(BytePtr + 12);
            set => Underlying.Set(BytePtr + 12, value);
        }

        public MainPowerStateMachine(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public MainPowerStateMachine(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MainPowerStateMachine() : this(new Memory<byte>(new byte[MainPowerStateMachine.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var padStr = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendFormat((padStr + "timeout:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.timeout:X8}" : this.timeout);
            sb.AppendFormat((padStr + "shortCircuitAtAdcCount:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.shortCircuitAtAdcCount:X8}" : this.shortCircuitAtAdcCount);
            // In hex mode a negative value prints in two's complement, so -1 shows as 0xFFFFFFFF,
            // while decimal mode shows -1.
            sb.AppendFormat((padStr + "overCurrentEnergy:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{this.overCurrentEnergy:X8}" : this.overCurrentEnergy);
            // A u16 uses X4, so 300 prints as 0x012C.
            sb.AppendFormat((padStr + "overHighCurrentLimitCounter:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.overHighCurrentLimitCounter:X4}" : this.overHighCurrentLimitCounter);
            return sb.ToString().Trim('\n');
        }
    }
}
