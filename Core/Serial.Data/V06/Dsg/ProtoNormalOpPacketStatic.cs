/*
 * Reads fields out of a protobuf normal-operation packet. First6Bytes holds the node index, the
 * debug index and four debug bytes, Memories holds two bytes per node, and Timing holds two 4-bit
 * values per byte.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NullGuard;
using Protos.TestJigRunner;
using Util;

namespace Serial.Data.V06.Dsg
{
    /// <summary>
    /// proto extensions
    /// </summary>
    public static class ProtoNormalOpPacketStatic
    {
        /// <summary>
        /// Returns true when First6Bytes is absent or is not exactly six bytes long.
        /// </summary>
        public static bool BadCrc(this ProtoNormalOpPacket pkt) => pkt.First6Bytes?.Length != 6;

        /// <summary>
        /// Multiplies the microseconds since the last sync by 10 to get 100-nanosecond ticks and
        /// adds them to the sync's UTC ticks. For example, 1500 micros adds 15000 ticks, which is
        /// 1.5 ms.
        /// </summary>
        [return: NotNull]
        public static DateTime TimeStampUtc(this ProtoNormalOpPacket pkt) =>
            new DateTime((pkt ?? throw new ArgumentNullException()).MicrosSinceLastSync * 10 +
                         pkt.Sync.DatetimeTicksUtc);

        public static int NodeIndex(this ProtoNormalOpPacket pkt) =>
            (pkt ?? throw new ArgumentNullException()).First6Bytes[0];

        public static int DebugIndex(this ProtoNormalOpPacket pkt) =>
            (pkt ?? throw new ArgumentNullException()).First6Bytes[1];

        public static ReadOnlySpan<byte> DebugData(this ProtoNormalOpPacket pkt)
        {
            var span = (pkt ?? throw new ArgumentNullException()).First6Bytes.Span;
            return span[2..];
        }

        public static int NumNodes(this ProtoNormalOpPacket pkt) =>
            (pkt ?? throw new ArgumentNullException()).Memories.Length / 2;

        public static int GetTiming(this ProtoNormalOpPacket pkt, int node) =>
            ((pkt ?? throw new ArgumentNullException()).Timing[node / 2] >> ((node & 1) == 0 ? 0 : 4)) & 0xf;

        /// <summary>
        /// The RSSI field is printed after a literal minus sign, and the node index is shown
        /// one-based.
        /// </summary>
        public static string PrettyPrint(this ProtoNormalOpPacket pkt) =>
            $"[N{pkt.First6Bytes[0] + 1:d2}] [frame {pkt.FrameNumber:d3}] [rssi=-{pkt.NegativeDongleRssi:d2}] {pkt.TimeStampUtc():G} - {pkt.Memories.Hexlify()} | {pkt.Timing.Hexlify()}";
    }
}
