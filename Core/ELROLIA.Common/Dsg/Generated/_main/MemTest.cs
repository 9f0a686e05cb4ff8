/*
 * Gives named access to three unsigned 32-bit values packed back to back in a 12-byte region of a
 * shared buffer, at offsets 0, 4 and 8 from BytePtr. Each property access goes straight to the
 * buffer, so a value set here is seen by any other view over the same memory. PrettyPrint shows
 * the three values in layout order.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemTest : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        protected override int SizeBytesLocal => MemTest.SizeBytes;

        public uint delayMsToInjection
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set(BytePtr + 0, value);
        }
        /// <summary>
        /// Held as a full u32. Nothing here limits it to 0 or 1, so any value set is stored and
        /// printed as it is.
        /// </summary>
        public uint enableErrorInjection
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public uint memoryErrorAddress
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }

        public MemTest(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public MemTest(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MemTest() : this(new Memory<byte>(new byte[MemTest.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var padStr = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendFormat((padStr + "delayMsToInjection:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.delayMsToInjection:X8}" : this.delayMsToInjection);
            sb.AppendFormat((padStr + "enableErrorInjection:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.enableErrorInjection:X8}" : this.enableErrorInjection);
            // Hex mode pads to eight digits, so 0x1000 shows as 0x00001000.
            sb.AppendFormat((padStr + "memoryErrorAddress:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.memoryErrorAddress:X8}" : this.memoryErrorAddress);
            return sb.ToString().Trim('\n');
        }
    }
}
