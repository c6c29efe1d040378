
/*
 * Renders the in-system view around the player's ship. Every world position goes through the same
 * camera mapping, screen = world − systemPos + midScreen, so the ship's position sits at screen
 * centre. Draw paints back to front: the wrapped star field, dust, the system centre, ship target
 * lines, bodies with their names, particles, the ship's direction arrow, and then the interface
 * boxes on top. Highlights come from the shared target entity index and from the last
 * transmission's system and entity indices.
 */
namespace Startron {
	class SystemRendering {

		/// <summary>
		/// Star kinds per screen cell, built once from the screen size at type initialisation.
		/// </summary>
		private static readonly byte[,] stars = InitialisationUtil.GenerateStarField(GameState.screenWidth, GameState.screenHeight);

		public static void Draw() {
			// The current system is fetched once and handed to each stage.
			System system = GameState.systems[GameState.inSystem];
			DrawStars();
			DrawDustParticles();
			DrawCentre(system);
			DrawEntityExtras(system);
			DrawEntities(system);
			DrawParticles();
			// The ship arrow is drawn at screen centre, after the particles and before the
			// interface.
			DrawUtil.DrawCharacter(15, DrawUtil.GetArrow12(GameState.shipDirection), GameState.midScreenX, GameState.midScreenY);
			DrawUi(system);
		}

		private static void DrawStars() {
			for (short x = 0; x < GameState.screenWidth; x++) {
				for (short y = 0; y < GameState.screenHeight; y++) {
					if (stars[x, y] > 0) {
						// Stars move one cell per unit of ship position and wrap both ways, so the
						// field tiles endlessly.
						int x2 = x - GameState.systemPosX;
						int y2 = y - GameState.systemPosY;
						while (x2 < 0) {
							x2 += GameState.screenWidth;
						}
						while (x2 >= GameState.screenWidth) {
							x2 -= GameState.screenWidth;
						}
						while (y2 < 0) {
							y2 += GameState.screenHeight;
						}
						while (y2 >= GameState.screenHeight) {
							y2 -= GameState.screenHeight;
						}

						// Kinds 1 and 2 each get their own value here; any other nonzero kind
						// shares the third.
						DrawUtil.DrawCharacter(
							stars[x, y] == 1 ? (short) 15 : stars[x, y] == 2 ? (short) 7 : (short) 8,
							0,
							'·',
							x2,
							y2
						);
					}
				}
			}
		}

		private static void DrawDustParticles() {
			foreach (DustParticle dustParticle in GameState.dustParticles) {
				// Only live dust (ticks above zero) is drawn; its float coordinates are truncated
				// to cells.
				if (dustParticle != null && dustParticle.ticks > 0) {
					DrawUtil.DrawCharacter(dustParticle.colour, '•', GameState.midScreenX + (int) dustParticle.x - GameState.systemPosX, GameState.midScreenY + (int) dustParticle.y - GameState.systemPosY);
				}
			}
		}

		private static void DrawCentre(System system) {
			// The world origin maps to the screen: with systemPos (10, 5) and midScreen (40, 12),
			// it lands at (30, 7).
			int posX = 0 - GameState.systemPosX + GameState.midScreenX;
			int posY = 0 - GameState.systemPosY + GameState.midScreenY;

			DrawUtil.DrawCentre(system.type, posX, posY);
		}

		private static void DrawEntityExtras(System system) {
			if (system.entities.Length > 0) {
				for (int i = 0; i < system.entities.Length; i++) {
					Entity entity = system.entities[i];
					// Only ships that have a target get a line from their own cell to the target's
					// cell.
					if (entity != null && entity.type == Constant.ENT_SHIP && entity.target != null) {
						int posX1 = entity.x - GameState.systemPosX + GameState.midScreenX;
						int posY1 = entity.y - GameState.systemPosY + GameState.midScreenY;
						int posX2 = entity.target.x - GameState.systemPosX + GameState.midScreenX;
						int posY2 = entity.target.y - GameState.systemPosY + GameState.midScreenY;

						DrawUtil.DrawLine(4, posX1, posY1, posX2, posY2);
					}
				}
			}
		}

