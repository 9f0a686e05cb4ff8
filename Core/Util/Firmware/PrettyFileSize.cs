/*
 * Tags binary collection files by platform and file type, with zero meaning Undefined in both,
 * plus a three-way Auto, Force or Skip choice.
 */
namespace Util.Firmware
{
    public enum BinCollectionFilePlatform
    {
        Undefined = 0,
        WIN_AMD64 = 1,
        LINUX_AMD64_A = 2,
        CORTEX_M3 = 3,
    }

    public enum BinCollectionFileType
    {
        Undefined = 0,
        FIRMWARE = 1,
        LOGIC_COMPILER = 2,
        PB_DSG = 3,
        Unknown = 1000,
    }

    public enum ForceType {
        Auto,
        Force,
        Skip,
    }
}
