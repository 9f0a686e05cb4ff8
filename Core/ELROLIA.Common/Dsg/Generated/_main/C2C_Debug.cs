/*
 * Exposes four single-byte counters at byte offsets 0 to 3 from BytePtr of a shared buffer. Each
 * counter is read and written by indexing the span directly, so every value holds 0–255 and
 * changes land in the buffer at once. PrettyPrint lists the four values as aligned lines with a u8
 * tag.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_Debug : StructWrapper
    {
        /************ Size ************/

        public const int SizeBits = sizeof(byte) * 8 * 4;
        /// <summary>
        /// Four bytes, or 32 bits.
        /// </summary>
        public const int SizeBytes = sizeof(byte) * 4;
        protected override int SizeBytesLocal => C2C_Debug.SizeBytes;

        /************ Fields ************/

        public byte rxMissedPackets
        {
            // Byte fields index Underlying.Span directly rather than using Get/Set, and take the
            // span fresh on each access.
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = value;
        }

        public byte rxCpu2cpuCRCerrors
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        public byte rxSearchPreambleUnexpects
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }

        public byte txOverRuns
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }

        /************ Struct Decoding ************/

        public C2C_Debug(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Wraps the caller's array from bit offset 0 without copying.
        /// </summary>
        public C2C_Debug(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Uses a zeroed 4-byte buffer, so every counter starts at 0.
        /// </summary>
        public C2C_Debug() : this(new byte[C2C_Debug.SizeBytes])
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // In hex mode a count of 200 prints as 0xC8. Otherwise the decimal value is boxed so
            // that both branches share the object type.
            sb.AppendFormat((prefix + "rxMissedPackets:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.rxMissedPackets:X2}" : (object)this.rxMissedPackets);
            sb.AppendFormat((prefix + "rxCpu2cpuCRCerrors:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.rxCpu2cpuCRCerrors:X2}" : (object)this.rxCpu2cpuCRCerrors);
            sb.AppendFormat((prefix + "rxSearchPreambleUnexpects:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.rxSearchPreambleUnexpects:X2}" : (object)this.rxSearchPreambleUnexpects);
            sb.AppendFormat((prefix + "txOverRuns:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.txOverRuns:X2}" : (object)this.txOverRuns);
            return sb.ToString().Trim('\n');

        }

    }

}
