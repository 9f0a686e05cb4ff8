/*
 * Options for one flash run: the radio channel and debug-port radio flag written to nodes, and
 * whether firmware is skipped or forced.
 */
using Util;

namespace GarviZa.Modules.Communication
{
    public class UsbFlashV06DialogParams
    {
        public RadioChannel NewChannel { get; set; }
        public bool DisableRadioWithDbg { get; set; }
        public bool SkipFirmware { get; set; }
        public bool ForceFlashFirmware { get; set; }
    }
}
