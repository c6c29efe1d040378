/*
 * Runs one frame of the game while the player is at a single body in a star system: it reads keys
 * to move, collect, mine, build, flip sides, dock or leave, then advances timed simulations on
 * wall-clock intervals. Each timed section keeps its own static timestamp, so orbits, mining
 * countdown, the once-per-second tile simulation, particles and clouds each advance at their own
 * rate however often Process is called. The body's map holds two layers: the ground cells sit in
 * the lower half of the rows, and each ground cell's air cell sits height/2 rows further on.
 * ProcessTiles double-buffers that map through tempMap, running ProcessPreTick and then
 * ProcessMainTick. EmitParticle fills a 64-slot ring of particles in GameState.
 */
using System;

namespace Startron
{
	/// <summary>
	/// Stateless apart from its static timestamps and random source; every game value it reads or
	/// changes lives in GameState or in the current Entity.
	/// </summary>
	internal class BodyProcessing
	{
		/// <summary>
		/// Millisecond timestamps of the last run of each timed section in Process; a section runs
		/// again once ProgramUtil.GetMillis has passed its timestamp plus that section's interval.
		/// </summary>
		private static long lastMovementUpdate;
		private static long lastSystemUpdate;
		private static long lastMineUpdate;
		private static long lastCosmosUpdate;
		private static long lastParticlesUpdate;
		private static long lastCloudsUpdate;

		/// <summary>
		/// Single random source shared by debris placement, tile behaviour and particle emission.
		/// </summary>
		private static readonly Random random;

		static BodyProcessing()
		{
			random = new Random();
		}

