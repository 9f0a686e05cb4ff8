/*
 * Byte states numbered 0 to 4 in declaration order, from INIT to DATA_INTERCHANGE.
 */
namespace Util.c3.EmulInterface
{
	public enum GBC_STATE : byte
	{
		INIT,
		READ_STATUS,
		ID_SYNC,
		TIME_SYNCING,
		DATA_INTERCHANGE
	}
}
