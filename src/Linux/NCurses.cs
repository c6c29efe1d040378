/*
 * Declares the NCurses calls and constants that LinuxConsole uses, loaded from the wide-character
 * library libncursesw.so.5. The COLOR_ constants are the sixteen colour slots that LinuxConsole
 * recolours and that Colour.ConvertWindowsToLinux targets. COLOR_PAIR rebuilds the NCurses macro
 * of the same name in C#, so that a pair number can be turned into an attribute value for attrset.
 */
using System;
using System.Runtime.InteropServices;

namespace Startron {
    public static class NCurses {

        // NCurses constants
        public const int ERROR_KEY = -1;
        /// <summary>
        /// The curs_set visibility value that hides the cursor.
        /// </summary>
        public const int INVISIBLE_CURSOR = 0;

        /// <summary>
        /// Colour-pair numbers sit eight bits up in an attribute word, above the character bits;
        /// NCURSES_BITS adds this shift.
        /// </summary>
        internal const short NCURSES_ATTR_SHIFT = 8;

        // Imports from NCurses Library
        [DllImport("libncursesw.so.5", EntryPoint = "initscr")]       // Ncurses
        internal static extern IntPtr initscr();

        [DllImport("libncursesw.so.5", EntryPoint = "keypad")]       // Ncurses
        internal static extern int keypad(IntPtr window, bool bf);

        /// <summary>
        /// With bf true, a key read on this window returns at once, with ERROR_KEY's value -1, when
        /// no key is waiting.
        /// </summary>
        [DllImport("libncursesw.so.5", EntryPoint = "nodelay")]       // Ncurses
        internal static extern int nodelay(IntPtr window, bool bf);

        [DllImport("libncursesw.so.5", EntryPoint = "newwin")]        // Ncurses
        internal static extern IntPtr newwin(int nlines, int ncols, int begin_y, int begin_x);
        
        /// <summary>
        /// Marks every line of the window as damaged so that the next refresh repaints all of it.
        /// </summary>
        [DllImport("libncursesw.so.5", EntryPoint = "redrawwin")]  // Ncurses
        internal static extern void redrawwin(IntPtr window);

        [DllImport("libncursesw.so.5", EntryPoint = "resizeterm")]  // Ncurses
        internal static extern int resizeterm(int lines, int columns);

        [DllImport("libncursesw.so.5", EntryPoint = "cbreak")]       // Ncurses
        internal static extern int cbreak();

        [DllImport("libncursesw.so.5", EntryPoint = "timeout")]       // Ncurses
        internal static extern void timeout(int delay);

        [DllImport("libncursesw.so.5", EntryPoint = "noecho")]       // Ncurses
        internal static extern int noecho();

        [DllImport("libncursesw.so.5", EntryPoint = "nonl")]       // Ncurses
        internal static extern int nonl();

        [DllImport("libncursesw.so.5", EntryPoint = "intrflush")]       // Ncurses
        internal static extern int intrflush(IntPtr window, bool bf);

        [DllImport("libncursesw.so.5", EntryPoint = "refresh")]       // Ncurses
        internal static extern void refresh();

        [DllImport("libncursesw.so.5", EntryPoint = "wrefresh")]  // Ncurses
        internal static extern void wrefresh(IntPtr win);

        [DllImport("libncursesw.so.5", EntryPoint = "clear")]       // Ncurses
        internal static extern void clear();

        [DllImport("libncursesw.so.5", EntryPoint = "getch")]       // Ncurses
        internal static extern int getch();

        [DllImport("libncursesw.so.5", EntryPoint = "curs_set")]       // Ncurses
        internal static extern int curs_set(int cursorVisibility);

        [DllImport("libncursesw.so.5", EntryPoint = "endwin")]       // Ncurses
        internal static extern void endwin();

        [DllImport("libncursesw.so.5", EntryPoint = "start_color")]       // Ncurses
        internal static extern int start_color();

        
        
        /// <summary>
        /// Redefines the RGB of one colour slot and only works after start_color; LinuxConsole
        /// calls it once for each of the sixteen slots.
        /// </summary>
        [DllImport("libncursesw.so.5", EntryPoint = "init_color")]       // Ncurses
        internal static extern int init_color(short color, short r, short g, short b);

        // NCurses colour components range from 0 (no colour) to 1000 (max colour)
        // Colour
        internal const short COLOR_BLACK = 0;
        internal const short COLOR_RED = 1;
        internal const short COLOR_GREEN = 2;
        internal const short COLOR_GOLD = 3;
        internal const short COLOR_BLUE = 4;
        internal const short COLOR_PURPLE = 5;
        internal const short COLOR_TURQUOISE = 6;
        internal const short COLOR_LIGHT_GREY = 7;
        internal const short COLOR_DARK_GREY = 8;
        internal const short COLOR_PINK = 9;
        internal const short COLOR_MINT = 10;
        internal const short COLOR_BEIGE = 11;
        internal const short COLOR_CYAN = 12;
        internal const short COLOR_MAGENTA = 13;
        internal const short COLOR_TEAL = 14;
        internal const short COLOR_WHITE = 15;


        /// <summary>
        /// Pair i draws text in foregroundColor over backgroundColor, where both are slot numbers
        /// such as COLOR_RED.
        /// </summary>
        [DllImport("libncursesw.so.5", EntryPoint = "init_pair")]       // Ncurses
        internal static extern int init_pair(short i, short foregroundColor, short backgroundColor);

        [DllImport("libncursesw.so.5", EntryPoint = "addstr")]       // Ncurses
        internal static extern int addstr(string str);

        [DllImport("libncursesw.so.5", EntryPoint = "waddch")]        // Ncurses
        internal static extern int waddch(IntPtr window, char ch);

        /// <summary>
        /// Takes the row, then the column, and takes the text as a byte array so that callers can
        /// pass UTF-8 encoded bytes straight through.
        /// </summary>
        [DllImport("libncursesw.so.5", EntryPoint = "mvaddstr")]       // Ncurses
        internal static extern int mvaddstr(int y, int x, byte[] str);

        /// <summary>
        /// Replaces the current attributes, so a value from COLOR_PAIR selects that pair for every
        /// later write.
        /// </summary>
        [DllImport("libncursesw.so.5", EntryPoint = "attrset")]
        internal static extern int attrset(int attrs);

        /// <summary>
        /// Shifts mask left by shift plus NCURSES_ATTR_SHIFT; for example, mask 1 with shift 0
        /// gives 1 &lt;&lt; 8 = 256.
        /// </summary>
        internal static ulong NCURSES_BITS(ulong mask, short shift) {
            return mask << (shift + NCURSES_ATTR_SHIFT);
        }

        /// <summary>
        /// Pair n becomes n &lt;&lt; 8, so pair 240 gives 61440 and the highest pair, 255, gives
        /// 65280, both of which fit in the int that attrset takes.
        /// </summary>
        internal static ulong COLOR_PAIR(short n) {
            return NCURSES_BITS((ulong)n, 0);
        }
    }
}
