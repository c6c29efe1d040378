/*
 * Draws the close-up view of one body, meaning the entity `inEntity` in system `inSystem`, by
 * painting layers back to front: stars, the system's centre object, the body's tile map,
 * particles, clouds, the ship with screen-edge markers, and finally the UI panels. The layers
 * share `bodyPosX`/`bodyPosY`, `flipSide` and the entity's `angle`. The body's position shifts
 * every layer, and its angle picks which part of the map is drawn and which tiles count as lit.
 * The only state kept between frames is the gas giant's rotation timer.
 */
using static Startron.DrawUtil;
using static Startron.GameState;
using static Startron.ProgramUtil;
using static Startron.TileUtil;
using static Startron.Constant;
using static Startron.InitialisationUtil;

namespace Startron
{
    class BodyRendering
    {
        /// <summary>
        /// Star field twice the screen width, generated once; the horizontal scroll wraps over this
        /// full width, so a turn of the body sweeps the stars across two screens.
        /// </summary>
        private static readonly byte[,] stars = GenerateStarField(screenWidth * 2, screenHeight);

        /// <summary>
        /// Time in milliseconds of the last `gasGiantAngle` step, kept across frames to limit the
        /// rotation speed.
        /// </summary>
        private static long lastGasGiantUpdate;

        public static void Draw()
        {
            var currentSystem = systems[inSystem];
            var entity = systems[inSystem].entities[inEntity];
            // Nebula, black hole and wormhole systems have no lighting, so every tile and cloud
            // there is drawn with its unlit look.
            var systemLit = currentSystem.type != SYS_NEBULA && currentSystem.type != SYS_BLACK_HOLE && currentSystem.type != SYS_WORM_HOLE;

            // The draw order sets the layering: each later call paints over the earlier ones, so
            // the UI always ends up on top.
            DrawStars(entity);
            DrawCentre(entity);
            DrawBody(entity, systemLit);
            DrawParticles();
            DrawClouds(entity, systemLit);
            DrawEntities();
            DrawUi(entity);
        }

        private static void DrawStars(Entity entity)
        {
            // Stars move vertically at a quarter of the body's vertical offset.
            var barPosY = bodyPosY / 4;
            // Division binds before subtraction here, so the angle is divided by 360 before it is
            // taken from 360; the result, scaled by the star-field width, is the horizontal scroll
            // for the angle.
            var angleBarPosX = (int)((360 - entity.angle / 360f) * screenWidth * 2);

            for(short x = 0; x < screenWidth * 2; x++)
            {
                for(short y = 0; y < screenHeight; y++)
                {
                    if(stars[x, y] > 0)
                    {
                        var actualX = x + bodyPosX - angleBarPosX;
                        // When `flipSide` is set, the stars shift by another screen width, half of
                        // the star field.
                        var flipX = flipSide ? screenWidth : 0;
                        actualX = actualX - flipX;
                        var actualY = y - barPosY;

                        // These loops wrap the shifted position back into the field, e.g. with a
                        // field 160 wide, x = -5 becomes 155; stars that land off-screen are still
                        // passed to `DrawCharacter`.
                        while(actualX < 0) { actualX += screenWidth * 2; }
                        while(actualX >= screenWidth * 2) { actualX -= screenWidth * 2; }
                        while(actualY < 0) { actualY += screenHeight; }
                        while(actualY >= screenHeight) { actualY -= screenHeight; }

                        // Star values 1 and 2 pick colours 15 and 7, and any other non-zero value
                        // picks 8.
                        DrawCharacter(stars[x, y] == 1 ? (short)15 : stars[x, y] == 2 ? (short)7 : (short)8, 0, '·', actualX, actualY);
                    }
                }
            }
        }

        private static void DrawCentre(Entity entity)
        {
            // The angle plus 90, as a fraction of a turn, times a span four screens wide; e.g. at
            // angle 270 this gives (180/360) × 4 = 2 screen widths.
            var barPosX = (int)((360 - entity.angle + 90) / 360f * screenWidth * 4);
            var actualX = screenWidth + bodyPosX - barPosX - (flipSide ? screenWidth * 2 : 0);
            // The centre object moves 1.25 rows for each row of body offset, faster than the body
            // and the stars.
            var actualY = (int)(midScreenY - bodyPosY * 1.25f);

            // Wraps into the four-screen span, so the centre object shows up once per full turn.
            while(actualX < 0) { actualX += screenWidth * 4; }
            while(actualX >= screenWidth * 4) { actualX -= screenWidth * 4; }

            DrawUtil.DrawCentre(systems[inSystem].type, actualX - halfMidScreenX, actualY);
        }

