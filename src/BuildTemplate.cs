/*
 * Holds a tile byte and a byte[,] resources array, both stored exactly as passed.
 */
namespace Startron {
  internal class BuildTemplate {
    public byte tile;
    public byte[,] resources;

    public BuildTemplate (byte tile, byte[,] resources) {
      this.tile = tile;
      this.resources = resources;
    }
  }
}
