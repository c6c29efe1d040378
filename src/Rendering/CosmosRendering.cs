/*
 * Draws the galaxy map. It paints a wrapping star field, galaxy spirals around the origin, the
 * links between systems, system glyphs, flags, the ship marker and a UI panel. Every layer turns
 * cosmos coordinates into screen cells with the same rule: 4 columns and 2 rows per unit, offset
 * by `cosmosPosX`/`cosmosPosY` from the screen centre. Links are found by walking each system's
 * `n`/`s`/`e`/`w` neighbour indices, where -1 means no link, starting from system 0.
 */
using static Startron.DrawUtil;
using static Startron.GameState;
using static Startron.TileUtil;
using static Startron.Constant;
using static Startron.InitialisationUtil;
using static Startron.ProgramUtil;

namespace Startron
{
    class CosmosRendering
    {
        /// <summary>
        /// A star field exactly one screen in size, generated once and wrapped as the view pans.
        /// </summary>
        private static readonly byte[,] stars = GenerateStarField(screenWidth, screenHeight);

        public static void Draw()
        {
            DrawStars();
            DrawSystems();
            DrawFlags();
            DrawEntities();
            DrawUi();
        }

        private static void DrawStars()
        {
            for(short x = 0; x < screenWidth; x++)
            {
                for(short y = 0; y < screenHeight; y++)
                {
                    if(stars[x, y] > 0)
                    {
                        // The stars shift one cell for each unit of pan, a quarter of the
                        // horizontal speed of the systems.
                        var actualX = x - cosmosPosX;
                        var actualY = y - cosmosPosY;

                        while(actualX < 0) { actualX += screenWidth; }
                        while(actualX >= screenWidth) { actualX -= screenWidth; }
                        while(actualY < 0) { actualY += screenHeight; }
                        while(actualY >= screenHeight) { actualY -= screenHeight; }

                        DrawCharacter(stars[x, y] == 1 ? (short)15 : stars[x, y] == 2 ? (short)7 : (short)8, 0, '·', actualX, actualY);
                    }
                }
            }
        }

        private static void DrawSystems()
        {
            // The screen position of cosmos point (0,0), where both galaxy spirals are centred.
            var centreSystemX = (0 - cosmosPosX) * 4 + midScreenX;
            var centreSystemY = (0 - cosmosPosY) * 2 + midScreenY;

            DrawGalaxy(
                centreSystemX,
                centreSystemY,
                120, 25, 0.1f);

            DrawGalaxy(
                centreSystemX,
                centreSystemY,
                120, 3, 0.7f);

            // Starts the link walk at system 0; 255 matches none of the direction codes 0–3, so no
            // direction is skipped at the root.
            DrawLines(0, 255);

            // `selected` records whether the view is centred exactly on the current system; while
            // it is set, neighbouring systems get direction arrows and highlighted lines.
            bool selected = false;

            for(int i = 0; i < systemCount; i++)
            {
                var system = systems[i];
                var sx = (system.x - cosmosPosX) * 4 + midScreenX;
                var sy = (system.y - cosmosPosY) * 2 + midScreenY;

                if(i == inSystem)
                {
                    if(sx == midScreenX && sy == midScreenY)
                    {
                        selected = true;
                    }
                    else
                    {
                        // When the view is off the current system, a line in colour 10 joins the
                        // screen centre to it.
                        selected = false;
                        DrawLine(10, midScreenX, midScreenY, sx, sy);
                    }
                }

                if(selected)
                {
                    // Each arrow shows the direction of travel from the current system to that
                    // neighbour.
                    if(i == systems[inSystem].n)
                    {
                        DrawLine(1, midScreenX, midScreenY, sx, sy, 0);
                        DrawCharacter(10, '↑', sx + 1, sy + 1);
                    }

                    if(i == systems[inSystem].s)
                    {
                        DrawLine(1, midScreenX, midScreenY, sx, sy, 2);
                        DrawCharacter(10, '↓', sx + 1, sy + 1);
                    }

                    if(i == systems[inSystem].e)
                    {
                        DrawLine(1, midScreenX, midScreenY, sx, sy, 1);
                        DrawCharacter(10, '→', sx + 1, sy + 1);
                    }

                    if(i == systems[inSystem].w)
                    {
                        DrawLine(1, midScreenX, midScreenY, sx, sy, 3);
                        DrawCharacter(10, '←', sx + 1, sy + 1);
                    }
                }

                // A type with no entry leaves `val` at its default.
                SYSTEM_CHARACTERS.TryGetValue(system.type, out var val);

                // The system that sent the last transmission gets background 1.
                if(GetLastTransmission() != null && GetLastTransmission().systemIndex == i)
                    DrawCharacter(15, 1, val, sx, sy);
                else
                    DrawCharacter(15, 0, val, sx, sy);
            }

            if(selected)
            {
                var selectedSystem = systems[inSystem];
                var sx = (selectedSystem.x - cosmosPosX) * 4 + midScreenX;
                var sy = (selectedSystem.y - cosmosPosY) * 2 + midScreenY;

                DrawText(selectedSystem.name, sx + 1, sy + 1);
            }
        }

