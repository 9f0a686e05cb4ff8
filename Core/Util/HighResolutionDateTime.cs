/*
 * Holds a private binding to the Win32 call that returns the current system time as a 64-bit
 * FILETIME count of 100-nanosecond intervals, at the finest precision the system offers.
 */
using System;
using System.Runtime.InteropServices;

namespace Util
{
	public static class HighResolutionDateTime
	{
		//https://stackoverflow.com/questions/2143140/c-sharp-datetime-now-precision/2143253#2143253
		//https://learn.microsoft.com/en-us/windows/win32/api/sysinfoapi/nf-sysinfoapi-getsystemtimepreciseasfiletime
		//https://learn.microsoft.com/en-us/windows/win32/api/minwinbase/ns-minwinbase-filetime

		[DllImport("Kernel32.dll", CallingConvention = CallingConvention.Winapi)]
		private static extern void GetSystemTimePreciseAsFileTime(out Int64 filetime);
	}
}
