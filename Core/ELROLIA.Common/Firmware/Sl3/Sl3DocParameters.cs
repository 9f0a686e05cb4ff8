/*
 * Document-wide settings serialized with the SL3 document; Sl3Doc.UpdateSha1 fills
 * HashFromProject, and the global memory timeout defaults to 400 safe and 1000 unsafe.
 */
namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3DocParameters
    {
        public int SlottimeMs { get; set; } = 0;

        public int SilentSlottimeMs { get; set; } = 0;

        public string? HashFromProject { get; set; } = null;

        public string RadioPacketType { get; set; } = "small";

        public Sl3Timeout GlbMemTmo { get; set; } = new Sl3Timeout()
        {
            SafeArea = 400,
            UnsafeArea = 1000,
        };
    }
}
