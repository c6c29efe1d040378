/*
 * Draws the ready room with the same layers as the bridge: a wrapping star field and the central
 * body behind a scene, then the menus. On top of the scene it shows sixteen shelf slots for
 * collectibles. The slot in GameState.lookingAtCollectible gets a marker that appears when flash
 * is set, and it gets a name label when it is owned.
 */
using System;


namespace Startron
{
    class ReadyroomRendering
    {
        /// <summary>
        /// This class's own field, built on its first use at 2 × screenWidth by screenHeight, so
        /// the screen size must be set before then.
        /// </summary>
        private static readonly byte[,] stars = InitialisationUtil.GenerateStarField(GameState.screenWidth * 2, GameState.screenHeight);

        public static void Draw()
        {
            DrawStars();
            DrawCentre();
            DrawReadyroom();
            DrawUi();
        }

        private static void DrawStars()
        {
            // Same wrapping as on the bridge: a quarter of bodyPosY vertically, the angle spread
            // over 2 × screenWidth sideways, and flipSide moving by half the field.
            var starY = GameState.bodyPosY / 4;

            int entityAngleOffset = 0;
            if (GameState.inEntity > -1)
            {
                var entity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
                if (entity != null)
                    entityAngleOffset = (int)((entity.angle / 360.0f) * GameState.screenWidth * 2.0f);
            }

            for (short x = 0; x < GameState.screenWidth * 2; x++)
            {
                for (short y = 0; y < GameState.screenHeight; y++)
                {
                    if (stars[x,y] > 0)
                    {
                        var starX = x + GameState.bodyPosX - entityAngleOffset - (GameState.flipSide ?  GameState.screenWidth : 0);
                        
                        var drawX = starX;
                        var drawY = y - starY;

                        while (drawX < 0)
                            drawX += GameState.screenWidth * 2;

                        while (drawX >= GameState.screenWidth * 2)
                            drawX -= GameState.screenWidth * 2;

                        while (drawY < 0)
                            drawY += GameState.screenHeight;

                        while (drawY >= GameState.screenHeight)
                            drawY -= GameState.screenHeight;

                        var brightness = stars[x, y];

                        DrawUtil.DrawCharacter((short)(brightness == 1 ? 15 : (brightness == 2 ? 7 : 8)), 0, '.', drawX, drawY);
                    }
                }
            }
        }

        private static void DrawCentre()
        {
            // Uses the 4 × screenWidth cycle with 90 added to the angle, the same computation as
            // the bridge, so the body sits in the same place on both screens.
            int angleOffset = 0;
            if (GameState.inEntity > -1)
            {
                var entity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
                if (entity != null)
                    angleOffset = (int)(((entity.angle + 90) / 360.0f) * GameState.screenWidth * 4.0f);
            }

            var centreX = GameState.screenWidth + GameState.bodyPosX - (int)angleOffset - (GameState.flipSide ? GameState.screenWidth * 2 : 0);
            var centreY = (int)(GameState.halfMidScreenY - GameState.bodyPosY * 1.25f);

            while (centreX < 0)
                centreX += GameState.screenWidth * 4;

            while (centreX >= GameState.screenWidth * 4)
                centreX -= GameState.screenWidth * 4;

            DrawUtil.DrawCentre(GameState.systems[GameState.inSystem].type, centreX - GameState.halfMidScreenX, centreY);
        }

        private static void DrawReadyroom()
        {
            DrawUtil.DrawScene(Image.readyroomScene);

            // Slot i holds collectible id i+240, so ids run 240..255. Slots 8–15 sit on row 10 and
            // slots 0–7 on row 19, spaced 10 columns apart from column 40; slot 10 draws at column
            // 60, row 10.
            for (byte i = 0; i < 16; i++)
            { 
                // The marker is one row above the slot and 5 columns to its right. It shows for
                // the looked-at slot whenever flash is set, even if that slot is empty.
                if (GameState.lookingAtCollectible == i && GameState.flash)
                {
                    if (i >= 8)
                        DrawUtil.DrawCharacter(1, '▼', 45 + ((i - 8) * 10), 9);
                    else
                        DrawUtil.DrawCharacter(1, '▼', 45 + (i * 10), 18);
                }

                if (AttributeUtil.Contains(GameState.collectibles, (byte)(i + 240)))
                {
                    if (i >= 8)
                        DrawUtil.DrawImage(Image.items[i + 240], 40 + ((i - 8) * 10), 10);
                    else
                        DrawUtil.DrawImage(Image.items[i + 240], 40 + (i * 10), 19);

                    // The name label appears only for an owned collectible that is being looked
                    // at.
                    if (GameState.lookingAtCollectible == i)
                        DrawUtil.DrawButton(GameState.text.GetTileName((byte)(i + 240)), 1, 40, 4);
                }
            }        
        }

        private static void DrawUi()
        {
            DrawUtil.DrawBox(6, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);

            if(ProgramUtil.isWindows)
                DrawUtil.DrawText(GameState.text.GetText("music"), 1, GameState.screenHeight - 4, 'm');

            DrawUtil.DrawText(GameState.text.GetText("quit"), 1, GameState.screenHeight - 2, 'q');

            DrawUtil.DrawBox(6, GameState.screenWidth - 16, GameState.screenHeight - 13, GameState.screenWidth, GameState.screenHeight);

            DrawUtil.DrawText(GameState.text.GetText("log"), GameState.screenWidth - 15, GameState.screenHeight - 12, '`');
            DrawUtil.DrawText(GameState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), GameState.screenWidth - 15, GameState.screenHeight - 10, 'r');
            DrawUtil.DrawText(GameState.text.GetText("bridge"), GameState.screenWidth - 15, GameState.screenHeight - 8, 'b');
            DrawUtil.DrawText(GameState.text.GetText("overview"), GameState.screenWidth - 15, GameState.screenHeight - 6, 'v');
            DrawUtil.DrawText(GameState.text.GetText("cargoBay"), GameState.screenWidth - 15, GameState.screenHeight - 4, 'c');
            DrawUtil.DrawText(GameState.text.GetText("engineering"), GameState.screenWidth - 15, GameState.screenHeight - 2, 'e');

            // An extra box next to the left one holds the shelf-selection hint; the right menu has
            // no ready room entry.
            DrawUtil.DrawBox(1, 18, GameState.screenHeight - 3, 34, GameState.screenHeight);
            DrawUtil.DrawText(GameState.text.GetText("shelfSelect"), 19, GameState.screenHeight - 2);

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
