/*
 * Scrolls the credits on a MENU_STAR_SPEED timer. Position 1 moves left 4 pixels per step until it
 * passes -midScreenX, then position 2 moves left 32 per step. After that the mode changes to the
 * menu if a saved cosmos exists, otherwise to the intro. A locked key switches straight to the
 * menu.
 */
namespace Startron
{
	class CreditsProcessing
	{
		private static long lastMoveTime = 0;

		public static void Process(Input input)
		{
			if (GameState.keyLock)
			{
				GameState.mode = Constant.MODE_MENU;
			}

			long millis = ProgramUtil.GetMillis();
			
			if (millis >= lastMoveTime + Constant.MENU_STAR_SPEED)
			{
				GameState.menuStarsX++;

				if (GameState.creditsPosition1 > -GameState.midScreenX)
				{
					GameState.creditsPosition2 = GameState.midScreenX;
					GameState.creditsPosition1 -= 4;
				}
				else if (GameState.creditsPosition1 < -GameState.midScreenX)
				{
					if (GameState.creditsPosition2 > -GameState.midScreenX)
					{
						GameState.creditsPosition2 -= 32;
					}
					else
					{
						ReadUtil.CheckForCosmos(GameState.cosmosName);

						if (GameState.cosmosExists)
						{
							GameState.mode = Constant.MODE_MENU;
						}
						else
						{
							GameState.mode = Constant.MODE_INTRO;
						}
					}
				}

				lastMoveTime = millis;
			}
		}
	}
}
