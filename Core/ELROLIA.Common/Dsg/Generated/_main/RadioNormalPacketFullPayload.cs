/*
 * Gives two overlaid views of one 360-bit radio payload: an array of eight 40-bit debug entries
 * and a structured payload. Both start at the same bitIdx, so they read and write the same bytes.
 * PrettyPrint shows both interpretations one after the other.
 */
using System;
using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg.Generated;


namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioNormalPacketFullPayload : StructWrapper
    {
        public const int SizeBits = 360;
        public const int SizeBytes = (SizeBits + 7) / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CompoundArrayWrapper<RadioSmallPacketPayload00> dbg { get; }
        public RadioNormalPacketOffsetFullSafePayload ofsSafePayload { get; }

        public RadioNormalPacketFullPayload(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Eight 40-bit entries cover bits 0 to 319 of the 360.
            dbg = new CompoundArrayWrapper<RadioSmallPacketPayload00>(bitIdx, 40, underlying, new int[] { 8 });
            // Starts at bitIdx, the same place as dbg, so it overlays the debug array.
            ofsSafePayload = new RadioNormalPacketOffsetFullSafePayload(underlying, bitIdx);
        }

        public RadioNormalPacketFullPayload(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Allocates 45 zeroed bytes (360 / 8).
        /// </summary>
        public RadioNormalPacketFullPayload() : this(new Memory<byte>(new byte[(SizeBytes)]), 0)
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            System.Text.StringBuilder sb = new();
            sb.AppendLine($"{pad}dbg: # RadioSmallPacketPayload00");
            sb.AppendLine($"{dbg.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ofsSafePayload: # RadioNormalPacketOffsetFullSafePayload");
            sb.AppendLine($"{ofsSafePayload.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
