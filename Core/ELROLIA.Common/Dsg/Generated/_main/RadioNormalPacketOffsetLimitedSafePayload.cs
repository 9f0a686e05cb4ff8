/*
 * Has the same layout as RadioNormalPacketOffsetFullSafePayload, but with a 20-byte safePlBuf. A
 * RadioSmallPacketPayload00 sits at the start, then the buffer, both as views over one shared byte
 * buffer that PrettyPrint prints in order.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioNormalPacketOffsetLimitedSafePayload : StructWrapper
    {
        public const int SizeBits = 200;
        public const int SizeBytes = 25;
        protected override int SizeBytesLocal => SizeBytes;
        public RadioSmallPacketPayload00 placeholder { get; }
        public ArrayWrapper<byte> safePlBuf { get; }
        /// <summary>
        /// The buffer starts at bit 40 (byte 5), so its 20 bytes occupy bytes 5–24 and end exactly
        /// at SizeBytes 25. Changing the count means changing SizeBits and SizeBytes with it.
        /// </summary>
        public RadioNormalPacketOffsetLimitedSafePayload(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            placeholder = new RadioSmallPacketPayload00(underlying, bitIdx);
            safePlBuf = new ArrayWrapper<byte>(40 + bitIdx, underlying, 20);
        }
        public RadioNormalPacketOffsetLimitedSafePayload(byte[] data) : this(new Memory<byte>(data), 0) { }
        public RadioNormalPacketOffsetLimitedSafePayload() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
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
