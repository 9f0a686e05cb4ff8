/*
 * Data map member kinds, numbered from one, so a default zero names none.
 */
namespace Util
{
	public enum DataMapMemberType
	{
		u8 = 1,
		u16,
		u32,
		i8,
		i16,
		i32,
		Struct,
		fp1616,
		fp0824,
	}
}
