using System;
using System.Buffers;
using ELROLIA.Common.IO.Old;
using Protos.TestJigRunner;
using Util;

namespace Serial.Data
{
    /// <summary>
    /// The data for one radio packet, data stream has different delimiters
    /// </summary>
    public sealed class RadioPacket
    {
        /// <summary>
        /// the received signal strength
        /// </summary>
        public int RSSI { get; }
        /// <summary>
        /// The data of the packet
        /// </summary>
        public byte[] Data { get; }
        /// <summary>
        /// The timestamp of the packet, when it arrived.
        /// </summary>
        public long TimestampMicros { get; }
        /// <summary>
        /// The used radio channel
        /// </summary>
        public RadioChannel Channel { get; }
        
        /// <summary>
        /// The timestamp of the packet, when it arrived, converted to millis (with decimals)
        /// </summary>
        public double TimestampMillis => TimestampMicros / 1000d;

        public DateTime TimestampUtc { get; }

        public DateTime TimestampUTC => TimestampUtc;

        /// <summary>
        /// The host Stopwatch timestamp of the arrival (0 for packets not read from a dongle).
        /// </summary>
        public long StopwatchTimestamp { get; }

        /// <summary>
        /// The dongle's arrival time in micros with its counter wraps undone.
        /// </summary>
        public long DongleTimestampMicrosUnwrapped => TimestampMicros;

        public byte Channel11 => Channel.Channel11Based;
        /// <summary>
        /// The drift between the dongle and the app, when did the dongle think this packet arrived
        /// </summary>
        public TimeSpan DongleDrift { get; set; }
        
        public int DataLength => Data.Length;

        public int Length => DataLength;

        /// <summary>
        /// Base constructor
        /// </summary>
        /// <param name="rssi">the received signal strength</param>
        /// <param name="channel">The channel of the packet</param>
        /// <param name="timestampMicros">The timestamp in micros</param>
        /// <param name="data">the data of the packet</param>
        public RadioPacket(int rssi, RadioChannel channel, long timestampMicros, DateTime timestampUtc, byte[] data)
        {
            //Set values
            RSSI = rssi;
            // Fields are set before validation, but a failed check still throws so no object
            // escapes.
            Channel = channel;
            TimestampMicros = timestampMicros;
            TimestampUtc = timestampUtc;
            //Check that data is ok
            if (data.Length == 0)
                throw new ArgumentException("Radio packet must have data.");
            // The first data byte must equal the count of bytes after it; e.g. 13 bytes need a
            // first byte of 12.
            if (!(data[0] == (data.Length - 1)))
                throw new ArgumentException($"Invalid length first byte was {data[0]} but should be {data.Length}");
            Data = data;
        }

        /// <summary>
        /// A packet read from a dongle, its arrival time converted to UTC through the anchor.
        /// </summary>
        public RadioPacket(TimeAnchor anchor, RadioPacketHeader header, byte[] data)
            : this(header.RSSI, RadioChannel.From11Based(header.Channel11), header.DongleTimestampMicrosUnwrapped,
                anchor.ToUtc(header.StopwatchTimestamp), data)
        {
            StopwatchTimestamp = header.StopwatchTimestamp;
        }

        /// <summary>
        /// Returns a suitable string for the object.
        /// </summary>
        public override string
            ToString() => $"rssi: {RSSI:d3}, timestamp: {TimestampMicros / 1000d:f3}ms, data: {Data.Hexlify()}";

        /// <summary>
        /// Create from protobuf
        /// </summary>
        /// <param name="proto">The proto packet</param>
        /// <returns>A new instance</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static RadioPacket FromProto(ProtoRadioPkt proto) =>
            new RadioPacket(
                proto.DongleRssi,
                RadioChannel.From11Based(proto.Sync.Channel11Based),
                proto.TimeStampMicrosSinceSync + proto.Sync.TimeRunningDongleMicros,
                new DateTime(proto.TimeStampUtcTicks, DateTimeKind.Utc),
                proto.PktData.ToByteArray());
    }
}
