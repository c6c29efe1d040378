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
                    GameState.perspective = 4;
                    goto finish;
                }

                if (input.cKey)
                {
                    GameState.perspective = 2;
                    goto finish;
                }
                
                if (input.eKey)
                {
                    GameState.perspective = 1;
                    goto finish;
                }
                
                if (input.rKey)
                {
                    GameState.transmissionsOpen = !GameState.transmissionsOpen;
                    goto finish;
                }
            }

            finish:
            return;
        }
    }
}
