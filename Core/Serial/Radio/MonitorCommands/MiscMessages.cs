/*
 * Enumerates sub-type codes for misc commands and their replies. Each reply code is its command
 * code with bit 0x80 set; for example, GetInfo 0x3 is answered by 0x83.
 */
namespace Serial.Radio.MonitorCommands;

/// <summary>
/// Enumeration: MiscCommandSubType
/// </summary>
public enum MiscCommandSubType : int
{
    EnterCfg = 0x1,
    Command = 0x2,
    GetInfo = 0x3,
    ReadSettings = 0x4,
    WriteSettings = 0x5,
    FillBuffer = 0x6,
    ProgramBuffer = 0x7,
    ReadBuffer = 0x8,
    CFGBuffers = 0x9,
}
/// <summary>
/// Enumeration: MiscReplySubType
/// </summary>
public enum MiscReplySubType : int
{
    EnterCfg = 0x81,
    Command = 0x82,
    GetInfo = 0x83,
    ReadSettings = 0x84,
    WriteSettings = 0x85,
    FillBuffer = 0x86,
    ProgramBuffer = 0x87,
    ReadBuffer = 0x88,
    CFGBuffers = 0x89,
}
