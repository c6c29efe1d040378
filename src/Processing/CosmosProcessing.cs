using System;

namespace Startron
{
	class CosmosProcessing
	{
		/// <summary>
		/// Updates left to skip before the next step; only set above zero when the cosmos drive is
		/// damaged.
		/// </summary>
		private static int moveTicks = 0;
		private static long lastMovementUpdate = 0;
		private static long lastCosmosUpdate = 0;
		private static readonly Random random = new Random();

		public static void Process(Input input)
		{
			if (GameState.perspective == Constant.PERS_OVERVIEW && !GameState.captainsLogOpen)
			{
				// Choose a system to travel to
				if (input.upKey && GameState.systemAvailable)
				{
					// A neighbour index of -1 means there is no system in that direction, so the
					// choice stays unchanged.
					if (GameState.systems[GameState.inSystem].n > -1)
					{
						GameState.inSystem = GameState.systems[GameState.inSystem].n;
					}
				}
				else if (input.downKey && GameState.systemAvailable)
				{
					if (GameState.systems[GameState.inSystem].s > -1)
					{
						GameState.inSystem = GameState.systems[GameState.inSystem].s;
					}
				}
				else if (input.leftKey && GameState.systemAvailable)
				{
					if (GameState.systems[GameState.inSystem].w > -1)
					{
						GameState.inSystem = GameState.systems[GameState.inSystem].w;
					}
				}
				else if (input.rightKey && GameState.systemAvailable)
				{
					if (GameState.systems[GameState.inSystem].e > -1)
					{
						GameState.inSystem = GameState.systems[GameState.inSystem].e;
					}
				}
			}

			// The system is null when the cosmos has no systems; the code below reads it only
			// after checking that systems exist or that systemAvailable is set.
			System system = GameState.systems.Length > 0 ? GameState.systems[GameState.inSystem] : null;

			if (!GameState.keyLock)
			{
				if (input.iKey && GameState.systemAvailable)
				{
					DrawUtil.ClearCircleBuffer();
					GameState.targetEntity = -1;
					GameState.inEntity = -1;
					GameState.bodyAvailable = false;
					GameState.location = Constant.LOC_SYSTEM;
					// The ship enters the system at radius 32 on a random multiple of 45 degrees,
					// e.g. angle 90 gives systemPosX 32 and systemPosY 0.
					int angle = random.Next(8) * 45;
					GameState.systemPosX = (int)(32 * Math.Sin(angle * Constant.DEGREES_TO_RADIANS));
					GameState.systemPosY = (int)(32 * Math.Cos(angle * Constant.DEGREES_TO_RADIANS));
				}
				else if (input.fKey && GameState.systemAvailable)
				{
					// The flag cycles through 0 to 7 and then back to 0.
					system.flag++;

					if (system.flag > 7)
					{
						system.flag = 0;
					}
				}
			}
			
			long millis = ProgramUtil.GetMillis();

			// Moving to other systems
			if (millis >= lastMovementUpdate + 60)
			{
				if (GameState.systems.Length > 0)
				{
					if (moveTicks <= 0)
					{
						// Each step moves along the axis with the larger gap; ties move along Y.
						// For example, gaps of 3 and 3 step vertically.
						int dx = Math.Abs(GameState.cosmosPosX - system.x);
						int dy = Math.Abs(GameState.cosmosPosY - system.y);

						if (dx > dy)
						{
							if (GameState.cosmosPosX < system.x)
							{
								GameState.cosmosPosX++;
								GameState.shipDirection = Constant.EAST;
							}
							else if (GameState.cosmosPosX > system.x)
							{
								GameState.cosmosPosX--;
								GameState.shipDirection = Constant.WEST;
							}
						}
						else
						{
							if (GameState.cosmosPosY < system.y)
							{
								GameState.cosmosPosY++;
								GameState.shipDirection = Constant.SOUTH;
							}
							else if (GameState.cosmosPosY > system.y)
							{
								GameState.cosmosPosY--;
								GameState.shipDirection = Constant.NORTH;
							}
						}

						// With a damaged drive, the next three updates only count moveTicks down
						// (3, 2, 1), so the ship moves on every fourth update, roughly every 240
						// ms.
						if (AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_COSMOS_DRIVE))
						{
							moveTicks = 3;
						}
					}
					else
					{
						moveTicks--;
					}

					if (GameState.cosmosPosX == system.x && GameState.cosmosPosY == system.y)
					{
						GameState.systemAvailable = true;
					}
					else
					{
						GameState.systemAvailable = false;
					}
				}
				else
				{
					GameState.systemAvailable = false;
				}

				lastMovementUpdate = millis;
			}

			// Time
			if (millis >= lastCosmosUpdate + Constant.COSMOS_TICK)
			{
				// cosmosTick counts down once per COSMOS_TICK. Reaching 0 reloads it to 20, so
				// damage checks and the clock advance once every 20 ticks.
				if (GameState.cosmosTick == 0)
				{
					GameState.cosmosTick = 20;
					GameUtil.CheckForDamage();
					GameState.cosmosClock++;
				}

				GameState.cosmosTick--;
				lastCosmosUpdate = millis;
			}
		}
	}
}
