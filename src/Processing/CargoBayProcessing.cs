/*
 * Handles the cargo bay view. When the ship is at a moon, planet or rock field, it samples two map
 * values under the telepopper point on every call. On Enter or Space it beams the selected cargo
 * resource onto the body's tile map. It then handles view switching and cargo slot selection. The
 * sample point comes from GameState.bodyPosX/bodyPosY, so the body view's scroll position decides
 * where beaming lands.
 */
namespace Startron
{
	class CargoBayProcessing
	{
		public static void Process(Input input)
		{
			// Telepopper usage
			if (GameState.location == Constant.LOC_BODY)
			{
				// SystemProcessing sets location to LOC_BODY only after choosing a non-null,
				// non-material entity, so inSystem and inEntity point at the body being viewed.
				Entity entity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];

				if (GameState.location == Constant.LOC_BODY)
				{
					// Only these three body types have a telepopper point; other types skip both
					// the level sampling and beaming.
					if (entity.type == Constant.ENT_MOON || entity.type == Constant.ENT_PLANET || entity.type == Constant.ENT_ROCKS)
					{
						// The offsets below place the sample point relative to the body scroll
						// position. telepopperLevel is the extra row distance to the tile that
						// beaming actually writes.
						int telepopperX = 0;
						int telepopperY = 0;
						int telepopperLevel = 0;

						switch (entity.type)
						{
							case Constant.ENT_ROCKS:
							// Rocks use a fixed offset, e.g. bodyPosX 10 and bodyPosY 4 give the
							// point (42, 20).
							telepopperX = GameState.bodyPosX + 32;
							telepopperY = GameState.bodyPosY + 16;

							telepopperLevel = 32;

							if (telepopperX >= 0 && telepopperX < entity.width && telepopperY >= 0 && telepopperY < entity.height)
							{
								// The second reading comes from the same column, half the map
								// height further down. If that row is off the map, both levels
								// fall back to 0.
								int y2 = telepopperY + entity.height/2;
								if (telepopperX >= 0 && telepopperX < entity.width && y2 >= 0 && y2 < entity.height)
								{
									GameState.levelGround = entity.map[telepopperX, telepopperY];
									GameState.levelAir = entity.map[telepopperX, y2];
								}
								else
								{
									GameState.levelGround = 0;
									GameState.levelAir = 0;
								}
							}
							else
							{
								GameState.levelGround = 0;
								GameState.levelAir = 0;
							}
							break;

							case Constant.ENT_MOON:
							// Moons shift a further 64 columns when flipSide is set, e.g. bodyPosX
							// 10 gives column 74, or 138 when flipped.
							telepopperX = GameState.bodyPosX + 64 + (GameState.flipSide ? 64 : 0);
							telepopperY = GameState.bodyPosY + 16;

							telepopperLevel = 32;

							if (telepopperX >= 0 && telepopperX < entity.width && telepopperY >= 0 && telepopperY < entity.height)
							{
								int y2 = telepopperY + entity.height/2;
								if (telepopperX >= 0 && telepopperX < entity.width && y2 >= 0 && y2 < entity.height)
								{
									GameState.levelGround = entity.map[telepopperX, telepopperY];
									GameState.levelAir = entity.map[telepopperX, y2];
								}
								else
								{
									GameState.levelGround = 0;
									GameState.levelAir = 0;
								}
							}
							else
							{
								GameState.levelGround = 0;
								GameState.levelAir = 0;
							}
							break;

							case Constant.ENT_PLANET:
							// Planets use double the moon offsets and a 64-row beam distance, e.g.
							// bodyPosX 0 flipped gives column 256.
							telepopperX = GameState.bodyPosX + 128 + (GameState.flipSide ? 128 : 0);
							telepopperY = GameState.bodyPosY + 32;

							telepopperLevel = 64;

							if (telepopperX >= 0 && telepopperX < entity.width && telepopperY >= 0 && telepopperY < entity.height)
							{
								int y2 = telepopperY + entity.height/2;
								if (telepopperX >= 0 && telepopperX < entity.width && y2 >= 0 && y2 < entity.height)
								{
									GameState.levelGround = entity.map[telepopperX, telepopperY];
									GameState.levelAir = entity.map[telepopperX, y2];
								}
								else
								{
									GameState.levelGround = 0;
									GameState.levelAir = 0;
								}
							}
							else
							{
								GameState.levelGround = 0;
								GameState.levelAir = 0;
							}
							break;
						}

						// Level sampling above runs even while keys are locked; only the beam
						// action waits on keyLock.
						if (!GameState.keyLock)
						{
							if (input.enterKey || input.spaceKey)
							{
								// A damaged telepopper blocks beaming before the inventory is
								// looked at.
								if (AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_TELEPOPPER))
								{
									GameUtil.SetWarning(GameState.text.GetText("damagedTelepopper"));
								}
								else if (GameState.inventory[GameState.cargoChoice,Constant.RESOURCE_TYPE] != 0 && GameState.inventory[GameState.cargoChoice,Constant.RESOURCE_QUANTITY] > 0)
								{
									// The written tile is telepopperLevel rows below the sample
									// point, so that row must also be inside the map. For example,
									// a planet with map height 256 and telepopperY 200 is
									// rejected, because 264 >= 256.
									if (telepopperX < 0 || telepopperX >= entity.width || telepopperY < 0 || telepopperY + telepopperLevel >= entity.height)
									{
										GameUtil.SetWarning(GameState.text.GetText("noBeamSite"));
									}
									else if (GameState.inventory[GameState.cargoChoice,Constant.RESOURCE_TYPE] == Constant.RES_LIFE_FORMS && entity.map[telepopperX, telepopperY+telepopperLevel] == Constant.TIL_DWELLING)
									{
										// Life forms beamed onto a dwelling tile mark it occupied,
										// take the resource from inventory, clear supply at the
										// sample point and restart the supply countdown.
										entity.map[telepopperX, telepopperY+telepopperLevel] = Constant.TIL_OCCUPIED_DWELLING;
										InventoryUtil.Take(GameState.inventory, (byte)GameState.inventory[GameState.cargoChoice, Constant.RESOURCE_TYPE]);
										TileUtil.ClearSupply(entity, telepopperX, telepopperY);
										GameState.supplyTicks = Constant.SUPPLY_TICKS_ON_BUILD;
									}
									else if (entity.map[telepopperX, telepopperY+telepopperLevel] == Constant.NOTHING || entity.map[telepopperX, telepopperY+telepopperLevel] == Constant.TIL_OXORINE || entity.map[telepopperX, telepopperY+telepopperLevel] == Constant.TIL_POLLUTION)
									{
										// Any other beam may only replace an empty, oxorine or
										// pollution tile. The tile placed is the one TileUtil maps
										// from the selected resource type.
										entity.map[telepopperX, telepopperY+telepopperLevel] = TileUtil.GetTileFromResource((byte)GameState.inventory[GameState.cargoChoice,Constant.RESOURCE_TYPE]);
										InventoryUtil.Take(GameState.inventory, (byte)GameState.inventory[GameState.cargoChoice,Constant.RESOURCE_TYPE]);
									}
									else
									{
										GameUtil.SetWarning(GameState.text.GetText("noBeamSite"));
									}
								}
								else
								{
									GameUtil.SetWarning(GameState.text.GetText("nothingToBeam"));
								}
							}
						}
					}
				}
			}

