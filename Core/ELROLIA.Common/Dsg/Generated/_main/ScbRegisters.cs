/*
 * Holds four 32-bit register values side by side in a 16-byte buffer region, at offsets 0, 4, 8
 * and 12. Each property reads or writes its uint directly at BytePtr plus its offset. PrettyPrint
 * shows all four values, and the hex flag gives fixed-width 0x-prefixed output.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    /// <summary>
    /// System Control Block (SCB) register values for debugging
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ScbRegisters : StructWrapper
    {
        /// <summary>
        /// 4 uints × 4 bytes = 16 bytes, and SizeBytesLocal returns this constant.
        /// </summary>
        public const int SizeBits = 16 * 8;
        public const int SizeBytes = SizeBits / 8;

        protected override int SizeBytesLocal => SizeBytes;

        public uint scbShcsr
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr, value);
        }

        public uint scbCfsr
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4, value);
        }

        public uint scbMmfar
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 8);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 8, value);
        }

        public uint scbBfar
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 12);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 12, value);
        }

        public ScbRegisters(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            
        }

        /// <summary>
        /// Wraps the given array without copying it; writes through the properties change that
        /// array.
        /// </summary>
        public ScbRegisters(byte[] data) : this(new Memory<byte>(data), 0) { }

        /// <summary>
        /// A zeroed 16-byte buffer, so all four values read 0 until set.
        /// </summary>
        public ScbRegisters() : this(new Memory<byte>(new byte[16]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            // Register values are easiest to read in hex mode: X8 always gives 8 digits, so 0x20
            // prints as 0x00000020.
            sb.AppendFormat((indentString + "scbShcsr:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + scbShcsr.ToString("X8") : scbShcsr);
			sb.AppendFormat((indentString + "scbCfsr:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + scbCfsr.ToString("X8") : scbCfsr);
			sb.AppendFormat((indentString + "scbMmfar:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + scbMmfar.ToString("X8") : scbMmfar);
			sb.AppendFormat((indentString + "scbBfar:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + scbBfar.ToString("X8") : scbBfar);

            return sb.ToString().Trim('\n');
        }
    }
}
