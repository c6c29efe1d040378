
/*
 * Draws the station the ship is docked at, with one method per room. Draw picks the room's scene
 * from GameState.room, then draws any open conversation, then the UI boxes. Everything reads
 * shared GameState: inEntity picks the station's variant, while currentMenu and menuChoice drive
 * the shop tables. All positions are offsets from midScreenX/midScreenY or the screen edges, so
 * layouts follow the screen size. The shops share one column layout: DrawMenu writes the headers,
 * the chits and the selection arrow, and DrawRow writes each item under those headers.
 */
namespace Startron
{
    class StationRendering
    {
        /// <summary>
        /// Order matters: the room's scene comes first, and the conversation and UI are drawn after
        /// it. A room value not in the switch gets no scene but still gets the UI.
        /// </summary>
        public static void Draw()
        {
            // The rock blaster room hands all of its drawing to that game's own renderer, then
            // gets the same conversation and UI pass as the other rooms.
            switch (GameState.room)
            {
                case Constant.ROOM_MAIN:
                    DrawMainHall();
                    break;
                case Constant.ROOM_DATABASE:
                    DrawDatabase();
                    break;
                case Constant.ROOM_ADDONS:
                    DrawAddonsShop();
                    break;
                case Constant.ROOM_ROCK_BLASTER:
                    RockBlaster.RockBlasterRendering.Draw();
                    break;
                case Constant.ROOM_BAR:
                    // The station's index picks the bar's look. For example, inEntity 3 gives
                    // barcadeScene and inEntity 4 gives barScene. DrawUi uses the same % 3 test to
                    // offer the rock blaster key.
                    DrawShop(GameState.inEntity % 3 == 0 ? Image.barcadeScene : Image.barScene, "bar");
                    break;
                case Constant.ROOM_PARTS:
                    DrawShop(Image.partsScene, "partsShop");
                    break;
                case Constant.ROOM_SCRAP:
                    DrawShop(Image.scrapScene, "scrapShop");
                    break;
                case Constant.ROOM_PIRATE:
                    DrawShop(Image.pirateScene, "pirateHideout");
                    break;
            }

            // A conversation is drawn over any room, not only the bar, whenever one is set.
            if (GameState.conversation != null)
                DrawConversation();

            DrawUi();
        }

        /// <summary>
        /// The menu's letters match the keys shown. Which shop is listed, and whether the hideout
        /// line appears, depend on the station index and on the system.
        /// </summary>
        private static void DrawMainHall()
        {
            var system = GameState.systems[GameState.inSystem];
            // outpost needs both parts to hold: at least one of the four neighbour links is -1 or
            // lower, and the system type is a black hole or a worm hole.
            var outpost = (system.n <= -1 || system.s <= -1 || system.e <= -1 || system.w <= -1) && (system.type == Constant.SYS_BLACK_HOLE || system.type == Constant.SYS_WORM_HOLE);

            DrawUtil.DrawScene(Image.stationScene);
            DrawUtil.DrawBox(1, GameState.midScreenX - 20, GameState.midScreenY - 10, GameState.midScreenX + 20, GameState.midScreenY + 8);
            DrawUtil.DrawText(system.entities[GameState.inEntity].name, GameState.midScreenX - 19, GameState.midScreenY - 9);

            DrawUtil.DrawText(GameState.text.GetText("bar"), GameState.midScreenX - 17, GameState.midScreenY - 7, 'a');
            DrawUtil.DrawText(GameState.text.GetText("scrapShop"), GameState.midScreenX - 17, GameState.midScreenY - 5, 's');

            // Odd station indexes list the parts shop on 'p', and even ones list the addons shop
            // on 'o' in the same row. For example, inEntity 1 gives parts and inEntity 2 gives
            // addons.
            if (GameState.inEntity % 2 == 1)
                DrawUtil.DrawText(GameState.text.GetText("partsShop"), GameState.midScreenX - 17, GameState.midScreenY - 3, 'p');
            else
                DrawUtil.DrawText(GameState.text.GetText("addonsShop"), GameState.midScreenX - 17, GameState.midScreenY - 3, 'o');

            DrawUtil.DrawText(GameState.text.GetText("database"), GameState.midScreenX - 17, GameState.midScreenY - 1, 'd');

            if (outpost)
                DrawUtil.DrawText(GameState.text.GetText("pirateHideout"), GameState.midScreenX - 17, GameState.midScreenY + 1, 't');

            DrawUtil.DrawText(GameState.text.GetText("leave"), GameState.midScreenX - 17, GameState.midScreenY + 5, 'l');
        }

