/*
 * Groups a node's memory definitions: the normal and SimpleCan areas always exist, while auxiliary
 * inputs, auxiliary outputs and black channels stay null until assigned.
 */
namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3NodeMemoryDefs
    {
        public Sl3NormalMemories Normal { get; } = new Sl3NormalMemories();

        public Sl3SimpleCanMemories SimpleCan { get; } = new Sl3SimpleCanMemories();

        public Dictionary<string, Sl3Memory>? AuxInp { get; set; }

        public Dictionary<string, Sl3Memory>? AuxOut { get; set; }

        public Dictionary<int, Sl3BlackChannelMemories>? BlackChannel { get; set; }
    }
}
