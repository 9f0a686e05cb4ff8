/*
 * SimpleCan settings of a node: groups keyed by number, mode, cycle time, baud rate, transmit slot
 * index and optional timeouts; the numeric settings default to 0.
 */
using System.Collections.Generic;

namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3SimpleCanMemories
    {
        public Dictionary<int, Sl3SimpleCanGroup> Groups { get; set; } = new Dictionary<int, Sl3SimpleCanGroup>();

        public string Mode { get; set; }

        public int CycleTimeMs { get; set; } = 0;

        public int BaudRateKbits { get; set; } = 0;

        public int TxSlotIndex { get; set; } = 0;

        public Sl3Timeout? Tmos { get; set; }
    }
}
