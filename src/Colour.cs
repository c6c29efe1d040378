/*
 * Holds the game's sixteen colour codes, which follow the Windows console attribute numbering in
 * the table below, and a 0–1000 RGB triple for each colour. On Windows the codes go straight into
 * console attributes. On Linux, ConvertWindowsToLinux turns each code into an NCurses colour slot,
 * and LinuxConsole loads the RGB triples into those slots at startup so both platforms show the
 * same palette. Codes, triples, switch cases and NCurses slots are linked only by name, so adding
 * a colour means changing all four together.
 */
namespace Startron {
    class Colour {
        /*
         * Windows CMD Colours
         * 0=Black       8=Gray
         * 1=Blue        9=Light Blue
         * 2=Green       A=Light Green
         * 3=Aqua        B=Light Aqua
         * 4=Red         C=Light Red
         * 5=Purple      D=Light Purple
         * 6=Yellow      E=Light Yellow
         * 7=White       F=Bright White
         */

        /*
         * Linux NCurses Colours
         * As defined in NCurses.cs
         */

        public struct WindowsColour {
            /// <summary>
            /// Components are on NCurses' 0–1000 scale, since LinuxConsole passes them unchanged to
            /// init_color; short matches that call's parameter type.
            /// </summary>
            public short r;
            public short g;
            public short b;

            public WindowsColour(short r, short g, short b) {
                this.r = r;
                this.g = g;
                this.b = b;
            }
        }

        /// <summary>
        /// Each triple is loaded into the NCurses slot of the same name, for example WINDOWS_RED
        /// (773, 59, 122) goes into COLOR_RED. These numbers are intensities, not the colour codes
        /// below.
        /// </summary>
        public static readonly WindowsColour WINDOWS_BLACK = new WindowsColour(0, 0, 0);
        public static readonly WindowsColour WINDOWS_RED = new WindowsColour(773, 59, 122);
        public static readonly WindowsColour WINDOWS_GREEN = new WindowsColour(75, 631, 55);
        public static readonly WindowsColour WINDOWS_GOLD = new WindowsColour(757, 612, 000);
        public static readonly WindowsColour WINDOWS_BLUE = new WindowsColour(000, 216, 855);
        public static readonly WindowsColour WINDOWS_PURPLE = new WindowsColour(533, 090, 596);
        public static readonly WindowsColour WINDOWS_TURQUOISE = new WindowsColour(227, 588, 867);
        public static readonly WindowsColour WINDOWS_LIGHT_GREY = new WindowsColour(800, 800, 800);
        public static readonly WindowsColour WINDOWS_DARK_GREY = new WindowsColour(463, 463, 463);
        public static readonly WindowsColour WINDOWS_PINK = new WindowsColour(906, 282, 337);
        public static readonly WindowsColour WINDOWS_MINT = new WindowsColour(086, 776, 047);
        public static readonly WindowsColour WINDOWS_BEIGE = new WindowsColour(976, 945, 647);
        public static readonly WindowsColour WINDOWS_CYAN = new WindowsColour(231, 471, 1000);
        public static readonly WindowsColour WINDOWS_MAGENTA = new WindowsColour(706, 000, 620);
        public static readonly WindowsColour WINDOWS_TEAL = new WindowsColour(380, 839, 839);
        public static readonly WindowsColour WINDOWS_WHITE = new WindowsColour(949, 949, 949);

        /// <summary>
        /// Values 0x0 to 0xF fit in four bits. WindowsConsole uses one code as the foreground
        /// nibble and shifts the other left by four for the background, so any value above 0xF
        /// would spill into the other field.
        /// </summary>
        public const short BLACK = 0x0000;
        public const short BLUE = 0x0001;
        public const short GREEN = 0x0002;
        public const short TURQUOISE = 0x0003;
        public const short RED = 0x0004;
        public const short PURPLE = 0x0005;
        public const short GOLD = 0x0006;
        public const short LIGHT_GREY = 0x0007;
        public const short DARK_GREY = 0x0008;
        public const short CYAN = 0x0009;
        public const short MINT = 0x000A;
        public const short TEAL = 0x000B;
        public const short PINK = 0x000C;
        public const short MAGENTA = 0x000D;
        public const short BEIGE = 0x000E;
        public const short WHITE = 0x000F;

        //Converts Windows Colours to their Linux NCurses equivilents
        public static short ConvertWindowsToLinux(short colour) {
            // Each code maps to the NCurses slot with the matching name, which usually has a
            // different number: RED is 4 here but COLOR_RED is 1, and BLUE is 1 but COLOR_BLUE is
            // 4. BLACK and every unmatched value, including negatives and codes above 15, fall to
            // the default and return COLOR_BLACK.
            switch (colour) {
                case Colour.RED:
                    return NCurses.COLOR_RED;
                case Colour.GREEN:
                    return NCurses.COLOR_GREEN;
                case Colour.GOLD:
                    return NCurses.COLOR_GOLD;
                case Colour.BLUE:
                    return NCurses.COLOR_BLUE;
                case Colour.PURPLE:
                    return NCurses.COLOR_PURPLE;
                case Colour.TURQUOISE:
                    return NCurses.COLOR_TURQUOISE;
                case Colour.LIGHT_GREY:
                    return NCurses.COLOR_LIGHT_GREY;
                case Colour.DARK_GREY:
                    return NCurses.COLOR_DARK_GREY;
                case Colour.PINK:
                    return NCurses.COLOR_PINK;
                case Colour.MINT:
                    return NCurses.COLOR_MINT;
                case Colour.BEIGE:
                    return NCurses.COLOR_BEIGE;
                case Colour.CYAN:
                    return NCurses.COLOR_CYAN;
                case Colour.MAGENTA:
                    return NCurses.COLOR_MAGENTA;
                case Colour.TEAL:
                    return NCurses.COLOR_TEAL;
                case Colour.WHITE:
                    return NCurses.COLOR_WHITE;
                default:
                    return NCurses.COLOR_BLACK;
            }
        }
    }
}
