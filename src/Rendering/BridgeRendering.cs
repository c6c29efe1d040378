/*
 * Draws the bridge screen in back-to-front order: a wrapping star field, the system's central
 * body, the bridge scene with two idle crew figures and a status panel, then the menu and notice
 * overlays. All data is read from GameState. The only state kept here is the star field, built
 * once, plus the two current crew frames and the time of the last crew update, which together pace
 * the crew animation.
 */
using System;


namespace Startron
{
    class BridgeRendering
    {
        /// <summary>
        /// Built once when the type initialises, at 2 × screenWidth by screenHeight, so GameState's
        /// screen size must be set before this class is first used; a later size change does not
        /// resize it, and DrawStars loops over these same bounds.
        /// </summary>
        private static readonly byte[,] stars = InitialisationUtil.GenerateStarField(GameState.screenWidth * 2, GameState.screenHeight);
        private static readonly Random random;
        /// <summary>
        /// Frames now shown for the two crew figures; seeded in the static constructor and rerolled
        /// by DrawBridge.
        /// </summary>
        private static byte crew0, crew1;
        /// <summary>
        /// Starts at zero, so the first DrawBridge call runs a reroll check as soon as GetMillis
        /// reports 500 or more.
        /// </summary>
        private static long lastMovementTime;

        /// <summary>
        /// Seeds the opening frames so the crew are visible before the first timed reroll; the
        /// field initialisers above, including the star field, run before this body.
        /// </summary>
        static BridgeRendering()
        {
            random = new Random();
            crew0 = GameUtil.GetRandomFrame(GameState.crew[0, 0]);
            crew1 = GameUtil.GetRandomFrame(GameState.crew[1, 0]);
        }

        /// <summary>
        /// Later steps are drawn after earlier ones, so the bridge scene lands over the stars and
        /// centre, and the UI lands over everything.
        /// </summary>
        public static void Draw()
        {
            DrawStars();
            DrawCentre();
            DrawBridge();
            DrawUi();
        }

