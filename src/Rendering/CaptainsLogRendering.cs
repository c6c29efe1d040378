/*
 * Draws the captain's log panel: a box, its title and 16 text lines from row 13. The line being
 * edited shows GameState.typedString in place of its stored captainsLog entry.
 */
namespace Startron
{
    class CaptainsLogRendering
    {
        public static void Draw()
        {
            DrawUtil.DrawBox(8, 1, 10, 51, 30);
            DrawUtil.DrawText(GameState.text.GetText("captainsLog"), 2, 11);
            
            for (int i = 0; i < 16; i++)
            {
                if (i == GameState.captainsLogLine)
                {
                    DrawUtil.DrawText(GameState.typedString, 2, 13 + i);
                }
                else
                {
                    DrawUtil.DrawText(GameState.captainsLog[i], 2, 13 + i);
                }
            }

            // The cursor blinks with flash and sits just past the typed text, at column 2 +
            // typedString.Length on the edited line.
            if (GameState.flash)
            {
                DrawUtil.DrawCharacter(15, '▌', 2 + GameState.typedString.Length, 13 + GameState.captainsLogLine);
            }
        }
    }
}
