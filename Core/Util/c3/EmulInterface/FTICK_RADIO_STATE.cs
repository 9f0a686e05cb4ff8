namespace Util.c3.EmulInterface
{
	/// <summary>
	/// Implicit members count from RX0 = 1, so IDLE_NO_TX is 12, RX0_BAD_TIMING is 13 and
	/// RX1_BAD_TIMING is 14.
	/// </summary>
	public enum FTICK_RADIO_STATE : uint
	{
		IDLE = 0,

		RX0 = 1,
		RX1,
		RX2,
		RX3,
		RX4,

		TX0RX3,
		TX0RX4,

		TX0,
		TX1,
		TX2,

		ASYNC_RX,

		/// <summary>
		/// after sync, no timers set
		/// </summary>
		IDLE_NO_TX, // 12

		RX0_BAD_TIMING,
		RX1_BAD_TIMING,

		/// <summary>
		/// RADIO_BAD_0_SILENT is 101 and RADIO_BAD_1 is 102.
		/// </summary>
		RADIO_BAD_0 = 100,
		RADIO_BAD_0_SILENT,
		RADIO_BAD_1,

		BOOT_WAIT_ACK_1 = 123, //special ftick case
		BOOT_PRE_IDLE = 124, // in bootloader, not doing any radio comm, ignore following tx1/tx0/rx1/rx0

		RADIO_DISABLED = 200,
	}


}
