/*
 * Draws the transmissions panel from shared GameState: a framed box and title, then either a "no
 * transmissions" message or the transmission at the viewed index, with its character frame,
 * multiline text, page counter and scroll hint. While communications are damaged, static replaces
 * the character frame.
 */
namespace Startron
{
    class TransmissionsRendering
    {
        public static void Draw()
        {
            int x = Constant.TRANSMISSIONS_X;
            int y = Constant.TRANSMISSIONS_Y;

            DrawUtil.DrawBox(8, x, y, x + Constant.TRANSMISSIONS_LINE_LENGTH, y + 18);
            DrawUtil.DrawText(GameState.text.GetText("transmissions"), x + 1, y + 1);

            if (GameState.GetLastTransmission() == null)
            {
                DrawUtil.DrawText(GameState.text.GetText("noTransmissions"), x + 1, y + 3);
                return;
            }

            // Assumes viewingTransmission is a valid index into transmissions.
            var transmission = GameState.transmissions[GameState.viewingTransmission];

            if (AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_COMMUNICATIONS))
            {
                // GameState.flash picks between two static frames, so toggling it animates the
                // static.
                DrawUtil.DrawCharacterFrame(GameState.flash ? Constant.STATIC_LEFT : Constant.STATIC_RIGHT, x + 2, y + 3);
            }
            else
            {
                DrawUtil.DrawCharacterFrame(transmission.frame, x + 2, y + 3);
            }

            DrawUtil.DrawMultilineText(transmission.text, x + 10, y + 3);

            // The page is shown one-based: index 0 of 3 transmissions reads as page 1 of 3.
            DrawUtil.DrawText(GameState.text.GetText("page") + (GameState.viewingTransmission + 1) + GameState.text.GetText("of") + GameState.transmissions.Count, x + 1, y + 15);
            DrawUtil.DrawText(GameState.text.GetText("scrollTransmissions"), x + 1, y + 16);
        }
    }
}