        private static void DrawStars()
        {
            // The field scrolls vertically by a quarter of bodyPosY, while DrawCentre moves the
            // central body by 1.25 × bodyPosY.
            var starY = GameState.bodyPosY / 4;

            // Inside an entity, its angle turns the field sideways: 360 maps to the full field
            // width of 2 × screenWidth, so with screenWidth 80 an angle of 90 gives an offset of
            // 40 columns.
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
                    if (stars[x, y] > 0)
                    {
                        // flipSide shifts by screenWidth, half the field width, which brings the
                        // opposite half of the wrapped field into place.
                        var starX = x + GameState.bodyPosX - entityAngleOffset - (GameState.flipSide ? GameState.screenWidth : 0);

                        var drawX = starX;
                        var drawY = y - starY;

                        // Wraps into 0..2×screenWidth−1 and 0..screenHeight−1. With screenWidth
                        // 80, x 10, bodyPosX 0 and offset 40, starX is −30 and wraps to 130.
                        while (drawX < 0)
                            drawX += GameState.screenWidth * 2;

                        while (drawX >= GameState.screenWidth * 2)
                            drawX -= GameState.screenWidth * 2;

                        while (drawY < 0)
                            drawY += GameState.screenHeight;

                        while (drawY >= GameState.screenHeight)
                            drawY -= GameState.screenHeight;

                        var brightness = stars[x, y];

                        // Star value 1 passes 15, value 2 passes 7, and any other nonzero value
                        // passes 8 as the first DrawCharacter argument.
                        DrawUtil.DrawCharacter((short)(brightness == 1 ? 15 : (brightness == 2 ? 7 : 8)), 0, '.', drawX, drawY);
                    }
                }
            }
        }

        private static void DrawCentre()
        {
            // The centre cycles over 4 × screenWidth, twice the star field, and adds 90 to the
            // angle. With screenWidth 80 and angle 0 the offset is (90/360) × 320 = 80, which
            // cancels the screenWidth term, so centreX equals bodyPosX before wrapping.
            int angleOffset = 0;
            if (GameState.inEntity > -1)
            {
                var entity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
                if (entity != null)
                    angleOffset = (int)(((entity.angle + 90) / 360.0f) * GameState.screenWidth * 4.0f);
            }

            // flipSide subtracts 2 × screenWidth, half of this wider cycle, the same half-turn the
            // stars use.
            var centreX = GameState.screenWidth + GameState.bodyPosX - angleOffset - (GameState.flipSide ? GameState.screenWidth * 2 : 0);
            var centreY = (int)(GameState.halfMidScreenY - GameState.bodyPosY * 1.25f);

            while (centreX < 0)
                centreX += GameState.screenWidth * 4;

            while (centreX >= GameState.screenWidth * 4)
                centreX -= GameState.screenWidth * 4;

            DrawUtil.DrawCentre(GameState.systems[GameState.inSystem].type, centreX - GameState.halfMidScreenX, centreY);
        }

        private static void DrawBridge()
        {
            var time = ProgramUtil.GetMillis();

            // Once 500 ms have passed, each crew figure has its own 1-in-10 chance of a new frame.
            // The timestamp resets whether or not either frame changed, so checks run at most
            // about twice a second.
            if (time >= lastMovementTime + 500)
            {
                if (random.Next(10) == 0)
                    crew0 = GameUtil.GetRandomFrame(GameState.crew[0, 0]);

                if (random.Next(10) == 0)
                    crew1 = GameUtil.GetRandomFrame(GameState.crew[1, 0]);

                lastMovementTime = time;
            }

            DrawUtil.DrawScene(Image.bridgeScene);

            DrawUtil.DrawCharacterFrame(crew0, 9, 45);
            DrawUtil.DrawCharacterFrame(crew1, 103, 40);

            // The panel spans midScreenX ±30 and rows midScreenY+5..+25. Its left half lists the
            // crew and its right half the location details, split by the vertical line drawn at
            // the end.
            DrawUtil.DrawBox(6, GameState.midScreenX - 30, GameState.midScreenY + 5, GameState.midScreenX + 30, GameState.midScreenY + 25);

            DrawUtil.DrawText(GameState.text.GetText("bridge"), GameState.midScreenX - 29, GameState.midScreenY + 6);

            DrawUtil.DrawText(GameState.text.GetText("crew"), GameState.midScreenX - 27, GameState.midScreenY + 8);

            // Lists twelve crew rows and passes both columns of each row to GetCrewName, so
            // GameState.crew needs at least 12 rows.
            for (byte i = 0; i < 12; i++)
                DrawUtil.DrawText(GameUtil.GetCrewName(GameState.crew[i, 0], GameState.crew[i, 1]), GameState.midScreenX - 26, GameState.midScreenY + 9 + i);


            var system = GameState.systems[GameState.inSystem];

            DrawUtil.DrawText(GameState.text.GetText("inSystem"), GameState.midScreenX + 2, GameState.midScreenY + 8);
            DrawUtil.DrawText(" " + system.name, GameState.midScreenX + 2, GameState.midScreenY + 9);

            // Type 1 and any value not listed both show the red sun text; types 2 to 10 each have
            // their own text key.
            switch(system.type)
            {
                case 1:
                default:
                    DrawUtil.DrawText(" " + GameState.text.GetText("redSunType"), GameState.midScreenX + 2, GameState.midScreenY + 10);
                    break;
                case 2:
                    DrawUtil.DrawText(" " + GameState.text.GetText("yellowSunType"), GameState.midScreenX + 2, GameState.midScreenY + 10);
                    break;
                case 3:
                    DrawUtil.DrawText(" " + GameState.text.GetText("blueSunType"), GameState.midScreenX + 2, GameState.midScreenY + 10);
                    break;
                case 4:
                    DrawUtil.DrawText(" " + GameState.text.GetText("whiteSunType"), GameState.midScreenX + 2, GameState.midScreenY + 10);
                    break;
                case 5:
                    DrawUtil.DrawText(" " + GameState.text.GetText("brownSunType"), GameState.midScreenX + 2, GameState.midScreenY + 10);
                    break;
                case 6:
                    DrawUtil.DrawText(" " + GameState.text.GetText("binaryType"), GameState.midScreenX + 2, GameState.midScreenY + 10);
                    break;
                case 7:
                    DrawUtil.DrawText(" " + GameState.text.GetText("neutronType"), GameState.midScreenX + 2, GameState.midScreenY + 10);
                    break;
                case 8:
                    DrawUtil.DrawText(" " + GameState.text.GetText("nebulaType"), GameState.midScreenX + 2, GameState.midScreenY + 10);
                    break;
                case 9:
                    DrawUtil.DrawText(" " + GameState.text.GetText("blackHoleType"), GameState.midScreenX + 2, GameState.midScreenY + 10);
                    break;
                case 10:
                    DrawUtil.DrawText(" " + GameState.text.GetText("wormHoleType"), GameState.midScreenX + 2, GameState.midScreenY + 10);
                    break;
            }

            DrawUtil.DrawText(GameState.text.GetText("targetEntity"), GameState.midScreenX + 2, GameState.midScreenY + 11);
            // A name is shown only for an index above −1 whose entry is not null; otherwise only
            // the heading is drawn.
            if (GameState.targetEntity > -1)
            {
                var entity = system.entities[GameState.targetEntity];
                if (entity != null)
                    DrawUtil.DrawText(" " + entity.name, GameState.midScreenX + 2, GameState.midScreenY + 12);
            }

            DrawUtil.DrawText(GameState.text.GetText("inEntity"), GameState.midScreenX + 2, GameState.midScreenY + 13);
            if (GameState.inEntity > -1)
            {
                var entity = system.entities[GameState.inEntity];
                if (entity != null)
                    DrawUtil.DrawText(" " + entity.name, GameState.midScreenX + 2, GameState.midScreenY + 14);
            }

            DrawUtil.DrawText(GameState.text.GetText("overTile"), GameState.midScreenX + 2, GameState.midScreenY + 15);
            DrawUtil.DrawText(" " + GameState.text.GetTileName(GameState.levelGround), GameState.midScreenX + 2, GameState.midScreenY + 16);

            DrawUtil.DrawText(GameState.text.GetText("chits"), GameState.midScreenX + 2, GameState.midScreenY + 17);
            DrawUtil.DrawText(" ¢" + GameState.chits, GameState.midScreenX + 2, GameState.midScreenY + 18);

            DrawUtil.DrawLine(15, GameState.midScreenX, GameState.midScreenY + 6, GameState.midScreenX, GameState.midScreenY + 23);
        }

        private static void DrawUi()
        {
            // The left box holds music (only when ProgramUtil.isWindows) and quit. The right box
            // lists key shortcuts, with the ready room on 'a' in the row the other screens use for
            // the bridge.
            DrawUtil.DrawBox(6, 0, GameState.screenHeight - 9, 16, GameState.screenHeight);

            if (ProgramUtil.isWindows)
                DrawUtil.DrawText(GameState.text.GetText("music"), 1, GameState.screenHeight - 4, 'm');

            DrawUtil.DrawText(GameState.text.GetText("quit"), 1, GameState.screenHeight - 2, 'q');

            DrawUtil.DrawBox(6, GameState.screenWidth - 16, GameState.screenHeight - 13, GameState.screenWidth, GameState.screenHeight);

            DrawUtil.DrawText(GameState.text.GetText("log"), GameState.screenWidth - 15, GameState.screenHeight - 12, '`');
            // flashTransmission adds a marker to this entry and also picks which of two texts the
            // incoming-transmission button shows below, so both change together when it
            // alternates.
            DrawUtil.DrawText(GameState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), GameState.screenWidth - 15, GameState.screenHeight - 10, 'r');
            DrawUtil.DrawText(GameState.text.GetText("readyroom"), GameState.screenWidth - 15, GameState.screenHeight - 8, 'a');
            DrawUtil.DrawText(GameState.text.GetText("overview"), GameState.screenWidth - 15, GameState.screenHeight - 6, 'v');
            DrawUtil.DrawText(GameState.text.GetText("cargoBay"), GameState.screenWidth - 15, GameState.screenHeight - 4, 'c');
            DrawUtil.DrawText(GameState.text.GetText("engineering"), GameState.screenWidth - 15, GameState.screenHeight - 2, 'e');

            if(GameState.GetLastTransmission() != null && !GameState.GetLastTransmission().seen)
                DrawUtil.DrawButton(GameState.flashTransmission
                    ? GameState.text.GetText("incomingTransmission")
                    : GameState.text.GetText("incomingTransmissionBlank")
                    , 1, GameState.midScreenX - 10, -1, 2);

            if (GameState.message != null)
                DrawUtil.DrawButton(GameState.message, 9, 18, GameState.screenHeight - 8);

            // Message and warning share one position; the warning is drawn second, so it is on top
            // when both are set.
            if (GameState.warning != null)
                DrawUtil.DrawButton(GameState.warning, 4, 18, GameState.screenHeight - 8);
        }
    }
}