        private static void DrawBody(Entity entity, bool systemLit)
        {
            int width = 0;
            int height = 0;
            int offsetX = 0;
            int offsetY = 0;

            // Sets the map size in tiles and the offsets, which are always half of each size, used
            // to centre the map on the screen; unknown types print the "invalid" text and leave
            // every size at 0.
            switch(entity.type)
            {
                case ENT_ROCKS:
                    width = 64;
                    height = 32;
                    offsetX = 32;
                    offsetY = 16;
                    break;
                case ENT_MOON:
                    width = 128;
                    height = 32;
                    offsetX = 64;
                    offsetY = 16;
                    break;
                case ENT_PLANET:
                    width = 256;
                    height = 64;
                    offsetX = 128;
                    offsetY = 32;
                    break;
                case ENT_GAS_GIANT:
                    width = 128;
                    height = 64;
                    offsetX = 64;
                    offsetY = 32;
                    break;
                case ENT_STATION:
                    width = 32;
                    height = 16;
                    offsetX = 16;
                    offsetY = 8;
                    break;
                default:
                    DrawText(text.GetText("invalid"), midScreenX, midScreenY);
                    break;
            }

            // Maps the quarter of the turn given by 360 - angle to the light side: below 90 gives
            // 2, 90–179 gives 1, 180–269 gives 0, and the rest gives 3. E.g. angle 300 gives 60,
            // so side 2.
            byte side;
            if(360 - entity.angle < 90)
                side = 2;
            else if(360 - entity.angle >= 90 && 360 - entity.angle < 180)
                side = 1;
            else if(360 - entity.angle >= 180 && 360 - entity.angle < 270)
                side = 0;
            else
                side = 3;

            // The shared ground colours are reset for every body before any tile is drawn, so only
            // planets, which set them again below, get other colours.
            litGroundColour = 7;
            darkGroundColour = 8;

            switch(entity.type)
            {
                case ENT_STATION:
                    var cityActualX = 0 - bodyPosX + midScreenX - offsetX;
                    var cityActualY = 0 - bodyPosY + midScreenY - offsetY;

                    // `yi` steps across the screen (the first map index) and `xi` steps down it
                    // (the second), which is why the loops are bounded by `width` and `height` in
                    // that order.
                    for(int yi = 0; yi < width; yi++)
                    {
                        for(int xi = 0; xi < height; xi++)
                        {
                            // A tile is raised toward the light when the neighbour in the lit
                            // direction is non-zero (sides 1 and 2), or when the neighbour on the
                            // far side is empty or off the map (sides 3 and 0); the map edge is
                            // checked before the neighbour is read.
                            var nextIsRaised = side switch
                            {
                                1 => yi != 0 && entity.map[yi - 1, xi] != 0,
                                2 => yi != width - 1 && entity.map[yi + 1, xi] != 0,
                                3 => yi == 0 || entity.map[yi - 1, xi] == 0,
                                _ => yi == width - 1 || entity.map[yi + 1, xi] == 0
                            };

                            // Stations draw only the base layer, with no connectors and no
                            // overlay.
                            DrawTile(entity.map[yi, xi], cityActualX + yi, cityActualY + xi, systemLit && nextIsRaised);
                        }
                    }
                    break;
                case ENT_ROCKS:
                case ENT_GAS_GIANT:
                    cityActualX = 0 - bodyPosX + midScreenX - offsetX;
                    cityActualY = 0 - bodyPosY + midScreenY - offsetY;

                    if(entity.type == ENT_GAS_GIANT)
                    {
                        // The gas giant disc is drawn under the tile grid, centred on the body;
                        // the 0.1 × (`inSystem` % 10) argument gives a value from 0 to 0.9 that
                        // differs with the system index.
                        DrawGasGiant(2, 6, cityActualX + offsetX, cityActualY + offsetY, 128, 0.1f * (inSystem % 10), gasGiantAngle);

                        var currentMillis = GetMillis();

                        // The rotation steps by one at most every 200 ms however often frames are
                        // drawn.
                        if(currentMillis >= lastGasGiantUpdate + 200)
                        {
                            gasGiantAngle++;
                            lastGasGiantUpdate = currentMillis;
                        }
                    }

                    for(int yi = 0; yi < width; yi++)
                    {
                        for(int xi = 0; xi < height; xi++)
                        {
                            var nextIsRaised = side switch
                            {
                                1 => yi != 0 && entity.map[yi - 1, xi] != 0,
                                2 => yi != width - 1 && entity.map[yi + 1, xi] != 0,
                                3 => yi == 0 || entity.map[yi - 1, xi] == 0,
                                _ => yi == width - 1 || entity.map[yi + 1, xi] == 0
                            };

                            // Tile values 192–195 are drawn as road connectors and 196–203 as wire
                            // connectors, and all others as plain tiles.
                            var t = entity.map[yi, xi];

                            var road = t >= 192 && t <= 195;

                            var wire = t >= 196 && t <= 203;

                            //connectors
                            if(road)
                            {
                                // The four link flags are, in order, the tiles above, right, below
                                // and left on screen; each checks both the base layer and the
                                // overlay layer, which lives `height` columns further along the
                                // second index.
                                DrawConnector(
                                    entity.map[yi, xi],
                                    cityActualX + yi, cityActualY + xi,
                                    systemLit && nextIsRaised,
                                    xi > 0 && (ConnectsRoad(entity.map[yi, xi - 1]) || ConnectsRoad(entity.map[yi, xi + height - 1])),
                                    yi < width - 1 && (ConnectsRoad(entity.map[yi + 1, xi]) || ConnectsRoad(entity.map[yi + 1, xi + height])),
                                    xi < height - 1 && (ConnectsRoad(entity.map[yi, xi + 1]) || ConnectsRoad(entity.map[yi, xi + height + 1])),
                                    yi > 0 && (ConnectsRoad(entity.map[yi - 1, xi]) || ConnectsRoad(entity.map[yi - 1, xi + height])));
                            }
                            else if(wire)
                            {
                                DrawConnector(
                                    entity.map[yi, xi],
                                    cityActualX + yi, cityActualY + xi,
                                    systemLit && nextIsRaised,
                                    xi > 0 && (ConnectsWire(entity.map[yi, xi - 1]) || ConnectsWire(entity.map[yi, xi + height - 1])),
                                    yi < width - 1 && (ConnectsWire(entity.map[yi + 1, xi]) || ConnectsWire(entity.map[yi + 1, xi + height])),
                                    xi < height - 1 && (ConnectsWire(entity.map[yi, xi + 1]) || ConnectsWire(entity.map[yi, xi + height + 1])),
                                    yi > 0 && (ConnectsWire(entity.map[yi - 1, xi]) || ConnectsWire(entity.map[yi - 1, xi + height])));
                            }
                            else
                            {
                                DrawTile(entity.map[yi, xi], cityActualX + yi, cityActualY + xi, systemLit && nextIsRaised);
                            }

                            // The overlay layer at `xi` + `height` is drawn over the base tile
                            // unless it holds 15 or 0.
                            if(entity.map[yi, xi + height] != 15 && entity.map[yi, xi + height] != 0)
                            {
                                DrawTile(entity.map[yi, xi + height], cityActualX + yi, cityActualY + xi, systemLit && nextIsRaised);
                            }
                        }
                    }
                    break;
                case ENT_MOON:
                case ENT_PLANET:
                    cityActualX = 0 - bodyPosX + midScreenX - offsetX;
                    cityActualY = 0 - bodyPosY + midScreenY - offsetY;

                    // `begin`/`end` bound the lit half of the map columns. E.g. width 256 and
                    // angle 180: begin = 90/360 × 256 = 64 and end = 270/360 × 256 = 192, so
                    // columns 65–191 are lit.
                    var begin = (int)((360 - entity.angle - 90) / 360f * width);
                    var end = (int)((360 - entity.angle + 90) / 360f * width);

                    // The planet sub-type picks the ground colour pair, with 12/4 for any value
                    // other than 1–3.
                    if(entity.type == ENT_PLANET)
                    {
                        switch(entity.subType)
                        {
                            case 1:
                                litGroundColour = 14;
                                darkGroundColour = 6;
                                break;
                            case 2:
                                litGroundColour = 13;
                                darkGroundColour = 5;
                                break;
                            case 3:
                                litGroundColour = 7;
                                darkGroundColour = 8;
                                break;
                            default:
                                litGroundColour = 12;
                                darkGroundColour = 4;
                                break;
                        }
                    }

                    // Only half of the columns, `offsetX` of them, are drawn, and `flipSide` picks
                    // the second half instead of the first.
                    for(int yi = 0; yi < offsetX; yi++)
                    {
                        var realYi = yi + (flipSide ? offsetX : 0);

                        for(int xi = 0; xi < height; xi++)
                        {
                            var t = entity.map[realYi, xi];

                            var road = t >= 192 && t <= 195;

                            var wire = t >= 196 && t <= 203;

                            //connectors
                            if(road)
                            {
                                // A column is dark only when it lies outside (`begin`, `end`) and
                                // inside [`end` - `width`, `width` + `begin`], which lets a lit
                                // window wrap past the map edge. E.g. angle 0 gives begin 192 and
                                // end 320, so column 10 stays lit (10 < 64), while column 100 is
                                // dark.
                                DrawConnector(
                                    entity.map[realYi, xi],
                                    cityActualX + yi, cityActualY + xi,
                                    systemLit && !((realYi <= begin || realYi >= end) && realYi <= width + begin && realYi >= end - width),
                                    xi > 0 && (ConnectsRoad(entity.map[realYi, xi - 1]) || ConnectsRoad(entity.map[realYi, xi + height - 1])),
                                    realYi < width - 1 && (ConnectsRoad(entity.map[realYi + 1, xi]) || ConnectsRoad(entity.map[realYi + 1, xi + height])),
                                    xi < height - 1 && (ConnectsRoad(entity.map[realYi, xi + 1]) || ConnectsRoad(entity.map[realYi, xi + height + 1])),
                                    realYi > 0 && (ConnectsRoad(entity.map[realYi - 1, xi]) || ConnectsRoad(entity.map[realYi - 1, xi + height]))
                                    );
                            }
                            else if(wire)
                            {
                                DrawConnector(
                                    entity.map[realYi, xi],
                                    cityActualX + yi, cityActualY + xi,
                                    systemLit && !((realYi <= begin || realYi >= end) && realYi <= width + begin && realYi >= end - width),
                                    xi > 0 && (ConnectsWire(entity.map[realYi, xi - 1]) || ConnectsWire(entity.map[realYi, xi + height - 1])),
                                    realYi < width - 1 && (ConnectsWire(entity.map[realYi + 1, xi]) || ConnectsWire(entity.map[realYi + 1, xi + height])),
                                    xi < height - 1 && (ConnectsWire(entity.map[realYi, xi + 1]) || ConnectsWire(entity.map[realYi, xi + height + 1])),
                                    realYi > 0 && (ConnectsWire(entity.map[realYi - 1, xi]) || ConnectsWire(entity.map[realYi - 1, xi + height])));
                            }
                            else
                            {
                                DrawTile(entity.map[realYi, xi], cityActualX + yi, cityActualY + xi, systemLit && !((realYi <= begin || realYi >= end) && realYi <= width + begin && realYi >= end - width));
                            }

                            if(entity.map[realYi, xi + height] != 15 && entity.map[realYi, xi + height] != 0)
                            {
                                DrawTile(entity.map[realYi, xi + height], cityActualX + yi, cityActualY + xi, systemLit && !((realYi <= begin || realYi >= end) && realYi <= width + begin && realYi >= end - width));
                            }
                        }
                    }
                    break;
                // Unknown entity types show the "invalid" text instead of a map; the first switch
                // already showed it once.
                default:
                    DrawText(text.GetText("invalid"), midScreenX, midScreenY);
                    return;
            }
        }

