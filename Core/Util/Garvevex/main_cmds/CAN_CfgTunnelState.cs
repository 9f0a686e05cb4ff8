using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Represents a CPP struct:
    /// <code>
    /// struct CAN_CfgTunnelState
    /// {
    ///     uint8_t state; //At the top of the object so that it's easier to get it. sizeof(state) == 1 bytes
    ///     uint8_t session_id; //Only valid when state == IN_CFG_MODE; sizeof(session_id) == 1 bytes
    ///     uint16_t timeout_reset_ms; //sizeof(timeout_reset_ms) == 2 bytes
    ///     uint16_t baud_kbits; //sizeof(baud_kbits) == 2 bytes
    ///     uint32_t tmo_current; //sizeof(tmo_current) == 4 bytes
    ///     CAN_Message rx_message; //sizeof(rx_message) == 28 bytes
    ///     CAN_Message tx_message; //sizeof(tx_message) == 28 bytes
    ///     uint32_t rx_messages_total; //sizeof(rx_messages_total) == 4 bytes
    ///     uint32_t tx_messages_total; //sizeof(tx_messages_total) == 4 bytes
    ///     CAN_Cfg_XferState xfer_state; //sizeof(xfer_state) == 36 bytes
    /// };
    /// </code>
    /// </summary>
    public class CAN_CfgTunnelState : StructWrapper
    {
        /// <summary>
        /// 84 bytes * 8 = 672 bits: 12 bytes of scalars, two 28-byte messages, two 4-byte counters
        /// and a 36-byte xfer_state.
        /// </summary>
        public const int SizeBits = 672;
        public const int SizeBytes = 84;
        protected override int SizeBytesLocal => SizeBytes;

        private readonly CAN_Message?                                      _rx_message; //rx_message
        private readonly CAN_Message?                                      _tx_message; //tx_message
        private readonly CAN_Cfg_XferState?                                _xfer_state; //xfer_state

        //uint8_t state; At the top of the object so that it's easier to get it. sizeof(state) == 1 bytes
        public byte state
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        //uint8_t session_id; Only valid when state == IN_CFG_MODE; sizeof(session_id) == 1 bytes
        public byte session_id
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        //uint16_t timeout_reset_ms; sizeof(timeout_reset_ms) == 2 bytes
        public ushort timeout_reset_ms
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);
        }
        //uint16_t baud_kbits; sizeof(baud_kbits) == 2 bytes
        public ushort baud_kbits
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 4, value);
        }
        //uint32_t tmo_current; sizeof(tmo_current) == 4 bytes
        public uint tmo_current
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 8);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 8, value);
        }
        //CAN_Message rx_message; sizeof(rx_message) == 28 bytes
        public CAN_Message rx_message => _rx_message!;  
        //CAN_Message tx_message; sizeof(tx_message) == 28 bytes
        public CAN_Message tx_message => _tx_message!;  
        //uint32_t rx_messages_total; sizeof(rx_messages_total) == 4 bytes
        public uint rx_messages_total
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 44);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 44, value);
        }
        //uint32_t tx_messages_total; sizeof(tx_messages_total) == 4 bytes
        public uint tx_messages_total
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 48);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 48, value);
        }
        //CAN_Cfg_XferState xfer_state; sizeof(xfer_state) == 36 bytes
        public CAN_Cfg_XferState xfer_state => _xfer_state!;

        /// <summary>
        /// Child offsets are in bits: 96 = byte 12, 224 = byte 28, 416 = byte 52. Each is added to
        /// bitIdx so the struct can sit inside a larger buffer.
        /// </summary>
        public CAN_CfgTunnelState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {            
            _rx_message = new CAN_Message(underlying, (96) + bitIdx);
            _tx_message = new CAN_Message(underlying, (224) + bitIdx);
            _xfer_state = new CAN_Cfg_XferState(underlying, (416) + bitIdx);
        }

        public CAN_CfgTunnelState() : this(new byte[SizeBytes], 0) {}

        /// <summary>
        /// Scalars print in fixed 40- and 30-column fields, and nested structs print on their own
        /// lines indented two more spaces. The hex widths X2, X4 and X8 match the 1-, 2- and 4-byte
        /// field sizes.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var builder = new StringBuilder();
            builder.AppendFormat((pad + "state:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{state:X2}" : state);
            builder.AppendFormat((pad + "session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{session_id:X2}" : session_id);
            builder.AppendFormat((pad + "timeout_reset_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{timeout_reset_ms:X4}" : timeout_reset_ms);
            builder.AppendFormat((pad + "baud_kbits:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{baud_kbits:X4}" : baud_kbits);
            builder.AppendFormat((pad + "tmo_current:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{tmo_current:X8}" : tmo_current);
            builder.AppendLine($"{pad}rx_message: # CAN_Message");
            builder.AppendLine($"{rx_message.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}tx_message: # CAN_Message");
            builder.AppendLine($"{tx_message.PrettyPrint(indent+2, hex)}");
            builder.AppendFormat((pad + "rx_messages_total:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{rx_messages_total:X8}" : rx_messages_total);
            builder.AppendFormat((pad + "tx_messages_total:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{tx_messages_total:X8}" : tx_messages_total);
            builder.AppendLine($"{pad}xfer_state: # CAN_Cfg_XferState");
            builder.AppendLine($"{xfer_state.PrettyPrint(indent+2, hex)}");
            return builder.ToString().Trim('\n')!;
        }

    }

}
