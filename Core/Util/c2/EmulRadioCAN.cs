/*
 * Holds the state of an emulated CAN radio in a 2832-byte buffer: a four-packet in-air array, a
 * packet count, two counters, an SFD field, 64 per-node records and a reception probability byte.
 * Single bytes are read from the span directly. Multi-byte fields go through
 * ByteArrayExtensions.Get and Set at a byte offset from BytePtr.
 */
namespace Util.c2
{
    using System;

    public class EmulRadioCAN : StructWrapper
    {
        public const int SizeBits = 22656;
        public const int SizeBytes = 2832;

        protected override int SizeBytesLocal => SizeBytes;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly CompoundArrayWrapper<RadioPacket> _radioInAirData;
        public CompoundArrayWrapper<RadioPacket> radio_in_air_data => _radioInAirData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.RadioPacket> Util.c2.EmulRadioCAN::radio_in_air_data()' is null.");

        /// <summary>
        /// Four 1024-bit RadioPackets fill bytes 0 to 511, so this count is the first byte after
        /// them.
        /// </summary>
        public byte num_packet_in_fifo
        {
            get => Underlying.Span[BytePtr + 512];
            set => Underlying.Span[BytePtr + 512] = value;
        }

        /// <summary>
        /// Occupies bytes 516 to 519, which leaves bytes 513 to 515 unmapped between the count and
        /// this counter.
        /// </summary>
        public uint num_tx_packets
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 516);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 516, value);
        }

        public uint dtz_received_pkt_age_16khz
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 520);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 520, value);
        }

        /// <summary>
        /// Two bytes at 524 and 525, the last fixed field before the per-node array.
        /// </summary>
        public ushort dtz_sfd_received
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 524);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 524, value);
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly CompoundArrayWrapper<EmulRadioCANPerNode> _nodeRadio;
        public CompoundArrayWrapper<EmulRadioCANPerNode> node_radio => _nodeRadio ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.EmulRadioCANPerNode> Util.c2.EmulRadioCAN::node_radio()' is null.");

        /// <summary>
        /// This is the last mapped byte. Byte 2831 is not used by any member here.
        /// </summary>
        public byte sfd_reception_probability
        {
            get => Underlying.Span[BytePtr + 2830];
            set => Underlying.Span[BytePtr + 2830] = value;
        }


        public EmulRadioCAN(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            _radioInAirData = new CompoundArrayWrapper<RadioPacket>(bitIdx, 1024, underlying, new[] { 4 });
            // Bit 4208 is byte 526, just after the ushort at 524–525. 64 records of 288 bits end
            // at bit 22640, which is byte 2830.
            _nodeRadio = new CompoundArrayWrapper<EmulRadioCANPerNode>(4208 + bitIdx, 288, underlying, new[] { 64 });
        }
        public EmulRadioCAN() : this(new byte[SizeBytes], 0) { }

    }
}
