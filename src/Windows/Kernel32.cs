/*
 * Declares the kernel32 console calls and the structs they exchange. WindowsConsole uses them to
 * configure the console and to write a whole frame in one WriteConsoleOutputW call. The structs
 * mirror the Win32 COORD, CHAR_INFO and SMALL_RECT layouts, so their field order and offsets must
 * stay as they are for marshalling.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Startron {
    class Kernel32 {
        // Constants
        public const int FLAG_COMMAND = 0x0000;
        /// <summary>
        /// System-menu command ids passed to DeleteMenu; FLAG_COMMAND tells it that the position
        /// argument is a command id rather than an index.
        /// </summary>
        public const int FLAG_MAXIMIZE = 0xF030;
        public const int FLAG_SIZE = 0xF000;
        /// <summary>
        /// Console input-mode bits: the extended bit has to be set for a change to the quick-edit
        /// bit to take effect.
        /// </summary>
        public const UInt32 FLAG_EXTENDED = 0x0080;
        public const UInt32 FLAG_QUICK_EDIT = 0x0040;

        public const UInt32 FILE_ACCESS = 0x40000000;
        public const int STD_INPUT_HANDLE = -10;
        public const int SWP_NOZORDER = 0x0004;
        public const int SWP_NOACTIVATE = 0x0010;

        // Function Imports
        [DllImport("kernel32", ExactSpelling = true)]
        internal static extern IntPtr GetConsoleWindow();

        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool SetConsoleMode(IntPtr consoleHandle, UInt32 mode);

        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool GetConsoleMode(IntPtr consoleHandle, out UInt32 mode);

        [DllImport("kernel32", SetLastError = true)]
        internal static extern IntPtr GetStdHandle(int standardHandle);

        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern SafeFileHandle CreateFile(
           string fileName,
           [MarshalAs(UnmanagedType.U4)] uint fileAccess,
           [MarshalAs(UnmanagedType.U4)] uint fileShare,
           IntPtr securityAttributes,
           [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition,
           [MarshalAs(UnmanagedType.U4)] int flags,
           IntPtr template
         );

        /// <summary>
        /// Copies the buffer, read as bufferSize columns by rows starting at bufferCoords, into
        /// writeRegion on the console. writeRegion is passed by ref because the call overwrites it
        /// with the rectangle actually written.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool WriteConsoleOutputW(
           SafeFileHandle consoleBuffer,
           BufferedChar[] lpBuffer,
           Coord bufferSize,
           Coord bufferCoords,
           ref WriteRegion writeRegion);

        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool SetConsoleOutputCP(uint wCodePageID);

        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool SetConsoleCP(uint wCodePageID);

        [StructLayout(LayoutKind.Sequential)]
        public struct Coord {
            public short X;
            public short Y;

            public Coord(short X, short Y) {
                this.X = X;
                this.Y = Y;
            }
        }

        /// <summary>
        /// Each cell takes four bytes: the character in the first two and the colour attribute at
        /// offset 2, with the foreground in the low nibble and the background in the next.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode)]
        public struct BufferedChar {
            [FieldOffset(0)]
            public UniversalChar Char;
            [FieldOffset(2)]
            public short Attributes;
        }

        /// <summary>
        /// A union: UnicodeChar and AsciiChar share offset 0, and WindowsConsole writes only
        /// UnicodeChar, for the W call.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode)]
        public struct UniversalChar {
            [FieldOffset(0)]
            public char UnicodeChar;
            [FieldOffset(0)]
            public byte AsciiChar;
        }

        public struct WriteRegion {
            public short Left;
            public short Top;
            public short Right;
            public short Bottom;
        }
    }
}
