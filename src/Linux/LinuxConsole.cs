/*
 * Drives an NCurses terminal as the Linux display. SetupConsole must run first: it records the
 * screen size in ConsoleUtil, puts the terminal into non-blocking, no-echo mode, recolours the
 * sixteen NCurses slots with the palette from Colour and creates 256 colour pairs, one per
 * foreground/background combination. RenderScreen then walks the ColouredChar grid each frame,
 * picks a pair for each cell and writes it, and End hands the terminal back.
 */
using System;
using System.Text;

namespace Startron {
    class LinuxConsole {

        private static long lastWindowUpdate;
        private static IntPtr screenPointer;

        public static void SetupConsole(short sw, short sh) {
            ConsoleUtil.screenWidth = sw;
            ConsoleUtil.screenHeight = sh;

            // The locale is set before initscr so that the wide-character library can handle the
            // multi-byte strings RenderScreen sends.
            Libc.setlocale(Libc.LC_ALL, "");
            screenPointer = NCurses.initscr();
            NCurses.cbreak();
            // nodelay together with timeout(0) makes a key read return at once instead of waiting,
            // so polling input does not stall a frame.
            NCurses.nodelay(screenPointer, true);
            NCurses.noecho();
            NCurses.nonl();
            NCurses.intrflush(screenPointer, false);
            // start_color has to come before the init_color and init_pair calls below, which fail
            // without it.
            NCurses.start_color();
            NCurses.timeout(0);
            NCurses.curs_set(0);
            NCurses.resizeterm(ConsoleUtil.screenHeight, ConsoleUtil.screenWidth);

            //Resetting the color scheme for the terminal to the windows color scheme (Because it's vaguely prettier)
            NCurses.init_color(NCurses.COLOR_BLACK, Colour.WINDOWS_BLACK.r, Colour.WINDOWS_BLACK.g, Colour.WINDOWS_BLACK.b);
            NCurses.init_color(NCurses.COLOR_RED, Colour.WINDOWS_RED.r, Colour.WINDOWS_RED.g, Colour.WINDOWS_RED.b);
            NCurses.init_color(NCurses.COLOR_GREEN, Colour.WINDOWS_GREEN.r, Colour.WINDOWS_GREEN.g, Colour.WINDOWS_GREEN.b);
            NCurses.init_color(NCurses.COLOR_GOLD, Colour.WINDOWS_GOLD.r, Colour.WINDOWS_GOLD.g, Colour.WINDOWS_GOLD.b);
            NCurses.init_color(NCurses.COLOR_BLUE, Colour.WINDOWS_BLUE.r, Colour.WINDOWS_BLUE.g, Colour.WINDOWS_BLUE.b);
            NCurses.init_color(NCurses.COLOR_PURPLE, Colour.WINDOWS_PURPLE.r, Colour.WINDOWS_PURPLE.g, Colour.WINDOWS_PURPLE.b);
            NCurses.init_color(NCurses.COLOR_TURQUOISE, Colour.WINDOWS_TURQUOISE.r, Colour.WINDOWS_TURQUOISE.g, Colour.WINDOWS_TURQUOISE.b);
            NCurses.init_color(NCurses.COLOR_LIGHT_GREY, Colour.WINDOWS_LIGHT_GREY.r, Colour.WINDOWS_LIGHT_GREY.g, Colour.WINDOWS_LIGHT_GREY.b);
            NCurses.init_color(NCurses.COLOR_DARK_GREY, Colour.WINDOWS_DARK_GREY.r, Colour.WINDOWS_DARK_GREY.g, Colour.WINDOWS_DARK_GREY.b);
            NCurses.init_color(NCurses.COLOR_PINK, Colour.WINDOWS_PINK.r, Colour.WINDOWS_PINK.g, Colour.WINDOWS_PINK.b);
            NCurses.init_color(NCurses.COLOR_MINT, Colour.WINDOWS_MINT.r, Colour.WINDOWS_MINT.g, Colour.WINDOWS_MINT.b);
            NCurses.init_color(NCurses.COLOR_BEIGE, Colour.WINDOWS_BEIGE.r, Colour.WINDOWS_BEIGE.g, Colour.WINDOWS_BEIGE.b);
            NCurses.init_color(NCurses.COLOR_CYAN, Colour.WINDOWS_CYAN.r, Colour.WINDOWS_CYAN.g, Colour.WINDOWS_CYAN.b);
            NCurses.init_color(NCurses.COLOR_MAGENTA, Colour.WINDOWS_MAGENTA.r, Colour.WINDOWS_MAGENTA.g, Colour.WINDOWS_MAGENTA.b);
            NCurses.init_color(NCurses.COLOR_TEAL, Colour.WINDOWS_TEAL.r, Colour.WINDOWS_TEAL.g, Colour.WINDOWS_TEAL.b);
            NCurses.init_color(NCurses.COLOR_WHITE, Colour.WINDOWS_WHITE.r, Colour.WINDOWS_WHITE.g, Colour.WINDOWS_WHITE.b);

            //Creating Color pairs
            //Because we are storing colours with background and front colour
            short colourPairIndex = 0;
            // The outer variable is passed as init_pair's foreground and the inner one as its
            // background, so pair n = a*16 + c draws foreground a over background c, for pairs
            // 0–255. RenderScreen depends on this layout.
            for (short back = 0; back < 16; back++) {
                for (short front = 0; front < 16; front++) {
                    NCurses.init_pair(colourPairIndex, back, front);
                    colourPairIndex++;
                }
            }
        }

