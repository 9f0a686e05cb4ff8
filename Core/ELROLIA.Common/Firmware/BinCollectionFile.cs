/*
 * Platform and file-type enums where zero is Undefined; the file type also keeps a separate
 * Unknown at 1000.
 */
namespace ELROLIA.Common.Firmware;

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
    SIMUL_PB = 4,
    Unknown = 1000,
}
