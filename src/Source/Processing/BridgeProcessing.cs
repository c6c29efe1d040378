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
					GameState.perspective = Constant.PERSPECTIVE_SHIP;
				}

				if (input.eKey)
				{
					GameState.perspective = Constant.PERSPECTIVE_CARGO;
				}

				if (input.vKey)
				{
					GameState.perspective = Constant.PERSPECTIVE_SYSTEM;
				}

				if (input.aKey)
				{
					GameState.perspective = Constant.PERSPECTIVE_EQUIPMENT;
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
