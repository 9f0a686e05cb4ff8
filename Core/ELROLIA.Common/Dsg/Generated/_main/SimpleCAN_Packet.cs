/*
 * Maps a 12-byte CAN packet as a 16-bit can_id at bytes 0 to 1 and a nested payload union from
 * byte 4 to the end; PrettyPrint prints can_id and then the payload.
 */
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using System;
using System.Text;

#nullable disable

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class SimpleCAN_Packet : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        protected override int SizeBytesLocal { get; } = SizeBytes;
        public ushort can_id
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 0);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 0, value);
        }
        /// <summary>
        /// Starts at bit 32 (byte 4), so bytes 2 to 3 belong to no property; the union then spans
        /// the remaining 8 bytes.
        /// </summary>
        public SimpleCAN_PayloadUnion payload { get; }
        public SimpleCAN_Packet(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            payload = new SimpleCAN_PayloadUnion(underlying, bitIdx +32 );
        }

        /// <summary>
        /// Wraps data in place at bit 0, with no copy.
        /// </summary>
        public SimpleCAN_Packet(byte[] data) : this(data.AsMemory(), 0) { }
        /// <summary>
        /// Creates a zeroed 12-byte packet.
        /// </summary>
        public SimpleCAN_Packet() : this(new byte[SizeBytes]) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var indentString = new string(' ', indent);
            var sb = new StringBuilder();
            // With hex set, a can_id of 291 prints as 0x0123.
            sb.AppendFormat($"{indentString}can_id:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{can_id:X4}" : can_id);
            sb.AppendLine($"{indentString}payload: # SimpleCAN_PayloadUnion");
            sb.AppendLine($"{payload.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
