/*
 * Parses and validates a received misc radio packet. It throws unless the length byte, minimum
 * size, packet type, CRC32, reply sub-type and sender serial number all check out. On success it
 * exposes the sub-type, the sender, the counter/TTL byte and the payload between the 12-byte
 * header and the 4-byte CRC; channel and RSSI come from the source RadioPacket. FromPacket is the
 * lenient entry point and returns null for other packet types and for invalid misc packets.
 */
using System;
using System.Diagnostics;
using System.Linq;

using Serial.Data;

using Util;

namespace Serial.Radio.MonitorCommands;

public class MiscReply
{
    /// <summary>
    /// 12 bytes: "packet_length", "packet_type", "command", "to_network", 
    /// "addr_dest" x 4, 
    /// "repeater_mask" x 2, 
    /// "repeater_send_time" x 1, 
    /// "packet_counter_and_ttl"
    /// </summary>
    public const int HeaderLength = 12;

    private readonly byte[] _data;

    /// <summary>
    /// All declared reply sub-types, read once so that each parse can reject values the enum does
    /// not declare.
    /// </summary>
    private static readonly MiscReplySubType[] KnownMiscReplyTypes = Enum.GetValues(typeof(MiscReplySubType)).Cast<MiscReplySubType>().ToArray();

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly RadioPacket _sourcePacket;

    public MiscReplySubType SubType { get; }

    public SerialNumber FromSerialNumber { get; }

    public RadioPacket SourcePacket => _sourcePacket ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.RadioPacket Serial.Radio.MonitorCommands.MiscReply::SourcePacket()' is null.");

    public int Channel => SourcePacket.Channel.Channel;

    public int Rssi => SourcePacket.RSSI;

    public byte PacketCounterAndTTL { get; }

    /// <summary>
    /// Returns a fresh copy on each call, so callers cannot change the parsed payload.
    /// </summary>
    public byte[] Data => _data.ToArray() ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Byte[] Serial.Radio.MonitorCommands.MiscReply::Data()' is null.");

    public MiscReply(RadioPacket sourcePacket)
    {
        if (sourcePacket == null)
        {
            throw new ArgumentNullException("sourcePacket", "[NullGuard] sourcePacket is null.");
        }
        _sourcePacket = sourcePacket;
        byte[] data = sourcePacket.Data;
        byte b = data[0];
        // Byte 0 must equal the number of bytes after it, e.g. a 20-byte packet needs 19 in byte
        // 0.
        if (b != data.Length - 1)
        {
            throw new MiscReplyInvalidException($"Reply length was {data.Length} but the length byte was {b}.");
        }
        // 16 bytes is the header plus the CRC with an empty payload.
        if (data.Length < 16)
        {
            throw new MiscReplyInvalidException($"Too short to be MiscPkt: {b}");
        }
        byte b2 = data[1];
        if (b2 != MiscCommand.MISC_PACKET_TYPE)
        {
            throw new MiscReplyInvalidException($"Packet type must be {Dalsavel.Gen.RADIO_PKT_MAIN_TYPE.V6_MISC} but was {b2:X2}.");
        }
        // The CRC is read from the last four bytes and recomputed over the rest with initial value
        // uint.MaxValue, the same way MiscCommand writes it.
        uint receivedCrc = data.GetUInt32(data.Length - 4);
        byte[] first = data.Take(data.Length - 4).ToArray();
        uint num = CRC.CRC32(first, uint.MaxValue);
        if (num != receivedCrc)
        {
            throw new MiscReplyInvalidException("Reply CRC did not match.");
        }
        MiscReplySubType receivedType = (MiscReplySubType)data[2];
        if (!KnownMiscReplyTypes.Any((MiscReplySubType x) => x.Equals(receivedType)))
        {
            throw new MiscReplyInvalidException($"Unknown reply sub type {data[2]:X2}.");
        }
        SubType = receivedType;
        uint actualSerial = data.GetUInt32(4);
        // Zero and all-ones serials are rejected with SerialInvalidReplyException, which
        // FromPacket does not catch.
        if (actualSerial == 0 || actualSerial == uint.MaxValue)
        {
            throw new SerialInvalidReplyException("Invalid reply serial number.");
        }
        FromSerialNumber = SerialNumber.FromActual(actualSerial);
        PacketCounterAndTTL = data[11];
        // The payload runs from byte 12 up to, but not including, the CRC, so it is empty for a
        // 16-byte packet.
        _data = data[HeaderLength..^4];
    }

    public static MiscReply FromPacket(RadioPacket packet)
    {
        if (packet == null)
        {
            throw new ArgumentNullException("packet", "[NullGuard] packet is null.");
        }
        // A packet with two or more bytes and a different type byte returns null. Shorter packets
        // fall through to the constructor and its checks.
        if (packet.Data.Length >= 2 && !(packet.Data[1] == MiscCommand.MISC_PACKET_TYPE))
        {
            return null;
        }
        // Only MiscReplyInvalidException is turned into null; any other exception from the
        // constructor propagates.
        try
        {
            return new MiscReply(packet);
        }
        catch (MiscReplyInvalidException)
        {
            return null;
        }
    }
}
