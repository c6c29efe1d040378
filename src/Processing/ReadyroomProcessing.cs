/*
 * Handles input while keyLock is false. c, e, v and b switch perspective, r toggles the
 * transmissions panel, and left and right step lookingAtCollectible through the collectibles. Each
 * branch returns, so only the first set key in that order takes effect, even when several are
 * held.
 */
namespace Startron
{
    class ReadyroomProcessing
    {
        public static void Process(Input input)
        {
            if (GameState.keyLock == false)
            {
                if (input.cKey)
                {
                    GameState.perspective = Constant.PERS_CARGO_BAY;
                    return;
                }
                
                if (input.eKey)
                {
                    GameState.perspective = Constant.PERS_ENGINEERING;
                    return;
                }
                    
                if (input.vKey)
                {
                    GameState.perspective = Constant.PERS_OVERVIEW;
                    return;
                }
                
                if (input.bKey)
                {
                    GameState.perspective = Constant.PERS_BRIDGE;
                    return;
                }
                
                if (input.rKey)
                {
                    GameState.transmissionsOpen = !GameState.transmissionsOpen;
                    return;
                }

                if (input.leftKey)
                {
                    // lookingAtCollectible is clamped to 0 through 15 without wrapping, which
                    // gives 16 positions. Left at 0 or right at 15 changes nothing but still
                    // returns, so the press is used up.
                    if (GameState.lookingAtCollectible > 0)
                    {
                        GameState.lookingAtCollectible--;
                    }
                    return;
                }
                
                if (input.rightKey)
                {
                    if (GameState.lookingAtCollectible < 15)
                    {
                        GameState.lookingAtCollectible++;
                    }
                    return;
                }
            }
        }
    }
}
