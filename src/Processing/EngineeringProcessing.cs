namespace Startron
{
    class EngineeringProcessing
    {
        public static void Process(Input input)
        {
            if (GameState.keyLock == false)
            {
                if (input.bKey)
                {
                    GameState.perspective = 4;
                    goto finish;
                }

                if (input.cKey)
                {
                    GameState.perspective = 2;
                    goto finish;
                }

                if (input.vKey)
                {
                    GameState.perspective = 0;
                    goto finish;
                }

                if (input.rKey)
                {
                    GameState.transmissionsOpen = !GameState.transmissionsOpen;
                    goto finish;
                }

                if (input.eKey)
                {
                    for (int i = 0; i < Constant.REPAIR_MENU.Length; i++)
                    {
                        if (Constant.REPAIR_MENU[i].tile == GameState.damages[GameState.damageChoice])
                        {
                            bool haveResources = true;
                            for (int j = 0; j < Constant.REPAIR_MENU[i].resources.GetLength(0); j++)
                            {
                                if (InventoryUtil.GetAmount(GameState.inventory, Constant.REPAIR_MENU[i].resources[j, 0]) < Constant.REPAIR_MENU[i].resources[j, 1])
                                {
                                    haveResources = false;   
                                }
                            }

                            if ((haveResources || GameState.buildUnlimited) == false)
                            {
                                goto finish;
                            }

                            AttributeUtil.Remove(GameState.damages, GameState.damages[GameState.damageChoice]);

                            if (GameState.buildUnlimited == true)
                            {
                                goto finish;
                            }
                            
                            for (int j = 0; j < Constant.REPAIR_MENU[i].resources.GetLength(0); j++)
                            {
                                InventoryUtil.Take(GameState.inventory, Constant.REPAIR_MENU[i].resources[j, 0], Constant.REPAIR_MENU[i].resources[j, 1]);
                            }
                            
                            goto finish;
                        }
                    }
                    
                    goto finish;
                }

                if (input.upKey)
                {
                    if (GameState.damageChoice <= 0)
                    {
                        GameState.damageChoice = 3;
                        goto finish;
                    }
                    GameState.damageChoice -= 1;
                    goto finish;
                }

                if (input.downKey)
                {
                    if (GameState.damageChoice >= 3)
                    {
                        GameState.damageChoice = 0;
                        goto finish;
                    }
                    GameState.damageChoice += 1;
                    goto finish;
                }
            }

            finish:
            return;
        }
    }
}
