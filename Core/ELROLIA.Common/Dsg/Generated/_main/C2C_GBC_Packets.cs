/*
 * Overlays four packet layouts on one 16-byte region. The constructor builds each view on the same
 * memory at the same bit offset, so they share bytes like a union, and a write through one view
 * changes what the others read. PrettyPrint renders every view in turn, each under a label naming
 * its type.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;

#pragma warning disable CS1591

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_GBC_Packets : StructWrapper
    {
        /// <summary>
        /// 128 bits equal the 16 bytes below; the parameterless constructor allocates exactly this
        /// many.
        /// </summary>
        public const int SizeBits = 128;
        public const int SizeBytes = 16;

        protected override int SizeBytesLocal => SizeBytes;

        public C2C_GBC_P2P_RndInit p2p_rnd { get; }

        public C2C_GBC_P2P_SyncOrData p2p { get; }

        public C2C_GBC_BCastRndInit bcast_rnd_init { get; }

        public C2C_GBC_BCastData bcast_data { get; }

        public C2C_GBC_Packets(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // All four views get the same bitIdx with no offset added, which is what makes them
            // overlap.
            p2p_rnd = new C2C_GBC_P2P_RndInit(underlying, bitIdx);
            p2p = new C2C_GBC_P2P_SyncOrData(underlying, bitIdx);
            bcast_rnd_init = new C2C_GBC_BCastRndInit(underlying, bitIdx);
            bcast_data = new C2C_GBC_BCastData(underlying, bitIdx);
        }

        /// <summary>
        /// The array is wrapped, not copied, so edits through the views land in the caller's array.
        /// </summary>
        public C2C_GBC_Packets(byte[] data) : this(new Memory<byte>(data), 0) { }
        public C2C_GBC_Packets() : this(new Memory<byte>(new byte[16]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad    = new string(' ', indent);
            var    sb     = new StringBuilder();
            sb.AppendLine($"{pad}p2p_rnd: # C2C_GBC_P2P_RndInit");
            sb.AppendLine($"{p2p_rnd.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}p2p: # C2C_GBC_P2P_SyncOrData");
            sb.AppendLine($"{p2p.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}bcast_rnd_init: # C2C_GBC_BCastRndInit");
            sb.AppendLine($"{bcast_rnd_init.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}bcast_data: # C2C_GBC_BCastData");
            sb.AppendLine($"{bcast_data.PrettyPrint(indent + 2, hex)}");
            // Trim('\n') drops newline characters at both ends, so the nested text carries no
            // trailing newline into the parent's AppendLine.
            return sb.ToString().Trim('\n');
        }
    }
}
