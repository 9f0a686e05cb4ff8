/*
 * Serves upgrade firmware images embedded as resources, chosen by hardware version. One shared
 * instance, created through the static Collection field, loads four MBD files into a dictionary
 * keyed by software ID. GetFirmware wraps a cached MBD in a new BootyFirmwareForUpgrade and pairs
 * it with an SREC image, which is loaded and checked against the matching MBD on each call.
 * GetFirmwareV07Intermediate returns .mot images instead. Hardware versions 25–30 use IDs 2/21 and
 * 2/22, versions 13 and 14 use 2/17 and 2/18, and all others throw.
 */
using Google.Protobuf;
using static ELROLIA.Common.Framework.Guard;
using ELROLIA.Common.Protos;

namespace ELROLIA.Common.Firmware
{
    public class UpgradeFirmwareCollection
    {
        private readonly Dictionary<JTSoftwareID, MbdFile> _firmware = new Dictionary<JTSoftwareID, MbdFile>();

        /// <summary>
        /// Inclusive range of hardware versions mapped to software 2/21 and 2/22.
        /// </summary>
        public const int Min021 = 25;
        public const int Max021 = 30;

        /// <summary>
        /// A missing resource throws here, so first use of Collection throws
        /// TypeInitializationException.
        /// </summary>
        private UpgradeFirmwareCollection()
        {
            AddToCollection("SRC002-017.mbd", new JTSoftwareID(2, 17));
            AddToCollection("SRC002-021.mbd", new JTSoftwareID(2, 21));
            AddToCollection("SRC002-018.mbd", new JTSoftwareID(2, 18));
            AddToCollection("SRC002-022.mbd", new JTSoftwareID(2, 22));
        }

        public MbdFile GetMbd(JTSoftwareID id)
        {
            // Loads a new MbdFile on every call; the resource name is built from the ID's string
            // form rather than from the constructor's fixed names.
            Stream? resourceStream = typeof(MbdFile).Assembly.GetManifestResourceStream($"ELROLIA.Common.Resources.FirmwareForUpgrade.SRC{id}.mbd");
            if (resourceStream is null)
            {
                throw new Exception("Embedded resource not found.");
            }

            return new MbdFile(resourceStream);
        }

        /// <summary>
        /// Reads the '_filled' SREC for the ID and compares its bytes with the decrypted firmware
        /// of the MBD with the same ID, using Guard's Assert.AreEqual, before returning it.
        /// </summary>
        public SrecFile GetSrec(JTSoftwareID id)
        {
            Stream? resourceStream = typeof(MbdFile).Assembly.GetManifestResourceStream($"ELROLIA.Common.Resources.FirmwareForUpgrade.SRC{id}_filled.srec");
            Assert.IsNotNull(resourceStream, "stream");

            SrecFile srec = new SrecFile(resourceStream);
            var mbdFirmware = GetMbd(id).GetDecryptedFirmware();
            var srecFirmware = srec.GetBytes();
            Assert.AreEqual(mbdFirmware, srecFirmware);
            return srec;
        }

        private void AddToCollection(string manifestResourceStreamName, JTSoftwareID softwareID)
        {
            Stream? resourceStream = typeof(MbdFile).Assembly.GetManifestResourceStream("ELROLIA.Common.Resources.FirmwareForUpgrade." + manifestResourceStreamName);
            if (resourceStream is null)
            {
                throw new Exception("Embedded resource not found.");
            }

            MbdFile mbd = new MbdFile(resourceStream);
            // Indexer assignment, so a repeated ID replaces the earlier entry.
            _firmware[softwareID] = mbd;
        }

        public (BootyFirmwareForUpgrade, SrecFile) GetFirmware(byte hardwareVersion)
        {
            switch (hardwareVersion)
            {
                // The MBD and the SREC come from different IDs: the wrapped MBD is 2/21, while the
                // SREC is checked against MBD 2/22.
                case >= Min021 and <= Max021:
                    return (GetClone(new JTSoftwareID(2, 21)), GetSrec(new JTSoftwareID(2, 22)));
                case 13 or 14:
                    return (GetClone(new JTSoftwareID(2, 17)), GetSrec(new JTSoftwareID(2, 18)));
                case 12:
                    throw new NotSupportedException("Hardware type G (12) not supported!");
                default:
                    throw new NotSupportedException($"Unknown hardware type: {hardwareVersion}");
            }
        }

        /// <summary>
        /// All four .mot resources are opened before the version is checked, so each call reads
        /// every one of them, even when it then throws for the version.
        /// </summary>
        public (SimplifierFirmwareV07, SrecFile) GetFirmwareV07Intermediate(byte hardwareVersion)
        {
            var v17 = new SimplifierFirmwareV07(typeof(MbdFile).Assembly.GetManifestResourceStream("ELROLIA.Common.Resources.FirmwareForUpgrade.intermediate.SRC002-017v07pre74.mot"), true);
            var v18 = new SrecFile(typeof(MbdFile).Assembly.GetManifestResourceStream("ELROLIA.Common.Resources.FirmwareForUpgrade.intermediate.SRC002-018v07pre35.mot"), true);
            var v21 = new SimplifierFirmwareV07(typeof(MbdFile).Assembly.GetManifestResourceStream("ELROLIA.Common.Resources.FirmwareForUpgrade.intermediate.SRC002-021v07pre74.mot"), true);
            var v22 = new SrecFile(typeof(MbdFile).Assembly.GetManifestResourceStream("ELROLIA.Common.Resources.FirmwareForUpgrade.intermediate.SRC002-022v07pre35.mot"), true);
            switch (hardwareVersion)
            {
                case >= Min021 and <= Max021:
                    return (v21, v22);
                case 13 or 14:
                    return (v17, v18);
                case 12:
                    throw new NotSupportedException("Hardware type G (12) not supported!");
                default:
                    throw new NotSupportedException($"Unknown hardware type: {hardwareVersion}");
            }
        }

        private BootyFirmwareForUpgrade GetClone(JTSoftwareID softwareID)
        {
            // The cached MbdFile instance itself is passed in and only the wrapper is new; an ID
            // missing from the dictionary throws KeyNotFoundException.
            var mbd = _firmware[softwareID];
            return new BootyFirmwareForUpgrade(mbd);
        }

        public static readonly UpgradeFirmwareCollection Collection = new UpgradeFirmwareCollection();
    }
}
