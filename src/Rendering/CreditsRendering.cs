
/*
 * Draws a box with two centred credit lines around a horizontal position picked from two credit
 * positions and the screen centre.
 */
namespace Startron {
	class CreditsRendering {
		public static void Draw() {
			short position;
			// When the second position is centred, the first wins only if it lies right of centre.
			if (GameState.creditsPosition2 == GameState.midScreenX) {
				if (GameState.creditsPosition1 > GameState.midScreenX) {
					position = GameState.creditsPosition1;
				}
				else {
					position = GameState.midScreenX;
				}
			}
			else {
				position = GameState.creditsPosition2;
			}

			DrawUtil.DrawBox(9, position - 7, GameState.midScreenY - 2, position + 8, GameState.midScreenY + 2);

			DrawUtil.DrawCentreText(GameState.text.GetText("credits1"), position, GameState.midScreenY - 1);
			DrawUtil.DrawCentreText(GameState.text.GetText("credits2"), position, GameState.midScreenY);
		}
	}
}
