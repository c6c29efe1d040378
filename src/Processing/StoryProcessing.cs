/*
 * Advances a linear story by GameState.storyPoint, sending a transmission at each step once its
 * condition is met and then incrementing the point. It takes no input. It reads shared state
 * instead: the clock, the perspective, the inventory, the current entity's tile map and the
 * powered flags. The checks are separate ifs in ascending order, so more than one step can pass in
 * a single call when later conditions already hold.
 */
namespace Startron
{
    class StoryProcessing
    {
        public static void Process()
        {
            // This opening message leaves storyPoint at 0; it is gated on cosmosClock being
            // exactly 10 and on the transmissions list being empty.
            if (GameState.storyPoint == 0 && GameState.cosmosClock == 10 && GameState.transmissions.Count == 0)
            {
                GameUtil.SendTransmission(Constant.CATTO_RIGHT, 0, 1, GameState.text.GetText("story1"));
            }

            if (GameState.storyPoint == 0 && GameState.perspective == Constant.PERS_STATION)
            {
                GameUtil.SendTransmission(Constant.CATTO_RIGHT, GameState.text.GetText("story2"));
                GameState.storyPoint++;
            }

            // Step 1 waits until the inventory holds, all at once, at least 2 crayons, 1 juice, 1
            // fluff, 4 sunlight cups and 7 soft metal.
            if (GameState.storyPoint == 1 &&
                InventoryUtil.GetAmount(GameState.inventory, Constant.RES_CRAYONS) >= 2 &&
                InventoryUtil.GetAmount(GameState.inventory, Constant.RES_JUICE) >= 1 &&
                InventoryUtil.GetAmount(GameState.inventory, Constant.RES_FLUFF) >= 1 &&
                InventoryUtil.GetAmount(GameState.inventory, Constant.RES_SUNLIGHT_CUP) >= 4 &&
                InventoryUtil.GetAmount(GameState.inventory, Constant.RES_SOFT_METAL) >= 7
            )
            {
                GameUtil.SendTransmission(Constant.CATTO_RIGHT, GameState.text.GetText("story3"));
                GameState.storyPoint++;
            }

            if (GameState.storyPoint == 2)
            {
                var hasMine = false;
                var isOverDeposit = false;
                
                // inEntity is bounds-checked against the current system's entities because it can
                // be -1 or otherwise out of range.
                if (GameState.inEntity > -1 && GameState.inEntity < GameState.systems[GameState.inSystem].entities.Length)
                {
                    var e = GameState.systems[GameState.inSystem].entities[GameState.inEntity];

                    if (e != null && e.map != null)
                    {
                        // The map is split into two halves of height / 2 rows each. Row j + area
                        // is checked for a mine, and row j gives what lies beneath it. With height
                        // 20, map[i, 13] is tested and map[i, 3] is its underlying tile. An odd
                        // height leaves the last row unchecked.
                        var area = e.height / 2;
                        
                        for (int i = 0; i < e.width; i++)
                        {
                            for (int j = 0; j < area; j++)
                            {
                                if (e.map[i, j + area] == Constant.TIL_MINE)
                                {
                                    hasMine = true;

                                    // A mine counts as over a deposit when the tile beneath it is
                                    // in 2 to 10 or 12 to 14.
                                    if ((e.map[i, j] >= 2 && e.map[i, j] <= 10) || (e.map[i, j] >= 12 && e.map[i, j] <= 14))
                                    {
                                        isOverDeposit = true;
                                    }
                                }
                            }
                        }
                    }
                    
                    if (hasMine == true)
                    {
                        if (isOverDeposit == true)
                        {
                            GameUtil.SendTransmission(Constant.CATTO_RIGHT, GameState.text.GetText("story4"));
                            GameState.storyPoint++;
                        }
                        else if (GameState.GetLastTransmission() == null || GameState.GetLastTransmission().text != GameState.text.GetText("story4N"))
                        {
                            GameUtil.SendTransmission(Constant.CATTO_RIGHT, GameState.text.GetText("story4N"));
                        }
                    }
                }
            }

            if (GameState.storyPoint == 3 && GameState.poweredMineFlag == true)
            {
                GameUtil.SendTransmission(Constant.CATTO_RIGHT, GameState.text.GetText("story5"));
                GameState.storyPoint++;
            }

            if (GameState.storyPoint == 4)
            {
                var hasRefinery = false;

                if (GameState.inEntity > -1 && GameState.inEntity < GameState.systems[GameState.inSystem].entities.Length)
                {
                    var e = GameState.systems[GameState.inSystem].entities[GameState.inEntity];

                    if (e != null && e.map != null)
                    {
                        var area = e.height / 2;

                        for (int i = 0; i < e.width; i++)
                        {
                            for (int j = 0; j < area; j++)
                            {
                                // Only the first half of the map, the same half that holds the
                                // tiles under mines, is searched for a refinery.
                                if (e.map[i, j] == Constant.TIL_REFINERY)
                                {
                                    hasRefinery = true;
                                }
                            }
                        }
                    }
                }

                if (hasRefinery == true)
                {
                    GameUtil.SendTransmission(Constant.CATTO_RIGHT, GameState.text.GetText("story6"));
                    GameState.storyPoint++;
                }
            }

            // Steps 5 and 6 advance on poweredRefineryFlag and poweredYardFlag, each checked only
            // after the previous step has passed.
            if (GameState.storyPoint == 5 && GameState.poweredRefineryFlag == true)
            {
                GameUtil.SendTransmission(Constant.CATTO_RIGHT, GameState.text.GetText("story7"));
                GameState.storyPoint++;
            }

            if (GameState.storyPoint == 6 && GameState.poweredYardFlag == true)
            {
                GameUtil.SendTransmission(Constant.CATTO_RIGHT, GameState.text.GetText("story8"));
                GameState.storyPoint++;
            }
        }
    }
}
