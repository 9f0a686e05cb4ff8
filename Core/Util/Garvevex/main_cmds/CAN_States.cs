/*
 * Lays out a 148-byte CAN state block as three consecutive parts in one buffer: a two-element
 * array of peripheral states, the configuration tunnel state, and a dongle state. The constructor
 * creates one wrapper per part at a fixed bit offset from bitIdx. The wrappers read and write the
 * caller's memory directly, so a change made through any of them shows in the shared bytes.
 * PrettyPrint nests each part's own output two spaces deeper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Represents a CPP struct:
    /// <code>
    /// struct CAN_States
    /// {
    ///     CAN_PeripheralState can_peripheral_states[2]; //sizeof(can_peripheral_states) == 32 bytes
    ///     CAN_CfgTunnelState can_tunnel_state; //sizeof(can_tunnel_state) == 84 bytes
    ///     SpecialModeDongleState can_dongle_state; //sizeof(can_dongle_state) == 8 bytes
    /// };
    /// </code>
    /// </summary>
    public class CAN_States : StructWrapper
    {
        /// <summary>
        /// 1184 / 8 = 148 bytes, which is where the dongle state ends: it starts at byte 140 and is
        /// 8 bytes long.
        /// </summary>
        public const int SizeBits = 1184;
        public const int SizeBytes = 148;
        protected override int SizeBytesLocal => SizeBytes;

        private readonly CompoundArrayWrapper<CAN_PeripheralState>?        _can_peripheral_states; //can_peripheral_states
        private readonly CAN_CfgTunnelState?                               _can_tunnel_state; //can_tunnel_state
        private readonly SpecialModeDongleState?                           _can_dongle_state; //can_dongle_state

        //CAN_PeripheralState can_peripheral_states[2]; sizeof(can_peripheral_states) == 32 bytes
        public CompoundArrayWrapper<CAN_PeripheralState> can_peripheral_states => _can_peripheral_states!;  
        //CAN_CfgTunnelState can_tunnel_state; sizeof(can_tunnel_state) == 84 bytes
        public CAN_CfgTunnelState can_tunnel_state => _can_tunnel_state!;  
        //SpecialModeDongleState can_dongle_state; sizeof(can_dongle_state) == 8 bytes
        public SpecialModeDongleState can_dongle_state => _can_dongle_state!;

        /// <summary>
        /// All offsets are in bits and are added to bitIdx, so the block can sit anywhere inside a
        /// larger buffer.
        /// </summary>
        public CAN_States(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {            
            _can_peripheral_states = new CompoundArrayWrapper<CAN_PeripheralState>(bitIdx, 224, underlying, [2]);
            // 448 bits is byte 56, twice the 224 passed as the array wrapper's second argument.
            // The tunnel state's 672 bits end at bit 1120, where the dongle state starts.
            _can_tunnel_state = new CAN_CfgTunnelState(underlying, (448) + bitIdx);
            _can_dongle_state = new SpecialModeDongleState(underlying, (1120) + bitIdx);
        }

        public CAN_States() : this(new byte[SizeBytes], 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var builder = new StringBuilder();
            builder.AppendLine($"{pad}can_peripheral_states: # CAN_PeripheralState");
            builder.AppendLine($"{can_peripheral_states.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}can_tunnel_state: # CAN_CfgTunnelState");
            builder.AppendLine($"{can_tunnel_state.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}can_dongle_state: # SpecialModeDongleState");
            builder.AppendLine($"{can_dongle_state.PrettyPrint(indent+2, hex)}");
            return builder.ToString().Trim('\n')!;
        }

    }

}
