/*
 * Same overlay pattern as the full payload, but over 200 bits: four 40-bit debug entries and a
 * limited structured payload share one start position, so either view reads the same bytes.
 * PrettyPrint shows both in turn.
 */
using System;
using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg.Generated;


namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioNormalPacketLimitedPayload : StructWrapper
    {
        public const int SizeBits = 200;
        public const int SizeBytes = (SizeBits + 7) / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CompoundArrayWrapper<RadioSmallPacketPayload00> dbg { get; }
        public RadioNormalPacketOffsetLimitedSafePayload ofsSafePayload { get; }

        public RadioNormalPacketLimitedPayload(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Four 40-bit entries cover bits 0 to 159 of the 200.
            dbg = new CompoundArrayWrapper<RadioSmallPacketPayload00>(bitIdx, 40, underlying, new int[] { 4 });
            // Shares bitIdx with dbg, so writes through either view change the other.
            ofsSafePayload = new RadioNormalPacketOffsetLimitedSafePayload(underlying, bitIdx);
        }

        public RadioNormalPacketLimitedPayload(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Allocates 25 zeroed bytes (200 / 8).
        /// </summary>
        public RadioNormalPacketLimitedPayload() : this(new Memory<byte>(new byte[(SizeBytes)]), 0)
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            System.Text.StringBuilder sb = new();
            sb.AppendLine($"{pad}dbg: # RadioSmallPacketPayload00");
            sb.AppendLine($"{dbg.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ofsSafePayload: # RadioNormalPacketOffsetLimitedSafePayload");
            sb.AppendLine($"{ofsSafePayload.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
