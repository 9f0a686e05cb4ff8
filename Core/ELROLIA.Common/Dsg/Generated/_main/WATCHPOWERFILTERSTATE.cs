#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// WATCHPOWERFILTERSTATE Filtered WATCHPOWER result - we need some hysteresis here
/// </summary>
public enum WATCHPOWERFILTERSTATE : byte
{
        /// <summary>
        /// WPS_BOUNCING and WPS_C2C_FLAGS_ABNORMAL are implicit, and follow as 5 and 6.
        /// </summary>
        WPS_LOW_NORMAL = 0,
        WPS_MID_NORMAL = 1,
        WPS_HIGH_NORMAL = 2,
        WPS_LOW_ABNORMAL = 3,
        WPS_HIGH_ABNORMAL = 4,
        WPS_BOUNCING,
        WPS_C2C_FLAGS_ABNORMAL
}
