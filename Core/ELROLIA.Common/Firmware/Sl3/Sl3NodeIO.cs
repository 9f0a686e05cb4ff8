/*
 * One node IO entry: type, pin, safe flag, and optional inversion and parameters.
 */
namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3NodeIO
    {
        public Sl3IoType Typ { get; set; }

        public int Pin { get; set; }

        public bool Safe { get; set; } = true;

        public bool? Invert { get; set; }

        public Sl3NodeIOParams? Params { get; set; }
    }
}
