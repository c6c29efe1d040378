/*
 * Edits the captain's log one line at a time: typedString holds the line under the cursor, and
 * each move writes it back to captainsLog, then loads the newly selected line.
 */
namespace Startron
{
    class CaptainsLogProcessing
    {
        public static void Process(Input input)
        {
            if(!GameState.keyLock)
            {
                if(input.upKey)
                {
                    if(GameState.captainsLogLine>0)
                    {
                        GameState.captainsLog[GameState.captainsLogLine]=GameState.typedString;
                        GameState.captainsLogLine--;
                        GameState.typedString=GameState.captainsLog[GameState.captainsLogLine];
                    }
                }
                // Runs after the up check, so up and down together on a line above 0 save, step
                // up, then step back down.
                if(input.downKey||input.enterKey)
                {
                    if(GameState.captainsLogLine<Constant.CAPTAINS_LOG_LINE_COUNT-1)
                    {
                        GameState.captainsLog[GameState.captainsLogLine]=GameState.typedString;
                        GameState.captainsLogLine++;
                        GameState.typedString=GameState.captainsLog[GameState.captainsLogLine];
                    }
                    else
                    {
                        GameState.captainsLog[GameState.captainsLogLine]=GameState.typedString;
                        GameState.captainsLogLine=0;
                        GameState.typedString=GameState.captainsLog[GameState.captainsLogLine];
                    }
                }
            }
        }
    }
}
