/*
 * Exposes kernel32 bindings that load a native library, look up an exported function in it, free
 * it, and read or replace a process standard handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Util
{
	public static class ExtDllUnsafe
	{
		[DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi)]
		public static extern IntPtr LoadLibrary(string dllToLoad);

		[DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi)]
		public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

		[DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool FreeLibrary(IntPtr hModule);

		/// <summary>
		/// Device id for the standard output handle, the value the Win32 API defines as -11.
		/// </summary>
		public const int STD_OUTPUT_HANDLE = -11;

		[DllImport("Kernel32.dll", SetLastError = true)]
		public static extern int SetStdHandle(int device, IntPtr handle);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr GetStdHandle(int nStdHandle);
	}
}
