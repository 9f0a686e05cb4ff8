namespace Util.c3.EmulInterface
{
	/// <summary>
	/// Byte tag that says how the extra fatal data that follows is laid out.
	/// </summary>
	public enum FATAL_EXTRA_DATA_TYPE : byte
	{
		NONE = 0,

		// JustPrint
		CPU1_MEMORY_MAP = 1,

		//no format. 2 hex dump
		CPU2_MEMORY_MAP = 2,

		//TOtally specal - returned from CPU2
		CPU2_TRANSFER = 3,

		//dmp file of cpu1,2,3 memory maps
		ALL_MEMMAPS = 4
	}
}
