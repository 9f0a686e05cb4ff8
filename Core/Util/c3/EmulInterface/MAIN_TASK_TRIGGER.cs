/*
 * Byte trigger codes: NO_TRIGGER is 0 and ENTER_RADIOCAN_CFG_MODE implicitly takes 1.
 */
namespace Util.c3.EmulInterface
{
	public enum MAIN_TASK_TRIGGER : byte
	{
		NO_TRIGGER = 0,
		ENTER_RADIOCAN_CFG_MODE
	}
}
