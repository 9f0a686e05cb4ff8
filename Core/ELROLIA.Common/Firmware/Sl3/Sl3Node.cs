/*
 * Describes one node of an SL3 document: logic and copy lines, IO map, memory definitions,
 * parameters, type and indices.
 */
namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3Node
    {
        public List<string> Logic { get; set; } = new();

        public List<string> Copies { get; set; } = new();

        public Dictionary<string, Sl3NodeIO> Io { get; set; } = new();

        public Sl3NodeMemoryDefs Memories { get; set; } = new();

        public Sl3NodeParameters NodeParameters { get; set; } = new Sl3NodeParameters();

        public string Typ { get; set; }

        public int NodeIdx { get; set; } = 0;

        public int NodeGuiNr { get; set; } = 0;

        /// <summary>
        /// Valid indices are 0 to 15. The BlackChannel dictionary and the entry are created on
        /// first use and the stored instance is returned, so repeated calls with the same index
        /// return the same object.
        /// </summary>
        public Sl3BlackChannelMemories GetOrCreateBlackChannelMemories(int index)
        {
            if (index < 0 || index >= 16)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            this.Memories.BlackChannel ??= new Dictionary<int, Sl3BlackChannelMemories>();
            if (!this.Memories.BlackChannel.ContainsKey(index))
            {
                this.Memories.BlackChannel[index] = new Sl3BlackChannelMemories();
            }

            return this.Memories.BlackChannel[index];
        }
    }
}