		private static void DrawEntities(System system) {
			// Black holes, nebulae and worm holes get flat filled circles instead of shaded
			// spheres.
			bool generateSpheres = system.type != Constant.SYS_BLACK_HOLE && system.type != Constant.SYS_NEBULA && system.type != Constant.SYS_WORM_HOLE;
			if (system.entities.Length > 0) {
				for (int i = 0; i < system.entities.Length; i++) {
					Entity entity = system.entities[i];
					if (entity != null) {
						int posX = entity.x - GameState.systemPosX + GameState.midScreenX;
						int posY = entity.y - GameState.systemPosY + GameState.midScreenY;

						// The player's target gets a line from screen centre, which is skipped
						// only when the target sits exactly at centre.
						if (i == GameState.targetEntity && (posX != GameState.midScreenX || posY != GameState.midScreenY)) {
							DrawUtil.DrawLine(10, GameState.midScreenX, GameState.midScreenY, posX, posY);
						}
						
						switch (entity.type) {
							default:
								// A body matching the last transmission is marked. Character-drawn
								// entities get four pointers around them. Round bodies get a
								// filled circle two larger than their radius, drawn first, so it
								// shows as a ring.
								if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == i) {
									DrawUtil.DrawCharacter(1, '►', posX - 1, posY);
									DrawUtil.DrawCharacter(1, '◄', posX + 1, posY);
									DrawUtil.DrawCharacter(1, '▼', posX, posY - 1);
									DrawUtil.DrawCharacter(1, '▲', posX, posY + 1);
								}
								// An entity type missing from the table leaves the character at
								// its default value.
								Constant.ENTITY_CHARACTERS.TryGetValue(entity.type, out char entityCharacter);
								DrawUtil.DrawCharacter(15, 0, entityCharacter, posX, posY);
								break;
							case Constant.ENT_MOON:
								if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == i) {
									DrawUtil.DrawFilledCircle(1, posX, posY, 9);
								}

								if (generateSpheres) {
									DrawUtil.DrawSphere(7, 8, posX, posY, 7, entity.angle);
								}
								else {
									DrawUtil.DrawFilledCircle(8, posX, posY, 7);
								}
								break;
							case Constant.ENT_PLANET:
								if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == i) {
									DrawUtil.DrawFilledCircle(1, posX, posY, 11);
								}

								if (generateSpheres) {
									// Planet subtypes 1 to 3 pick their own sphere arguments; any
									// other subtype uses the first set.
									switch (entity.subType) {
										default:
											DrawUtil.DrawSphere(12, 4, posX, posY, 9, entity.angle);
											break;
										case 1:
											DrawUtil.DrawSphere(14, 6, posX, posY, 9, entity.angle);
											break;
										case 2:
											DrawUtil.DrawSphere(13, 5, posX, posY, 9, entity.angle);
											break;
										case 3:
											DrawUtil.DrawSphere(7, 8, posX, posY, 9, entity.angle);
											break;
									}
								}
								else {
									DrawUtil.DrawFilledCircle(4, posX, posY, 9);
								}
								break;
							case Constant.ENT_GAS_GIANT:
								if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == i) {
									DrawUtil.DrawFilledCircle(1, posX, posY, 13);
								}

								if (generateSpheres) {
									DrawUtil.DrawSphere(10, 2, posX, posY, 11, entity.angle);
								}
								else {
									DrawUtil.DrawFilledCircle(2, posX, posY, 11);
								}
								// Gas giants add a ring of '≡' at radius 19, drawn after the body.
								DrawUtil.DrawCircle(15, 0, posX, posY, 19, '≡');
								break;
						}