        private static void DrawParticles()
        {
            foreach(var x in GameState.particles)
            {
                if(x != null && x.ticks > 0)
                {
                    // Particles with `dir` 8 draw as a block that switches to `lowColour` for
                    // their last three ticks (1–3); all other particles draw as '*' in their
                    // normal colour.
                    if(x.dir == 8)
                    {
                        DrawCharacter(x.ticks < 4 ? x.lowColour : x.colour, '■', midScreenX + x.x - bodyPosX, midScreenY + x.y - bodyPosY);
                    }
                    else
                    {
                        DrawCharacter(x.colour, '*', midScreenX + x.x - bodyPosX, midScreenY + x.y - bodyPosY);
                    }
                }
            }
        }

        private static void DrawClouds(Entity entity, bool systemLit)
        {
            // Only planets have clouds; the lit test uses a fixed width of 256, the planet map
            // width set above.
            if(entity.type == ENT_PLANET)
            {
                var begin = (int)((360 - entity.angle - 90) / 360f * 256);
                var end = (int)((360 - entity.angle + 90) / 360f * 256);

                foreach(var x in GameState.clouds)
                {
                    if(x != null)
                    {
                        // The cloud's map column, shifted by half the map when flipped, is tested
                        // against the same lit window as the planet tiles.
                        var clampedX = x.x + (flipSide ? 128 : 0) - 4;
                        // Lit clouds use colour 15 and unlit ones 8; when not flipped, the cloud's
                        // row is mirrored as 64 - y.
                        DrawCharacter(systemLit && !((clampedX <= begin || clampedX >= end) && clampedX <= 256 + begin && clampedX >= end - 256) ? (short)15 : (short)8, x.big ? '█' : '■', x.x + 64 - bodyPosX - 128 - 4, (flipSide ? x.y : 64 - x.y) - bodyPosY - 2);
                    }
                }
            }
        }

