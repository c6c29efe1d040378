using System;

namespace Startron
{
	class SystemProcessing
	{
		/// <summary>
		/// Updates left to skip before the ship's next step, used only when the system drive is
		/// damaged.
		/// </summary>
		private static int moveTicks = 0;
		private static long lastMovementUpdate = 0;
		private static long lastSystemUpdate = 0;
		/// <summary>
		/// This timer is separate from CosmosProcessing's own timer; both drive the same
		/// GameState.cosmosTick.
		/// </summary>
		private static long lastCosmosUpdate = 0;
		private static long lastParticlesUpdate = 0;
		private static readonly Random random = new Random();

		public static void Process(Input input)
		{
			System system = GameState.systems[GameState.inSystem];

			if (GameState.perspective == Constant.PERS_OVERVIEW && !GameState.captainsLogOpen)
			{
				// Change target and intended destination
				if (input.upKey)
				{
					// The target wraps. From -1 (no target), up selects the last entity and down
					// selects entity 0.
					if (GameState.targetEntity > 0)
					{
						GameState.targetEntity--;
					}
					else
					{
						GameState.targetEntity = system.entities.Length - 1;
					}
				}
				else if (input.downKey)
				{
					if (GameState.targetEntity < system.entities.Length - 1)
					{
						GameState.targetEntity++;
					}
					else
					{
						GameState.targetEntity = 0;
					}
				}
			}

			if (!GameState.keyLock)
			{
				// The entity the ship was at is kept before G can change inEntity, so one G press
				// can both collect at the old entity and set a new destination.
				int atEntity = GameState.inEntity;

				// Change key
				if (input.fKey)
				{
					system.flag++;

					if (system.flag > 7)
					{
						system.flag = 0;
					}
				}

				// Arrive
				else if (input.gKey || input.spaceKey)
				{
					// Arriving only sets the destination; the movement update below moves the ship
					// there.
					GameState.inEntity = GameState.targetEntity;
				}

				// Open cosmos map
				else if (input.oKey)
				{
					// Leaving for the cosmos map deactivates all particles and clears the entity
					// selection.
					ClearParticles();
					GameState.location = Constant.LOC_COSMOS;
					DrawUtil.ClearCircleBuffer();
					GameState.targetEntity = -1;
					GameState.inEntity = -1;

					// Clear BlackHole particles
					foreach (DustParticle particle in GameState.dustParticles)
					{
						if (particle != null)
						{
							particle.ticks = 0;
						}
					}
				}
				else if (input.iKey && GameState.bodyAvailable && system.entities[GameState.inEntity] != null)
				{
					Entity entity = system.entities[GameState.inEntity];

					if (entity.type == Constant.ENT_SHIP)
					{
						// Already visited - Same clue
						if (GameState.GetLastTransmission() != null
							&& GameState.GetLastTransmission().systemIndex == GameState.inSystem
							&& GameState.GetLastTransmission().entityIndex == GameState.inEntity)
						{
							// Hailing the same ship again, when it sent the last transmission,
							// repeats the generic clue rather than the named one.
							GameUtil.SendTransmission(Constant.VECTRON_RIGHT, GameState.inSystem, GameState.inEntity, GameState.text.GetText("pirateClue"));
						}

						// Pirate new clue
						else
						{
							GameUtil.SendTransmission(Constant.VECTRON_RIGHT, GameState.inSystem, GameState.inEntity, GameState.text.GetText("pirate1") + entity.name + GameState.text.GetText("pirate2"));
						}
					}
					else if (entity.type != Constant.ENT_MATERIAL)
					{
						// Clear black hole particles
						ClearParticles();

						GameState.location = Constant.LOC_BODY;

						// The body view keeps its scroll position when the same body is entered
						// again, and resets it for a different one.
						if (GameState.inSystem != GameState.lastSystem || GameState.inEntity != GameState.lastEntity)
						{
							GameState.bodyPosX = 0;
							GameState.bodyPosY = 0;
						}

						GameState.lastSystem = GameState.inSystem;
						GameState.lastEntity = GameState.inEntity;

						// Generate resources
						float difference = (GameState.cosmosClock - entity.absentTime) / 10;
						// The cosmos clock time since entity.absentTime, divided by 10, is passed
						// to ApplyRates to build up the body's resources.
						InventoryUtil.ApplyRates(entity, difference);
					}
					else
					{
						GameUtil.SendTransmission(Constant.STATIC_LEFT, GameState.inSystem, GameState.inEntity, GameState.text.GetText("static"));
					}
				}

				// Collect
				if (input.gKey && GameState.bodyAvailable && AttributeUtil.Contains(GameState.addons, Constant.ADDON_GRABBER))
				{
					// Collecting uses atEntity, the entity the ship was at when this call began,
					// and it must be material.
					if (atEntity > -1 && system.entities[atEntity] != null && system.entities[atEntity].type == Constant.ENT_MATERIAL)
					{
						// The emptied slot stays null; the other loops treat null slots as empty
						// space.
						system.entities[atEntity] = null;

						// While the record is not yet owned there is a 1 in SHIPSET1_DROP_CHANCE
						// chance to get it, and that replaces the loot.
						if (!AttributeUtil.Contains(GameState.collectibles, Constant.TIL_RECORD) && random.Next(Constant.SHIPSET1_DROP_CHANCE) == 0)
						{
							AttributeUtil.Add(GameState.collectibles, Constant.TIL_RECORD);
							GameUtil.SetMessage(GameState.text.GetText("collectedCollectible") + GameState.text.GetTileName(Constant.TIL_RECORD));
						}
						else
						{
							// Each pass rolls 0 to 99 against cumulative thresholds, and a row
							// pays out when the roll lies in [previous threshold, its threshold).
							// For example, thresholds 50, 80 and 100 with a roll of 65 pick the
							// second row. The quantity is random between MIN_LOOT_QUANTITY and the
							// row's maximum, excluding the maximum.
							for (int pass = 0; pass < Constant.MATERIAL_LOOT_TABLE_PASSES; pass++)
							{
								int roll = random.Next(100);
								byte previousChance = 0;
						
								for (int table = 0; table < Constant.MATERIAL_LOOT_TABLE.GetLength(0); table++)
								{
									if (roll >= previousChance && roll < Constant.MATERIAL_LOOT_TABLE[table, Constant.LOOT_CHANCE_ID])
									{
										InventoryUtil.Give(GameState.inventory, Constant.MATERIAL_LOOT_TABLE[table, Constant.LOOT_TYPE_ID], (short)random.Next(Constant.MIN_LOOT_QUANTITY, Constant.MATERIAL_LOOT_TABLE[table, Constant.LOOT_MAX_AMOUNT_ID]));
									}

									previousChance = Constant.MATERIAL_LOOT_TABLE[table, Constant.LOOT_CHANCE_ID];
								}
							}

							GameUtil.SetMessage(GameState.text.GetText("receivedLoot"));
						}
					}
				}

				// Wormhole warp
				else if (input.hKey && system.type == Constant.SYS_WORM_HOLE && AttributeUtil.Contains(GameState.addons, Constant.ADDON_WORM_HOLE))
				{
					// Searches forward for the next wormhole system, then wraps from index 0. With
					// wormholes at 2 and 5, leaving 5 lands on 2; with no other wormhole the ship
					// stays put.
					bool changed = false;

					for (int i = GameState.inSystem+1; i < GameState.systemCount; i++)
					{
						if (GameState.systems[i].type == Constant.SYS_WORM_HOLE)
						{
							GameState.inSystem = i;
							changed = true;
							break;
						}
					}

					if (!changed)
					{
						for (int i = 0; i < GameState.inSystem; i++)
						{
							if (GameState.systems[i].type == Constant.SYS_WORM_HOLE)
							{
								GameState.inSystem = i;
								break;
							}
						}
					}

					// The rest of this call works on the destination system.
					system = GameState.systems[GameState.inSystem];
					GameState.targetEntity = -1;
					GameState.inEntity = -1;
					GameUtil.SetMessage(GameState.text.GetText("wormHoled1") + system.name + GameState.text.GetText("wormHoled2"));
				}
			}

			long millis = ProgramUtil.GetMillis();

			// Positions of bodies & ship
			if (millis >= lastMovementUpdate + 30)
			{
				if (system.entities.Length > 0)
				{
					// Move to body
					if (GameState.inEntity > -1)
					{
						Entity entity = system.entities[GameState.inEntity];

						// Empty space
						if (entity == null)
						{
							GameState.bodyAvailable = false;
						}
						else
						{
							if (moveTicks <= 0)
							{
								// The ship steps one unit per axis until it is inside a box of
								// orbit size around the entity. For example, entity.x 100 with
								// orbit 9 stops the ship once it is at 91 or more.
								if (GameState.systemPosX < entity.x - GetOrbitSize(entity.type))
								{
									GameState.systemPosX++;
								}
								else if (GameState.systemPosX > entity.x + GetOrbitSize(entity.type))
								{
									GameState.systemPosX--;
								}

								if (GameState.systemPosY < entity.y - GetOrbitSize(entity.type))
								{
									GameState.systemPosY++;
								}
								else if (GameState.systemPosY > entity.y + GetOrbitSize(entity.type))
								{
									GameState.systemPosY--;
								}

								// Adding 15 and dividing by 30 rounds the angle to the nearest
								// 30-degree sector, e.g. 100 gives 115 / 30 = 3.
								GameState.shipDirection = (byte)(((int)ProgramUtil.ATanFull(GameState.systemPosX - entity.x, entity.y - GameState.systemPosY) + 15) / 30);

								// Same pacing as the cosmos drive: a damaged drive moves the ship
								// on every fourth update.
								if (AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_SYSTEM_DRIVE))
								{
									moveTicks = 3;
								}
							}
							else
							{
								moveTicks--;
							}

							// The body counts as available inside a square of IN_RANGE_DISTANCE on
							// each side of its position.
							if (GameState.systemPosX >= entity.x - Constant.IN_RANGE_DISTANCE
								&& GameState.systemPosX <= entity.x + Constant.IN_RANGE_DISTANCE
								&& GameState.systemPosY >= entity.y - Constant.IN_RANGE_DISTANCE
								&& GameState.systemPosY <= entity.y + Constant.IN_RANGE_DISTANCE)
							{
								GameState.bodyAvailable = true;
							}
							else
							{
								GameState.bodyAvailable = false;
							}
						}
					}
					else
					{
						GameState.bodyAvailable = false;
					}

					// Move pirates
					int index = 0;

					foreach (Entity entity in system.entities)
					{
						if (entity != null)
						{
							// Pirates
							if (entity.type == Constant.ENT_SHIP)
							{
								if (entity.target == null)
								{
									// An idle pirate has a 1 in SHIP_ATTENTION_SPAN chance per
									// update to pick a random slot; picking an empty slot leaves
									// the target null, so it keeps searching.
									if (random.Next(Constant.SHIP_ATTENTION_SPAN) == 0)
									{
										int pick = random.Next(system.entities.Length);

										if (pick != index)
										{
											entity.target = system.entities[pick];
										}
									}
								}
								else
								{
									// Pirates approach their target in the same per-axis steps, up
									// to its orbit box.
									if (entity.x < entity.target.x - GetOrbitSize(entity.target.type))
									{
										entity.x++;
									}
									else if (entity.x > entity.target.x + GetOrbitSize(entity.target.type))
									{
										entity.x--;
									}

									if (entity.y < entity.target.y - GetOrbitSize(entity.target.type))
									{
										entity.y++;
									}
									else if (entity.y > entity.target.y + GetOrbitSize(entity.target.type))
									{
										entity.y--;
									}

									// Once in range, a pirate may switch to a new random target
									// with the same chance.
									if (entity.x >= entity.target.x - Constant.IN_RANGE_DISTANCE && entity.x <= entity.target.x + Constant.IN_RANGE_DISTANCE
										&& entity.y >= entity.target.y - Constant.IN_RANGE_DISTANCE && entity.y <= entity.target.y + Constant.IN_RANGE_DISTANCE
										&& random.Next(Constant.SHIP_ATTENTION_SPAN) == 0)
									{
										int pick = random.Next(system.entities.Length);

										if (pick != index)
										{
											entity.target = system.entities[pick];
										}
									}
								}
							}
							else
							{
								// Bodies sit on an ellipse built from their angle and distance. Y
								// is negated and scaled by ROTATION_TO_DISTANCE, so angle 0 is
								// above the centre and angle 90 gives x = distance, y near 0.
								entity.x = (int)(Math.Sin(entity.angle * Constant.DEGREES_TO_RADIANS) * entity.distance);
								entity.y = (int)(-Math.Cos(entity.angle * Constant.DEGREES_TO_RADIANS) * Constant.ROTATION_TO_DISTANCE * entity.distance);
							}
						}

						index++;
					}
				}
				else
				{
					GameState.bodyAvailable = false;
				}

				// System Particles
				if (system.type == Constant.SYS_BLACK_HOLE)
				{
					// Black hole dust appears on a 30 by 15 ellipse. It moves at speed 1.5 along
					// the spawn angle plus 80 plus noise, lives 500 ticks and takes colour 7 or 8.
					int angle = random.Next(Constant.ROTATION);
					EmitDustParticle((int)(Math.Sin(angle * Constant.DEGREES_TO_RADIANS) * 30),
						(int)(Math.Cos(angle * Constant.DEGREES_TO_RADIANS) * 15),
						(float)(Math.Sin((angle + 80 + random.Next(Constant.DUST_ANGLE_NOISE)) * Constant.DEGREES_TO_RADIANS) * 1.5),
						(float)(Math.Cos((angle + 80 + random.Next(Constant.DUST_ANGLE_NOISE)) * Constant.DEGREES_TO_RADIANS) * 1.5),
						500,
						(random.Next(2) == 0) ? (short)7 : (short)8);
				}
				else if (random.Next(Constant.DUST_PARTICLE_INFREQUENCY) == 0)
				{
					// In other systems, dust only occasionally leaves a random non-ship body and
					// drifts slowly, at speed 0.2.
					if (system.entities.Length > 0)
					{
						int pick = random.Next(system.entities.Length);
						Entity entity = system.entities[pick];

						if (entity != null && entity.type != Constant.ENT_SHIP)
						{
							EmitDustParticle(entity.x, entity.y,
							(float)(Math.Sin((entity.angle - 130 + random.Next(Constant.DUST_ANGLE_NOISE)) * Constant.DEGREES_TO_RADIANS) * 0.2f),
							(float)(-Math.Cos((entity.angle - 130 + random.Next(Constant.DUST_ANGLE_NOISE)) * Constant.DEGREES_TO_RADIANS) * 0.2f),
							500,
							(random.Next(2) == 0) ? (short)7 : (short)8);
						}
					}
				}

				lastMovementUpdate = millis;
			}

