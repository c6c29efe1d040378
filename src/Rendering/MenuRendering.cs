/*
 * Renders the main menu over a drifting star field. A star grid sized to the screen is filled once
 * with random star kinds when the class is first used. Each draw paints the stars first and the
 * menu on top. The menu reads shared game state and the save and generation tasks to decide which
 * buttons carry key letters, then layers the language dropdown, status banners, debug views and
 * messages in that order, so later items cover earlier ones.
 */
using System.Threading.Tasks;

namespace Startron {
	class MenuRendering {

		private const int DRAW_PAD_X = 24;
		private const int DRAW_PAD_Y = 12;

		/// <summary>
		/// Star kind per screen cell: 0 is empty, 1 and 2 drift, and 3 and 4 stay fixed.
		/// </summary>
		private static readonly byte[,] stars;
		private static readonly global::System.Random random;

		static MenuRendering() {
			stars = new byte[GameState.screenWidth, GameState.screenHeight];
			random = new global::System.Random();

            for (short x = 0; x < GameState.screenWidth; x++) {
                for (short y = 0; y < GameState.screenHeight; y++) {
					// Each cell gets kind 1, 2 or 3 with odds of 1 in 50 apiece. A roll of 3
					// leaves the switch for a second 1-in-50 roll, so kind 4 appears in about one
					// cell in 2500.
					switch (random.Next(50)) {
						case 0: stars[x, y] = 1; continue;
                        case 1: stars[x, y] = 2; continue;
                        case 2: stars[x, y] = 3; continue;
						case 3: break;
                        default: continue;
					}
					if (random.Next(50) == 0) {
						stars[x, y] = 4;
					}
                }
            }
		}

		public static void Draw() {
			DrawStars();
			DrawMenu();
		}

		private static void DrawStars() {
			// z grows by one per drawn star, so stars later in scan order shift by less. With
			// menuStarsX at 10, the star with z 200 moves 10 columns and the first star (z 101)
			// moves nearly 20, which gives a layered drift.
			int z = 100;
			for (int x = 0; x < GameState.screenWidth; x++) {
                for (int y = 0; y < GameState.screenHeight; y++) {
					if (stars[x, y] > 0) {
						z++;
						float posX = x - (200 * GameState.menuStarsX / z) % GameState.screenWidth;
						float posY = y;
						// Wrap the shifted column back into the range 0 to width minus 1, so a
						// star leaving one edge reappears at the other.
						while (posX < 0) {
							posX += GameState.screenWidth;
						}
						while (posX >= GameState.screenWidth) {
							posX -= GameState.screenWidth;
						}
						while (posY < 0) {
							posY += GameState.screenHeight;
						}
						while (posY >= GameState.screenHeight) {
							posY -= GameState.screenHeight;
						}

						switch (stars[x, y]) {
							case 1:
								DrawUtil.DrawCharacter(15, 0, '·', (int) posX, (int) posY);
								break;
							case 2:
								DrawUtil.DrawCharacter(7, 0, '·', (int) posX, (int) posY);
								break;
							case 3:
								// Kinds 3 and 4 use the unshifted cell, so they form a still
								// backdrop behind the drifting stars.
								DrawUtil.DrawCharacter(8, 0, '·', x, y);
								break;
							case 4:
								DrawUtil.DrawCharacter(5, 0, '·', x, y);
								break;
						}
					}
				}
			}
		}