		/// <summary>
		/// Called once per frame with the current key states. Stander cell and ground/air levels
		/// are computed first because both the key handling and the later sections depend on them;
		/// then come the timed sections. On a planet whose cloud limits are not yet computed, the
		/// call ends after computing them, so clouds first move on the next call.
		/// </summary>
		public static void Process(Input input)
		{
			// The body the player is at; the timed sections further down use and change this same
			// object.
			Entity entity = GameState.systems[GameState.inSystem].entities[GameState.inEntity];

			// Calculate stander perimeter
			int standerPosX;
			int standerPosY;
			int standerWidth;
			int standerHeight;
			// The stander cell is the body position shifted by a type-specific offset, mostly half
			// the perimeter size; for rocks, body (10, 5) gives stander (42, 21). levelGround and
			// levelAir are reset to 0 whenever that cell falls outside the map, so later checks
			// read 0 instead of indexing out of range.
			switch (entity.type)
			{
				case Constant.ENT_ROCKS:
					standerPosX = GameState.bodyPosX + 32;
					standerPosY = GameState.bodyPosY + 16;
					standerWidth = 64;
					standerHeight = 32;
					if (standerPosX >= 0 && standerPosX < entity.width && standerPosY >= 0 && standerPosY < entity.height)
					{
						// The air cell paired with a ground cell lies height/2 rows further down
						// the array; with height 64 and standerPosY 10 the air row is 42, while
						// standerPosY 40 would give 72 and send both levels to 0.
						int standerAirPosY = standerPosY + (entity.height / 2);
						if (standerPosX >= 0 && standerPosX < entity.width && standerAirPosY >= 0 && standerAirPosY < entity.height)
						{
							GameState.levelGround = entity.map[standerPosX, standerPosY];
							GameState.levelAir = entity.map[standerPosX, standerAirPosY];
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
					// On the flipped side the X offset grows by one more perimeter width: bodyPosX
					// 10 gives 74 normally and 138 when flipped.
					standerPosX = GameState.bodyPosX + 64 + (GameState.flipSide ? 64 : 0);
					standerPosY = GameState.bodyPosY + 16;
					standerWidth = 64;
					standerHeight = 32;
					if (standerPosX >= 0 && standerPosX < entity.width && standerPosY >= 0 && standerPosY < entity.height)
					{
						int standerAirPosY = standerPosY + (entity.height / 2);
						if (standerPosX >= 0 && standerPosX < entity.width && standerAirPosY >= 0 && standerAirPosY < entity.height)
						{
							GameState.levelGround = entity.map[standerPosX, standerPosY];
							GameState.levelAir = entity.map[standerPosX, standerAirPosY];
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
					// Same pattern as the moon, doubled: a 128-wide perimeter and a flip offset of
					// 128.
					standerPosX = GameState.bodyPosX + 128 + (GameState.flipSide ? 128 : 0);
					standerPosY = GameState.bodyPosY + 32;
					standerWidth = 128;
					standerHeight = 64;
					if (standerPosX >= 0 && standerPosX < entity.width && standerPosY >= 0 && standerPosY < entity.height)
					{
						int standerAirPosY = standerPosY + (entity.height / 2);
						if (standerPosX >= 0 && standerPosX < entity.width && standerAirPosY >= 0 && standerAirPosY < entity.height)
						{
							GameState.levelGround = entity.map[standerPosX, standerPosY];
							GameState.levelAir = entity.map[standerPosX, standerAirPosY];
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

				case Constant.ENT_GAS_GIANT:
					standerPosX = GameState.bodyPosX + 64;
					standerPosY = GameState.bodyPosY + 32;
					standerWidth = 128;
					standerHeight = 64;
					if (standerPosX >= 0 && standerPosX < entity.width && standerPosY >= 0 && standerPosY < entity.height)
					{
						int standerAirPosY = standerPosY + (entity.height / 2);
						if (standerPosX >= 0 && standerPosX < entity.width && standerAirPosY >= 0 && standerAirPosY < entity.height)
						{
							GameState.levelGround = entity.map[standerPosX, standerPosY];
							GameState.levelAir = entity.map[standerPosX, standerAirPosY];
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

				default:
					// Any other entity type reads only the ground cell; levelAir stays 0 here, so
					// the air-based checks below see an empty air cell.
					standerPosX = GameState.bodyPosX + 16;
					standerPosY = GameState.bodyPosY + 8;
					standerWidth = 32;
					standerHeight = 16;
					if (standerPosX >= 0 && standerPosX < entity.width && standerPosY >= 0 && standerPosY < entity.height)
					{
						GameState.levelGround = entity.map[standerPosX, standerPosY];
						GameState.levelAir = 0;
					}
					else
					{
						GameState.levelGround = 0;
						GameState.levelAir = 0;
					}

					break;
			}

			// Movement
			if (GameState.mineTick == 0 && GameState.perspective == Constant.PERS_OVERVIEW)
			{
				// With the captain's log open the body cannot move, and the key block below is
				// also skipped.
				if (!GameState.captainsLogOpen)
				{
					// shipDirection uses 0 up, 1 right, 2 down, 3 left, the same numbering the
					// particle update uses for its first four directions. Opposite keys pressed
					// together cancel out in position; the last one checked sets the direction.
					if (input.upKey)
					{
						GameState.bodyPosY--;
						GameState.shipDirection = 0;
					}

					if (input.downKey)
					{
						GameState.bodyPosY++;
						GameState.shipDirection = 2;
					}

					if (input.leftKey)
					{
						GameState.bodyPosX--;
						GameState.shipDirection = 3;
					}

					if (input.rightKey)
					{
						GameState.bodyPosX++;
						GameState.shipDirection = 1;
					}
				}

				// Keys
				if (!GameState.keyLock && !GameState.captainsLogOpen)
				{
					// Collect
					if (entity.type == Constant.ENT_MOON || entity.type == Constant.ENT_PLANET || entity.type == Constant.ENT_ROCKS || entity.type == Constant.ENT_GAS_GIANT)
					{
						// Collecting and building are refused when both the system index and the
						// entity index are 0.
						if (GameState.inSystem != 0 || GameState.inEntity != 0)
						{
							if (input.tKey || input.backSpaceKey)
							{
								if (AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_TELEPOPPER))
								{
									GameUtil.SetWarning(GameState.text.GetText("damagedTelepopper"));
								}
								else
								{
									// The allowed stander range is the first perimeter width, or
									// on a flipped moon or planet the second one; for a planet
									// flipped, X must lie in 128 to 255 and Y in 0 to 63.
									int perimStartX = 0;
									int perimEndX = standerWidth;
									if (entity.type == Constant.ENT_MOON || entity.type == Constant.ENT_PLANET)
									{
										if (GameState.flipSide)
										{
											perimStartX = standerWidth;
											perimEndX = standerWidth * 2;
										}
									}

									if (standerPosX >= perimStartX && standerPosX < perimEndX && standerPosY >= 0 && standerPosY < standerHeight)
									{
										// Removing tile 205 sends a transmission, deducts the fine
										// and lowers the science rating, and the removal below
										// still goes ahead.
										if (entity.map[standerPosX, standerPosY] == 205)
										{
											GameUtil.SendTransmission(Constant.CATTO_RIGHT, GameState.inSystem, GameState.inEntity, GameState.text.GetText("primeDirective"));
											GameState.chits -= Constant.PRIME_DIRECTIVE_FINE;
											entity.ModifyRating(Constant.RATING_SCIENCE, Constant.RATING_DESTROY);

											// The fine can take chits below zero, so the balance
											// is clamped back to 0.
											if (GameState.chits < 0)
											{
												GameState.chits = 0;
											}
										}

										// Eight particles burst only when the ground cell or the
										// cell standerHeight rows below it holds something;
										// removing from an empty spot shows no effect.
										if (entity.map[standerPosX, standerPosY] != 0 || entity.map[standerPosX, standerPosY + standerHeight] != 0)
										{
											for (int i = 0; i < 8; i++)
											{
												EmitParticle(GameState.bodyPosX, GameState.bodyPosY);
											}
										}

										// After a tile is taken apart the supply at that cell is
										// cleared and supplyTicks set to 8, which lets
										// ProcessMainTick spread supply again for the next eight
										// tile passes.
										TileUtil.DeconstructTile(entity, standerPosX, standerPosY);
										TileUtil.ClearSupply(entity, standerPosX, standerPosY);
										GameState.supplyTicks = 8;
									}
								}
							}
							else if (input.nKey)
							{
								// Mining only sets a countdown; the resource is handed out by the
								// mining section below when mineTick reaches 1. That section runs
								// every 100 ms, so 20 ticks is about two seconds and the doubled
								// 40 about four.
								if (TileUtil.TileIsMinable(GameState.levelGround))
								{
									if (AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_TELEPOPPER))
									{
										GameUtil.SetWarning(GameState.text.GetText("telepopperMiningDoubled"));
										GameState.mineTick = 40;
									}
									else
									{
										GameState.mineTick = 20;
									}
								}
							}
							else if (input.lKey)
							{
								if (AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_TELEPOPPER))
								{
									GameUtil.SetWarning(GameState.text.GetText("damagedTelepopper"));
								}
								else
								{
									// Every row of the body's inventory is cleared, but only rows
									// with both a non-zero resource id and a positive amount are
									// handed to the player first.
									for (int r = 0; r < entity.inventory.GetLength(0); r++)
									{
										if (entity.inventory[r, 0] > 0 && entity.inventory[r, 1] > 0)
										{
											InventoryUtil.Give(GameState.inventory, (byte) entity.inventory[r, 0], entity.inventory[r, 1]);
										}

										entity.inventory[r, 0] = 0;
										entity.inventory[r, 1] = 0;
									}

									GameUtil.SetMessage(GameState.text.GetText("collected"));
								}
							}
						}
					}

					// On a station the collect and mine keys do nothing but show a warning or a
					// transmission.
					if (entity.type == Constant.ENT_STATION)
					{
						if (input.tKey || input.backSpaceKey || input.nKey)
						{
							if (AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_TELEPOPPER))
							{
								GameUtil.SetWarning(GameState.text.GetText("damagedTelepopper"));
							}
							else
							{
								GameUtil.SendTransmission(Constant.BEEBOOP_LEFT, GameState.inSystem, GameState.inEntity, GameState.text.GetText("spaceStationDamage"));
							}
						}
					}

					// Build
					if (entity.type == Constant.ENT_MOON || entity.type == Constant.ENT_PLANET || entity.type == Constant.ENT_ROCKS || entity.type == Constant.ENT_GAS_GIANT)
					{
						if (GameState.inSystem != 0 || GameState.inEntity != 0)
						{
							// The U key toggles the build menu; while it is open, Enter and Space
							// build instead of collecting from the air cell.
							if (input.uKey)
							{
								GameState.buildMenuOpen = !GameState.buildMenuOpen;
							}

							if (GameState.buildMenuOpen)
							{
								// Choice wraps in both directions: with five templates, minus from
								// 0 goes to 4 and plus from 4 goes to 0.
								if (input.minusKey)
								{
									if (GameState.buildChoice > 0)
									{
										GameState.buildChoice--;
									}
									else
									{
										GameState.buildChoice = (byte) (Constant.BUILD_MENU.Length - 1);
									}
								}
								else if (input.plusKey)
								{
									if (GameState.buildChoice < Constant.BUILD_MENU.Length - 1)
									{
										GameState.buildChoice++;
									}
									else
									{
										GameState.buildChoice = 0;
									}
								}

								if (input.enterKey || input.spaceKey)
								{
									// Test stander position
									int perimStartX = 0;
									int perimEndX = standerWidth;
									if (entity.type == Constant.ENT_MOON || entity.type == Constant.ENT_PLANET)
									{
										if (GameState.flipSide)
										{
											perimStartX = standerWidth;
											perimEndX = standerWidth * 2;
										}
									}

									if (standerPosX >= perimStartX && standerPosX < perimEndX && standerPosY >= 0 && standerPosY < standerHeight)
									{
										BuildTemplate template = Constant.BUILD_MENU[GameState.buildChoice];

										// Validate whether the player has the resources
										bool hasResources = true;
										// Every resource row is checked with no early exit, and
										// any single shortfall marks the build unaffordable.
										for (int resourceNumber = 0; resourceNumber < template.resources.GetLength(0); resourceNumber++)
										{
											if (InventoryUtil.GetAmount(GameState.inventory, template.resources[resourceNumber, 0]) < template.resources[resourceNumber, 1])
											{
												hasResources = false;
											}
										}
										
										// buildUnlimited skips both this check and the resource
										// deduction after a successful build.
										if (hasResources || GameState.buildUnlimited)
										{
											bool canBuild;
											// Templates for tiles 105 and 106 need any non-zero
											// ground. On rocks and gas giants, tiles that
											// TileUtil.RequiresGround rejects may also go on empty
											// ground 0. Every other case needs ground 98 or 99.
											if (Constant.BUILD_MENU[GameState.buildChoice].tile == 105 || Constant.BUILD_MENU[GameState.buildChoice].tile == 106)
											{
												canBuild = GameState.levelGround != 0;
											}
											else if (entity.type == Constant.ENT_ROCKS || entity.type == Constant.ENT_GAS_GIANT)
											{
												if (TileUtil.RequiresGround(Constant.BUILD_MENU[GameState.buildChoice].tile))
												{
													canBuild = GameState.levelGround == 98 || GameState.levelGround == 99;
												}
												else
												{
													canBuild = GameState.levelGround == 0 || GameState.levelGround == 98 || GameState.levelGround == 99;
												}
											}
											else
											{
												canBuild = GameState.levelGround == 98 || GameState.levelGround == 99;
											}
												
											// On top of the ground rule, the air cell must hold 0,
											// 15 or 17 for the build to go ahead.
											canBuild &= GameState.levelAir == 0 || GameState.levelAir == 15 || GameState.levelAir == 17;

											if (canBuild)
											{
												// The tile is placed before resources are taken, and
												// supply is cleared and restarted for eight tile
												// passes, as after a removal.
												TileUtil.AddTile(entity, standerPosX, standerPosY, Constant.BUILD_MENU[GameState.buildChoice].tile);
												TileUtil.ClearSupply(entity, standerPosX, standerPosY);
												GameState.supplyTicks = 8;

												// Remove resources
												if (!GameState.buildUnlimited)
												{
													// Takes exactly the amounts the check above
													// confirmed.
													for (int resourceNumber = 0; resourceNumber < template.resources.GetLength(0); resourceNumber++)
													{
														InventoryUtil.Take(GameState.inventory, template.resources[resourceNumber, 0], template.resources[resourceNumber, 1]);
													}
												}

												GameUtil.SetMessage(GameState.text.GetTileName(Constant.BUILD_MENU[GameState.buildChoice].tile) + GameState.text.GetText("built"));
											}
											else
											{
												GameUtil.SetWarning(GameState.text.GetText("buildWarningNotClear"));
											}
										}
										else
										{
											GameUtil.SetWarning(GameState.text.GetText("buildWarningInsufficient"));
										}
									}
									else
									{
										GameUtil.SetWarning(GameState.text.GetText("buildWarningInvalid"));
									}
								}
							}
							else
							{
								if (input.enterKey || input.spaceKey)
								{
									if (AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_TELEPOPPER))
									{
										GameUtil.SetWarning(GameState.text.GetText("damagedTelepopper"));
									}
									else
									{
										// Air values of 240 and above go to the collectibles list
										// instead of the inventory; either way the air cell is
										// then reset, to 15 on a planet and to 0 elsewhere.
										if (GameState.levelAir >= 240)
										{
											AttributeUtil.Add(GameState.collectibles, GameState.levelAir);
											GameUtil.SetMessage(GameState.text.GetText("collectedCollectible") + GameState.text.GetTileName(GameState.levelAir));

											if (entity.type != Constant.ENT_PLANET)
											{
												entity.map[standerPosX, standerPosY + standerHeight] = 0;
											}
											else
											{
												entity.map[standerPosX, standerPosY + standerHeight] = 15;
											}
										}
										else if ((GameState.levelAir >= 1 && GameState.levelAir <= 14) ||
												(GameState.levelAir >= 16 && GameState.levelAir <= 97) ||
												(GameState.levelAir >= 128 && GameState.levelAir <= 144))
										{
											// 128 - 144 is refined

											byte resourceType = TileUtil.GetResourceFromTile(GameState.levelAir);
											InventoryUtil.Give(GameState.inventory, resourceType);

											// Consecutive pickups of the same resource raise the
											// shown count: taking resource 3 twice in a row shows
											// "(x2)", and a different resource restarts at "(x1)".
											if (GameState.lastMessageResource == resourceType)
											{
												GameState.messageQuantity++;
											}
											else
											{
												GameState.lastMessageResource = 0;
												GameState.messageQuantity = 1;
											}

											GameState.lastMessageResource = resourceType;
											GameUtil.SetMessage(GameState.text.GetText("received") + GameState.text.GetResourceName(TileUtil.GetResourceFromTile(GameState.levelAir)) + " (x" + GameState.messageQuantity + ")");

											if (entity.type != Constant.ENT_PLANET)
											{
												entity.map[standerPosX, standerPosY + standerHeight] = 0;
											}
											else
											{
												entity.map[standerPosX, standerPosY + standerHeight] = 15;
											}
										}
									}
								}
							}
						}
					}

					// Flip side
					if (input.fKey)
					{
						// Only moons and planets have a second side; F on any other body does
						// nothing.
						if (entity.type == Constant.ENT_MOON || entity.type == Constant.ENT_PLANET)
						{
							GameState.flipSide = !GameState.flipSide;
						}
					}
					else if (input.gKey || input.spaceKey || input.iKey || input.kKey)
					{
						// Space reaches this branch too, since it sits in a separate chain from
						// the build keys; docking happens only on a station with ground 104 under
						// the stander, and it resets room, menu and conversation state.
						if (entity.type == Constant.ENT_STATION && GameState.levelGround == 104)
						{
							GameState.perspective = Constant.PERS_STATION;
							GameState.room = Constant.ROOM_MAIN;
							GameState.currentMenu = null;
							GameState.menuChoice = 0;
							GameState.conversation = null;
						}
					}
					else if (input.oKey) // Back to Cosmos
					{
						// Leaving stores which body was left, stamps its absentTime with the
						// cosmos clock and places the player on the system map at the body's
						// current orbital position.
						GameState.lastSystem = GameState.inSystem;
						GameState.lastEntity = GameState.inEntity;
						entity.absentTime = GameState.cosmosClock;
						GameState.location = Constant.LOC_SYSTEM;
						GameState.systemPosX = entity.x;
						GameState.systemPosY = entity.y;
					}
				}
			}

			// One timestamp is shared by all timed sections below, so each compares against the
			// same moment in this call.
			long ticks = ProgramUtil.GetMillis();

			// System map movement
			if (ticks >= lastMovementUpdate + 30L)
			{
				if (GameState.systems[GameState.inSystem].entities.Length > 0)
				{
					// Runs every 30 ms and recomputes each entity's system-map position from its
					// current angle; null slots in the entity array are skipped.
					foreach (Entity asteroid in GameState.systems[GameState.inSystem].entities)
					{
						if (asteroid == null)
							continue;
						// The angle is in degrees, converted with pi/180, and the Y term is
						// halved, which flattens the orbit into an ellipse: distance 100 at angle
						// 0 gives (0, -50) and at angle 90 gives (100, 0).
						asteroid.x = (int) (Math.Sin(asteroid.angle * 0.017453292519943295) * asteroid.distance);
						asteroid.y = (int) (-(Math.Cos(asteroid.angle * 0.017453292519943295) * 0.5) * asteroid.distance);
					}
				}

				lastMovementUpdate = ticks;
			}

			// System map rotation
			if (ticks >= lastSystemUpdate + 1000L)
			{
				foreach (Entity asteroid in GameState.systems[GameState.inSystem].entities)
				{
					if (asteroid == null)
						continue;
					// Once a second every orbit advances one degree, and the angle is kept in 0 to
					// 359 by subtracting 360 on reaching it.
					asteroid.angle++;
					if (asteroid.angle >= 360)
					{
						asteroid.angle -= 360;
					}
				}

				lastSystemUpdate = ticks;
			}

			// Mining
			if (ticks >= lastMineUpdate + 100L)
			{
				if (GameState.mineTick > 0)
				{
					// The reward is given only on the final tick, and only if the ground under the
					// stander is still minable then; moving is blocked during the countdown, so
					// the ground is normally the same one mining started on.
					if (GameState.mineTick == 1 && TileUtil.TileIsMinable(GameState.levelGround))
					{
						byte resourceType = TileUtil.GetResourceFromTile(GameState.levelGround);

						InventoryUtil.Give(GameState.inventory, resourceType);

						if (GameState.lastMessageResource == resourceType)
						{
							GameState.messageQuantity++;
						}
						else
						{
							GameState.lastMessageResource = 0;
							GameState.messageQuantity = 1;
						}

						GameState.lastMessageResource = resourceType;
						GameUtil.SetMessage(GameState.text.GetText("received") + GameState.text.GetResourceName(TileUtil.GetResourceFromTile(GameState.levelGround)) + " (x" + GameState.messageQuantity + ")");

						for (int i = 0; i < 8; i++)
						{
							EmitParticle(GameState.bodyPosX, GameState.bodyPosY);
						}
					}

					// Counts down every 100 ms until it reaches 0, which re-enables input.
					GameState.mineTick--;
				}

				lastMineUpdate = ticks;
			}

			// Cosmos map processing and background activity
			if (ticks >= lastCosmosUpdate + 50L)
			{
				// This section runs every 50 ms but does its work only when cosmosTick is 0;
				// setting it to 20 and then decrementing means the work repeats every 20 passes,
				// about once a second.
				if (GameState.cosmosTick == 0)
				{
					// Follow production rules
					if (entity.type == Constant.ENT_MOON || entity.type == Constant.ENT_PLANET || entity.type == Constant.ENT_ROCKS || entity.type == Constant.ENT_GAS_GIANT)
					{
						// The tile simulation runs only while the player is at a moon, planet,
						// rocks or gas giant.
						ProcessTiles();

						GameState.deltaTicks++;
						// deltaTicks counts simulated seconds; on the eleventh it passes 10, the
						// body's inventory rates are affirmed and reset, and the count starts
						// again from 0.
						if (GameState.deltaTicks > 10)
						{
							InventoryUtil.AffirmRates(entity.inventory);
							InventoryUtil.ResetRates(entity.inventory);
							GameState.deltaTicks = 0;
						}
					}

					GameState.cosmosTick = 20; // 1 second

					// Every 700 cosmos-clock steps, skipping step 0, one random cell in the first
					// standerHeight ground rows of a moon or planet is examined.
					if (GameState.cosmosClock > 0 && GameState.cosmosClock % 700 == 0)
					{
						if (GameState.inSystem != 0 || GameState.inEntity != 0)
						{
							if (entity.type == Constant.ENT_MOON || entity.type == Constant.ENT_PLANET)
							{
								// rp spans the whole map width while rq is limited to the first
								// standerHeight rows of the ground layer.
								int rp = random.Next(entity.width);
								int rq = random.Next(standerHeight);

								byte standerGround = entity.map[rp, rq];
								// Ground 98 to 101 with an empty air cell (0, 15 or 17) becomes
								// 205; a cell already holding 205 is taken apart instead.
								if (standerGround >= 98 && standerGround <= 101)
								{
									byte walkerAir = entity.map[rp, rq + standerHeight];
									if (walkerAir == 0 || walkerAir == 15 || walkerAir == 17)
									{
										entity.map[rp, rq] = 205;
									}
								}
								else if (standerGround == 205)
								{
									TileUtil.DeconstructTile(entity, rp, rq);
								}
							}
						}
					}

					// Damage is checked once per simulated second, before the clock advances.
					GameUtil.CheckForDamage();

					// cosmosClock counts simulated seconds; the 700-step debris rule and leaving a
					// body use it.
					GameState.cosmosClock++;
				}

				GameState.cosmosTick--;
				lastCosmosUpdate = ticks;
			}

			// Particle system update
			if (ticks >= lastParticlesUpdate + 10L)
			{
				// Emit particles
				if (GameState.bodyPosX != GameState.lastBodyPosX || GameState.bodyPosY != GameState.lastBodyPosY)
				{
					// Runs every 10 ms. A trail particle is emitted only when the body moved since
					// the last pass; direction 8 matches no case in the update switch, so trail
					// particles stay in place and only count down their 0 to 49 ticks.
					EmitParticle(8, GameState.bodyPosX, GameState.bodyPosY, random.Next(50), GameState.engineColour);
				}

				GameState.lastBodyPosX = GameState.bodyPosX;
				GameState.lastBodyPosY = GameState.bodyPosY;

				// Update particles
				foreach (Particle particle in GameState.particles)
				{
					// Particles with zero ticks left are neither moved nor counted down; their
					// slot waits to be reused by EmitParticle.
					if (particle != null && particle.ticks > 0)
					{
						switch (particle.dir)
						{
							case 0: // Travelling up
								particle.y--;
								break;
							case 2: // Travelling down
								particle.y++;
								break;
							case 1: // Travelling right
								particle.x++;
								break;
							case 3: // Travelling left
								particle.x--;
								break;
							// Directions 4 to 7 are the diagonals: up-right, up-left, down-right
							// and down-left.
							case 4:
								particle.x++;
								particle.y--;
								break;
							case 5:
								particle.x--;
								particle.y--;
								break;
							case 6:
								particle.x++;
								particle.y++;
								break;
							case 7:
								particle.x--;
								particle.y++;
								break;
						}

						particle.ticks--;
					}
				}

				lastParticlesUpdate = ticks;
			}

			// Clouds processing
			if (entity.type == Constant.ENT_PLANET)
			{
				// Cloud limits are computed lazily on the first planet frame, and that call
				// returns before moving clouds.
				if (GameState.cloudLimits == null)
				{
					InitialisationUtil.CalculateCloudLimits(entity);
					return;
				}

				if (ticks >= lastCloudsUpdate + 500L)
				{
					for (int i = 0; i < GameState.clouds.Length; i++)
					{
						Cloud cloud = GameState.clouds[i];
						if (cloud != null)
						{
							// A cloud whose row is outside 1 to the last row of cloudLimits is
							// removed from the cloud list.
							if (cloud.y > 0 && cloud.y < GameState.cloudLimits.Length) // On line
							{
								cloud.x--;
							
								// Clouds drift left one step each half second and wrap around the
								// row's limit with a 3-cell margin; with a limit of 20, a cloud
								// past x 41 jumps back to x 87.
								if (cloud.x < 64 - GameState.cloudLimits[cloud.y] + -3)
								{
									cloud.x = 64 + GameState.cloudLimits[cloud.y] + 3;
								}
							}
							else // Out of scope
							{
								GameState.clouds[i] = null;
							}
						}
					}

					lastCloudsUpdate = ticks;
				}
			}
		}

		////////////////////////////
		// PROCESS TILES PROGRAMS //
		////////////////////////////

		private static void ProcessTiles()
		{
			// Runs one simulation step of the body's map as a double buffer: the map is copied
			// into tempMap, both ticks read the old state and write into tempMap, and the result
			// is copied back. This keeps most changes from spreading more than one step within a
			// single pass.
			System inSystem = GameState.systems[GameState.inSystem];
			Entity inEntity = inSystem.entities[GameState.inEntity];

			// Copy map to temporary map before processing starts
			for (int x = 0; x < inEntity.width; x++)
			{
				for (int y = 0; y < inEntity.height; y++)
				{
					inEntity.tempMap[x, y]= inEntity.map[x, y];
				}
			}

			// The pre-tick must run first because it writes straight into map as well, so the main
			// tick already sees its corrections.
			ProcessPreTick(inSystem, inEntity);
			ProcessMainTick(inSystem, inEntity);

			// Decremented after the main tick, so a supplyTicks of 8 gives eight propagating
			// passes, at 8 down to 1.
			if (GameState.supplyTicks > 0)
			{
				GameState.supplyTicks--;
			}

			// Write temp map to actual map
			for (int x = 0; x < inEntity.width; x++)
			{
				for (int y = 0; y < inEntity.height; y++)
				{
					inEntity.map[x, y] = inEntity.tempMap[x, y];
				}
			}
		}

		/// <summary>
		/// Scans ground cells away from the map edges for tile 120 whose air cell holds something
		/// other than 0, 15 or 17. Each neighbouring 116/117 tile to the sides and 118/119 tile
		/// above or below is set to one of its pair, depending on whether the neighbour's air cell
		/// holds the same value as this cell's air cell. Both tempMap and map are written so the
		/// main tick sees the result.
		/// </summary>
		private static void ProcessPreTick(System system, Entity inEntity)
		{
			int pairOffset = inEntity.height / 2;

			for (int x = 1; x < inEntity.width - 1; x++)
			{
				for (int y = 1; y < pairOffset - 1; y++)
				{
					if (inEntity.tempMap[x, y] == 120 &&
						inEntity.tempMap[x, y + pairOffset] != 0 &&
						inEntity.tempMap[x, y + pairOffset] != 15 &&
						inEntity.tempMap[x, y + pairOffset] != 17)
					{
						// Left neighbour: equal air values give 116 and different ones give 117;
						// the right neighbour uses the opposite choice.
						if (inEntity.tempMap[x - 1, y] == 116 ||
							inEntity.tempMap[x - 1, y] == 117)
						{
							if (inEntity.tempMap[x - 1, y + pairOffset] == inEntity.tempMap[x, y + pairOffset])
							{
								inEntity.tempMap[x - 1, y] = 116;
								inEntity.map[x - 1, y] = 116;
							}
							else
							{
								inEntity.tempMap[x - 1, y] = 117;
								inEntity.map[x - 1, y] = 117;
							}
						}

						if (inEntity.tempMap[x + 1, y] == 116 ||
							inEntity.tempMap[x + 1, y] == 117)
						{
							if (inEntity.tempMap[x + 1, y + pairOffset] == inEntity.tempMap[x, y + pairOffset])
							{
								inEntity.tempMap[x + 1, y] = 117;
								inEntity.map[x + 1, y] = 117;
							}
							else
							{
								inEntity.tempMap[x + 1, y] = 116;
								inEntity.map[x + 1, y] = 116;
							}
						}

						// Vertical neighbours follow the same idea with 118 and 119: the cell
						// above becomes 119 on a match and the cell below becomes 118 on a match.
						if (inEntity.tempMap[x, y - 1] == 118 ||
							inEntity.tempMap[x, y - 1] == 119)
						{
							if (inEntity.tempMap[x, y + pairOffset - 1] == inEntity.tempMap[x, y + pairOffset])
							{
								inEntity.tempMap[x, y - 1] = 119;
								inEntity.map[x, y - 1] = 119;
							}
							else
							{
								inEntity.tempMap[x, y - 1] = 118;
								inEntity.map[x, y - 1] = 118;
							}
						}

						if (inEntity.tempMap[x, y + 1] == 118 ||
							inEntity.tempMap[x, y + 1] == 119)
						{
							if (inEntity.tempMap[x, y + 1 + pairOffset] == inEntity.tempMap[x, y + pairOffset])
							{
								inEntity.tempMap[x, y + 1] = 118;
								inEntity.map[x, y + 1] = 118;
							}
							else
							{
								inEntity.tempMap[x, y + 1] = 119;
								inEntity.map[x, y + 1] = 119;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Visits every cell once, reading mostly the old map and writing into tempMap. Ground
		/// cells spread supply and may spawn tile 204; air cells run per-tile rules: producers that
		/// need a populated road and a matching wire next to their ground, converters that turn
		/// items into other items, and transport ground that moves items one cell per pass. Some
		/// checks read tempMap on purpose, so a cell already filled earlier in the same pass blocks
		/// a second item from entering it.
		/// </summary>
		private static void ProcessMainTick(System system, Entity inEntity)
		{
			int pairOffset = inEntity.height / 2;
			// Tile 110 relays wire value 200 only in systems that are not a black hole, nebula or
			// worm hole.
			bool wirePortingAllowed = system.type != Constant.SYS_BLACK_HOLE && system.type != Constant.SYS_NEBULA && system.type != Constant.SYS_WORM_HOLE;

			for (int x = 0; x < inEntity.width; x++)
			{
				for (int y = 0; y < inEntity.height; y++)
				{
					if (y < pairOffset)
					{
						// Supply spreads only while supplyTicks is positive. A tile passes its own
						// value minus one to each neighbour that IsLesserRoad or IsLesserWire
						// accepts: 195 makes 194, then next pass 193, then 192, so strength falls
						// by one per cell and per pass.
						if (GameState.supplyTicks > 0) // Supply power
						{
							switch (inEntity.map[x, y])
							{
								case 193:
								case 194:
								case 195:
									if (TileUtil.IsLesserRoad(inEntity, x - 1, y, inEntity.map[x, y]))
									{
										inEntity.tempMap[x - 1, y] = (byte) (inEntity.map[x, y] - 1);
									}

									if (TileUtil.IsLesserRoad(inEntity, x + 1, y, inEntity.map[x, y]))
									{
										inEntity.tempMap[x + 1, y] = (byte) (inEntity.map[x, y] - 1);
									}

									if (TileUtil.IsLesserRoad(inEntity, x, y - 1, inEntity.map[x, y]))
									{
										inEntity.tempMap[x, y - 1] = (byte) (inEntity.map[x, y] - 1);
									}

									if (TileUtil.IsLesserRoad(inEntity, x, y + 1, inEntity.map[x, y]))
									{
										inEntity.tempMap[x, y + 1] = (byte) (inEntity.map[x, y] - 1);
									}

									break;

								case 197:
								case 198:
								case 199:
								case 200:
								case 201:
								case 202:
								case 203:
									if (TileUtil.IsLesserWire(inEntity, x - 1, y, inEntity.map[x, y]))
									{
										inEntity.tempMap[x - 1, y] = (byte) (inEntity.map[x, y] - 1);
									}

									if (TileUtil.IsLesserWire(inEntity, x + 1, y, inEntity.map[x, y]))
									{
										inEntity.tempMap[x + 1, y] = (byte) (inEntity.map[x, y] - 1);
									}

									if (TileUtil.IsLesserWire(inEntity, x, y - 1, inEntity.map[x, y]))
									{
										inEntity.tempMap[x, y - 1] = (byte) (inEntity.map[x, y] - 1);
									}

									if (TileUtil.IsLesserWire(inEntity, x, y + 1, inEntity.map[x, y]))
									{
										inEntity.tempMap[x, y + 1] = (byte) (inEntity.map[x, y] - 1);
									}

									break;
							}
						}

						// Ground 205 has a 1 in 100 chance each pass to place 204 in its air cell,
						// if that cell is empty (0, 15 or 17).
						if (inEntity.map[x, y] == 205)
						{
							if (random.Next(100) == 0)
							{
								if (inEntity.map[x, y + pairOffset] == 0 ||
									inEntity.map[x, y + pairOffset] == 15 ||
									inEntity.map[x, y + pairOffset] == 17)
								{
									inEntity.tempMap[x, y + pairOffset] = 204;
								}
							}
						}

						// Ground cells end here; only air cells reach the switch below.
						continue;
					}

					byte top = inEntity.map[x, y];

					// The entries below this point only need to process the top map

					switch (top)
					{
						// These air values have no behaviour of their own and leave the cell
						// unchanged.
						case 0:
						case 15:
						case 17:
						case 95:
						case 103:
						case 104:
						case 107:
						case 108:
						case 124:
							break;

						case 94:
							if (y > 0)
							{
								inEntity.ModifyRating(Constant.RATING_TOURISM, Constant.RATING_GARDEN);
							}
							break;

						// Copies ground values 2 to 10 and 12 to 14 from beneath this tile into
						// the air cell one row up, if that cell is empty, the ground is next to a
						// populated road and it is next to wire 198; poweredMineFlag is set even
						// when the ground value is not copied.
						case 105:
							if (y > 0 && TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y - pairOffset) &&
								TileUtil.IsAdjacentToWire(198, inEntity, x, y - pairOffset) &&
								TileUtil.TileIsEmpty(inEntity.map[x, y - 1]))
							{
								GameState.poweredMineFlag = true;
								byte topper = inEntity.tempMap[x, y - pairOffset];

								if ((topper >= 2 && topper <= 10) || (topper >= 12 && topper <= 14))
								{
									inEntity.tempMap[x, y - 1] = topper;
								}
							}
							break;

						// Same conditions as 105 but with wire 199, mapping ground 1, 11, 98 and
						// 16 to air items 32, 42, 46 and 142; any other ground yields nothing.
						case 106:
							if (y > 0 && TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y - pairOffset) &&
								TileUtil.IsAdjacentToWire(199, inEntity, x, y - pairOffset) &&
								TileUtil.TileIsEmpty(inEntity.map[x, y - 1]))
							{
								switch (inEntity.tempMap[x, y - pairOffset])
								{
									case 1:
										inEntity.tempMap[x, y - 1] = 32;
										break;

									case 11:
										inEntity.tempMap[x, y - 1] = 42;
										break;

									case 98:
										inEntity.tempMap[x, y - 1] = 46;
										break;

									case 16:
										inEntity.tempMap[x, y - 1] = 142;
										break;
								}
							}
							break;

						case 109:
							if (y > 0 && TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y - pairOffset) &&
								TileUtil.IsAdjacentToWire(198, inEntity, x, y - pairOffset))
							{
								GameState.poweredYardFlag = true;
							}
							break;

						case 110:
							// Sets each adjacent wire in the ground layer to 200, the same as tile
							// 111 does with 203, but only where the system type allows it.
							if (wirePortingAllowed)
							{
								if (TileUtil.IsWire(inEntity, x - 1, y - pairOffset))
								{
									inEntity.tempMap[x - 1, y - pairOffset] = 200;
								}

								if (TileUtil.IsWire(inEntity, x + 1, y - pairOffset))
								{
									inEntity.tempMap[x + 1, y - pairOffset] = 200;
								}

								if (TileUtil.IsWire(inEntity, x, y - 1 - pairOffset))
								{
									inEntity.tempMap[x, y - 1 - pairOffset] = 200;
								}

								if (TileUtil.IsWire(inEntity, x, y + 1 - pairOffset))
								{
									inEntity.tempMap[x, y + 1 - pairOffset] = 200;
								}
							}
							break;

						case 111:
							if (TileUtil.IsWire(inEntity, x - 1, y - pairOffset))
							{
								inEntity.tempMap[x - 1, y - pairOffset] = 203;
							}

							if (TileUtil.IsWire(inEntity, x + 1, y - pairOffset))
							{
								inEntity.tempMap[x + 1, y - pairOffset] = 203;
							}

							if (TileUtil.IsWire(inEntity, x, y - 1 - pairOffset))
							{
								inEntity.tempMap[x, y - 1 - pairOffset] = 203;
							}

							if (TileUtil.IsWire(inEntity, x, y + 1 - pairOffset))
							{
								inEntity.tempMap[x, y + 1 - pairOffset] = 203;
							}
							break;

						// Air 17 next to this tile turns it into 103, clears supply at its ground,
						// restarts supply for eight passes and lowers the tourism rating.
						// Otherwise it sets every adjacent road in the ground layer to 195, the
						// top road value that the supply step spreads from.
						case 121:
							if ((x > 0 && inEntity.tempMap[x - 1, y] == 17) ||
								(x < inEntity.width - 1 && inEntity.tempMap[x + 1, y] == 17) ||
								(y > 0 && inEntity.tempMap[x, y - 1] == 17) ||
								(y < inEntity.height - 1 && inEntity.tempMap[x, y + 1] == 17))
							{
								inEntity.tempMap[x, y] = 103;
								TileUtil.ClearSupply(inEntity, x, y - pairOffset);
								TileUtil.ClearTempSupply(inEntity, x, y - pairOffset);
								GameState.supplyTicks = 8;
								inEntity.ModifyRating(Constant.RATING_TOURISM, Constant.RATING_DEATH);
							}
							else
							{
								if (TileUtil.IsRoad(inEntity, x - 1, y - pairOffset))
								{
									inEntity.tempMap[x - 1, y - pairOffset] = 195;
								}

								if (TileUtil.IsRoad(inEntity, x + 1, y - pairOffset))
								{
									inEntity.tempMap[x + 1, y - pairOffset] = 195;
								}

								if (TileUtil.IsRoad(inEntity, x, y - 1 - pairOffset))
								{
									inEntity.tempMap[x, y - 1 - pairOffset] = 195;
								}

								if (TileUtil.IsRoad(inEntity, x, y + 1 - pairOffset))
								{
									inEntity.tempMap[x, y + 1 - pairOffset] = 195;
								}
							}
							break;

						case 122:
							if (y > 0 && TileUtil.IsAdjacentToWire(198, inEntity, x, y - pairOffset))
							{
								inEntity.ModifyRating(Constant.RATING_SCIENCE, 1);
								inEntity.ModifyRating(Constant.RATING_TOURISM, 1);
							}
							break;

						case 123:
							if (y > 0 && TileUtil.IsAdjacentToWire(198, inEntity, x, y - pairOffset))
							{
								inEntity.ModifyRating(Constant.RATING_TOURISM, Constant.RATING_GUESTS);
							}
							break;

						case 204:
							// Picks one of four directions at random each pass: 0 up, 1 right, 2
							// down, 3 left. The move happens only if the target air cell holds 0,
							// 15 or 17 in tempMap and the ground under the target is not 0.
							switch (random.Next(4))
							{
								case 0:
									// y > pairOffset keeps the target row inside the air layer;
									// the ground under the target is the row pairOffset + 1 back.
									if (y > pairOffset && inEntity.tempMap[x, y - pairOffset - 1] != 0 &&
										(inEntity.tempMap[x, y - 1] == 0 ||
										inEntity.tempMap[x, y - 1] == 15 ||
										inEntity.tempMap[x, y - 1] == 17))
									{
										inEntity.tempMap[x, y] = 0;
										inEntity.tempMap[x, y - 1] = inEntity.map[x, y];
									}
									break;

								case 1:
									if (x < inEntity.width - 1 && inEntity.tempMap[x + 1, y - pairOffset] != 0 &&
										(inEntity.tempMap[x + 1, y] == 0 ||
										inEntity.tempMap[x + 1, y] == 15 ||
										inEntity.tempMap[x + 1, y] == 17))
									{
										inEntity.tempMap[x, y] = 0;
										inEntity.tempMap[x + 1, y] = inEntity.map[x, y];
									}
									break;

								case 2:
									if (y < inEntity.height - 1 && inEntity.tempMap[x, y - pairOffset + 1] != 0 &&
										(inEntity.tempMap[x, y + 1] == 0 ||
										inEntity.tempMap[x, y + 1] == 15 ||
										inEntity.tempMap[x, y + 1] == 17))
									{
										inEntity.tempMap[x, y] = 0;
										inEntity.tempMap[x, y + 1] = inEntity.map[x, y];
									}
									break;

								case 3:
									if (x > 0 && inEntity.tempMap[x - 1, y - pairOffset] != 0)
									{
										if (inEntity.tempMap[x - 1, y] == 0 ||
											inEntity.tempMap[x - 1, y] == 15 ||
											inEntity.tempMap[x - 1, y] == 17)
										{
											inEntity.tempMap[x, y] = 0;
											inEntity.tempMap[x - 1, y] = inEntity.map[x, y];
										}
									}
									break;
							}

							// Purge the current ground, if valid
							byte underneath = inEntity.tempMap[x, y - pairOffset];
							if ((underneath >= 100 && underneath <= 101) ||
								(underneath >= 112 && underneath <= 119) ||
								(underneath >= 192 && underneath <= 203))
							{
								switch (inEntity.type)
								{
									case Constant.ENT_MOON:
										inEntity.tempMap[x, y - pairOffset] = 98;
										break;

									case Constant.ENT_PLANET:
										inEntity.tempMap[x, y - pairOffset] = 99;
										break;

									default:
										inEntity.tempMap[x, y - pairOffset] = 0;
										break;
								}

								if (underneath >= 192 && underneath <= 203)
								{
									TileUtil.ClearSupply(inEntity, x, y - pairOffset);
									TileUtil.ClearTempSupply(inEntity, x, y - pairOffset);
								}
							}
							break;

						default:
							// Transportation
							switch (inEntity.map[x, y - pairOffset])
							{
								case 109:
								case 110:
								case 111:
									break;

								case 0: // Delete on top if unsupported
									inEntity.tempMap[x, y] = 0;
									break;

								// Ground 112 pushes its item up, 114 down, 115 left and 113 right.
								// If the target air cell is 109 with a populated road and wire 197
								// at its ground, the item goes into the body's inventory and
								// raises its rate. If it is 124 with wire 202 and the item is 40,
								// it is consumed for ratings. Otherwise it moves only into an
								// empty target.
								case 112:
									if (y > 0)
									{
										switch (inEntity.map[x, y - 1])
										{
											case 109:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y - 1 - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(197, inEntity, x, y - 1 - pairOffset))
													{
														inEntity.tempMap[x, y] = 0;
														InventoryUtil.Give(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														InventoryUtil.IncreaseRate(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_GATHER);
													}
												}
												break;

											case 124:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y - 1 - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(202, inEntity, x, y - 1 - pairOffset) && inEntity.map[x, y] == 40)
													{
														inEntity.tempMap[x, y] = 0;
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_LAB_PROVIDE);
														inEntity.ModifyRating(Constant.RATING_SCIENCE, Constant.RATING_LAB_USE);
													}
												}
												break;

											default:
												if (inEntity.tempMap[x, y - 1] == 0 || inEntity.tempMap[x, y - 1] == 15 || inEntity.tempMap[x, y - 1] == 17)
												{
													inEntity.tempMap[x, y] = 0;
													inEntity.tempMap[x, y - 1] = inEntity.map[x, y];
												}
												break;
										}
									}
									break;

								case 114:
									if (y < inEntity.height - 1)
									{
										switch (inEntity.map[x, y + 1])
										{
											case 109:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y + 1 - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(197, inEntity, x, y + 1 - pairOffset))
													{
														inEntity.tempMap[x, y] = 0;
														InventoryUtil.Give(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														InventoryUtil.IncreaseRate(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_GATHER);
													}
												}
												break;

											case 124:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y + 1 - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(202, inEntity, x, y + 1 - pairOffset) && inEntity.map[x, y] == 40)
													{
														inEntity.tempMap[x, y] = 0;
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_LAB_PROVIDE);
														inEntity.ModifyRating(Constant.RATING_SCIENCE, Constant.RATING_LAB_USE);
													}
												}
												break;

											default:
												if (inEntity.tempMap[x, y + 1] == 0 || inEntity.tempMap[x, y + 1] == 15 || inEntity.tempMap[x, y + 1] == 17)
												{
													inEntity.tempMap[x, y] = 0;
													inEntity.tempMap[x, y + 1] = inEntity.map[x, y];
												}
												break;
										}
									}
									break;

								case 116:
									// 116 behaves like 112 but flips its ground to 117 every pass
									// an item sits on it, whether or not the item moves, so the
									// next pass sends an item down.
									inEntity.tempMap[x, y - pairOffset] = 117;

									if (y > 0)
									{
										switch (inEntity.map[x, y - 1])
										{
											case 109:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y - 1 - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(197, inEntity, x, y - 1 - pairOffset))
													{
														inEntity.tempMap[x, y] = 0;
														InventoryUtil.Give(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														InventoryUtil.IncreaseRate(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_GATHER);
													}
												}
												break;

											case 124:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y - 1 - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(202, inEntity, x, y - 1 - pairOffset) && inEntity.map[x, y] == 40)
													{
														inEntity.tempMap[x, y] = 0;
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_LAB_PROVIDE);
														inEntity.ModifyRating(Constant.RATING_SCIENCE, Constant.RATING_LAB_USE);
													}
												}
												break;

											default:
												if (inEntity.tempMap[x, y - 1] == 0 || inEntity.tempMap[x, y - 1] == 15 || inEntity.tempMap[x, y - 1] == 17)
												{
													inEntity.tempMap[x, y] = 0;
													inEntity.tempMap[x, y - 1] = inEntity.map[x, y];
												}
												break;
										}
									}
									break;

