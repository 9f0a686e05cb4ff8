/*
 * Byte main-task states with the values 0, 1 and 20; nothing in between is named.
 */
namespace Util.c3.EmulInterface
{
	// for GET_STATUS_RET response:
	public enum MAIN_TASK_STATE_C2 : byte
	{
		STARTUP = 0,

		FATAL_ERROR = 1,

		RUNNING_STATES = 20
	}

}
