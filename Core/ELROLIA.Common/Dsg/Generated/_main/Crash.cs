/*
 * Presents a 68-byte buffer as thirteen named 32-bit fields followed by a four-element uint array.
 * Each access reads or writes the backing Memory<byte> directly, and no value is cached. The
 * scalars sit at consecutive 4-byte offsets from 0 to 48 past BytePtr. The test array is handed to
 * ArrayWrapper at bit 416 (byte 52) and fills bytes 52 to 67. A caller can build the struct in
 * three ways: over caller memory at a bit index, over a byte array from position 0 with no copy,
 * or over a new zeroed buffer of SizeBytes. PrettyPrint reads every field into aligned text and
 * passes the array to ArrayWrapper's own PrettyPrint.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// Data fields of struct Crash:
    /// 
    /// struct name   type   array size  bit width  default value
    /// scbShcsr      u32    1                    32
    /// scbCfsr       u32    1                    32
    /// scbMmfar      u32    1                    32
    /// scbBfar       u32    1                    32
    /// r0            u32    1                    32
    /// r1            u32    1                    32
    /// r2            u32    1                    32
    /// r3            u32    1                    32
    /// r12           u32    1                    32
    /// lr            u32    1                    32
    /// pc            u32    1                    32
    /// psr           u32    1                    32
    /// wwdCnt        u32    1                    32
    /// test          u32    [4]                 128
    /// </summary>
    public class Crash : StructWrapper
    {
        // Size in bits
        public const int SizeBits = 544;

        /// <summary>
        /// 68 bytes is thirteen 4-byte scalars (52) plus the four-element uint array (16), which
        /// matches SizeBits 544 divided by 8. The parameterless constructor allocates exactly this
        /// many bytes, so a new field must grow this constant together with the offsets below.
        /// </summary>
        public const int SizeBytes = 68;

        /// <summary>
        /// Supplies this struct's byte count to the StructWrapper base through the override.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint scbShcsr
        {
            // Offset 0 from BytePtr. The getter and setter go to Underlying on every access, so a
            // write through another wrapper over the same memory shows up in the next read here.
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint scbCfsr
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint scbMmfar
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint scbBfar
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint r0
        {
            // The r fields start at offset 16, right after the four scb fields at 0, 4, 8 and 12.
            get => Underlying.Get<uint>(BytePtr + 16);
            set => Underlying.Set<uint>(BytePtr + 16, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint r1
        {
            get => Underlying.Get<uint>(BytePtr + 20);
            set => Underlying.Set<uint>(BytePtr + 20, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint r2
        {
            get => Underlying.Get<uint>(BytePtr + 24);
            set => Underlying.Set<uint>(BytePtr + 24, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint r3
        {
            get => Underlying.Get<uint>(BytePtr + 28);
            set => Underlying.Set<uint>(BytePtr + 28, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint r12
        {
            // Offsets stay contiguous: r12 sits at 32 directly after r3 at 28, so the number in a
            // field name does not give its position.
            get => Underlying.Get<uint>(BytePtr + 32);
            set => Underlying.Set<uint>(BytePtr + 32, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint lr
        {
            get => Underlying.Get<uint>(BytePtr + 36);
            set => Underlying.Set<uint>(BytePtr + 36, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint pc
        {
            get => Underlying.Get<uint>(BytePtr + 40);
            set => Underlying.Set<uint>(BytePtr + 40, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint psr
        {
            get => Underlying.Get<uint>(BytePtr + 44);
            set => Underlying.Set<uint>(BytePtr + 44, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint wwdCnt
        {
            // Last scalar, at bytes 48 to 51. The test array begins at byte 52, right after it.
            get => Underlying.Get<uint>(BytePtr + 48);
            set => Underlying.Set<uint>(BytePtr + 48, value);
        }


        /// <summary>
        /// Created once in the constructor over the same underlying memory, which is why it has no
        /// setter. Its elements are reached through the wrapper, not by a byte offset from BytePtr.
        /// </summary>
        public ArrayWrapper<uint> test { get; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="underlying">underlying memory</param>
        /// <param name="bitIdx">bit index for memory</param>
        public Crash(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // ArrayWrapper takes a bit position rather than a byte offset, and 416 bits is byte
            // 52. Adding bitIdx moves the array with the struct when it is embedded: bitIdx 64
            // places test at bit 480, which is byte 60. The scalar byte offsets line up with this
            // only when BytePtr is bitIdx divided by eight.
            test = new ArrayWrapper<uint>(416 + bitIdx, underlying, new int[] { 4 });
        }
        // Files constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public Crash(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Crash() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }


        /// <summary>
        /// Builds one text line per scalar and a nested block for test. Setting hex switches every
        /// value to zero-padded hexadecimal.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string _i = new string(' ', indent);
            StringBuilder sb = new();
            // The indent plus label is padded to 40 columns, the value is left-aligned in 30, and
            // a type tag follows. With hex, 255 prints as 0x000000FF because X8 keeps all eight
            // digits; otherwise it prints as 255.
            sb.AppendFormat((_i + "scbShcsr:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{scbShcsr:X8}" : $"{scbShcsr}");
            sb.AppendFormat((_i + "scbCfsr:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{scbCfsr:X8}" : $"{scbCfsr}");
            sb.AppendFormat((_i + "scbMmfar:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{scbMmfar:X8}" : $"{scbMmfar}");
            sb.AppendFormat((_i + "scbBfar:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{scbBfar:X8}" : $"{scbBfar}");
            sb.AppendFormat((_i + "r0:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{r0:X8}" : $"{r0}");
            sb.AppendFormat((_i + "r1:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{r1:X8}" : $"{r1}");
            sb.AppendFormat((_i + "r2:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{r2:X8}" : $"{r2}");
            sb.AppendFormat((_i + "r3:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{r3:X8}" : $"{r3}");
            sb.AppendFormat((_i + "r12:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{r12:X8}" : $"{r12}");
            sb.AppendFormat((_i + "lr:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{lr:X8}" : $"{lr}");
            sb.AppendFormat((_i + "pc:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{pc:X8}" : $"{pc}");
            sb.AppendFormat((_i + "psr:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{psr:X8}" : $"{psr}");
            sb.AppendFormat((_i + "wwdCnt:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{wwdCnt:X8}" : $"{wwdCnt}");
            // Arrays get a header line, then ArrayWrapper's own output indented two more spaces.
            sb.AppendLine($"{_i}test: # uint");
            sb.AppendLine($"{test.PrettyPrint(indent + 2, hex)}");
            // Trim('\n') strips '\n' characters from both ends, so the caller decides what line
            // break follows.
            return sb.ToString().Trim('\n');
        }
    }
}
