/*
 * Exposes one 56-byte block through two views, p2p and bcast, which are both built at the same bit
 * index and so read and write the same bytes, like a union; PrettyPrint nests each view's dump two
 * spaces deeper.
 */
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using System;
using System.Text;

#nullable disable

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class GBC_ChannelVarsU_CPU1 : StructWrapper
    {
        public const int SizeBits = 448;
        public const int SizeBytes = 56;
        protected override int SizeBytesLocal { get; } = SizeBytes;
        public P2PVars_CPU1 p2p { get; }
        public BCastVars_CPU1 bcast { get; }
        public GBC_ChannelVarsU_CPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Both views get the same underlying memory and bitIdx, so a write through p2p changes
            // what bcast reads back.
            p2p = new P2PVars_CPU1(underlying, bitIdx);
            bcast = new BCastVars_CPU1(underlying, bitIdx);
        }

        public GBC_ChannelVarsU_CPU1(byte[] data) : this(data.AsMemory(), 0) { }
        /// <summary>
        /// Allocates a zeroed 56-byte buffer that both views then overlay.
        /// </summary>
        public GBC_ChannelVarsU_CPU1() : this(new byte[SizeBytes]) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var indentString = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{indentString}p2p: # P2PVars_CPU1");
            sb.AppendLine($"{p2p.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}bcast: # BCastVars_CPU1");
            sb.AppendLine($"{bcast.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
