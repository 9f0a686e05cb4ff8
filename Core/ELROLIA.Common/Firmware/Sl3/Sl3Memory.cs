/*
 * One memory entry: its position, value type (bool by default), safe flag and optional timeout.
 */
namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3Memory
    {
        public int Position { get; set; }

        public string Typ { get; set; } = "bool";

        public bool Safe { get; set; } = true;

        public int? TimeoutMs { get; set; }
    }
}
