/*
 * Exposes a 20-byte test block in a byte buffer: testTmoMs and three delay or test values as
 * uints, with two ushorts between them. Every property is a direct read or write at BytePtr plus a
 * fixed offset, so several views over the same buffer see one another's changes. PrettyPrint
 * prints the six fields in layout order.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    /// <summary>
    /// Used for testing the behaviour of the safety software by injecting delays
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SafetyFake : StructWrapper
    {
        /// <summary>
        /// 20 bytes: testTmoMs (4), safetyFakeDelayEnable (2), test1 (2), test2 (4), delayAtFastIrq
        /// (4) and delayAt1Khz (4).
        /// </summary>
        public const int SizeBits = 20 * 8;
        public const int SizeBytes = SizeBits / 8;

        protected override int SizeBytesLocal => SizeBytes;

        public uint testTmoMs
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr, value);
        }

        /// <summary>
        /// This is a ushort, not a bool; any non-zero value is stored and printed as given.
        /// </summary>
        public ushort safetyFakeDelayEnable
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 4, value);
        }

        public ushort test1
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 6);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 6, value);
        }

        /// <summary>
        /// Offset 8 follows the two ushorts at 4 and 6, which keeps this uint on a 4-byte boundary
        /// relative to BytePtr.
        /// </summary>
        public uint test2
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 8);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 8, value);
        }

        public uint delayAtFastIrq
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 12);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 12, value);
        }

        /// <summary>
        /// The last field covers bytes 16–19 and ends exactly at SizeBytes.
        /// </summary>
        public uint delayAt1Khz
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 16);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 16, value);
        }

        public SafetyFake(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            
        }

        public SafetyFake(byte[] data) : this(new Memory<byte>(data), 0) { }

        /// <summary>
        /// A fresh zeroed 20-byte buffer means every delay and timeout field starts at 0.
        /// </summary>
        public SafetyFake() : this(new Memory<byte>(new byte[20]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            // With hex set, uint values use X8, so 1000 prints as 0x000003E8; ushorts use X4.
            sb.AppendFormat((indentString + "testTmoMs:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + testTmoMs.ToString("X8") : testTmoMs);
			sb.AppendFormat((indentString + "safetyFakeDelayEnable:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + safetyFakeDelayEnable.ToString("X4") : safetyFakeDelayEnable);
			sb.AppendFormat((indentString + "test1:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + test1.ToString("X4") : test1);
			sb.AppendFormat((indentString + "test2:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + test2.ToString("X8") : test2);
			sb.AppendFormat((indentString + "delayAtFastIrq:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + delayAtFastIrq.ToString("X8") : delayAtFastIrq);
			sb.AppendFormat((indentString + "delayAt1Khz:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + delayAt1Khz.ToString("X8") : delayAt1Khz);

            return sb.ToString().Trim('\n');
        }
    }
}
