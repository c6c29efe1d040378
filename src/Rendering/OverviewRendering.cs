
/*
 * Draws only the overlays of the overview screen: the right-hand menu plus the transmission,
 * message and warning notices. It draws no scene or left-hand box.
 */
namespace Startron
{
    class OverviewRendering
    {
        public static void Draw()
        {
            DrawUi();
        }

        private static void DrawUi()
        { 
            // The overview row (screenHeight−6) is left empty, because this screen is the current
            // one.
            DrawUtil.DrawBox(6, GameState.screenWidth - 16, GameState.screenHeight - 13, GameState.screenWidth, GameState.screenHeight);

            DrawUtil.DrawText(GameState.text.GetText("log"), GameState.screenWidth - 15, GameState.screenHeight - 12, '`');
            DrawUtil.DrawText(GameState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), GameState.screenWidth - 15, GameState.screenHeight - 10, 'r');
            DrawUtil.DrawText(GameState.text.GetText("bridge"), GameState.screenWidth - 15, GameState.screenHeight - 8, 'b');
            DrawUtil.DrawText(GameState.text.GetText("cargoBay"), GameState.screenWidth - 15, GameState.screenHeight - 4, 'c');
            DrawUtil.DrawText(GameState.text.GetText("engineering"), GameState.screenWidth - 15, GameState.screenHeight - 2, 'e');

            if (GameState.GetLastTransmission() != null && !GameState.GetLastTransmission().seen)
                DrawUtil.DrawButton(GameState.flashTransmission
                    ? GameState.text.GetText("incomingTransmission")
                    : GameState.text.GetText("incomingTransmissionBlank")
                    , 1, GameState.midScreenX - 10, -1, 2);

            if (GameState.message != null)
                DrawUtil.DrawButton(GameState.message, 9, 18, GameState.screenHeight - 8);

            // Drawn after the message at the same spot, so a warning covers a message.
            if (GameState.warning != null)
                DrawUtil.DrawButton(GameState.warning, 4, 18, GameState.screenHeight - 8);
        }
    }
}
