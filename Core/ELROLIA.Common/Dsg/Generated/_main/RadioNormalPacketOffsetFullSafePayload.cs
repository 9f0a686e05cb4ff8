/*
 * Lays out a 45-byte payload as a RadioSmallPacketPayload00 at the start of the record, followed
 * by a 40-byte safePlBuf. Both are views over the same buffer, and PrettyPrint prints them in that
 * order.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioNormalPacketOffsetFullSafePayload : StructWrapper
    {
        public const int SizeBits = 360;
        public const int SizeBytes = 45;
        protected override int SizeBytesLocal => SizeBytes;
        public RadioSmallPacketPayload00 placeholder { get; }
        public ArrayWrapper<byte> safePlBuf { get; }
        /// <summary>
        /// placeholder shares the record's start bit, and safePlBuf begins 40 bits (5 bytes) later.
        /// Its 40 bytes run from byte 5 to byte 44, ending exactly at SizeBytes 45.
        /// </summary>
        public RadioNormalPacketOffsetFullSafePayload(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            placeholder = new RadioSmallPacketPayload00(underlying, bitIdx);
            safePlBuf = new ArrayWrapper<byte>(40 + bitIdx, underlying, 40);
        }
        public RadioNormalPacketOffsetFullSafePayload(byte[] data) : this(new Memory<byte>(data), 0) { }
        public RadioNormalPacketOffsetFullSafePayload() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var sIndt = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{sIndt}placeholder: # RadioSmallPacketPayload00");
            sb.AppendLine($"{this.placeholder.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{sIndt}safePlBuf: # byte");
            sb.AppendLine($"{this.safePlBuf.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
