/*
 * Imports the user32 calls that WindowsConsole uses to remove system-menu commands from the
 * console window and to reposition that window.
 */
using System;
using System.Runtime.InteropServices;

namespace Startron {
    class User32 {
        [DllImport("user32")]
        internal static extern int DeleteMenu(IntPtr consoleHandle, int position, int flags);

        [DllImport("user32")]
        internal static extern IntPtr GetSystemMenu(IntPtr consoleHandle, bool error);

        [DllImport("user32")]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);
    }
}
