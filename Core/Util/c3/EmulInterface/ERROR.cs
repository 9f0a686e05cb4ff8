/*
 * Ushort error codes with a single member, dummy, at 1, so no member is named for zero.
 */
namespace Util.c3.EmulInterface
{
	public enum ERROR : ushort
	{
		dummy = 1
	}
}