        /// <summary>
        /// Flag values 1–7 each pick a colour for a diamond one row above the system; 0 and any
        /// higher value draw nothing.
        /// </summary>
        private static void DrawFlags()
        {
            for(int i = 0; i < systemCount; i++)
            {
                var system = systems[i];
                var sx = (system.x - cosmosPosX) * 4 + midScreenX;
                var sy = (system.y - cosmosPosY) * 2 + midScreenY;

                switch(system.flag)
                {
                    case 0:
                        break;
                    case 1:
                        DrawCharacter(1, 0, '♦', sx, sy - 1);
                        break;
                    case 2:
                        DrawCharacter(2, 0, '♦', sx, sy - 1);
                        break;
                    case 3:
                        DrawCharacter(4, 0, '♦', sx, sy - 1);
                        break;
                    case 4:
                        DrawCharacter(3, 0, '♦', sx, sy - 1);
                        break;
                    case 5:
                        DrawCharacter(5, 0, '♦', sx, sy - 1);
                        break;
                    case 6:
                        DrawCharacter(6, 0, '♦', sx, sy - 1);
                        break;
                    case 7:
                        DrawCharacter(15, 0, '♦', sx, sy - 1);
                        break;
                }
            }
        }

        /// <summary>
        /// Draws the link in each direction and recurses into the neighbour while passing the
        /// direction back to this system (n→2, s→0, e→3, w→1), so the only link skipped at each
        /// step is the one just used; direction codes are 0 north, 1 east, 2 south, 3 west.
        /// </summary>
        private static void DrawLines(int systemIndex, byte excludeDirection)
        {
            var last = systems[systemIndex];
            // Links leaving the current system use colour 1 and all others 8.
            var lineColour = systemIndex == inSystem ? (short)1 : (short)8;
            var lsx = (last.x - cosmosPosX) * 4 + midScreenX;
            var lsy = (last.y - cosmosPosY) * 2 + midScreenY;

            if(excludeDirection != 0 && last.n > -1)
            {
                var csx = (systems[last.n].x - cosmosPosX) * 4 + midScreenX;
                var csy = (systems[last.n].y - cosmosPosY) * 2 + midScreenY;

                // A link into the current system is highlighted too, with an arrow at this end
                // giving its direction as seen from the current system; e.g. when the current
                // system is this one's north neighbour, this one lies south of it, so '↓'.
                if(last.n == inSystem)
                {
                    DrawLine(1, lsx, lsy, csx, csy, 0);
                    DrawCharacter(10, '↓', lsx + 1, lsy + 1);
                }
                else
                    DrawLine(lineColour, lsx, lsy, csx, csy, 0);

                DrawLines(last.n, 2);
            }

            if(excludeDirection != 2 && last.s > -1)
            {
                var csx = (systems[last.s].x - cosmosPosX) * 4 + midScreenX;
                var csy = (systems[last.s].y - cosmosPosY) * 2 + midScreenY;

                if(last.s == inSystem)
                {
                    DrawLine(1, lsx, lsy, csx, csy, 2);
                    DrawCharacter(10, '↑', lsx + 1, lsy + 1);
                }
                else
                    DrawLine(lineColour, lsx, lsy, csx, csy, 2);

                DrawLines(last.s, 0);
            }

            if(excludeDirection != 1 && last.e > -1)
            {
                var csx = (systems[last.e].x - cosmosPosX) * 4 + midScreenX;
                var csy = (systems[last.e].y - cosmosPosY) * 2 + midScreenY;

                if(last.e == inSystem)
                {
                    DrawLine(1, lsx, lsy, csx, csy, 1);
                    DrawCharacter(10, '←', lsx + 1, lsy + 1);
                }
                else
                    DrawLine(lineColour, lsx, lsy, csx, csy, 1);

                DrawLines(last.e, 3);
            }

            if(excludeDirection != 3 && last.w > -1)
            {
                var csx = (systems[last.w].x - cosmosPosX) * 4 + midScreenX;
                var csy = (systems[last.w].y - cosmosPosY) * 2 + midScreenY;

                if(last.w == inSystem)
                {
                    DrawLine(1, lsx, lsy, csx, csy, 3);
                    DrawCharacter(10, '→', lsx + 1, lsy + 1);
                }
                else
                    DrawLine(lineColour, lsx, lsy, csx, csy, 3);

                DrawLines(last.w, 1);
            }
        }

        private static void DrawEntities()
        {
            DrawCharacter(15, GetArrow4(shipDirection), midScreenX, midScreenY);
        }

        private static void DrawUi()
        {
            var system = systems[inSystem];

            // The box width follows the system name's length so the right-aligned title fits.
            DrawBox(1, (short)(screenWidth - system.name.Length - 7), 1, (short)(screenWidth - 1), 4);

            SYSTEM_CHARACTERS.TryGetValue(system.type, out var systemVal);

            DrawRightText(systemVal.ToString() + " " + system.name, screenWidth - 4, 2);
            DrawBox(6, 0, screenHeight - 11, 16, screenHeight);
            DrawText(text.GetText("flag"), 1, screenHeight - 10, 'f');

            // Zoom-in is offered only while `systemAvailable` is set, and music only on Windows.
            if(systemAvailable)
                DrawText(text.GetText("zoomIn"), 1, screenHeight - 8, 'i');
            if(isWindows)
                DrawText(text.GetText("music"), 1, screenHeight - 4, 'm');
            DrawText(text.GetText("quit"), 1, screenHeight - 2, 'q');

            DrawButton(text.GetText("pan"), 1, 18, screenHeight - 3);
        }
    }
}
