/*
 * Defines the SSP_CANRx request and answer packets and their twelve-byte layouts. After the plain
 * header, the request carries num_rx_pkts and timeout_ms as 16-bit fields, a one-byte
 * can_interface_id, an SSP_CAN_TXRX_FLAGS byte and a pad array. After the extended answer header,
 * the answer carries num_rx_pkts and pad1 at bytes 8 and 10. The packet constructors write the
 * request id 9224 or the answer id 9225 into cmd and the byte-cast Data.Size into length. Scalar
 * fields are views at BytePtr plus a byte offset, while pad is an ArrayWrapper placed by bit
 * position.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using ELROLIA.Common.Dsg.Generated._main;


namespace ELROLIA.Common.Dsg.Generated._main {
    public class CynotoRequestSSP_CANRx : CynotoReqBase
    {
        public const string NAME = "SSP_CANRx";
        public const ushort ID = 9224;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;
        public CynotoRequestSSP_CANRx_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoRequestSSP_CANRx() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }
    public class CynotoAnswerSSP_CANRx : CynotoAnsBaseExt
    {
        public const string NAME = "SSP_CANRx";
        public const ushort ID = 9225;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeaderAnsExtended Header => Data.header;
        public CynotoAnswerSSP_CANRx_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoAnswerSSP_CANRx() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }

    // req
    public class CynotoRequestSSP_CANRx_Data : StructWrapper
    {
        /// <summary>
        /// Twelve bytes: header 0-3, num_rx_pkts 4-5, timeout_ms 6-7, can_interface_id 8, flags 9
        /// and pad 10-11.
        /// </summary>
        public const int SizeBits = 12*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        public ushort num_rx_pkts
        {
            get => Underlying.Get<ushort>(BytePtr+4);
            set => Underlying.Set<ushort>(BytePtr+4,  value);
        }

        public ushort timeout_ms
        {
            get => Underlying.Get<ushort>(BytePtr+6);
            set => Underlying.Set<ushort>(BytePtr+6,  value);
        }

        public byte can_interface_id
        {
            get => Underlying.Span[BytePtr+8];
            set => Underlying.Span[BytePtr+8] = value;
        }

        public SSP_CAN_TXRX_FLAGS flags
        {
            // The flags byte is cast to SSP_CAN_TXRX_FLAGS without validation, so any bit pattern
            // read from the buffer is returned as is.
            get => (SSP_CAN_TXRX_FLAGS)Underlying.Get<byte>(BytePtr+9);
            set => Underlying.Set<byte>(BytePtr+9, (byte)value);
        }

        /// <summary>
        /// pad is an array view, not a scalar property, so it is created in the constructor instead
        /// of having a fixed-offset accessor.
        /// </summary>
        public ArrayWrapper<byte> pad { get; }
        public CynotoRequestSSP_CANRx_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
            // The first argument is a bit position: 80 + bitIdx is byte 10 of this struct, just
            // after flags, where the last two bytes of the 12-byte layout begin.
            pad = new(80+bitIdx, underlying, new int[] { 2 });
        }
        public CynotoRequestSSP_CANRx_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoRequestSSP_CANRx_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((spaces+"num_rx_pkts:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{num_rx_pkts:X4}" : num_rx_pkts);
            sb.AppendFormat((spaces+"timeout_ms:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{timeout_ms:X4}" : timeout_ms);
            sb.AppendFormat((spaces+"can_interface_id:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{can_interface_id:X2}" : can_interface_id);
            // Hex mode casts flags to byte for X2; otherwise the enum's own ToString is printed.
            sb.AppendFormat((spaces+"flags:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{(byte)flags:X2}" : flags);
            sb.AppendLine($"{spaces}pad: # byte");
            // The pad array prints its own lines two spaces deeper, in the same way as the header.
            sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

    // ans
    public class CynotoAnswerSSP_CANRx_Data : StructWrapper
    {
        /// <summary>
        /// Twelve bytes: the extended answer header fills bytes 0-7, num_rx_pkts bytes 8-9 and pad1
        /// bytes 10-11.
        /// </summary>
        public const int SizeBits = 12*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeaderAnsExtended header { get; }
        public ushort num_rx_pkts
        {
            // num_rx_pkts sits at byte 8 here, not byte 4 as in the request, because the answer's
            // header is the extended one.
            get => Underlying.Get<ushort>(BytePtr+8);
            set => Underlying.Set<ushort>(BytePtr+8,  value);
        }

        public ushort pad1
        {
            get => Underlying.Get<ushort>(BytePtr+10);
            set => Underlying.Set<ushort>(BytePtr+10,  value);
        }

        public CynotoAnswerSSP_CANRx_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }
        public CynotoAnswerSSP_CANRx_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoAnswerSSP_CANRx_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeaderAnsExtended");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((spaces+"num_rx_pkts:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{num_rx_pkts:X4}" : num_rx_pkts);
            sb.AppendFormat((spaces+"pad1:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{pad1:X4}" : pad1);
            return sb.ToString().Trim('\n');
        }
    }
}
