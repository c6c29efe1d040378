/*
 * Turns one Input into at most one action while keyLock is false. The action is a perspective
 * switch, a toggle of the transmissions panel, a repair of the selected damage, or a move of the
 * damage selection. Each branch returns, so when several keys are set only the first in the order
 * b, c, v, r, e, up, down acts. A repair finds the REPAIR_MENU entry for the selected damage tile
 * and checks the inventory against its resource list. It then deletes the damage from
 * GameState.damages and takes the listed resources from GameState.inventory.
 */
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
                    GameState.perspective = Constant.PERS_BRIDGE;
                    return;
                }

                if (input.cKey)
                {
                    GameState.perspective = Constant.PERS_CARGO_BAY;
                    return;
                }

                if (input.vKey)
                {
                    GameState.perspective = Constant.PERS_OVERVIEW;
                    return;
                }

                if (input.rKey)
                {
                    GameState.transmissionsOpen = !GameState.transmissionsOpen;
                    return;
                }

                if (input.eKey)
                {
                    // Only the first REPAIR_MENU entry whose tile equals the selected damage is
                    // used; if no entry matches, nothing changes and the key press is simply
                    // consumed.
                    for (int i = 0; i < Constant.REPAIR_MENU.Length; i++)
                    {
                        if (Constant.REPAIR_MENU[i].tile == GameState.damages[GameState.damageChoice])
                        {
                            bool haveResources = true;
                            // Each row of resources is a pair, with the resource in column 0 and
                            // the amount needed in column 1, and every row must be met; rows {a,
                            // 2} and {b, 1} need at least 2 of a and 1 of b.
                            for (int j = 0; j < Constant.REPAIR_MENU[i].resources.GetLength(0); j++)
                            {
                                if (InventoryUtil.GetAmount(GameState.inventory, Constant.REPAIR_MENU[i].resources[j, 0]) < Constant.REPAIR_MENU[i].resources[j, 1])
                                {
                                    haveResources = false;   
                                }
                            }

                            // With buildUnlimited set the repair goes ahead even when resources
                            // are short; otherwise a shortfall leaves both the damage and the
                            // inventory untouched.
                            if ((haveResources || GameState.buildUnlimited) == false)
                            {
                                return;
                            }

                            AttributeUtil.Remove(GameState.damages, GameState.damages[GameState.damageChoice]);

                            // In unlimited mode the damage is cleared without taking anything from
                            // the inventory.
                            if (GameState.buildUnlimited == true)
                            {
                                return;
                            }
                            
                            for (int j = 0; j < Constant.REPAIR_MENU[i].resources.GetLength(0); j++)
                            {
                                InventoryUtil.Take(GameState.inventory, Constant.REPAIR_MENU[i].resources[j, 0], Constant.REPAIR_MENU[i].resources[j, 1]);
                            }
                            
                            return;
                        }
                    }
                    
                    return;
                }

                if (input.upKey)
                {
                    // damageChoice cycles through 0 to 3: up from 0 wraps to 3, and down from 3
                    // wraps to 0.
                    if (GameState.damageChoice <= 0)
                    {
                        GameState.damageChoice = 3;
                        return;
                    }
                    GameState.damageChoice -= 1;
                    return;
                }

                if (input.downKey)
                {
                    if (GameState.damageChoice >= 3)
                    {
                        GameState.damageChoice = 0;
                        return;
                    }
                    GameState.damageChoice += 1;
                    return;
                }
            }
        }
    }
}
