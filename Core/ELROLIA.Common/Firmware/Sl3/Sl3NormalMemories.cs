/*
 * Named memories split into a safe and an unsafe area, both starting empty.
 */
namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3NormalMemories
    {
        public Dictionary<string, Sl3Memory> SafeArea { get; set; } = new Dictionary<string, Sl3Memory>();

        public Dictionary<string, Sl3Memory> UnsafeArea { get; set; } = new Dictionary<string, Sl3Memory>();
    }
}
