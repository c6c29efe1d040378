/*
 * Declares the C library setlocale function and its LC_ALL category for native calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Startron
{
	public static class Libc
	{
		public const int LC_ALL = 0;

		[DllImport("libc.so.6", SetLastError = true)]
		public static extern IntPtr setlocale(int category, string locale);
	}
}
