/*
 * Holds the shared screen size and the screen cell type, which pairs a character with a front and
 * a back colour.
 */
namespace Startron {
    class ConsoleUtil {
        public static short screenWidth;
        public static short screenHeight;

        public struct ColouredChar {
            public char Character;
            public short FrontColour;
            public short BackColour;
        }
    }
}
