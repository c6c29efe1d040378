/*
 * Holds a dust particle's float position and velocity, its remaining ticks and its colour;
 * Initialise sets every field, so one instance can be reset and reused.
 */
namespace Startron {
  internal class DustParticle {
    public short colour;
    public int ticks;
    public float x;
    public float y;
    public float vx;
    public float vy;

    public DustParticle (int x, int y, float vx, float vy, int ticks, short colour) {
      Initialise(x, y, vx, vy, ticks, colour);
    }
    public void Initialise (int x, int y, float vx, float vy, int ticks, short colour) {
      this.x = x;
      this.y = y;
      this.vx = vx;
      this.vy = vy;
      this.ticks = ticks;
      this.colour = colour;
    }
  }
}
