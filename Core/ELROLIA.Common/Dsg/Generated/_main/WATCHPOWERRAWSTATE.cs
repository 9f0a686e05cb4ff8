#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// WATCHPOWERRAWSTATE Watchpower module states
/// </summary>
public enum WATCHPOWERRAWSTATE : byte
{
        /// <summary>
        /// MID is 2 and HIGH is 1, so numeric order is not voltage order.
        /// </summary>
        WPR_LOW = 0,
        WPR_HIGH = 1,
        WPR_MID = 2,
        WPR_ABNORMAL = 3,
}
