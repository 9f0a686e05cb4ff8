/*
 * Builds the byte form of a misc radio command: a 12-byte header, then the payload, then a CRC32
 * trailer computed over everything before it. The header carries the total length minus one, the
 * packet type, the sub-type, the destination serial, the repeater mask and the counter/TTL byte,
 * which is the same layout MiscReply parses.
 */
using Util;

namespace Serial.Radio.MonitorCommands;

public class MiscCommand
{
    public const byte MISC_PACKET_TYPE = 21;

    private const int RADIO_COMMAND_HEADER_LENGTH = 12;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly byte[] _data;

    public MiscCommandSubType CommandType { get; }

    /// <summary>
    /// A reply uses the command sub-type plus 0x80, e.g. sub-type 0x05 expects reply 0x85. The enum
    /// cast does not check that the result is a declared reply type.
    /// </summary>
    public MiscReplySubType ExpectedReplyType => (MiscReplySubType)((int)CommandType + 0x80);

    public Util.SerialNumber DestinationSerialNumber { get; set; }

    public ushort RepeaterMask { get; }

    public byte[] Data => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Byte[] Serial.Radio.MonitorCommands.MiscCommand::Data()' is null.");

    public bool ToNetwork { get; set; }

    public byte PacketCounterAndTTL { get; set; }

    public MiscCommand(Util.SerialNumber serialNumber, MiscCommandSubType commandType, byte[] data = null)
    {
        DestinationSerialNumber = serialNumber;
        CommandType = commandType;
        // Both constructors set every bit of the mask, and it has no setter.
        RepeaterMask = ushort.MaxValue;
        // The payload is copied, so later changes to the caller's array do not alter the command;
        // null becomes an empty payload.
        byte[] obj = data?.ToArray();
        if (obj == null)
        {
            obj = Array.Empty<byte>();
        }
        _data = obj;
    }

    public MiscCommand(MiscCommandSubType commandType, byte[] data = null)
    {
        CommandType = commandType;
        RepeaterMask = ushort.MaxValue;
        byte[] obj = data?.ToArray();
        if (obj == null)
        {
            obj = Array.Empty<byte>();
        }
        _data = obj;
    }

    public byte[] GetBytes()
    {
        // The total size is the header plus the payload plus 4 CRC bytes. For example, a 3-byte
        // payload gives 19 bytes with 18 in byte 0, and a 240-byte payload gives the largest
        // length byte, 255.
        int num = 16 + Data.Length;
        byte[] result = new byte[num];
        result[0] = (byte)(num - 1);
        result[1] = MISC_PACKET_TYPE;
        result[2] = (byte)CommandType;
        // When ToNetwork is set, byte 3 holds the low 8 bits of the destination's Actual value;
        // otherwise it holds 0.
        result[3] = (byte)(ToNetwork ? DestinationSerialNumber.Actual : 0u);
        ByteConversions.GetBytes(DestinationSerialNumber.Actual).CopyTo(result, 4);
        ByteConversions.GetBytes(RepeaterMask).CopyTo(result, 8);
        result[10] = 0;
        result[11] = PacketCounterAndTTL;
        Data.CopyTo(result, RADIO_COMMAND_HEADER_LENGTH);
        // Computes CRC32 with initial value uint.MaxValue over all bytes except the last four and
        // writes it into those four bytes; MiscReply checks it the same way.
        ByteConversions.GetBytes(CRC.CRC32(result[..^4], uint.MaxValue)).CopyTo(result, num - 4);
        return result ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Byte[] Serial.Radio.MonitorCommands.MiscCommand::GetBytes()' is null.");
    }
}
