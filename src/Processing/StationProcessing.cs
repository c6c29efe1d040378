using System;

namespace Startron
{
    class StationProcessing
    {
        private static readonly Random random = new Random();
        
        public static void Process(Input input)
        {
            var system = GameState.systems[GameState.inSystem];
            var outpost = (system.n <= -1 || system.s <= -1 || system.e <= -1 || system.w <= -1) &&  (system.type == 9 || system.type == 10);

            if (GameState.keyLock == false)
            {
                if (input.bKey)
                {
                    GameState.perspective = 4;
                }
                else if (input.cKey)
                {
                    GameState.perspective = 2;
                }
                else if (input.eKey)
                {
                    GameState.perspective = 1;
                }
                else if (input.vKey)
                {
                    GameState.perspective = 0;
                }
                else if (input.rKey)
                {
                    GameState.transmissionsOpen = !GameState.transmissionsOpen;
                }
                else if (input.sKey == true && GameState.room == 5)
                {
                    GameState.room = 6;
                    GameState.currentMenu = Constant.SCRAP_MENU;
                }

                if (GameState.room == 5)
                {
                    if (input.aKey)
                    {
                        if (GameState.room == 5)
                        {
                            GameState.room = 1;
                            GameState.currentMenu = Constant.BAR_MENU;
                        }
                        GameState.keyLock = true;
                    }
                    else if (GameState.inEntity % 2 == 0 && input.oKey)
                    {
                        if (GameState.room == 5)
                        {
                            GameState.currentMenu = null;
                            GameState.room = 4;
                        }
                    }
                    else if (GameState.inEntity % 2 == 1 && input.pKey)
                    {
                        if (GameState.room == 5)
                        {
                            GameState.room = 3;
                            GameState.currentMenu = Constant.PARTS_MENU;
                        }
                    }
                    else if (input.dKey)
                    {
                        if (GameState.room == 5)
                        {
                            GameState.room = 0;
                            GameState.currentMenu = null;
                        }
                        GameState.keyLock = true;
                    }
                    else if (input.tKey && outpost)
                    {
                        if (GameState.room == 5)
                        {
                            if (AttributeUtil.Contains(GameState.collectibles, 253) == false)
                            {
                                AttributeUtil.Add(GameState.collectibles, 253);
                                GameUtil.SetMessage(GameState.text.GetText("collectedCollectible") + GameState.text.GetTileName(253));
                            }
                            
                            GameState.room = 8;
                            GameState.currentMenu = Constant.PIRATE_MENU;
                        }

                        GameState.keyLock = true;
                    }
                }

                if (input.lKey)
                {
                    if (GameState.conversation == null)
                    {
                        if (GameState.room == 5)
                        {
                            GameState.perspective = 0;
                        }
                        else if (GameState.room == 7)
                        {
                            GameState.room = 1;
                        }
                        else
                        {
                            GameState.menuChoice = 0;
                            GameState.currentMenu = null;
                            GameState.room = 5;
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
                if (GameState.room == 1 && GameState.inEntity % 3 == 0 && input.aKey)
                {
                    GameState.room = 7;
                }
                
                if (GameState.room == 1 && GameState.conversation == null && input.tKey)
                {
                    GameState.conversation = new Transmission((byte)random.Next(16), -1, -1, -1, -1, GameState.text.GetText("patronConversation" + (1 + random.Next(Constant.MAX_PATRON_CONVERSATION))));
                }
                
                if (GameState.room == 7)
                {
                    Startron.RockBlaster.RockBlasterProcessing.Process(input);
                    goto finish;
                }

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

                if (GameState.currentMenu != null)
                {
                    if (input.upKey)
                    {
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
                        GameState.chits += GameState.currentMenu[GameState.menuChoice, 2];
                        InventoryUtil.Take(GameState.inventory, GameState.currentMenu[GameState.menuChoice, 0]);
                    }
                }

                if (GameState.room == 4)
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
                        goto finish;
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
                        goto finish;
                    }

                    if (input.enterKey || input.spaceKey)
                    {
                        if (Constant.ADDONS_MENU[GameState.menuChoice, 0] == 3 || Constant.ADDONS_MENU[GameState.menuChoice, 0] == 5 || Constant.ADDONS_MENU[GameState.menuChoice, 0] == 4)
                        {
                            if ((Constant.ADDONS_MENU[GameState.menuChoice, 0] == 3 && GameState.engineColour == 12) || (Constant.ADDONS_MENU[GameState.menuChoice, 0] == 5 && GameState.engineColour == 10) || (Constant.ADDONS_MENU[GameState.menuChoice, 0] == 4 && GameState.engineColour == 9))
                            {
                                GameUtil.SetWarning(GameState.text.GetText("alreadyPurchased"));
                                goto finish;
                            }
                            
                            if (GameState.chits >= Constant.ADDONS_MENU[GameState.menuChoice, 1])
                            {
                                switch (Constant.ADDONS_MENU[GameState.menuChoice, 0])
                                {
                                    case 3:
                                        GameState.engineColour = 12;
                                        break;
                                    case 4:
                                        GameState.engineColour = 9;
                                        break;
                                    case 5:
                                        GameState.engineColour = 10;
                                        break;
                                }
                                GameState.chits -= Constant.ADDONS_MENU[GameState.menuChoice, 1];
                            }
                            else
                            {
                                GameUtil.SetWarning(GameState.text.GetText("noFunds"));
                            }
                            goto finish;
                        }
                        
                        if (AttributeUtil.Contains(GameState.addons, (byte)Constant.ADDONS_MENU[GameState.menuChoice, 0]))
                        {
                            GameUtil.SetWarning(GameState.text.GetText("alreadyPurchased"));
                            goto finish;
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
            
            finish:
            return;
        }
    }
}
