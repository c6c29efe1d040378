/*
 * Handles input for the overview perspective while keyLock is false: b, c and e switch to the
 * bridge, cargo bay and engineering perspectives, and r toggles the transmissions panel. Each
 * branch returns, so only the first set key in that order acts.
 */
namespace Startron
{
    class OverviewProcessing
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
                
                if (input.eKey)
                {
                    GameState.perspective = Constant.PERS_ENGINEERING;
                    return;
                }
                
                if (input.rKey)
                {
                    GameState.transmissionsOpen = !GameState.transmissionsOpen;
                    return;
                }
            }
        }
    }
}