        /// <summary>
        /// Shows one page of the database text. The rows are the second dimension of the database
        /// array, and the pages are its first.
        /// </summary>
        private static void DrawDatabase()
        {
            DrawUtil.DrawScene(Image.databaseScene);
            DrawUtil.DrawBox(1, GameState.midScreenX - 31, GameState.midScreenY - 12, GameState.midScreenX + 31, GameState.midScreenY + 9);
            DrawUtil.DrawText(GameState.text.GetText("database"), GameState.midScreenX - 30, GameState.midScreenY - 11);

            // Each row i of the current page goes on its own screen row. The array's second
            // dimension must fit between the header and the footer, or the rows overlap the page
            // line.
            for (int i = 0; i < GameState.text.database.GetLength(1); i++)
                DrawUtil.DrawText(GameState.text.database[GameState.page, i], GameState.midScreenX - 30, GameState.midScreenY - 9 + i);

            // page is zero-based, but it is shown one-based. For example, page 0 of a five-page
            // database shows the page text, then 1, then the "of" text, then 5.
            DrawUtil.DrawText(GameState.text.GetText("page") + (GameState.page + 1) + GameState.text.GetText("of") + GameState.text.database.GetLength(0), GameState.midScreenX - 30, GameState.midScreenY + 7);
            DrawUtil.DrawRightText(GameState.text.GetText("shelfSelect"), GameState.midScreenX + 30, GameState.midScreenY + 7);
        }

        /// <summary>
        /// scene is the room's background, and title is the text key for the menu header. The table
        /// is taken from GameState.currentMenu, whose rows hold an item id, a buy price and a sell
        /// price.
        /// </summary>
        private static void DrawShop(string[] scene, string title)
        {
            DrawUtil.DrawScene(scene);

            // With no menu loaded, only the background is drawn. The indexing below would fail on
            // a null table.
            if (GameState.currentMenu == null)
                return;

            DrawMenu(title, true);

            DrawUtil.DrawBox(0, GameState.midScreenX - 39, GameState.midScreenY - 9, GameState.midScreenX - 21, GameState.midScreenY - 1);
            // The picture box shows the item on the row that menuChoice points at, so menuChoice
            // must be a valid row index.
            DrawUtil.DrawImage(Image.items[GameState.currentMenu[GameState.menuChoice, 0]], GameState.midScreenX - 38, GameState.midScreenY - 8);

            // Each row shows the item's tile name, its buy price, its sell price (given a ¢ here
            // because DrawRow only prefixes the buy column) and how many the ship holds.
            for (int i = 0; i < GameState.currentMenu.GetLength(0); i++)
                DrawRow(GameState.text.GetTileName(GameState.currentMenu[i, 0]), GameState.currentMenu[i, 1], "¢" + GameState.currentMenu[i, 2],
                    InventoryUtil.GetAmount(GameState.inventory, GameState.currentMenu[i, 0]), i);
        }

