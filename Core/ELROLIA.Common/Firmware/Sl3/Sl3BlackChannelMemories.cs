/*
 * Holds the transmit and receive memory areas of one black channel, with its type and an optional
 * timeout.
 */
namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3BlackChannelMemories
    {
        public string Typ { get; set; }

        public Sl3NormalMemories Tx { get; set; } = new Sl3NormalMemories();

        public Sl3NormalMemories Rx { get; set; } = new Sl3NormalMemories();

        public Sl3Timeout? Tmos { get; set; }
    }
}
