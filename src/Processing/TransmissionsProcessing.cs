/*
 * Handles the transmissions list. Whenever any transmission exists, the latest one is marked seen.
 * Minus and plus step viewingTransmission back and forward through the list with wraparound.
 */
namespace Startron
{
    class TransmissionsProcessing
    {
        public static void Process(Input input)
        {
            if (GameState.GetLastTransmission() != null)
            {
                // Only the newest transmission is marked, not the one at viewingTransmission.
                GameState.GetLastTransmission().seen = true;
                
                if (input.minusKey)
                {
                    // With 3 transmissions, minus at 0 goes to 2 and plus at 2 goes to 0.
                    if (GameState.viewingTransmission > 0)
                    {
                        GameState.viewingTransmission--;
                    }
                    else
                    {
                        GameState.viewingTransmission = GameState.transmissions.Count - 1;
                    }
                    return;
                }
                
                if (input.plusKey)
                {
                    if (GameState.viewingTransmission < GameState.transmissions.Count - 1)
                    {
                        GameState.viewingTransmission++;
                    }
                    else
                    {
                        GameState.viewingTransmission = 0;
                    }
                }
            }
        }
    }
}