        /// <summary>
        /// The addons table comes from Constant.ADDONS_MENU rather than currentMenu. It is drawn
        /// without the sell column, so every sell cell is an empty string.
        /// </summary>
        private static void DrawAddonsShop()
        {
            DrawUtil.DrawScene(Image.addonsScene);
            DrawMenu("addonsShop", false);

            for (int i = 0; i < Constant.ADDONS_MENU.GetLength(0); i++)
            {
                var addon = Constant.ADDONS_MENU[i, 0];
                // The addon ids are stored as bytes in GameState.addons, so the int from the table
                // is cast before the slot lookup.
                var owned = AttributeUtil.Contains(GameState.addons, (byte)addon);

                // The "you" column shows 1 or 0. The grabber and worm hole rows count slot
                // ownership. The thruster rows count only whether engineColour equals that row's
                // number, so at most one thruster shows as held. An addon id not matched here
                // leaves its row blank.
                switch (addon)
                {
                    case Constant.ADDON_GRABBER:
                        DrawRow(GameState.text.GetText("grabberAddon"), Constant.ADDONS_MENU[i, 1], "", owned ? 1 : 0, i);
                        break;
                    case Constant.ADDON_WORM_HOLE:
                        DrawRow(GameState.text.GetText("wormHoleAddon"), Constant.ADDONS_MENU[i, 1], "", owned ? 1 : 0, i);
                        break;
                    case Constant.ADDON_PINK_THRUSTERS:
                        DrawRow(GameState.text.GetText("pinkThrusters"), Constant.ADDONS_MENU[i, 1], "", GameState.engineColour == 12 ? 1 : 0, i);
                        break;
                    case Constant.ADDON_CYAN_THRUSTERS:
                        DrawRow(GameState.text.GetText("cyanThrusters"), Constant.ADDONS_MENU[i, 1], "", GameState.engineColour == 9 ? 1 : 0, i);
                        break;
                    case Constant.ADDON_MINT_THRUSTERS:
                        DrawRow(GameState.text.GetText("mintThrusters"), Constant.ADDONS_MENU[i, 1], "", GameState.engineColour == 10 ? 1 : 0, i);
                        break;
                }
            }
        }

        /// <summary>
        /// Draws the frame and headers that every shop shares. The buy, sell and you headers sit at
        /// +8, +18 and +28, the same offsets DrawRow uses for its columns. When selling is false,
        /// the sell header and its help line are left out.
        /// </summary>
        private static void DrawMenu(string title, bool selling)
        {
            DrawUtil.DrawBox(1, GameState.midScreenX - 40, GameState.midScreenY - 12, GameState.midScreenX + 40, GameState.midScreenY + 8);
            DrawUtil.DrawText(GameState.text.GetText(title), GameState.midScreenX - 39, GameState.midScreenY - 11);

            DrawUtil.DrawText(GameState.text.GetText("buy"), GameState.midScreenX + 8, GameState.midScreenY - 11);
            if (selling)
                DrawUtil.DrawText(GameState.text.GetText("sell"), GameState.midScreenX + 18, GameState.midScreenY - 11);
            DrawUtil.DrawText(GameState.text.GetText("you"), GameState.midScreenX + 28, GameState.midScreenY - 11);

            DrawUtil.DrawText(GameState.text.GetText("chits"), GameState.midScreenX - 39, GameState.midScreenY + 1);
            DrawUtil.DrawText(" ¢" + GameState.chits, GameState.midScreenX - 39, GameState.midScreenY + 2);

            DrawUtil.DrawText(GameState.text.GetText("select"), GameState.midScreenX - 39, GameState.midScreenY + 4);
            DrawUtil.DrawText(GameState.text.GetText("buyHelp"), GameState.midScreenX - 39, GameState.midScreenY + 5);
            if (selling)
                DrawUtil.DrawText(GameState.text.GetText("sellHelp"), GameState.midScreenX - 39, GameState.midScreenY + 6);

            // The arrow's row matches DrawRow's formula, midScreenY - 9 + row, so it sits beside
            // the chosen item.
            DrawUtil.DrawText("→", GameState.midScreenX - 19, GameState.midScreenY - 9 + GameState.menuChoice);
        }

        /// <summary>
        /// row is the table index. Row 0 is drawn at midScreenY - 9, and each later row is one line
        /// lower.
        /// </summary>
        private static void DrawRow(string name, int buyPrice, string sellPrice, int amount, int row)
        {
            DrawUtil.DrawText(name, GameState.midScreenX - 17, GameState.midScreenY - 9 + row);
            DrawUtil.DrawText("¢" + buyPrice, GameState.midScreenX + 8, GameState.midScreenY - 9 + row);
            DrawUtil.DrawText(sellPrice, GameState.midScreenX + 18, GameState.midScreenY - 9 + row);
            DrawUtil.DrawText("x" + amount, GameState.midScreenX + 28, GameState.midScreenY - 9 + row);
        }

