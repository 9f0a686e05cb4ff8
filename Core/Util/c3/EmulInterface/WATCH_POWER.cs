/*
 * Two pairs of byte enums, where the members of each pair have the same numbers under different
 * names: filter states 0 to 6 and raw states 0 to 3. In the raw states HIGH is 1 and MID is 2,
 * while in the filter states MID is 1 and HIGH is 2.
 */
namespace Util.c3.EmulInterface
{
	public enum WATCH_POWER_FILTER_STATE : byte
	{
		LOW_NORMAL = 0,
		MID_NORMAL = 1,
		HIGH_NORMAL = 2,
		LOW_ABNORMAL = 3,
		HIGH_ABNORMAL = 4,
		BOUNCING = 5,
		C2C_FLAGS_ABNORMAL = 6
	}

	public enum WATCHPOWERFILTERSTATE : byte
	{
		WPS_LOW_NORMAL = 0,
		WPS_MID_NORMAL = 1,
		WPS_HIGH_NORMAL = 2,
		WPS_LOW_ABNORMAL = 3,
		WPS_HIGH_ABNORMAL = 4,
		WPS_BOUNCING = 5,
		WPS_C2C_FLAGS_ABNORMAL = 6
	}

	public enum WATCH_POWER_RAW_STATE : byte
	{
		LOW = 0,
		HIGH = 1,
		MID = 2,
		ABNORMAL = 3
	}

	public enum WATCHPOWERRAWSTATE : byte
	{
		WPR_LOW = 0,
		WPR_HIGH = 1,
		WPR_MID = 2,
		WPR_ABNORMAL = 3
	}
}
