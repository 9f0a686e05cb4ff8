/*
 * Pairs a DongleHeader with a RadioPacket, both set once by the constructor.
 */
#nullable enable
using Serial.Data;

namespace Serial.V06;

public class DonglePacket {
    public DongleHeader Header { get; }
    public RadioPacket Packet { get; }

    public DonglePacket(DongleHeader header, RadioPacket packet) {
        Header = header;
        Packet = packet;
    }
}
