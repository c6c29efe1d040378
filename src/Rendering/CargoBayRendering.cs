
/*
 * Draws the cargo bay: a scene, a panel listing 32 inventory slots with an arrow at the selected
 * one, a preview of the selected item, and the menus. Each slot in GameState.inventory holds an
 * item id in column 0 and a count in column 1. The same empty-slot test decides the list text, the
 * preview and the beam-down option.
 */
namespace Startron
{
    class CargoBayRendering
    {
        public static void Draw()
        {
            DrawCargoBay();
            DrawUi();
        }

        private static void DrawCargoBay()
        {
            DrawUtil.DrawScene(Image.cargoBayScene);

            // The panel reaches height rows above midScreenY and height+4 below it; every row
            // position subtracts height, so changing it moves the whole layout together.
            var height = 16;

            DrawUtil.DrawBox(1, GameState.midScreenX - 40, GameState.midScreenY - height, GameState.midScreenX + 20, GameState.midScreenY + height + 4);

            DrawUtil.DrawBox(0, GameState.midScreenX - 39, GameState.midScreenY + 3 - height, GameState.midScreenX - 21, GameState.midScreenY + 11 - height);
              
            // A slot counts as filled only when its id is nonzero and its count is above zero;
            // otherwise the preview box shows the no-cargo text.
            if (GameState.inventory[GameState.cargoChoice, 0] != 0 && GameState.inventory[GameState.cargoChoice, 1] > 0)
                DrawUtil.DrawImage(Image.items[GameState.inventory[GameState.cargoChoice, 0]], GameState.midScreenX - 38, GameState.midScreenY + 4 - height);
            else
                DrawUtil.DrawCentreText(GameState.text.GetText("noCargo"), GameState.midScreenX - 30, GameState.midScreenY + 6 - height);

            DrawUtil.DrawText(GameState.text.GetText("cargoBay"), GameState.midScreenX - 39, GameState.midScreenY + 1 - height);


            // Slot i sits on row midScreenY+3+i−height, and the arrow below uses the same formula
            // with cargoChoice.
            for (int i = 0; i < 32; i++)
            {
                DrawUtil.DrawText("[", GameState.midScreenX - 18, GameState.midScreenY + 3 + i - height);
                DrawUtil.DrawText("]", GameState.midScreenX + 18, GameState.midScreenY + 3 + i - height);

                if (GameState.inventory[i, 0] != 0 && GameState.inventory[i, 1] > 0)
                    DrawUtil.DrawText(GameState.text.GetResourceName((byte)GameState.inventory[i, 0]) + " (x" + GameState.inventory[i, 1] + ")"
                        , GameState.midScreenX - 17, GameState.midScreenY + 3 + i - height);
            }

            DrawUtil.DrawText("→", GameState.midScreenX - 20, GameState.midScreenY + 3 + GameState.cargoChoice - height);
        }

        private static void DrawUi()
        {
            // The taller box and the beam-down text appear only on a body whose entity is a moon,
            // planet or rocks, and the text also needs the selected slot to be filled. The entity
            // is read without a null check, so inEntity must name an existing entity whenever
            // location is LOC_BODY.
            if (GameState.location == Constant.LOC_BODY)
            {
                var entity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];

                if (entity.type == Constant.ENT_MOON || entity.type == Constant.ENT_PLANET || entity.type == Constant.ENT_ROCKS)
                {
                    DrawUtil.DrawBox(6, 0, GameState.screenHeight - 7, 16, GameState.screenHeight);

                    if (GameState.inventory[GameState.cargoChoice, 0] != 0 && GameState.inventory[GameState.cargoChoice, 1] > 0)
                        DrawUtil.DrawText(GameState.text.GetText("beamDown"), 1, GameState.screenHeight - 6);
                }
                else
                    DrawUtil.DrawBox(6, 0, GameState.screenHeight - 5, 16, GameState.screenHeight);
            }
            else
                DrawUtil.DrawBox(6, 0, GameState.screenHeight - 5, 16, GameState.screenHeight);

            if (ProgramUtil.isWindows)
                DrawUtil.DrawText(GameState.text.GetText("music"), 1, GameState.screenHeight - 4, 'm');

            DrawUtil.DrawText(GameState.text.GetText("quit"), 1, GameState.screenHeight - 2, 'q');

            // The right menu has no cargo bay entry, so its row is left empty.
            DrawUtil.DrawBox(6, GameState.screenWidth - 16, GameState.screenHeight - 13, GameState.screenWidth, GameState.screenHeight);

            DrawUtil.DrawText(GameState.text.GetText("log"), GameState.screenWidth - 15, GameState.screenHeight - 12, '`');
            DrawUtil.DrawText(GameState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), GameState.screenWidth - 15, GameState.screenHeight - 10, 'r');
            DrawUtil.DrawText(GameState.text.GetText("bridge"), GameState.screenWidth - 15, GameState.screenHeight - 8, 'b');
            DrawUtil.DrawText(GameState.text.GetText("overview"), GameState.screenWidth - 15, GameState.screenHeight - 6, 'v');
            DrawUtil.DrawText(GameState.text.GetText("engineering"), GameState.screenWidth - 15, GameState.screenHeight - 2, 'e');

            if (GameState.GetLastTransmission() != null && !GameState.GetLastTransmission().seen)
                DrawUtil.DrawButton(GameState.flashTransmission
                    ? GameState.text.GetText("incomingTransmission")
                    : GameState.text.GetText("incomingTransmissionBlank")
                    , 1, GameState.midScreenX - 10, -1, 2);

            if (GameState.message != null)
                DrawUtil.DrawButton(GameState.message, 9, 18, GameState.screenHeight - 8);

            if (GameState.warning != null)
                DrawUtil.DrawButton(GameState.warning, 4, 18, GameState.screenHeight - 8);
        }
    }
}
