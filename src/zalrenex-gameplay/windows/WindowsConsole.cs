using Microsoft.Win32.SafeHandles;
using System;

namespace Startron {
    class WindowsConsole {
        private static Kernel32.BufferedChar[] bufferedChars;
        private static SafeFileHandle displayFileBuffer;
        private static Kernel32.WriteRegion writeRegion;
        private static Kernel32.Coord screenMax;
        private static Kernel32.Coord screenMin;

        public static void RenderScreen(ConsoleUtil.ColouredChar[,] screen) {
            for (int i = 0; i < bufferedChars.Length; i++) {
                short x = (short)(i % ConsoleUtil.screenWidth);
                short y = (short)(i / ConsoleUtil.screenWidth);
                short frontColour = screen[x, y].FrontColour;
                //Bitshift to the left because windows
                short backColour = (short)(screen[x, y].BackColour << 4);

                bufferedChars[i].Attributes = (short)(frontColour | backColour);
                bufferedChars[i].Char.UnicodeChar = screen[x, y].Character;
            }

            Kernel32.WriteConsoleOutputW(displayFileBuffer, bufferedChars, screenMax, screenMin, ref writeRegion);
        }
    }
}
