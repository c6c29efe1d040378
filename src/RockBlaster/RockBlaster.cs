/*
 * Runs an 80 by 40 cell arcade minigame in which a ship shoots rocks, with all game data held in
 * static fields shared by the three classes. Process takes one Input snapshot per call and steers
 * the ship and fires. While the game is alive, it also advances bullets and rocks at most once per
 * 20 milliseconds, tests collisions, scores hits and spawns new rocks. Bullets and rocks live in
 * fixed ring-buffer pools whose slots are reused through Initialise rather than removed. Draw
 * reads the same state and maps play coordinates onto a frame centred on the screen.
 */
using System;
namespace Startron.RockBlaster
{
	internal class RockBlasterGameState
	{
		public static byte shipDirection = 0; // 0 = up, 1 = right, 2 = down, 3 = left
		/// <summary>
		/// Ship cell in play coordinates, with x in 0 to 79 and y in 0 to 39; it starts near the
		/// centre.
		/// </summary>
		public static int shipX = 40;
		public static int shipY = 20;
		/// <summary>
		/// Next bullet slot that Fire will write, cycling 0 to 15.
		/// </summary>
		public static int lastBullet = 0;
		/// <summary>
		/// Next rock slot for either spawn method, cycling 0 to 63; an active rock in that slot is
		/// overwritten.
		/// </summary>
		public static int lastRock = 0;
		/// <summary>
		/// Movement steps counted since the last random spawn.
		/// </summary>
		public static int rockTicks = 0;
		/// <summary>
		/// Starts false, so the game-over screen shows until Space starts a round.
		/// </summary>
		public static bool alive = false;
		public static int points = 0;
		/// <summary>
		/// Slots stay null until first used and count as inactive once ticks or health reach zero.
		/// </summary>
		public static Bullet[] bullets = new Bullet[16];
		public static Rock[] rocks = new Rock[64];
	}
	internal class RockBlasterProcessing
	{
		/// <summary>
		/// Time of the last movement step; it is zero at start, so the first step runs at once.
		/// </summary>
		static long lastMoveUpdate;
		static readonly Random random;
		static RockBlasterProcessing()
		{
			random = new Random();
		}
		public static void Process(Input input)
		{
			// Ship control and firing are skipped while the captain's log is open, but the timed
			// step below still runs.
			if(!GameState.captainsLogOpen)
			{
				// Several keys may be held at once, and each moves the ship one cell per call. The
				// last matching branch sets the heading, so up plus right moves diagonally with
				// heading 1.
				if(input.upKey)
				{
					RockBlasterGameState.shipY--;
					RockBlasterGameState.shipDirection = 0;
				}
				if(input.downKey)
				{
					RockBlasterGameState.shipY++;
					RockBlasterGameState.shipDirection = 2;
				}
				if(input.leftKey)
				{
					RockBlasterGameState.shipX--;
					RockBlasterGameState.shipDirection = 3;
				}
				if(input.rightKey)
				{
					RockBlasterGameState.shipX++;
					RockBlasterGameState.shipDirection = 1;
				}
				if(input.spaceKey)
				{
					RockBlasterProcessing.Fire();
				}
				// Wrap to the opposite edge; for example, x of -1 becomes 79 and y of 40 becomes
				// 0.
				if(RockBlasterGameState.shipX < 0)
				{
					RockBlasterGameState.shipX = 79;
				}
				if(RockBlasterGameState.shipX > 79)
				{
					RockBlasterGameState.shipX = 0;
				}
				if(RockBlasterGameState.shipY < 0)
				{
					RockBlasterGameState.shipY = 39;
				}
				if(RockBlasterGameState.shipY > 39)
				{
					RockBlasterGameState.shipY = 0;
				}
			}
			if(RockBlasterGameState.alive)
			{
				long now = ProgramUtil.GetMillis();
				// lastMoveUpdate is set to now at the end of the step, so a long gap yields one
				// step and missed steps are not caught up.
				if(now >= lastMoveUpdate + 20)
				{
					foreach(Bullet bullet in RockBlasterGameState.bullets)
					{
						// Bullets move one cell per step in their heading and expire after 20
						// steps.
						if(bullet != null && bullet.ticks > 0)
						{
							// move
							switch(bullet.dir)
							{
								case 0:
									bullet.y--;
									break;
								case 1:
									bullet.x++;
									break;
								case 2:
									bullet.y++;
									break;
								case 3:
									bullet.x--;
									break;
							}
							// wrap around
							if(bullet.x < 0)
							{
								bullet.x = 79;
							}
							if(bullet.x > 79)
							{
								bullet.x = 0;
							}
							if(bullet.y < 0)
							{
								bullet.y = 39;
							}
							if(bullet.y > 39)
							{
								bullet.y = 0;
							}
							bullet.ticks--;
						}
					}
					// Rocks move by fractional velocity, so a rock with velocity 0.03 needs about
					// 34 steps to cross one cell.
					foreach(Rock rock in RockBlasterGameState.rocks)
					{
						if(rock != null && rock.health > 0)
						{
							// move
							rock.x += rock.vx;
							rock.y += rock.vy;
							rock.angle += rock.rotationalVelocity;
							// wrap around
							if(rock.x < 0F)
							{
								rock.x = 79;
							}
							if(rock.x > 79F)
							{
								rock.x = 0;
							}
							if(rock.y < 0F)
							{
								rock.y = 39;
							}
							if(rock.y > 39F)
							{
								rock.y = 0;
							}
							// collision detection
							int size = 2 * ((rock.health > 5 ? 6 : 3) / 3); // rockDiameter is the size of the square represented by █ at 0 degrees.
							// The ship is hit when within size/2 of the rock centre; for example,
							// a large rock at x 10.5 covers ship x 9 to 12.
							if(RockBlasterGameState.shipX >= rock.x - size / 2 && RockBlasterGameState.shipX <= rock.x + size / 2
							 && RockBlasterGameState.shipY >= rock.y - size / 2 && RockBlasterGameState.shipY <= rock.y + size / 2) // collision with ship = game over
							{
								// Ending the game does not leave the loop, so the remaining rocks
								// and bullets still finish this step.
								RockBlasterProcessing.EndGame();
							}
							// collision with bullets
							foreach(Bullet bullet in RockBlasterGameState.bullets)
							{
								// The health check stops further bullets from hitting a rock
								// already destroyed earlier in this loop.
								if(bullet != null && bullet.ticks > 0 && rock.health > 0)
								{
									// Bullets use the full size as their half-width, which gives a
									// wider box than the ship's.
									if(bullet.x >= rock.x - size && bullet.x <= rock.x + size
									&& bullet.y >= rock.y - size && bullet.y <= rock.y + size)
									{
										// A hit on health 5 splits off a health-2 rock at this
										// position and scores 100. For example, a health-7 rock
										// splits on its third hit.
										if(rock.health == 5)
										{
											RockBlasterProcessing.SpawnRock((int)rock.x, (int)rock.y);
											RockBlasterGameState.points += 100;
										}
										// The final hit takes health from 1 to 0, scores 10 and
										// frees the slot.
										if(rock.health == 1)
										{
											RockBlasterGameState.points += 10;
										}
										rock.health -= 1;
										// Spending the bullet here means each bullet hits at most
										// one rock.
										bullet.ticks = 0;
									}
								}
							}
						}
					}
					// A random rock spawns on every 201st step, because the counter resets only
					// after it exceeds 200.
					RockBlasterGameState.rockTicks++;
					if(RockBlasterGameState.rockTicks > 200)
					{
						RockBlasterProcessing.SpawnRandomRock();
						RockBlasterGameState.rockTicks = 0;
					}
					lastMoveUpdate = now;
				}
			}
			else
			{
				if(input.spaceKey)
				{
					// Space restarts only after a game has ended or before the first round.
					RockBlasterProcessing.ResetGame();
				}
			}
		}
		/// <summary>
		/// Writes into the ring slot at lastBullet and creates the Bullet only the first time. With
		/// 16 slots, the 17th shot replaces the first even if it is still flying.
		/// </summary>
		private static void Fire()
		{
			if(RockBlasterGameState.bullets[RockBlasterGameState.lastBullet] == null) // not yet allocated
			{
				RockBlasterGameState.bullets[RockBlasterGameState.lastBullet] = new Bullet(RockBlasterGameState.shipDirection, RockBlasterGameState.shipX, RockBlasterGameState.shipY);
			}else
			{
				RockBlasterGameState.bullets[RockBlasterGameState.lastBullet].Initialise(RockBlasterGameState.shipDirection, RockBlasterGameState.shipX, RockBlasterGameState.shipY);
			}
			RockBlasterGameState.lastBullet++;
			if(RockBlasterGameState.lastBullet >= 16)
			{
				RockBlasterGameState.lastBullet = 0;
			}
		}
		/// <summary>
		/// Picks a random edge and places the rock there. Each velocity component comes from -0.06,
		/// -0.03, 0, 0.03 or 0.06, with angle 0 to 359, spin -1 to 1 and health 2 to 9.
		/// </summary>
		private static void SpawnRandomRock()
		{
			// spawn a rock along one of the edges
			int x;
			int y;
			float vx = random.Next(-2, 3) * 0.03F;
			float vy = random.Next(-2, 3) * 0.03F;
			switch(random.Next(4))
			{
				case 0:
					// Upper bounds here are exclusive, so positions along an edge run 0 to 78 or 0
					// to 38.
					x = random.Next(0, 79);
					y = 0;
					break;
				case 1:
					x = 79;
					y = random.Next(0, 39);
					break;
				case 2:
					x = random.Next(0, 79);
					y = 39;
					break;
				default:
					x = 0;
					y = random.Next(0, 39);
					break;
			}
			// Reuses the slot's object if it exists, overwriting whatever rock was there.
			if(RockBlasterGameState.rocks[RockBlasterGameState.lastRock] == null)
			{
				RockBlasterGameState.rocks[RockBlasterGameState.lastRock] = new Rock(x, y, vx, vy, random.Next(0, 360), random.Next(-1, 2), random.Next(2, 10));
			}else
			{
				RockBlasterGameState.rocks[RockBlasterGameState.lastRock].Initialise(x, y, vx, vy, random.Next(0, 360), random.Next(-1, 2), random.Next(2, 10));
			}
			RockBlasterGameState.lastRock++;
			if(RockBlasterGameState.lastRock >= 64)
			{
				RockBlasterGameState.lastRock = 0;
			}
		}
		/// <summary>
		/// Adds a small health-2 rock at the given cell with random drift and spin, using the same
		/// ring-slot logic as SpawnRandomRock.
		/// </summary>
		private static void SpawnRock(int x, int y)
		{
			float vx = random.Next(-2, 3) * 0.03F;
			float vy = random.Next(-2, 3) * 0.03F;
			if(RockBlasterGameState.rocks[RockBlasterGameState.lastRock] == null)
			{
				RockBlasterGameState.rocks[RockBlasterGameState.lastRock] = new Rock(x, y, vx, vy, random.Next(0, 360), random.Next(-1, 2), 2);
			}else
			{
				RockBlasterGameState.rocks[RockBlasterGameState.lastRock].Initialise(x, y, vx, vy, random.Next(0, 360), random.Next(-1, 2), 2);
			}
			RockBlasterGameState.lastRock++;
			if(RockBlasterGameState.lastRock >= 64)
			{
				RockBlasterGameState.lastRock = 0;
			}
		}
		/// <summary>
		/// Keeps the score as the high score if it is larger, and stops the timed updates.
		/// </summary>
		private static void EndGame()
		{
			if(RockBlasterGameState.points > GameState.rockBlasterHighScore)
			{
				GameState.rockBlasterHighScore = RockBlasterGameState.points;
			}
			RockBlasterGameState.alive = false;
		}
		/// <summary>
		/// Replaces both pools with fresh null-filled arrays, while ship position, ring indices and
		/// rockTicks keep their current values.
		/// </summary>
		private static void ResetGame()
		{
			RockBlasterGameState.bullets = new Bullet[16];
			RockBlasterGameState.rocks = new Rock[64];
			RockBlasterGameState.alive = true;
			RockBlasterGameState.points = 0;
		}
	}
	internal class RockBlasterRendering
	{
		public static void Draw()
		{
			// Draws the arcade backdrop and then the frame; the second box sits one cell inside
			// the first on every side.
			DrawUtil.DrawScene(Image.arcadeScene);
			DrawUtil.DrawBox(15, GameState.midScreenX - 41, GameState.midScreenY - 21, GameState.midScreenX + 41, GameState.midScreenY + 21);
			DrawUtil.DrawBox(0, GameState.midScreenX - 40, GameState.midScreenY - 20, GameState.midScreenX + 40, GameState.midScreenY + 20);
			// Title and score sit on the row above the play area, and the high score and leave
			// hint on the row below.
			DrawUtil.DrawText(GameState.text.GetText("rockBlaster"), 			   GameState.midScreenX - 40, GameState.midScreenY - 22);
			DrawUtil.DrawRightText(GameState.text.GetText("score") + RockBlasterGameState.points.ToString(), GameState.midScreenX + 40, GameState.midScreenY - 22);
			DrawUtil.DrawRightText(GameState.text.GetText("highScore") + GameState.rockBlasterHighScore.ToString(), GameState.midScreenX + 40, GameState.midScreenY + 21);
			DrawUtil.DrawText(GameState.text.GetText("leave"), 					   GameState.midScreenX - 40, GameState.midScreenY + 21, 'l');
			// Screen position of play cell (0,0), which is added to every ship, bullet and rock
			// coordinate.
			int midAreaLeft = GameState.midScreenX - 40;
			int midAreaTop = GameState.midScreenY - 20;
			if(RockBlasterGameState.alive)
			{
				// ship
				DrawUtil.DrawCharacter(15, DrawUtil.GetArrow4(RockBlasterGameState.shipDirection), midAreaLeft + RockBlasterGameState.shipX, midAreaTop + RockBlasterGameState.shipY);
				// bullets
				foreach(Bullet bullet in RockBlasterGameState.bullets)
				{
					if(bullet != null && bullet.ticks > 0)
					{
						DrawUtil.DrawCharacter(15, '∙', midAreaLeft + bullet.x, midAreaTop + bullet.y);
					}
				}
				// rocks
				foreach(Rock rock in RockBlasterGameState.rocks)
				{
					if(rock != null && rock.health > 0)
					{
						// Drawn with diameter 6 or 3 and rotated by the rock's angle. The last
						// four arguments bound the play area on screen, vertical then horizontal.
						int rockDiameter = rock.health > 5 ? 6 : 3;
						DrawUtil.DrawRock(15, 0, midAreaLeft + (int)rock.x, midAreaTop + (int)rock.y, rockDiameter, '█', rock.angle, GameState.midScreenY - 20, GameState.midScreenY + 20, GameState.midScreenX - 40, GameState.midScreenX + 40);
					}
				}
			}else
			{
				DrawUtil.DrawCentreText(GameState.text.GetText("gameOver"), GameState.midScreenX, GameState.midScreenY - 4);
				// The score line shows only when the last round scored.
				if(RockBlasterGameState.points > 0)
					DrawUtil.DrawCentreText(GameState.text.GetText("score") + RockBlasterGameState.points.ToString(), GameState.midScreenX, GameState.midScreenY - 2);
				DrawUtil.DrawCentreText(GameState.text.GetText("pressSpace"), GameState.midScreenX, GameState.midScreenY + 6);
			}

		}
	}
}
