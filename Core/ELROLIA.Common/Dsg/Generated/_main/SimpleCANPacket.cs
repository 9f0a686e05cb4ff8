/*
 * Maps an 8-byte CAN packet: memory3 and info1 as ushorts at offsets 0 and 2, info2 as a byte at
 * 4, and a 3-element byte array crc in bytes 5–7. The scalar properties read and write the buffer
 * at BytePtr plus an offset. crc is an ArrayWrapper over the same memory, built in the
 * constructor. PrettyPrint prints the scalars and then the crc bytes, indented.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    /// <summary>
    /// Packet for CAN
    ///  
    ///  memory3 = 2 bytes
    ///  info1   = 2 bytes
    ///  info2   = 1 byte
    ///  crc     = 3 bytes
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SimpleCANPacket : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;

        protected override int SizeBytesLocal => 8;

        public ushort memory3
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr, value);
        }

        public ushort info1
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);
        }

        /// <summary>
        /// Byte 4 is read through the Span indexer rather than ByteArrayExtensions, since it is a
        /// single byte.
        /// </summary>
        public byte info2
        {
            get => Underlying.Span[BytePtr + 4];
            set => Underlying.Span[BytePtr + 4] = value;
        }

	/// <summary>
	/// Created once in the constructor; it is a view over the packet's bytes 5–7.
	/// </summary>
	public ArrayWrapper<byte> crc { get; }

        public SimpleCANPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
			// The offset is in bits: 40 bits = byte 5, right after info2. Three bytes bring the
			// total to 8.
			crc = new ArrayWrapper<byte>(40 + bitIdx, underlying, 3);
        }

        public SimpleCANPacket(byte[] data) : this(new Memory<byte>(data), 0) { }

        public SimpleCANPacket() : this(new Memory<byte>(new byte[8]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            sb.AppendFormat((indentString + "memory3:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + memory3.ToString("X4") : memory3);
			sb.AppendFormat((indentString + "info1:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + info1.ToString("X4") : info1);
			sb.AppendFormat((indentString + "info2:").PadRight(40) + "{0,-30} # u8\n", hex ? "0x" + info2.ToString("X2") : info2);
			// The crc elements are printed by the array's own PrettyPrint, two spaces deeper than
			// the header line.
			sb.AppendLine($"{indentString}crc: # byte");
			sb.AppendLine($"{crc.PrettyPrint(indent + 2, hex)}");

            return sb.ToString().Trim('\n');
        }
    }
}
