/*
 * Declares firmware flashing stages, a message-showing pause hook, and the kinds of radio
 * programming.
 */
namespace Serial.V06;

public enum FlashStage
{
    Connect,
    PrgMode,
    CheckConnection,
    FillCfg,
    FlashCfg,
    FlashFw,
    WriteSettings,
    Restart,
    Error,
}

public interface IPause
{
    Task ShowMessage(string message);
}

public enum RadioProgramType
{
    Firmware = 1,
    Configuration = 2
}
