/*
 * A [Flags] uint with None at 0 and hellow at bit 1.
 */
using System;

namespace Util.c3.EmulInterface
{
	[Flags]
	public enum flagTest : uint
	{
		None = 0,
		hellow = 1
	}
}
