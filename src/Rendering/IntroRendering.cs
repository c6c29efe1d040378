
/*
 * Draws the current intro slide, if any remain: images above the screen centre and three centred
 * text lines below it. The slide's mode picks the picture: a still image, two images alternating,
 * three images cycling, or two images side by side. The intro frame counter drives the animation.
 */
namespace Startron {
	class IntroRendering {
		public static void Draw() {
			// Once the slide index reaches the slide count, nothing is drawn.
			if (GameState.introSlide < Constant.INTRO_SLIDES.Length) {
				IntroSlide slide = Constant.INTRO_SLIDES[GameState.introSlide];
				switch (slide.mode) {
					// Modes other than 1, 2 and 3 land here and show only image1.
					default:
						DrawUtil.DrawImage(slide.image1, GameState.midScreenX - 16, GameState.midScreenY - 6);
						DrawUtil.DrawCentreText(slide.topLine, GameState.midScreenX, GameState.midScreenY + 8);
						DrawUtil.DrawCentreText(slide.middleLine, GameState.midScreenX, GameState.midScreenY + 9);
						DrawUtil.DrawCentreText(slide.bottomLine, GameState.midScreenX, GameState.midScreenY + 10);
						break;
					case 1:
						// Even frames show image1 and odd frames show image2, so the picture
						// toggles every frame.
						DrawUtil.DrawImage(GameState.introFrame % 2 == 0 ? slide.image1 : slide.image2, GameState.midScreenX - 16, GameState.midScreenY - 6);
						DrawUtil.DrawCentreText(slide.topLine, GameState.midScreenX, GameState.midScreenY + 8);
						DrawUtil.DrawCentreText(slide.middleLine, GameState.midScreenX, GameState.midScreenY + 9);
						DrawUtil.DrawCentreText(slide.bottomLine, GameState.midScreenX, GameState.midScreenY + 10);
						break;
					case 2:
						// Frames 0, 3, 6 show image1, frames 1, 4 show image2 and frames 2, 5 show
						// image3.
						switch (GameState.introFrame % 3) {
							default:
								DrawUtil.DrawImage(slide.image1, GameState.midScreenX - 16, GameState.midScreenY - 6);
								break;
							case 1:
								DrawUtil.DrawImage(slide.image2, GameState.midScreenX - 16, GameState.midScreenY - 6);
								break;
							case 2:
								DrawUtil.DrawImage(slide.image3, GameState.midScreenX - 16, GameState.midScreenY - 6);
								break;
						}
						DrawUtil.DrawCentreText(slide.topLine, GameState.midScreenX, GameState.midScreenY + 8);
						DrawUtil.DrawCentreText(slide.middleLine, GameState.midScreenX, GameState.midScreenY + 9);
						DrawUtil.DrawCentreText(slide.bottomLine, GameState.midScreenX, GameState.midScreenY + 10);
						break;
					case 3:
						// Both images share a row: image1 starts 26 left of centre and image2
						// starts 6 left, so they are 20 columns apart.
						DrawUtil.DrawImage(slide.image2, GameState.midScreenX - 6, GameState.midScreenY - 6);
						DrawUtil.DrawImage(slide.image1, GameState.midScreenX - 26, GameState.midScreenY - 6);
						DrawUtil.DrawCentreText(slide.topLine, GameState.midScreenX, GameState.midScreenY + 8);
						DrawUtil.DrawCentreText(slide.middleLine, GameState.midScreenX, GameState.midScreenY + 9);
						DrawUtil.DrawCentreText(slide.bottomLine, GameState.midScreenX, GameState.midScreenY + 10);
						break;
				}
			}
		}
	}
}