			// Orbit Angles
			if (millis >= lastSystemUpdate + Constant.SYSTEM_PROCESS_TICK)
			{
				foreach (Entity entity in system.entities)
				{
					if (entity != null)
					{
						// Ships store their current x and y in distance and angle instead of
						// orbiting. Bodies advance their angle by 1 and wrap at ROTATION.
						if (entity.type == Constant.ENT_SHIP)
						{
							entity.distance = entity.x;
							entity.angle = entity.y;
						}
						else
						{
							entity.angle++;

							if (entity.angle >= Constant.ROTATION)
							{
								entity.angle -= Constant.ROTATION;
							}
						}
					}
				}
				lastSystemUpdate = millis;
			}

			// Time
			if (millis >= lastCosmosUpdate + Constant.COSMOS_TICK)
			{
				// Same countdown as in CosmosProcessing: the clock advances and damage is checked
				// once every 20 COSMOS_TICK periods.
				if (GameState.cosmosTick == 0)
				{
					GameState.cosmosTick = 20;
					GameUtil.CheckForDamage();
					GameState.cosmosClock++;
				}

				GameState.cosmosTick--;
				lastCosmosUpdate = millis;
			}

			// System - Particles
			if (millis >= lastParticlesUpdate + Constant.PARTICLE_TICK)
			{
				// Engine
				if (GameState.systemPosX != GameState.lastSystemPosX || GameState.systemPosY != GameState.lastSystemPosY)
				{
					// An engine particle appears only if the ship moved since the last particle
					// tick. Direction 8 matches no case below, so it stays in place until its
					// random 0 to 49 ticks run out.
					EmitParticle(8,
						GameState.systemPosX,
						GameState.systemPosY,
						random.Next(50),
						GameState.engineColour);
				}

				GameState.lastSystemPosX = GameState.systemPosX;
				GameState.lastSystemPosY = GameState.systemPosY;

				// Other particles
				foreach (Particle particle in GameState.particles)
				{
					if (particle != null && particle.ticks > 0)
					{
						// Directions 0 to 3 move up, right, down and left; 4 to 7 move diagonally.
						// Any other value only ages the particle.
						switch (particle.dir)
						{
							case 0:
							particle.y--;
							break;

							case 2:
							particle.y++;
							break;

							case 1:
							particle.x++;
							break;

							case 3:
							particle.x--;
							break;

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

				// BlackHole particles
				foreach (DustParticle particle in GameState.dustParticles)
				{
					if (particle != null && particle.ticks > 0)
					{
						particle.x += particle.vx;
						particle.y += particle.vy;

						int distance = (int)MathF.Sqrt(particle.x * particle.x + particle.y * particle.y);

						if (system.type != Constant.SYS_NEBULA)
						{
							// Nebulas apply no force. Elsewhere the force falls linearly to 0 at
							// distance 100 (black hole) or 200. The velocity change grows with
							// force squared, e.g. a black hole particle at distance 60 gets 40 *
							// 40 * 0.00001 = 0.016 per tick along the ATanFull angle.
							int force = (system.type == Constant.SYS_BLACK_HOLE ? 100 : 200) - distance;

							if (force > 0)
							{
								int angle = (int)ProgramUtil.ATanFull(particle.x, particle.y);
								if (system.type == Constant.SYS_BLACK_HOLE)
								{
									particle.vx += (float)(Math.Sin(angle * Constant.DEGREES_TO_RADIANS) * force * force * 0.00001f);
									particle.vy += (float)(Math.Cos(angle * Constant.DEGREES_TO_RADIANS) * force * force * 0.00001f);
								}
								else
								{
									particle.vx += (float)(Math.Sin(angle * Constant.DEGREES_TO_RADIANS) * force * force * 0.0000001f);
									particle.vy += (float)(Math.Cos(angle * Constant.DEGREES_TO_RADIANS) * force * force * 0.0000001f);
								}
							}
						}

						particle.ticks--;
					}
				}

				lastParticlesUpdate = millis;
			}
		}

		/// <summary>
		/// Returns the half-width of the box where movement toward an entity of this type stops;
		/// types not listed use 7.
		/// </summary>
		private static int GetOrbitSize(short type)
		{
			switch (type)
			{
				case 1:
				return 2;

				case 3:
				return 9;

				case 4:
				return 9;

				case 5:
				return 2;

				case Constant.ENT_SHIP:
				return 2;

				case 7:
				return 2;
			}

			return 7;
		}

		/// <summary>
		/// Writes into a ring buffer: the slot at lastParticle is created or reused, and the cursor
		/// wraps at MAX_PARTICLES, so new particles overwrite the oldest.
		/// </summary>
		private static void EmitParticle(byte dir, int x, int y, int ticks, short colour)
		{
			if (GameState.particles[GameState.lastParticle] == null)
			{
				GameState.particles[GameState.lastParticle] = new Particle(dir, x, y, ticks, colour);
			}
			else
			{
				GameState.particles[GameState.lastParticle].Initialise(dir, x, y, ticks, colour);
			}

			GameState.lastParticle++;

			if (GameState.lastParticle >= Constant.MAX_PARTICLES)
			{
				GameState.lastParticle = 0;
			}
		}

		/// <summary>
		/// Dust has its own ring buffer cursor but uses the same MAX_PARTICLES limit.
		/// </summary>
		private static void EmitDustParticle(int x, int y, float vx, float vy, int ticks, short colour)
		{
			if (GameState.dustParticles[GameState.lastBlackHoleParticle] == null)
			{
				GameState.dustParticles[GameState.lastBlackHoleParticle] = new DustParticle(x, y, vx, vy, ticks, colour);
			}
			else
			{
				GameState.dustParticles[GameState.lastBlackHoleParticle].Initialise(x, y, vx, vy, ticks, colour);
			}

			GameState.lastBlackHoleParticle++;

			if (GameState.lastBlackHoleParticle >= Constant.MAX_PARTICLES)
			{
				GameState.lastBlackHoleParticle = 0;
			}
		}

		/// <summary>
		/// Setting ticks to 0 deactivates particles without freeing them, so the ring buffers can
		/// reuse the objects.
		/// </summary>
		private static void ClearParticles()
		{
			foreach (Particle particle in GameState.particles)
			{
				if (particle != null)
				{
					particle.ticks = 0;
				}
			}

			foreach (DustParticle dustParticle in GameState.dustParticles)
			{
				if (dustParticle != null)
				{
					dustParticle.ticks = 0;
				}
			}
		}
	}
}
