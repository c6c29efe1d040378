/*
 * Switches the bridge view to another perspective or toggles the transmissions panel, ignoring all
 * keys while GameState.keyLock is set. Each key is checked separately, so if several are pressed
 * the last matching one wins.
 */
namespace Startron
{
	class BridgeProcessing
	{
		public static void Process(Input input)
		{
			if (!GameState.keyLock)
			{
				// Perspectives
				if (input.cKey)
				{
					GameState.perspective = Constant.PERS_CARGO_BAY;
				}

				if (input.eKey)
				{
					GameState.perspective = Constant.PERS_ENGINEERING;
				}

				if (input.vKey)
				{
					GameState.perspective = Constant.PERS_OVERVIEW;
				}

				if (input.aKey)
				{
					GameState.perspective = Constant.PERS_READYROOM;
				}

				// Transmissions
				if (input.rKey)
				{
					GameState.transmissionsOpen = !GameState.transmissionsOpen;
				}
			}
		}
	}
}
