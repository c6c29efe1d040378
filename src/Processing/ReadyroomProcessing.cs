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
                    GameState.perspective = 2;
                    goto finish;
                }
                
                if (input.eKey)
                {
                    GameState.perspective = 1;
                    goto finish;
                }
                    
                if (input.vKey)
                {
                    GameState.perspective = 0;
                    goto finish;
                }
                
                if (input.bKey)
                {
                    GameState.perspective = 4;
                    goto finish;
                }
                
                if (input.rKey)
                {
                    GameState.transmissionsOpen = !GameState.transmissionsOpen;
                    goto finish;
                }

                if (input.leftKey)
                {
                    if (GameState.lookingAtCollectible > 0)
                    {
                        GameState.lookingAtCollectible--;
                    }
                    goto finish;
                }
                
                if (input.rightKey)
                {
                    if (GameState.lookingAtCollectible < 15)
                    {
                        GameState.lookingAtCollectible++;
                    }
                    goto finish;
                }
            }

            finish:
            return;
        }
    }
}
