/*
 * Steps the intro on an INTRO_FRAME_SPEED timer. Each slide stays for displayFor+1 frames, because
 * frameCount must exceed displayFor. After the last slide, or while a key is locked, the mode
 * returns to the menu.
 */
namespace Startron
{
	class IntroProcessing
	{
		private static short frameCount = 0;
		private static long lastMoveTime = 0;

		public static void Process(Input input)
		{
			if (GameState.keyLock)
			{
				GameState.mode = Constant.MODE_MENU;
			}

			long millis = ProgramUtil.GetMillis();

			if (millis >= lastMoveTime + Constant.INTRO_FRAME_SPEED)
			{
				frameCount++;
				GameState.introFrame++;

				if (GameState.introSlide >= Constant.INTRO_SLIDES.Length)
				{
					GameState.mode = Constant.MODE_MENU;
				}
				else if (frameCount > Constant.INTRO_SLIDES[GameState.introSlide].displayFor)
				{
					frameCount = 0;
					GameState.introSlide++;
				}

				lastMoveTime = millis;
			}
		}
	}
}
