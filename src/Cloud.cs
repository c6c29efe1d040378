/*
 * Holds an x, y position and a big flag; Initialise resets big to false so an instance can be
 * reused.
 */
namespace Startron {
  internal class Cloud {
    public bool big;
    public int x;
    public int y;

    public Cloud (int x, int y) {
      Initialise(x, y);
    }
    public void Initialise (int x, int y) {
      big = false;
      this.x = x;
      this.y = y;
    }
  }
}
