#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

public enum XFER_FILE_TYPE : byte
{
    /// <summary>
    /// Values 3 to 15 are unnamed; the file kinds from ZXI on start at 16.
    /// </summary>
    UNDEFINED = 0,
    SIMPLE_CAN_CONFIG = 1,
    SIMPLE_CAN_CONFIG_APPROVAL = 2,
    ZXI = 16, // Zeno XFer indication file
    ZAI = 17, // Zeno Application Identification file
    CWA = 18, // Firmware A
    CWB = 19 // Firmware B, expects also LOGIC_SETT file to follow
}