			// Unlike the bridge, these keys form one else-if chain, so at most one of them acts
			// per call, in the order shown.
			if (!GameState.keyLock)
			{
				// Perspectives
				if (input.bKey)
				{
					GameState.perspective = Constant.PERS_BRIDGE;
				}
				else if (input.eKey)
				{
					GameState.perspective = Constant.PERS_ENGINEERING;
				}
				else if (input.vKey)
				{
					GameState.perspective = Constant.PERS_OVERVIEW;
				}

				// Transmissions
				else if (input.rKey)
				{
					GameState.transmissionsOpen = !GameState.transmissionsOpen;
				}

				// Cargo
				else if (input.upKey)
				{
					// Cargo selection wraps: up from slot 0 goes to INVENTORY_SIZE-1, and down
					// from the last slot returns to 0.
					if (GameState.cargoChoice <= 0)
					{
						GameState.cargoChoice = Constant.INVENTORY_SIZE-1;
					}
					else
					{
						GameState.cargoChoice--;
					}
				}
				else if (input.downKey)
				{
					if (GameState.cargoChoice >= Constant.INVENTORY_SIZE-1)
					{
						GameState.cargoChoice = 0;
					}
					else
					{
						GameState.cargoChoice++;
					}
				}
			}
		}
	}
}
