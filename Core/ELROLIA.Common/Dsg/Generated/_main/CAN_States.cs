/*
 * Presents a 1216-bit block of CAN state as typed views over one shared byte buffer: a two-element
 * peripheral-state array, a tunnel state and a dongle state, each at a fixed bit offset from the
 * struct's own start. The views read and write the buffer in place, so wrappers over the same
 * memory see each other's changes. PrettyPrint walks the three parts in layout order to build an
 * indented text dump.
 */
using System;
using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg.Generated;


namespace ELROLIA.Common.Dsg.Generated._main
{
    public class CAN_States : StructWrapper
    {
        public const int SizeBits = 1216;
        public const int SizeBytes = (SizeBits + 7) / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CompoundArrayWrapper<CAN_PeripheralState> can_peripheral_states { get; }
        public CAN_CfgTunnelState can_tunnel_state { get; }
        public SpecialModeDongleState can_dongle_state { get; }

        public CAN_States(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Two 224-bit elements span bits 0 to 447, so the tunnel state starts at 448; it runs
            // to 1120, and the dongle state fills the last 96 bits up to SizeBits (1216).
            can_peripheral_states = new CompoundArrayWrapper<CAN_PeripheralState>(bitIdx, 224, underlying, new int[] { 2 });
            can_tunnel_state = new CAN_CfgTunnelState(underlying, 448 + bitIdx);
            can_dongle_state = new SpecialModeDongleState(underlying, 1120 + bitIdx);
        }

        public CAN_States(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        public CAN_States() : this(new Memory<byte>(new byte[(SizeBytes)]), 0)
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            System.Text.StringBuilder sb = new();
            sb.AppendLine($"{pad}can_peripheral_states: # CAN_PeripheralState");
            sb.AppendLine($"{can_peripheral_states.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}can_tunnel_state: # CAN_CfgTunnelState");
            sb.AppendLine($"{can_tunnel_state.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}can_dongle_state: # SpecialModeDongleState");
            sb.AppendLine($"{can_dongle_state.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
