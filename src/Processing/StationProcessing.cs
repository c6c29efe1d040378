/*
 * Drives input inside a station, where GameState.room selects the sub-room and
 * GameState.currentMenu holds the price table being browsed. A first pass, gated on keyLock,
 * handles perspective keys, entering sub-rooms from the main room, and stepping back with l. A
 * second pass, gated on keyLock again, handles the bar and the rock blaster hand-off. It also
 * handles database paging, buying and selling from currentMenu, and the addons shop. Branches that
 * enter a room set keyLock so the second pass is skipped in the same call, which keeps one key
 * press from acting twice.
 */
using System;

namespace Startron
{
    class StationProcessing
    {
        /// <summary>
        /// Shared generator for the random values used when a bar conversation starts.
        /// </summary>
        private static readonly Random random = new Random();
        
        public static void Process(Input input)
        {
            var system = GameState.systems[GameState.inSystem];
            // outpost is true when at least one neighbour link of the system is -1 or lower and
            // the system is a black hole or a worm hole; only then does t open the pirate room.
            var outpost = (system.n <= -1 || system.s <= -1 || system.e <= -1 || system.w <= -1) &&  (system.type == Constant.SYS_BLACK_HOLE || system.type == Constant.SYS_WORM_HOLE);

            if (GameState.keyLock == false)
            {
                // These keys are exclusive through else-if, so only the first set key in the order
                // b, c, e, v, r, s acts; a perspective change does not return, so the room keys
                // below are still read in the same call.
                if (input.bKey)
                {
                    GameState.perspective = Constant.PERS_BRIDGE;
                }
                else if (input.cKey)
                {
                    GameState.perspective = Constant.PERS_CARGO_BAY;
                }
                else if (input.eKey)
                {
                    GameState.perspective = Constant.PERS_ENGINEERING;
                }
                else if (input.vKey)
                {
                    GameState.perspective = Constant.PERS_OVERVIEW;
                }
                else if (input.rKey)
                {
                    GameState.transmissionsOpen = !GameState.transmissionsOpen;
                }
                else if (input.sKey == true && GameState.room == Constant.ROOM_MAIN)
                {
                    GameState.room = Constant.ROOM_SCRAP;
                    GameState.currentMenu = Constant.SCRAP_MENU;
                }

                // From the main room, a opens the bar and d opens the database. o opens the addons
                // shop only when inEntity is even, and p opens the parts shop only when it is odd.
                // t opens the pirate room only at an outpost.
                if (GameState.room == Constant.ROOM_MAIN)
                {
                    if (input.aKey)
                    {
                        if (GameState.room == Constant.ROOM_MAIN)
                        {
                            GameState.room = Constant.ROOM_BAR;
                            GameState.currentMenu = Constant.BAR_MENU;
                        }
                        // keyLock makes the second pass below fail its check, so this same a press
                        // cannot also move the bar straight into the rock blaster.
                        GameState.keyLock = true;
                    }
                    else if (GameState.inEntity % 2 == 0 && input.oKey)
                    {
                        if (GameState.room == Constant.ROOM_MAIN)
                        {
                            // The addons room has no currentMenu; its shop further down reads
                            // Constant.ADDONS_MENU directly.
                            GameState.currentMenu = null;
                            GameState.room = Constant.ROOM_ADDONS;
                        }
                    }
                    else if (GameState.inEntity % 2 == 1 && input.pKey)
                    {
                        if (GameState.room == Constant.ROOM_MAIN)
                        {
                            GameState.room = Constant.ROOM_PARTS;
                            GameState.currentMenu = Constant.PARTS_MENU;
                        }
                    }
                    else if (input.dKey)
                    {
                        if (GameState.room == Constant.ROOM_MAIN)
                        {
                            GameState.room = Constant.ROOM_DATABASE;
                            GameState.currentMenu = null;
                        }
                        // Setting keyLock stops processing after the l check, since the second
                        // pass is gated on it.
                        GameState.keyLock = true;
                    }
                    else if (input.tKey && outpost)
                    {
                        if (GameState.room == Constant.ROOM_MAIN)
                        {
                            // The flag collectible is added and announced only on the first visit;
                            // later visits go straight to the pirate room.
                            if (AttributeUtil.Contains(GameState.collectibles, Constant.TIL_FLAG) == false)
                            {
                                AttributeUtil.Add(GameState.collectibles, Constant.TIL_FLAG);
                                GameUtil.SetMessage(GameState.text.GetText("collectedCollectible") + GameState.text.GetTileName(253));
                            }
                            
                            GameState.room = Constant.ROOM_PIRATE;
                            GameState.currentMenu = Constant.PIRATE_MENU;
                        }

                        GameState.keyLock = true;
                    }
                }

                // l closes an open conversation first. With none open it steps back one level:
                // from the main room to the overview perspective, and from the rock blaster to the
                // bar. From any other room it returns to the main room and resets the menu and its
                // selection.
                if (input.lKey)
                {
                    if (GameState.conversation == null)
                    {
                        if (GameState.room == Constant.ROOM_MAIN)
                        {
                            GameState.perspective = Constant.PERS_OVERVIEW;
                        }
                        else if (GameState.room == Constant.ROOM_ROCK_BLASTER)
                        {
                            GameState.room = Constant.ROOM_BAR;
                        }
                        else
                        {
                            GameState.menuChoice = 0;
                            GameState.currentMenu = null;
                            GameState.room = Constant.ROOM_MAIN;
                        }
                    }
                    else
                    {
                        GameState.conversation = null;
                    }
                }
            }

            if (GameState.keyLock == false)
            {
                // The rock blaster can be entered from the bar only when inEntity is a multiple of
                // 3.
                if (GameState.room == Constant.ROOM_BAR && GameState.inEntity % 3 == 0 && input.aKey)
                {
                    GameState.room = Constant.ROOM_ROCK_BLASTER;
                }
                
                if (GameState.room == Constant.ROOM_BAR && GameState.conversation == null && input.tKey)
                {
                    // random.Next(16) gives 0 to 15 for the first argument. 1 +
                    // random.Next(MAX_PATRON_CONVERSATION) gives 1 to MAX_PATRON_CONVERSATION, so
                    // with a maximum of 3 the text key is one of patronConversation1 to
                    // patronConversation3. A conversation that is already open blocks a new one.
                    GameState.conversation = new Transmission((byte)random.Next(16), -1, -1, -1, -1, GameState.text.GetText("patronConversation" + (1 + random.Next(Constant.MAX_PATRON_CONVERSATION))));
                }
                
                if (GameState.room == Constant.ROOM_ROCK_BLASTER)
                {
                    // The rock blaster takes all remaining input for this call, so paging, menus
                    // and the addons shop are skipped.
                    Startron.RockBlaster.RockBlasterProcessing.Process(input);
                    return;
                }

                // Paging runs in every room and stops at the ends instead of wrapping, keeping
                // page between 0 and the last row index of the database table.
                if (input.leftKey)
                {
                    if (GameState.page > 0)
                    {
                        GameState.page--;
                    }
                }
                else if (input.rightKey)
                {
                    if (GameState.page < GameState.text.database.GetLength(0) - 1)
                    {
                        GameState.page++;
                    }
                }

                // Each currentMenu row holds the item in column 0, the buy price in column 1 and
                // the sell price in column 2, and menuChoice indexes that row.
                if (GameState.currentMenu != null)
                {
                    if (input.upKey)
                    {
                        // Selection wraps: with a 4-row menu, up from 0 goes to 3 and down from 3
                        // goes to 0.
                        if (GameState.menuChoice <= 0)
                        {
                            GameState.menuChoice = (byte)(GameState.currentMenu.GetLength(0) - 1);
                        }
                        else
                        {
                            GameState.menuChoice -= 1;
                        }
                    }
                    else if (input.downKey)
                    {
                        if (GameState.menuChoice >= (byte)(GameState.currentMenu.GetLength(0) - 1))
                        {
                            GameState.menuChoice = 0;
                        }
                        else
                        {
                            GameState.menuChoice += 1;
                        }
                    }
                    else if (input.enterKey || input.spaceKey)
                    {
                        // Buying needs chits at least equal to the buy price and gives one of the
                        // item; otherwise only a warning is shown and nothing changes.
                        if (GameState.chits >= GameState.currentMenu[GameState.menuChoice, 1])
                        {
                            GameState.chits -= GameState.currentMenu[GameState.menuChoice, 1];
                            InventoryUtil.Give(GameState.inventory, GameState.currentMenu[GameState.menuChoice, 0]);
                        }
                        else
                        {
                            GameUtil.SetWarning(GameState.text.GetText("noFunds"));
                        }
                    }
                    else if (input.backSpaceKey && InventoryUtil.Contains(GameState.inventory, GameState.currentMenu[GameState.menuChoice, 0]))
                    {
                        // Selling requires the item to be in the inventory. It pays the column 2
                        // sell price, which can differ from the column 1 buy price.
                        GameState.chits += GameState.currentMenu[GameState.menuChoice, 2];
                        InventoryUtil.Take(GameState.inventory, GameState.currentMenu[GameState.menuChoice, 0]);
                    }
                }

                // The addons shop uses ADDONS_MENU, with the addon in column 0 and its price in
                // column 1. Up and down return, so an enter or space in the same call is ignored.
                if (GameState.room == Constant.ROOM_ADDONS)
                {
                    if (input.upKey)
                    {
                        if (GameState.menuChoice <= 0)
                        {
                            GameState.menuChoice = (byte)(Constant.ADDONS_MENU.GetLength(0) - 1);
                        }
                        else
                        {
                            GameState.menuChoice -= 1;
                        }
                        return;
                    }

                    if (input.downKey)
                    {
                        if (GameState.menuChoice >= (byte)(Constant.ADDONS_MENU.GetLength(0) - 1))
                        {
                            GameState.menuChoice = 0;
                        }
                        else
                        {
                            GameState.menuChoice += 1;
                        }
                        return;
                    }

                    if (input.enterKey || input.spaceKey)
                    {
                        // The three thruster addons are never stored in GameState.addons; buying
                        // one only sets engineColour, so they can be swapped back and forth and
                        // only the colour currently fitted counts as purchased.
                        if (Constant.ADDONS_MENU[GameState.menuChoice, 0] == Constant.ADDON_PINK_THRUSTERS || Constant.ADDONS_MENU[GameState.menuChoice, 0] == Constant.ADDON_MINT_THRUSTERS || Constant.ADDONS_MENU[GameState.menuChoice, 0] == Constant.ADDON_CYAN_THRUSTERS)
                        {
                            // The values 12, 10 and 9 are the ones the switch below assigns for
                            // pink, mint and cyan thrusters, so this detects the thruster already
                            // fitted.
                            if ((Constant.ADDONS_MENU[GameState.menuChoice, 0] == Constant.ADDON_PINK_THRUSTERS && GameState.engineColour == 12) || (Constant.ADDONS_MENU[GameState.menuChoice, 0] == Constant.ADDON_MINT_THRUSTERS && GameState.engineColour == 10) || (Constant.ADDONS_MENU[GameState.menuChoice, 0] == Constant.ADDON_CYAN_THRUSTERS && GameState.engineColour == 9))
                            {
                                GameUtil.SetWarning(GameState.text.GetText("alreadyPurchased"));
                                return;
                            }
                            
                            if (GameState.chits >= Constant.ADDONS_MENU[GameState.menuChoice, 1])
                            {
                                switch (Constant.ADDONS_MENU[GameState.menuChoice, 0])
                                {
                                    case Constant.ADDON_PINK_THRUSTERS:
                                        GameState.engineColour = 12;
                                        break;
                                    case Constant.ADDON_CYAN_THRUSTERS:
                                        GameState.engineColour = 9;
                                        break;
                                    case Constant.ADDON_MINT_THRUSTERS:
                                        GameState.engineColour = 10;
                                        break;
                                }
                                GameState.chits -= Constant.ADDONS_MENU[GameState.menuChoice, 1];
                            }
                            else
                            {
                                GameUtil.SetWarning(GameState.text.GetText("noFunds"));
                            }
                            return;
                        }
                        
                        // Every other addon can be bought once; a repeat purchase is rejected
                        // before the chits are checked.
                        if (AttributeUtil.Contains(GameState.addons, (byte)Constant.ADDONS_MENU[GameState.menuChoice, 0]))
                        {
                            GameUtil.SetWarning(GameState.text.GetText("alreadyPurchased"));
                            return;
                        }
                        
                        if (GameState.chits >= Constant.ADDONS_MENU[GameState.menuChoice, 1])
                        {
                            GameState.chits -= Constant.ADDONS_MENU[GameState.menuChoice, 1];
                            AttributeUtil.Add(GameState.addons, (byte)Constant.ADDONS_MENU[GameState.menuChoice, 0]);
                        }
                        else
                        {
                            GameUtil.SetWarning(GameState.text.GetText("noFunds"));
                        }
                    }
                }
            }
        }
    }
}