								case 117:
									// 117 is the downward partner of 116 and flips back to 116 in
									// the same way.
									inEntity.tempMap[x, y - pairOffset] = 116;

									if (y < inEntity.height - 1)
									{
										switch (inEntity.map[x, y + 1])
										{
											case 109:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y + 1 - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(197, inEntity, x, y + 1 - pairOffset))
													{
														inEntity.tempMap[x, y] = 0;
														InventoryUtil.Give(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														InventoryUtil.IncreaseRate(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_GATHER);
													}
												}
												break;

											case 124:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y + 1 - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(202, inEntity, x, y + 1 - pairOffset) && inEntity.map[x, y] == 40)
													{
														inEntity.tempMap[x, y] = 0;
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_LAB_PROVIDE);
														inEntity.ModifyRating(Constant.RATING_SCIENCE, Constant.RATING_LAB_USE);
													}
												}
												break;

											default:
												if (inEntity.tempMap[x, y + 1] == 0 || inEntity.tempMap[x, y + 1] == 15 || inEntity.tempMap[x, y + 1] == 17)
												{
													inEntity.tempMap[x, y] = 0;
													inEntity.tempMap[x, y + 1] = inEntity.map[x, y];
												}
												break;
										}
									}
									break;

								case 115:
									if (x > 0)
									{
										switch (inEntity.map[x - 1, y])
										{
											case 109:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x - 1, y - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(197, inEntity, x - 1, y - pairOffset))
													{
														inEntity.tempMap[x, y] = 0;
														InventoryUtil.Give(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														InventoryUtil.IncreaseRate(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_GATHER);
													}
												}
												break;

											case 124:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x - 1, y - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(202, inEntity, x - 1, y - pairOffset) && inEntity.map[x, y] == 40)
													{
														inEntity.tempMap[x, y] = 0;
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_LAB_PROVIDE);
														inEntity.ModifyRating(Constant.RATING_SCIENCE, Constant.RATING_LAB_USE);
													}
												}
												break;

											default:
												if (inEntity.tempMap[x - 1, y] == 0 || inEntity.tempMap[x - 1, y] == 15 || inEntity.tempMap[x - 1, y] == 17)
												{
													inEntity.tempMap[x, y] = 0;
													inEntity.tempMap[x - 1, y] = inEntity.map[x, y];
												}
												break;
										}
									}
									break;

								case 113:
									if (x < inEntity.width - 1)
									{
										switch (inEntity.map[x + 1, y])
										{
											case 109:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x + 1, y - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(197, inEntity, x + 1, y - pairOffset))
													{
														inEntity.tempMap[x, y] = 0;
														InventoryUtil.Give(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														InventoryUtil.IncreaseRate(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_GATHER);
													}
												}
												break;

											case 124:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x + 1, y - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(202, inEntity, x + 1, y - pairOffset) && inEntity.map[x, y] == 40)
													{
														inEntity.tempMap[x, y] = 0;
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_LAB_PROVIDE);
														inEntity.ModifyRating(Constant.RATING_SCIENCE, Constant.RATING_LAB_USE);
													}
												}
												break;

											default:
												if (inEntity.tempMap[x + 1, y] == 0 || inEntity.tempMap[x + 1, y] == 15 || inEntity.tempMap[x + 1, y] == 17)
												{
													inEntity.tempMap[x, y] = 0;
													inEntity.tempMap[x + 1, y] = inEntity.map[x, y];
												}
												break;
										}
									}
									break;

								case 118:
									// 118 pushes left and flips to 119; 119 pushes right and flips
									// back to 118.
									inEntity.tempMap[x, y - pairOffset] = 119;

									if (x > 0)
									{
										switch (inEntity.map[x - 1, y])
										{
											case 109:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x - 1, y - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(197, inEntity, x - 1, y - pairOffset))
													{
														inEntity.tempMap[x, y] = 0;
														InventoryUtil.Give(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														InventoryUtil.IncreaseRate(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_GATHER);
													}
												}
												break;

											case 124:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x - 1, y - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(202, inEntity, x - 1, y - pairOffset) && inEntity.map[x, y] == 40)
													{
														inEntity.tempMap[x, y] = 0;
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_LAB_PROVIDE);
														inEntity.ModifyRating(Constant.RATING_SCIENCE, Constant.RATING_LAB_USE);
													}
												}
												break;

											default:
												if (inEntity.tempMap[x - 1, y] == 0 || inEntity.tempMap[x - 1, y] == 15 || inEntity.tempMap[x - 1, y] == 17)
												{
													inEntity.tempMap[x, y] = 0;
													inEntity.tempMap[x - 1, y] = inEntity.map[x, y];
												}
												break;
										}
									}
									break;

								case 119:
									inEntity.tempMap[x, y - pairOffset] = 118;

									if (x < inEntity.width - 1)
									{
										switch (inEntity.map[x + 1, y])
										{
											case 109:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x + 1, y - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(197, inEntity, x + 1, y - pairOffset))
													{
														inEntity.tempMap[x, y] = 0;
														InventoryUtil.Give(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														InventoryUtil.IncreaseRate(inEntity.inventory, TileUtil.GetResourceFromTile(inEntity.map[x, y]));
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_GATHER);
													}
												}
												break;

											case 124:
												if (TileUtil.IsAdjacentToPopulatedRoad(inEntity, x + 1, y - pairOffset))
												{
													if (TileUtil.IsAdjacentToWire(202, inEntity, x + 1, y - pairOffset) && inEntity.map[x, y] == 40)
													{
														inEntity.tempMap[x, y] = 0;
														inEntity.ModifyRating(Constant.RATING_PRODUCTION, Constant.RATING_LAB_PROVIDE);
														inEntity.ModifyRating(Constant.RATING_SCIENCE, Constant.RATING_LAB_USE);
													}
												}
												break;

											default:
												if (inEntity.tempMap[x + 1, y] == 0 || inEntity.tempMap[x + 1, y] == 15 || inEntity.tempMap[x + 1, y] == 17)
												{
													inEntity.tempMap[x, y] = 0;
													inEntity.tempMap[x + 1, y] = inEntity.map[x, y];
												}
												break;
										}
									}
									break;

								case 107:
									// Needs a populated road, wire 200 and an empty air cell one
									// row up. The item is removed before its value is checked, so
									// values with no case below disappear with no output.
									// poweredRefineryFlag is true after this only when the item
									// matched a case.
									if (y > 0 && TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y - pairOffset) &&
										TileUtil.IsAdjacentToWire(200, inEntity, x, y - pairOffset) &&
										TileUtil.TileIsEmpty(inEntity.map[x, y - 1]))
									{
										inEntity.tempMap[x, y] = 0;

										GameState.poweredRefineryFlag = false;
										switch (inEntity.map[x, y])
										{
											case 7:
												GameState.poweredRefineryFlag = true;
												// Items 7 and 12 on adjacent rows, and 6 and 2,
												// combine: the one below is also consumed and 64 or
												// 65 is produced; for example, item 7 here with 12
												// below gives 64 above and clears both.
												if (y < inEntity.height - 1 && inEntity.map[x, y + 1] == 12)
												{
													inEntity.tempMap[x, y - 1] = 64;
													inEntity.tempMap[x, y + 1] = 0;
												}
												else
												{
													inEntity.tempMap[x, y - 1] = 38;
												}
												break;

											case 12:
												GameState.poweredRefineryFlag = true;
												if (y < inEntity.height - 1 && inEntity.map[x, y + 1] == 7)
												{
													inEntity.tempMap[x, y - 1] = 64;
													inEntity.tempMap[x, y + 1] = 0;
												}
												else
												{
													inEntity.tempMap[x, y - 1] = 43;
												}
												break;

											case 6:
												GameState.poweredRefineryFlag = true;
												if (y < inEntity.height - 1 && inEntity.map[x, y + 1] == 2)
												{
													inEntity.tempMap[x, y - 1] = 65;
													inEntity.tempMap[x, y + 1] = 0;
												}
												else
												{
													inEntity.tempMap[x, y - 1] = 37;
												}
												break;

											case 2:
												GameState.poweredRefineryFlag = true;
												if (y < inEntity.height - 1 && inEntity.map[x, y + 1] == 6)
												{
													inEntity.tempMap[x, y - 1] = 65;
													inEntity.tempMap[x, y + 1] = 0;
												}
												else
												{
													inEntity.tempMap[x, y - 1] = 33;
												}
												break;

											case 3:
												GameState.poweredRefineryFlag = true;
												inEntity.tempMap[x, y - 1] = 34;
												break;

											case 4:
												GameState.poweredRefineryFlag = true;
												inEntity.tempMap[x, y - 1] = 35;
												break;

											case 5:
												GameState.poweredRefineryFlag = true;
												inEntity.tempMap[x, y - 1] = 36;
												break;

											case 8:
												GameState.poweredRefineryFlag = true;
												inEntity.tempMap[x, y - 1] = 39;
												break;

											case 9:
												GameState.poweredRefineryFlag = true;
												inEntity.tempMap[x, y - 1] = 40;
												break;

											case 10:
												GameState.poweredRefineryFlag = true;
												inEntity.tempMap[x, y - 1] = 41;
												break;

											case 13:
												GameState.poweredRefineryFlag = true;
												inEntity.tempMap[x, y - 1] = 44;
												break;

											case 14:
												GameState.poweredRefineryFlag = true;
												inEntity.tempMap[x, y - 1] = 45;
												break;
										}

										if (GameState.poweredRefineryFlag)
										{
											// While the flag is set, one random air cell within
											// two cells in each direction switches between 15 and
											// 17, lowering the tourism rating for 15 to 17 and
											// raising it for 17 to 15; random.Next(-2, 3) yields
											// -2 to 2.
											int walkerPosX = x + random.Next(-2, 3);
											int walkerPosY = y + random.Next(-2, 3);
											if (walkerPosX >= 0 && walkerPosX < inEntity.width && walkerPosY >= pairOffset && walkerPosY < inEntity.height)
											{
												if (inEntity.tempMap[walkerPosX, walkerPosY] == 15)
												{
													inEntity.tempMap[walkerPosX, walkerPosY] = 17;
													inEntity.ModifyRating(Constant.RATING_TOURISM, Constant.RATING_POLLUTION);
												}
												else if (inEntity.tempMap[walkerPosX, walkerPosY] == 17)
												{
													inEntity.tempMap[walkerPosX, walkerPosY] = 15;
													inEntity.ModifyRating(Constant.RATING_TOURISM, Constant.RATING_CLEANING);
												}
											}
										}
									}
									break;

								case 108:
									// Needs a populated road, wire 198 and an empty air cell
									// above; it maps items 32 to 45 onto 128 to 141, with 16 to
									// 142, 64 to 143 and 65 to 144. The item is removed even when
									// no case matches.
									if (y > 0 && TileUtil.IsAdjacentToPopulatedRoad(inEntity, x, y - pairOffset) &&
										TileUtil.IsAdjacentToWire(198, inEntity, x, y - pairOffset) &&
										TileUtil.TileIsEmpty(inEntity.map[x, y - 1]))
									{
										inEntity.tempMap[x, y] = 0;

										switch (inEntity.map[x, y])
										{
											case 32:
												inEntity.tempMap[x, y - 1] = 128;
												break;

											case 33:
												inEntity.tempMap[x, y - 1] = 129;
												break;

											case 34:
												inEntity.tempMap[x, y - 1] = 130;
												break;

											case 35:
												inEntity.tempMap[x, y - 1] = 131;
												break;

											case 36:
												inEntity.tempMap[x, y - 1] = 132;
												break;

											case 37:
												inEntity.tempMap[x, y - 1] = 133;
												break;

											case 38:
												inEntity.tempMap[x, y - 1] = 134;
												break;

											case 39:
												inEntity.tempMap[x, y - 1] = 135;
												break;

											case 40:
												inEntity.tempMap[x, y - 1] = 136;
												break;

											case 41:
												inEntity.tempMap[x, y - 1] = 137;
												break;

											case 42:
												inEntity.tempMap[x, y - 1] = 138;
												break;

											case 43:
												inEntity.tempMap[x, y - 1] = 139;
												break;

											case 44:
												inEntity.tempMap[x, y - 1] = 140;
												break;

											case 45:
												inEntity.tempMap[x, y - 1] = 141;
												break;

											case 16:
												inEntity.tempMap[x, y - 1] = 142;
												break;

											case 64:
												inEntity.tempMap[x, y - 1] = 143;
												break;

											case 65:
												inEntity.tempMap[x, y - 1] = 144;
												break;
										}
									}
									break;
							}
							break;
					}
				}
			}
		}

		///////////////////////
		// PARTICLE PROGRAMS //
		///////////////////////

		private static void EmitParticle(int x, int y)
		{
			// Writes a burst particle with a random direction from 0 to 7, a life of 0 to 19 ticks
			// and colour 7 into the ring slot at lastParticle. An existing Particle object is
			// reinitialised instead of allocating a new one, and the slot is overwritten even if
			// its particle is still alive.
			if (GameState.particles[GameState.lastParticle] is null)
			{
				GameState.particles[GameState.lastParticle] = new Particle((byte) random.Next(0, 8), x, y, random.Next(20), 7);
			}
			else
			{
				GameState.particles[GameState.lastParticle].Initialise((byte) random.Next(0, 8), x, y, random.Next(20), 7);
			}

			GameState.lastParticle++;
			// The ring holds 64 slots; after slot 63 the index returns to 0, so the oldest slot is
			// reused first.
			if (GameState.lastParticle >= 64)
			{
				GameState.lastParticle = 0;
			}
		}

		/// <summary>
		/// Same ring write as the burst overload, with the caller choosing direction, life and
		/// colour; Process uses it for the engine trail with direction 8, which the update switch
		/// leaves in place.
		/// </summary>
		private static void EmitParticle(byte dir, int x, int y, int ticks, short colour)
		{
			if (GameState.particles[GameState.lastParticle] is null)
			{
				GameState.particles[GameState.lastParticle] = new Particle(dir, x, y, ticks, colour);
			}
			else
			{
				GameState.particles[GameState.lastParticle].Initialise(dir, x, y, ticks, colour);
			}

			GameState.lastParticle++;
			if (GameState.lastParticle >= 64)
			{
				GameState.lastParticle = 0;
			}
		}
	}
}