						// Names start one cell right of and one cell below the body's centre.
						DrawUtil.DrawColouredText(entity.name, 10, posX + 1, posY + 1);
					}
				}
			}
		}

		private static void DrawParticles() {
			foreach (Particle particle in GameState.particles) {
				if (particle != null && particle.ticks > 0) {
					// Particles with dir 8 switch to lowColour for their last three ticks, ticks 1
					// to 3.
					if (particle.dir == 8) {
						DrawUtil.DrawCharacter(particle.ticks < 4 ? particle.lowColour : particle.colour, '■', GameState.midScreenX + particle.x - GameState.systemPosX, GameState.midScreenY + particle.y - GameState.systemPosY);
					} else {
						DrawUtil.DrawCharacter(particle.colour, '■', GameState.midScreenX + particle.x - GameState.systemPosX, GameState.midScreenY + particle.y - GameState.systemPosY);
					}
				}
			}
		}

		private static void DrawUi(System system) {
			// Flags 1 to 7 each draw the '♦' marker in the top-left cell with their own value. Any
			// positive flag also starts the name at column 1, clear of the marker.
			switch (system.flag) {
				case 1:
					DrawUtil.DrawCharacter(1, 0, '♦', 0, 0);
					break;
				case 2:
					DrawUtil.DrawCharacter(2, 0, '♦', 0, 0);
					break;
				case 3:
					DrawUtil.DrawCharacter(4, 0, '♦', 0, 0);
					break;
				case 4:
					DrawUtil.DrawCharacter(3, 0, '♦', 0, 0);
					break;
				case 5:
					DrawUtil.DrawCharacter(5, 0, '♦', 0, 0);
					break;
				case 6:
					DrawUtil.DrawCharacter(6, 0, '♦', 0, 0);
					break;
				case 7:
					DrawUtil.DrawCharacter(15, 0, '♦', 0, 0);
					break;
			}

			switch (system.type) {
				case Constant.SYS_BINARY:
					DrawUtil.DrawText(system.name + " " + GameState.text.GetText("binarySystem"), system.flag > 0 ? 1 : 0, 0);
					break;
				default:
					DrawUtil.DrawText(system.name + " " + GameState.text.GetText("system"), system.flag > 0 ? 1 : 0, 0);
					break;
				case Constant.SYS_NEBULA:
					DrawUtil.DrawText(system.name + " " + GameState.text.GetText("nebula"), system.flag > 0 ? 1 : 0, 0);
					break;
				// Black holes reuse the plain system label.
				case Constant.SYS_BLACK_HOLE:
					DrawUtil.DrawText(system.name + " " + GameState.text.GetText("system"), system.flag > 0 ? 1 : 0, 0);
					break;
				case Constant.SYS_WORM_HOLE:
					DrawUtil.DrawText(system.name + " " + GameState.text.GetText("wormHole"), system.flag > 0 ? 1 : 0, 0);
					break;
			}

			// Entity Map Box

			if (system.entities.Length > 0) {
				// The map box is as wide as the longest entity name, with 5 as the minimum.
				int posOffsetX = 5;
				foreach (Entity entity1 in system.entities) {
					if (entity1 != null) {
						if (entity1.name.Length > posOffsetX) {
							posOffsetX = entity1.name.Length;
						}
					}
				}

				// Each entity takes two rows: with 3 entities the box runs from row 1 to row 8,
				// and entity i sits on row 2 + 2i.
				DrawUtil.DrawBox(6, GameState.screenWidth - posOffsetX - 7, 1, GameState.screenWidth - 1, (system.entities.Length * 2) + 2);

				for (int i = 0; i < system.entities.Length; i++) {
					Entity entity = system.entities[i];
					if (entity != null) {
						Constant.ENTITY_CHARACTERS.TryGetValue(entity.type, out char entityChar);
						string entityText = entityChar + " " + entity.name;

						// Arrow

						if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == i) {
							DrawUtil.DrawCharacter(1, '►', GameState.screenWidth - entityText.Length - 5, 2 + (i * 2));
							DrawUtil.DrawCharacter(1, '◄', (GameState.screenWidth - 4), 2 + (i * 2));
							DrawUtil.DrawRightText(entityText, GameState.screenWidth - 5, 2 + (i * 2));
						} else {
							DrawUtil.DrawRightText(entityText, GameState.screenWidth - 4, 2 + (i * 2));
						}

						if (GameState.targetEntity == i) {
							// Target arrows sit at fixed columns at the box edges, whatever the
							// entry's length.
							DrawUtil.DrawCharacter(4, '→', GameState.screenWidth - posOffsetX - 6, 2 + (i * 2));
							DrawUtil.DrawCharacter(4, '←', GameState.screenWidth - 3, 2 + (i * 2));
						}
					}
				}

				// targetEntity must index into this system's entity array; -1 means no target.
				if (GameState.targetEntity > -1) {
					Entity targetEntity = system.entities[GameState.targetEntity];
					if (targetEntity != null) {
						// The ratings panel appears only when at least one rating is positive.
						if (targetEntity.ratingScience > 0 || targetEntity.ratingTourism > 0 || targetEntity.ratingProduction > 0) {
							DrawUtil.DrawBox(6, 0, 2, 40, 10);
							DrawUtil.DrawText(targetEntity.name, 1, 3);
							DrawUtil.DrawRightText(GameState.text.GetText("science"), 12, 5);
							DrawUtil.DrawRightText(GameState.text.GetText("tourism"), 12, 6);
							DrawUtil.DrawRightText(GameState.text.GetText("production"), 12, 7);
							DrawUtil.DrawBox(0, 13, 4, 39, 9);

							// One block is drawn for each ten points started: a rating of 25 fills
							// steps 0, 10 and 20, so three blocks from column 13.
							for (short ratingIndex = 0; ratingIndex < targetEntity.ratingScience; ratingIndex += 10) {
								DrawUtil.DrawCharacter(9, 0, '■', 13 + ratingIndex / 10, 5);
							}
							for (short ratingIndex = 0; ratingIndex < targetEntity.ratingTourism; ratingIndex += 10) {
								DrawUtil.DrawCharacter(13, 0, '■', 13 + ratingIndex / 10, 6);
							}
							for (short ratingIndex = 0; ratingIndex < targetEntity.ratingProduction; ratingIndex += 10) {
								DrawUtil.DrawCharacter(10, 0, '■', 13 + ratingIndex / 10, 7);
							}
						}
					}
				}
			}
			
			// Hotkeys Box

			DrawUtil.DrawBox(6, 0, GameState.screenHeight - 15, 16, GameState.screenHeight);
			// Hotkey rows are fixed two lines apart; a row whose condition fails is left blank
			// rather than closed up.
			if (AttributeUtil.Contains(GameState.addons, Constant.ADDON_WORM_HOLE)) {
				DrawUtil.DrawText(GameState.text.GetText("wormHoleTravel"), 1, GameState.screenHeight - 14, 'h');
			}
			if (AttributeUtil.Contains(GameState.addons, Constant.ADDON_GRABBER)) {
				DrawUtil.DrawText(GameState.text.GetText("grabber"), 1, GameState.screenHeight - 12, 'g');
			}
			DrawUtil.DrawText(GameState.text.GetText("flag"), 1, GameState.screenHeight - 10, 'f');
			if (GameState.bodyAvailable) {
				DrawUtil.DrawText(GameState.text.GetText("zoomIn"), 1, GameState.screenHeight - 8, 'i');
			}
			DrawUtil.DrawText(GameState.text.GetText("zoomOut"), 1, GameState.screenHeight - 6, 'o');
			// The music hotkey is listed only when ProgramUtil.isWindows is true.
			if (ProgramUtil.isWindows) {
				DrawUtil.DrawText(GameState.text.GetText("music"), 1, GameState.screenHeight - 4, 'm');
			}
			DrawUtil.DrawText(GameState.text.GetText("quit"), 1, GameState.screenHeight - 2, 'q');

			// Control Box

			DrawUtil.DrawBox(1, 18, GameState.screenHeight - 4, 34, GameState.screenHeight);
			// The control box sits beside the hotkeys and holds the select hint and the
			// go-to-entity key.
			DrawUtil.DrawText(GameState.text.GetText("select"), 19, GameState.screenHeight - 3);
			DrawUtil.DrawText(GameState.text.GetText("goToEntity"), 19, GameState.screenHeight - 2, 'g');
		}
	}
}