        public static void RenderScreen(ConsoleUtil.ColouredChar[,] screen) {
            for (int x = 0; x < ConsoleUtil.screenWidth; x++) {
                for (int y = 0; y < ConsoleUtil.screenHeight; y++) {
                    // Example: a front of Windows RED (4) maps to COLOR_RED 1 and a back of
                    // Windows BLUE (1) maps to COLOR_BLUE 4, giving pair 1*16 + 4 = 20, which was
                    // set up with foreground 1 and background 4.
                    short frontColour = Colour.ConvertWindowsToLinux(screen[x, y].FrontColour);
                    short backColour = Colour.ConvertWindowsToLinux(screen[x, y].BackColour);
                    short linuxColourPair = (short)(frontColour * 16 + backColour);

                    NCurses.attrset((int)NCurses.COLOR_PAIR(linuxColourPair));
                    //Printing a space inverts the colours! because of course it did!
                    if (linuxColourPair == 0) {
                        // Pair 0 only occurs when both colours mapped to black; in that case the
                        // cell's character is dropped and a space is written.
                        NCurses.mvaddstr(y, x, Encoding.UTF8.GetBytes(" "));
                    }
                    else {
                        NCurses.mvaddstr(y, x, Encoding.UTF8.GetBytes(screen[x, y].Character.ToString()));
                    }
                }
            }

            //Redraw window every 1 second (Optionally)
            if (GameState.refreshLinuxTerminalOnDraw) {
                long millis = ProgramUtil.GetMillis();
                // redrawwin marks the whole window as stale so that the next refresh repaints
                // every cell, not only the changed ones. The timestamp limits this to once per
                // LINUX_WINDOW_UPDATE_TICK.
                if (millis >= lastWindowUpdate + Constant.LINUX_WINDOW_UPDATE_TICK) {
                    NCurses.redrawwin(screenPointer);
                    lastWindowUpdate = millis;
                }
            }

            NCurses.refresh();
        }

        public static void End() {
            NCurses.clear();
            // Pair 240 is 15*16 + 0, which is white foreground on black background under the pair
            // layout built in SetupConsole.
            NCurses.attrset((int)NCurses.COLOR_PAIR(240));
            NCurses.mvaddstr(ConsoleUtil.screenHeight - 1, 0, Encoding.UTF8.GetBytes("Cya soon ;)"));
            NCurses.refresh();
            NCurses.endwin();
        }
    }
}