        private static void DrawEntities()
        {
            // The ship always sits at the screen centre, and the four edge glyphs mark the centre
            // row and column.
            DrawCharacter(15, GetArrow4(shipDirection), midScreenX, midScreenY);
            DrawCharacter(15, '├', 0, midScreenY);
            DrawCharacter(15, '┤', screenWidth - 1, midScreenY);
            DrawCharacter(15, '┬', midScreenX, 0);
            DrawCharacter(15, '┴', midScreenX, screenHeight - 1);
        }

        private static void DrawUi(Entity entity)
        {
            DrawText(entity.name, 0, 0);

            // Only bodies with buildable maps, that is gas giants, planets, rocks and moons, offer
            // the build menu and beam-up, and not while both `inSystem` and `inEntity` are 0.
            if(entity.type == ENT_GAS_GIANT || entity.type == ENT_PLANET || entity.type == ENT_ROCKS || entity.type == ENT_MOON)
            {
                if(inSystem != 0 || inEntity != 0)
                {
                    // With the build menu open, the menu and a cost overview replace the build
                    // hint, and the lower panel shrinks because beam-up is not listed.
                    if(buildMenuOpen)
                    {
                        DrawBuildMenu();
                        DrawBuildOverview();
                        DrawBox(6, 0, screenHeight - 13, 16, screenHeight);
                    }
                    else
                    {
                        DrawBox(6, screenWidth - 24, 1, screenWidth, 4);
                        DrawText(text.GetText("buildMenu"), screenWidth - 23, 2, 'u');

                        // This panel starts two rows higher than the others to make room for the
                        // beam-up line at `screenHeight` - 14.
                        DrawBox(6, 0, screenHeight - 15, 16, screenHeight);
                        DrawText(text.GetText("beamUp"), 1, screenHeight - 14);
                    }
                }
                else
                {
                    DrawBox(6, 0, screenHeight - 13, 16, screenHeight);
                }
            }
            else
            {
                DrawBox(6, 0, screenHeight - 13, 16, screenHeight);
            }

            DrawText(text.GetText("deconstruct"), 1, screenHeight - 12, 't');
            DrawText(text.GetText("collect"), 1, screenHeight - 10, 'l');

            // While `mineTick` is non-zero the mine and zoom hints are replaced by a "mining"
            // label.
            if(mineTick == 0)
            {
                if(TileIsMinable(levelGround))
                    DrawText(text.GetText("mine"), 1, screenHeight - 8, 'n');

                DrawText(text.GetText("zoomOut"), 1, screenHeight - 6, 'o');
            }
            else
            {
                var back = "";

                // The loop runs 4 - `mineTick` % 4 times and skips a dot on the first pass, so the
                // dots cycle 3, 2, 1, 0; e.g. `mineTick` 1 gives 3 passes and 2 dots.
                for(int i = 0; i < 4 - mineTick % 4; i++)
                {
                    if(i > 0)
                        back += ".";
                }

                DrawText(text.GetText("mining") + back, 1, screenHeight - 8);
            }

            // The dock hint shows only when the ground tile is 104.
            if(levelGround == 104)
                DrawText(text.GetText("dock"), 1, screenHeight - 8, 'k');

            if(isWindows)
                DrawText(text.GetText("music"), 1, screenHeight - 4, 'm');

            DrawText(text.GetText("quit"), 1, screenHeight - 2, 'q');

            // When the tile has a structure glyph, the glyph is added after its name.
            if(STRUCTURE_CHARACTERS.TryGetValue(levelAir, out var aboveVal))
                DrawButton(text.GetText("aboveGround") + text.GetTileName(levelAir) + " " + aboveVal.ToString(), 1, 18, screenHeight - 5);
            else
                DrawButton(text.GetText("aboveGround") + text.GetTileName(levelAir), 1, 18, screenHeight - 5);

            if(STRUCTURE_CHARACTERS.TryGetValue(levelGround, out var groundVal))
                DrawButton(text.GetText("onGround") + text.GetTileName(levelGround) + " " + groundVal.ToString(), 1, 18, screenHeight - 3);
            else
                DrawButton(text.GetText("onGround") + text.GetTileName(levelGround), 1, 18, screenHeight - 3);
        }

