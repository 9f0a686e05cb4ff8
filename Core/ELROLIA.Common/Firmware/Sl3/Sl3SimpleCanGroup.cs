/*
 * One SimpleCan memory group: a direction string set at construction, safe and unsafe named
 * memories, and a memory group hash held as an unsigned value.
 */
namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3SimpleCanGroup
    {
        public Sl3SimpleCanGroup(string direction)
        {
            this.Direction = direction;
        }

        public string Direction { get; set; }

        public Dictionary<string, Sl3Memory> SafeArea { get; set; } = new Dictionary<string, Sl3Memory>();

        public Dictionary<string, Sl3Memory> UnsafeArea { get; set; } = new Dictionary<string, Sl3Memory>();

        public uint MemgroupHash { get; set; }
    }
}
