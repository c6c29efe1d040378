/*
 * Holds one rock's fractional position, per-step velocity, rotation and health; Initialise lets a
 * pooled slot be reused in place.
 */
namespace Startron.RockBlaster
{
    internal class Rock
    {
		public float x;
		public float y;
		public float vx;
		public float vy;
		public int angle;
		public int rotationalVelocity;
		/// <summary>
		/// Health above 5 gives the larger size, and zero or below marks the slot inactive.
		/// </summary>
		public int health;
		public Rock(int x, int y, float vx, float vy, int angle, int rotationalVelocity, int health)
		{
			Initialise(x, y, vx, vy, angle, rotationalVelocity, health);
		}
		public void Initialise(int x, int y, float vx, float vy, int angle, int rotationalVelocity, int health)
		{
			this.x = x;
			this.y = y;
			this.vx = vx;
			this.vy = vy;
			this.angle = angle;
			this.rotationalVelocity = rotationalVelocity;
			this.health = health;
		}
    }
}
