/*
 * Renders the game on the Windows console by writing straight into its screen buffer. SetupConsole
 * must run first: it sizes and locks the window, turns off quick edit, opens the console output
 * and allocates one BufferedChar per cell. RenderScreen then packs each ColouredChar into that
 * array and writes the whole frame in one call.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.IO;

namespace Startron {
    class WindowsConsole {
        private static Kernel32.BufferedChar[] bufferedChars;
        private static SafeFileHandle displayFileBuffer;
        private static Kernel32.WriteRegion writeRegion;
        private static Kernel32.Coord screenMax;
        private static Kernel32.Coord screenMin;

        public static void SetupConsole(string title, short width, short height, int x, int y) {
            ConsoleUtil.screenWidth = width;
            ConsoleUtil.screenHeight = height;

            Console.Title = title;
            Kernel32.SetConsoleOutputCP(65001);
            Kernel32.SetConsoleCP(65001);
            // The window and the buffer get the same size, so the buffer has no off-screen area to
            // scroll into.
            Console.SetWindowSize(width, height);
            Console.SetBufferSize(width, height);

            // disable quick edit, so a click doesn't pause the game
            IntPtr inputHandle = Kernel32.GetStdHandle(Kernel32.STD_INPUT_HANDLE);
            Kernel32.GetConsoleMode(inputHandle, out UInt32 mode);
            // The current mode is read first so that the other input flags survive; only the
            // extended bit is added and the quick-edit bit cleared.
            Kernel32.SetConsoleMode(inputHandle, (mode | Kernel32.FLAG_EXTENDED) & ~Kernel32.FLAG_QUICK_EDIT);

            // disable maximising and resizing
            IntPtr window = Kernel32.GetConsoleWindow();
            IntPtr systemMenu = User32.GetSystemMenu(window, false);
            User32.DeleteMenu(systemMenu, Kernel32.FLAG_MAXIMIZE, Kernel32.FLAG_COMMAND);
            User32.DeleteMenu(systemMenu, Kernel32.FLAG_SIZE, Kernel32.FLAG_COMMAND);
            User32.SetWindowPos(window, IntPtr.Zero, x, y, 0, 0, Kernel32.SWP_NOZORDER | Kernel32.SWP_NOACTIVATE);

            // Opens the active console screen buffer directly for writing, independent of any
            // redirection of standard output.
            displayFileBuffer = Kernel32.CreateFile("CONOUT$", Kernel32.FILE_ACCESS, 2, IntPtr.Zero, FileMode.Open, 0, IntPtr.Zero);
            bufferedChars = new Kernel32.BufferedChar[width * height];
            screenMax = new Kernel32.Coord(width, height);
            screenMin = new Kernel32.Coord(0, 0);
            writeRegion = new Kernel32.WriteRegion { Left = 0, Top = 0, Right = width, Bottom = height };
        }

        public static void RenderScreen(ConsoleUtil.ColouredChar[,] screen) {
            for (int i = 0; i < bufferedChars.Length; i++) {
                // Unpacks the index in row-major order: with width 80, i = 165 gives x = 5 and y =
                // 2.
                short x = (short)(i % ConsoleUtil.screenWidth);
                short y = (short)(i / ConsoleUtil.screenWidth);
                short frontColour = screen[x, y].FrontColour;
                //Bitshift to the left because windows
                short backColour = (short)(screen[x, y].BackColour << 4);

                // The background goes in bits 4–7 and the foreground in bits 0–3, so WHITE (0xF)
                // on BLUE (0x1) gives 0x1F.
                bufferedChars[i].Attributes = (short)(frontColour | backColour);
                bufferedChars[i].Char.UnicodeChar = screen[x, y].Character;
            }

            Kernel32.WriteConsoleOutputW(displayFileBuffer, bufferedChars, screenMax, screenMin, ref writeRegion);
        }
    }
}