        /// <summary>
        /// The box is anchored at fixed constants rather than screen-relative offsets. Its width is
        /// the conversation line length, and it is 14 rows tall. It holds the speaker header, the
        /// character frame and the wrapped text.
        /// </summary>
        private static void DrawConversation()
        {
            int x = Constant.CONVERSATIONS_X;
            int y = Constant.CONVERSATIONS_Y;

            DrawUtil.DrawBox(8, x, y, x + Constant.CONVERSATIONS_LINE_LENGTH, y + 14);
            DrawUtil.DrawText(GameState.text.GetText("randomPatron"), x + 1, y + 1);
            DrawUtil.DrawCharacterFrame(GameState.conversation.frame, x + 2, y + 3);
            DrawUtil.DrawMultilineText(GameState.conversation.text, x + 10, y + 3);
            DrawUtil.DrawText(GameState.text.GetText("leave"), x + 1, y + 12, 'l');
        }

        /// <summary>
        /// The left box holds the room's keys, and the right box holds the ship screen keys. Both
        /// are placed from the bottom and right screen edges, so they stay put at any screen size.
        /// </summary>
        private static void DrawUi()
        {
            DrawUtil.DrawBox(6, 0, GameState.screenHeight - 11, 16, GameState.screenHeight);

            DrawUtil.DrawText(GameState.text.GetText("leave"), 1, GameState.screenHeight - 10, 'l');

            // Talk is offered only in the bar and only while no conversation is open.
            if (GameState.room == Constant.ROOM_BAR && GameState.conversation == null)
                DrawUtil.DrawText(GameState.text.GetText("talk"), 1, GameState.screenHeight - 8, 't');

            // The rock blaster key appears only in bars of stations whose index is a multiple of
            // 3, the same stations that get the barcade scene.
            if (GameState.room == Constant.ROOM_BAR && GameState.inEntity % 3 == 0)
                DrawUtil.DrawText(GameState.text.GetText("rockBlaster"), 1, GameState.screenHeight - 6, 'a');

            // The music key is shown only when the program runs on Windows.
            if (ProgramUtil.isWindows)
                DrawUtil.DrawText(GameState.text.GetText("music"), 1, GameState.screenHeight - 4, 'm');

            DrawUtil.DrawText(GameState.text.GetText("quit"), 1, GameState.screenHeight - 2, 'q');

            // The right-hand box starts 13 rows above the bottom and 16 columns from the right.
            // The screen key hints are read from that area.
            DrawUtil.DrawBox(6, GameState.screenWidth - 16, GameState.screenHeight - 13, GameState.screenWidth, GameState.screenHeight);

            DrawUtil.DrawText(GameState.text.GetText("log"), GameState.screenWidth - 15, GameState.screenHeight - 12, '`');
            DrawUtil.DrawText(GameState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), GameState.screenWidth - 15, GameState.screenHeight - 10, 'r');
            DrawUtil.DrawText(GameState.text.GetText("bridge"), GameState.screenWidth - 15, GameState.screenHeight - 8, 'b');
            DrawUtil.DrawText(GameState.text.GetText("overview"), GameState.screenWidth - 15, GameState.screenHeight - 6, 'v');
            DrawUtil.DrawText(GameState.text.GetText("cargoBay"), GameState.screenWidth - 15, GameState.screenHeight - 4, 'c');
            DrawUtil.DrawText(GameState.text.GetText("engineering"), GameState.screenWidth - 15, GameState.screenHeight - 2, 'e');

            // The banner appears only while the newest transmission is unseen. flashTransmission
            // switches between the two texts, which makes it blink from frame to frame.
            if (GameState.GetLastTransmission() != null && !GameState.GetLastTransmission().seen)
                DrawUtil.DrawButton(GameState.flashTransmission
                    ? GameState.text.GetText("incomingTransmission")
                    : GameState.text.GetText("incomingTransmissionBlank")
                    , 1, GameState.midScreenX - 10, -1, 2);

            if (GameState.message != null)
                DrawUtil.DrawButton(GameState.message, 9, 18, GameState.screenHeight - 8);

            // The message and the warning share one position. The warning is drawn second, so when
            // both are set it comes after the message at the same spot.
            if (GameState.warning != null)
                DrawUtil.DrawButton(GameState.warning, 4, 18, GameState.screenHeight - 8);
        }
    }
}
