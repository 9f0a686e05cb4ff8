/*
 * Signed-byte init stages. RUNNING_ALL is 0, PRE_INIT to C2C_RUNNING are 1 to 6, and 7 is unnamed.
 * INIT_MAINLOOP is pinned at 8, the following stages run up to DONE at 14, and GENERAL_EXCEPTION
 * is -1.
 */
namespace Util.c3.EmulInterface
{
	public enum INIT_STAGE_C2C_LOGIC : sbyte
	{
		RUNNING_ALL = 0,
		PRE_INIT,

		LOGIC_FIRST_INIT_0,
		LOGIC_FIRST_INIT_1,

		C2C_FIRST_INIT,
		C2C_WAITING,
		C2C_RUNNING,

		INIT_MAINLOOP = 8,
		INIT_MAINLOOP_DONE,

		INIT_FASTTICK, //10
		INIT_FASTTICK_DONE,

		INIT_LOGIC, // 12
		INIT_LOGIC_DONE, // 13

		DONE,

		GENERAL_EXCEPTION = -1,
	}




}
