namespace Util.c3.EmulInterface
{
	/// <summary>
	/// Zero has no name.
	/// </summary>
	public enum RADIO_ERROR_REASON : byte
	{
		BAD_HASH = 1,
		GOT_MY_ID = 2,
		GOT_BAD_ID = 3,
		BAD_FRAME = 4			// unknown if SFD or channel or id byte
	}
}
