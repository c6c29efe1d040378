
/*
 * Draws the engineering screen: rows of addon slots, rows of damage codes with an arrow at
 * damageChoice, and the repair cost for the selected damage. The cost comes from the first
 * Constant.REPAIR_MENU template whose tile matches that damage code. Each needed amount is
 * compared against what GameState.inventory holds.
 */
namespace Startron
{
    class EngineeringRendering
    {
        public static void Draw()
        {
            DrawEngineering();
            DrawUi();
        }

        private static void DrawEngineering()
        {
            DrawUtil.DrawScene(Image.engineeringScene);
            DrawUtil.DrawBox(1, GameState.midScreenX - 20, GameState.midScreenY - 10, GameState.midScreenX + 20, GameState.midScreenY + 12);
            DrawUtil.DrawText(GameState.text.GetText("engineering"), GameState.midScreenX - 19, GameState.midScreenY - 9);

            DrawUtil.DrawText(GameState.text.GetText("addons"), GameState.midScreenX - 19, GameState.midScreenY - 7);

            // One row per addon slot, starting at midScreenY−5; codes 1 and 2 have their own text,
            // and any other value shows the empty-addon text.
            for (short i = 0; i < GameState.addons.Length; i++)
            {
                DrawUtil.DrawText("[", GameState.midScreenX - 19, GameState.midScreenY + i - 5);
                DrawUtil.DrawText("]", GameState.midScreenX + 18, GameState.midScreenY + i - 5);

                switch (GameState.addons[i])
                {
                    case 1:
                        DrawUtil.DrawText(GameState.text.GetText("grabberAddon"), GameState.midScreenX - 17, GameState.midScreenY + i - 5);
                        break;
                    case 2:
                        DrawUtil.DrawText(GameState.text.GetText("wormHoleAddon"), GameState.midScreenX - 17, GameState.midScreenY + i - 5);
                        break;
                    default:
                        DrawUtil.DrawText(GameState.text.GetText("noAddon"), GameState.midScreenX - 17, GameState.midScreenY + i - 5);
                        break;
                }
            }

            DrawUtil.DrawText(GameState.text.GetText("damage"), GameState.midScreenX - 19, GameState.midScreenY);

            // Damage rows start at midScreenY+2 and take their count from addons.Length while
            // reading damages[i], so damages must have at least as many entries as addons.
            for (short i = 0; i < GameState.addons.Length; i++)
            {
                DrawUtil.DrawText("[", GameState.midScreenX - 19, GameState.midScreenY + i + 2);
                DrawUtil.DrawText("]", GameState.midScreenX + 18, GameState.midScreenY + i + 2);

                // Codes 1 to 4 each name a damaged system; any other value shows the no-damage
                // text.
                switch (GameState.damages[i])
                {
                    case 1:
                        DrawUtil.DrawText(GameState.text.GetText("cosmosDriveDamage"), GameState.midScreenX - 17, GameState.midScreenY + i + 2);
                        break;
                    case 2:
                        DrawUtil.DrawText(GameState.text.GetText("systemDriveDamage"), GameState.midScreenX - 17, GameState.midScreenY + i + 2);
                        break;
                    case 3:
                        DrawUtil.DrawText(GameState.text.GetText("communicationsDamage"), GameState.midScreenX - 17, GameState.midScreenY + i + 2);
                        break;
                    case 4:
                        DrawUtil.DrawText(GameState.text.GetText("telepopperDamage"), GameState.midScreenX - 17, GameState.midScreenY + i + 2);
                        break;
                    default:
                        DrawUtil.DrawText(GameState.text.GetText("noDamage"), GameState.midScreenX - 17, GameState.midScreenY + i + 2);
                        break;
                }
            }

            // The arrow uses the same +2 row offset as the damage rows, so it lines up with entry
            // damageChoice.
            DrawUtil.DrawText("→", GameState.midScreenX - 20, GameState.midScreenY + GameState.damageChoice + 2);

            // Takes the first template whose tile equals the selected damage code. With no match,
            // repairChoice stays null and no cost section is drawn.
            BuildTemplate repairChoice = null;
            foreach (var repair in Constant.REPAIR_MENU)
            {
                if (repair.tile == GameState.damages[GameState.damageChoice])
                {
                    repairChoice = repair;
                    break;
                }
            }

            if (repairChoice != null)
            {
                DrawUtil.DrawText(GameState.text.GetText("repairCost"), GameState.midScreenX - 19, GameState.midScreenY + 7);

                // Column 0 of resources is the resource id and column 1 the amount required.
                // Holding 3 of a resource that needs 5 shows "name (3/5)".
                for (int i = 0; i < repairChoice.resources.GetLength(0); i++)
                    DrawUtil.DrawText(GameState.text.GetResourceName(repairChoice.resources[i, 0]) + " (" +
                        InventoryUtil.GetAmount(GameState.inventory, repairChoice.resources[i, 0]) + "/" +
                        repairChoice.resources[i, 1] + ")", GameState.midScreenX - 19, GameState.midScreenY + 8 + i);
            }
        }
        private static void DrawUi()
        {
            // The left box adds repair on 'e'; the right menu leaves the engineering row empty.
            DrawUtil.DrawBox(6, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);

            DrawUtil.DrawText(GameState.text.GetText("repair"), 1, GameState.screenHeight - 6, 'e');

            if (ProgramUtil.isWindows)
                DrawUtil.DrawText(GameState.text.GetText("music"), 1, GameState.screenHeight - 4, 'm');

            DrawUtil.DrawText(GameState.text.GetText("quit"), 1, GameState.screenHeight - 2, 'q');

            DrawUtil.DrawBox(6, GameState.screenWidth - 16, GameState.screenHeight - 13, GameState.screenWidth, GameState.screenHeight);

            DrawUtil.DrawText(GameState.text.GetText("log"), GameState.screenWidth - 15, GameState.screenHeight - 12, '`');
            DrawUtil.DrawText(GameState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), GameState.screenWidth - 15, GameState.screenHeight - 10, 'r');
            DrawUtil.DrawText(GameState.text.GetText("bridge"), GameState.screenWidth - 15, GameState.screenHeight - 8, 'b');
            DrawUtil.DrawText(GameState.text.GetText("overview"), GameState.screenWidth - 15, GameState.screenHeight - 6, 'v');
            DrawUtil.DrawText(GameState.text.GetText("cargoBay"), GameState.screenWidth - 15, GameState.screenHeight - 4, 'c');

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