		private static void DrawMenu() {
			// Logo

			DrawUtil.DrawImage(Image.title1, GameState.screenWidth - 65, 1);
			DrawUtil.DrawImage(Image.title2, GameState.screenWidth - 49, 1);
			DrawUtil.DrawImage(Image.title3, GameState.screenWidth - 33, 1);
			DrawUtil.DrawImage(Image.title4, GameState.screenWidth - 17, 1);

			// Credits

			DrawUtil.DrawRightText(GameState.text.GetText("credits1") + " " + GameState.text.GetText("credits2"), GameState.screenWidth - 1, GameState.screenHeight - 1);
			DrawUtil.DrawRightText(GameState.text.GetText("credits3"), GameState.screenWidth - 1, GameState.screenHeight - 4);
			DrawUtil.DrawRightText(GameState.text.GetText("credits4"), GameState.screenWidth - 1, GameState.screenHeight - 3);
			DrawUtil.DrawText("v0.60", 0, GameState.screenHeight - 1);

			if (GameState.squished) {
				DrawUtil.DrawCentreText(GameState.text.GetText("squishedHelp1"), GameState.midScreenX, GameState.screenHeight - 4);
				DrawUtil.DrawCentreText(GameState.text.GetText("squishedHelp2"), GameState.midScreenX, GameState.screenHeight - 3);
			}

			// Buttons

			if (GameState.savingTick == 0) {
				// While savingTick is zero the buttons carry key letters. Otherwise they are drawn
				// without keys, and with no cosmos both buttons read regenerate and play rather
				// than new game.
				if (GameState.cosmosExists) {
					DrawUtil.DrawButton(GameState.text.GetText("regenerate"), 6, 1, GameState.screenHeight - 20, 4, 'g');
					DrawUtil.DrawButton(GameState.text.GetText("play"), 6, 1, GameState.screenHeight - 16, 4, 'p');
				} else {
					DrawUtil.DrawButton(GameState.text.GetText("newGame"), 6, 1, GameState.screenHeight - 20, 4, 'g');
				}
			} else {
				if (GameState.cosmosExists) {
					DrawUtil.DrawButton(GameState.text.GetText("regenerate"), 8, 1, GameState.screenHeight - 20, 4);
					DrawUtil.DrawButton(GameState.text.GetText("play"), 6, 1, GameState.screenHeight - 16, 4, 'p');
				} else {
					DrawUtil.DrawButton(GameState.text.GetText("regenerate"), 8, 1, GameState.screenHeight - 20, 4);
					DrawUtil.DrawButton(GameState.text.GetText("play"), 8, 1, GameState.screenHeight - 16, 4);
				}
			}

			// While saving:
			if (WriteUtil.saveThread.Status == TaskStatus.Running) {
				// While the save task runs, quit is drawn without its key letter.
				DrawUtil.DrawButton(GameState.text.GetText("quit"), 8, 1, GameState.screenHeight - 8, 4);
			} else {
				DrawUtil.DrawButton(GameState.text.GetText("quit"), 12, 1, GameState.screenHeight - 8, 4, 'q');
			}

			// Language Dropdown

			if (GameState.selectingLanguage) {
				DrawUtil.DrawBox(1, GameState.screenWidth - GameState.text.GetText("language").Length - 11, GameState.screenHeight - 20, GameState.screenWidth - 1, GameState.screenHeight - 8);
				DrawUtil.DrawText(GameState.text.GetText("language"), GameState.screenWidth - 18, GameState.screenHeight - 19, 'l');
				for (byte languageIndex = 0; languageIndex < Constant.LANGUAGES.Length; languageIndex++) {
					if (languageIndex == GameState.languageSelector) {
						// Language rows are two lines apart, starting 17 lines above the bottom,
						// so index 1 lands at screenHeight minus 15. The selected row gets arrows
						// at both ends.
						DrawUtil.DrawCharacter(4, '→', GameState.screenWidth - 18, GameState.screenHeight + languageIndex * 2 - 17);
						DrawUtil.DrawCharacter(4, '←', GameState.screenWidth - 2, GameState.screenHeight + languageIndex * 2 - 17);
					}
					DrawUtil.DrawRightText(GameState.text.GetText(Constant.LANGUAGES[languageIndex]), GameState.screenWidth - 3, GameState.screenHeight + languageIndex * 2 - 17);
				}
			} else {
				DrawUtil.DrawButton(GameState.text.GetText("language"), 6, GameState.screenWidth - GameState.text.GetText("language").Length - 11, GameState.screenHeight - 20, 4, 'l');
			}

			if (WriteUtil.generationThread.Status == TaskStatus.Running) {
				// The generating banner takes priority; saving is shown only when generation is
				// not running.
				DrawUtil.DrawButton(GameState.text.GetText("generating"), 1, 1, 1, 4);
			} else if (WriteUtil.saveThread.Status == TaskStatus.Running) {
				DrawUtil.DrawButton(GameState.text.GetText("saving"), 1, 1, 1, 4);
			}

			// Dev Mode

			if (GameState.devMode) {
				DrawUtil.DrawColourTest();
				DrawUtil.DrawBox(15, DRAW_PAD_X - 1, DRAW_PAD_Y - 1, DRAW_PAD_X + 17, DRAW_PAD_Y + 13);

				for (int x = 0; x < 16; x++) {
					for (int y = 0; y < 12; y++) {
						// Each picture cell is drawn as a solid block, with its value passed as
						// both of the first two arguments.
						DrawUtil.DrawCharacter(GameState.picture[x, y], GameState.picture[x, y], '█', DRAW_PAD_X + x, DRAW_PAD_Y + y);
					}
				}

				DrawUtil.DrawCharacter(4, 0, '→', 0, 10 + GameState.drawColour);
				DrawUtil.DrawCharacter(15, '►', DRAW_PAD_X + GameState.cursorX, DRAW_PAD_Y + GameState.cursorY);
			}

			// Item test

			if (GameState.itemMode) {
				int itemPosition = 0;
				for (int i = 0; i < Image.items.Length; i++) {
					if (Image.items[i] != null) {
						DrawUtil.DrawImage(Image.items[i], 17 * (itemPosition % 7), 7 * (itemPosition / 7));
						itemPosition++;
					}
				}
			}

			// Message On Screen

			if (GameState.message != null) {
				DrawUtil.DrawButton(GameState.message, 9, 1, 5, 4);
			}
			// The warning is drawn at the same spot after the message, so it covers the message
			// when both are set.
			if (GameState.warning != null) {
				DrawUtil.DrawButton(GameState.warning, 4, 1, 5, 4);
			}
		}
	}
}