        private static void DrawBuildMenu()
        {
            // The box height grows with the number of build entries, so the instruction line below
            // them stays inside it.
            DrawBox(6, screenWidth - 24, 1, screenWidth, 6 + BUILD_MENU.Length);
            // The arrows bracket the chosen entry; entries start at row 3, so `buildChoice` is the
            // row offset.
            DrawCharacter(4, '→', screenWidth - 23, 3 + buildChoice);
            DrawCharacter(4, '←', screenWidth - 3, 3 + buildChoice);
            DrawText(text.GetText("buildMenu"), screenWidth - 23, 2, 'u');

            int i = 0;
            foreach(var x in BUILD_MENU)
            {
                if(STRUCTURE_CHARACTERS.TryGetValue(x.tile, out var val))
                    DrawText(val.ToString() + " " + text.GetTileName(x.tile), screenWidth - 22, 3 + i);
                else
                    DrawText(text.GetTileName(x.tile), screenWidth - 22, 3 + i);

                i++;
            }

            // For the one-dimensional `BUILD_MENU`, `GetLength(0)` equals `Length`, which puts
            // this line just below the last entry.
            DrawText(text.GetText("buildMenuInstructions"), screenWidth - 23, 4 + BUILD_MENU.GetLength(0));
        }

        private static void DrawBuildOverview()
        {
            // `buildChoice` has to be a valid index into `BUILD_MENU`.
            var choice = BUILD_MENU[buildChoice];
            DrawBox(6, 0, 1, 30, 20);
            if(STRUCTURE_CHARACTERS.TryGetValue(choice.tile, out var val))
                DrawText(text.GetText("build") + text.GetTileName(choice.tile) + " " + val.ToString(), 1, 2);
            else
                DrawText(text.GetText("build") + text.GetTileName(choice.tile), 1, 2);
            // Each row of `resources` pairs a resource id (column 0) with the amount needed
            // (column 1), shown as held/needed.
            for(int i = 0; i < choice.resources.GetLength(0); i++)
            {
                DrawText(text.GetResourceName(choice.resources[i, 0]) + " (" + InventoryUtil.GetAmount(inventory, choice.resources[i, 0]).ToString() + "/" + choice.resources[i, 1].ToString() + ")", 2, 3 + i);
            }

            DrawText(text.GetText("buildInstructions"), 1, 10);

            // The preview box is drawn only for tiles that have an image.
            if(BUILDING_IMAGES.TryGetValue(choice.tile, out var image))
            {
                DrawBox(0, 1, 11, 19, 19);
                DrawImage(image, 2, 12);
            }
        }
    }
}
