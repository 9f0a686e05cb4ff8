namespace Serial.V06;

/// <summary>
/// These values fit in one byte; 250 and 248 to 254 are used, but 255 is not.
/// </summary>
public enum PassiveCommandType
{
    /// <summary>Request TX on DSG ID of specific node</summary>
    TX_ID_SHORT_ENTER_CFG = 122,
    /// <summary>Request TX on network ID</summary>
    TX_NW_SHORT_ENTER_CFG = 250,
    TX_RESET_COUNTER = 248,
    TX_SET_RTC = 249,
    TX_SEL_DBG_DATA1 = 251,
    TX_SEL_DBG_DATA2 = 252,
    TX_SEL_DBG_DATA3 = 253,
    TX_SEL_DBG_DATA4 = 254,
}

public interface IRadioPacketAnalyzer
{
    void Analyze(IAnalyzerCurrentState state);
}
