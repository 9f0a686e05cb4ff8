/*
 * Decodes the payload of one RadioPacket into per-node fields. Byte 2 is the node index, byte 3
 * the debug index and bytes 4 to 7 a debug word, followed by two memory bytes per node and then
 * one 4-bit timing value per node. The node count comes from the packet length, and RSSI and
 * timestamps are read through from the wrapped RadioPacket.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Util;

namespace Serial.Data
{
    /// <summary>
    /// class for normal operation radio packets
    /// </summary>
    public class NormalOpPacket2
    {
        public RadioPacket RadioPacket { get; }

        private readonly byte[] _debugData;
        private readonly byte[] _memories;
        private readonly byte[] _timingInfo;

        public int FrameNumber { get; }
        public byte NodeIndex { get; }
        public byte DebugIndex { get; }
        public uint DebugDataUint { get; }
        public byte[] DebugData => _debugData;
        public byte[] Memories => _memories;
        /// <summary>
        /// Reads each pair of memory bytes as one value through GetUInt16. The result has 16 slots,
        /// and slots past Memories.Length / 2 stay zero.
        /// </summary>
        public ushort[] MemoriesUshort
        {
            get
            {
                var res = new ushort[16];
                for (var i = 0; i < Memories.Length / 2; i++)
                {
                    res[i] = Memories.GetUInt16(i * 2);
                }
                return res;
            }
        }
        public byte[] TimingInfo => _timingInfo;

        /// <summary>
        /// Timing values are packed two per byte: even nodes use the low nibble and odd nodes the
        /// high one. For a byte 0x3A, node 0 gives 10 and node 1 gives 3.
        /// </summary>
        public int GetTiming(int nodeIndex)
        {
            var b = TimingInfo[nodeIndex / 2];
            return (nodeIndex % 2) == 0 ? ((b >> 0) & 0xf) : ((b >> 4) & 0xf);
        }
        
        public int DongleRssi => RadioPacket.RSSI;
        public long TimestampMicros => RadioPacket.TimestampMicros;

        /// <summary>
        /// The arms are tested top down, so -70 fails -63 and -69 and yields SignalBars3; anything
        /// below -90 gives SignalBars0.
        /// </summary>
        public string RssiSignalBars =>
            DongleRssi switch
            {
                >= -63 => Icons.SignalBars5,
                >= -69 => Icons.SignalBars4,
                >= -75 => Icons.SignalBars3,
                >= -81 => Icons.SignalBars2,
                >= -90 => Icons.SignalBars1,
                _ => Icons.SignalBars0
            } ?? throw new InvalidOperationException();



        public int NumNodes { get; }
        public DateTime TimeStampUtc => RadioPacket.TimestampUtc;
        
        public NormalOpPacket2(RadioPacket radioPacket, int frameNumber)
        {
            RadioPacket = radioPacket;
            FrameNumber = frameNumber;
            
            var rData = radioPacket.Data;

            //Check size
            if (rData.Length < 12)
                throw new ArgumentException($"Invalid radio pkt len {rData.Length}");

            //Node index
            NodeIndex = rData[2];
            DebugIndex = rData[3];

            //Debug data
            _debugData = rData[4..(4 + 4)];
            DebugDataUint = rData.GetUInt32(4);

            // Length equals Data.Length. Each node takes 2.5 bytes beyond the first 12, and the
            // cast truncates, so 32 bytes give 8 nodes and 33 bytes still give 8.
            NumNodes = (int) ((radioPacket.Length - 12)/2.5);
            
            if (!(8 + NumNodes * 2 < radioPacket.DataLength))
                throw new ArgumentException("Packet too small.");
            
            _memories =
                rData[8..(8 + NumNodes * 2)]
                    .ToArray();
            
            // With 8 nodes and 32 bytes, memories occupy bytes 8 to 23 and timing bytes 24 to 27;
            // (8+1)/2 rounds an odd node count up to a whole byte. Both checks pass, since 24 and
            // 28 are below 32.
            if (!(8 + NumNodes * 2 + (NumNodes+1)/2 < radioPacket.DataLength))
                throw new ArgumentException("Packet too small.");
            
            //May be rounded to whole byte, or may have extra 1 byte?
            _timingInfo =
                rData[(8 + NumNodes * 2)..(8 + NumNodes * 2 + (NumNodes+1)/2)]
                    .ToArray();
        }

        public override string ToString() =>
            $"T={RadioPacket.TimestampMicros / 1000d:00000000.000} N{NodeIndex + 1:d2} rssi:{RadioPacket.RSSI:d2}, mems:{this.Memories.Hexlify()}, timing:0x{this.TimingInfo.Hexlify()}, dbgIdx:{DebugIndex:d2}, data:0x{DebugDataUint:x8}";
    }
}
