/*
 * Holds a system's name, type, flag, position, the values n, s, e and w, and its entity array, and
 * converts the system to and from a comma-separated "system:" line followed by each entity's
 * serialised lines.
 */
using System;

namespace Startron {
  internal class System {
    public byte type;
    public byte flag;
    public int x;
    public int y;
    public int n;
    public int s;
    public int e;
    public int w;
    public string name;
    public Entity[] entities;

    public System (string name, byte type, byte flag, int x, int y) {
      this.name = name;
      this.type = type;
      this.flag = flag;
      this.x = x;
      this.y = y;
      // n, s, e and w start at -1, and entities stays null with this constructor.
      this.n = this.s = this.e = this.w = -1;
    }
    /// <summary>
    /// Reads the fields in the order Serialise writes them; a shorter string leaves later fields at
    /// their defaults, and entities is only allocated, as entityCount null slots, when field 8 is
    /// present.
    /// </summary>
    public System (string serialisedSystem) {
      string[] systemDetails = serialisedSystem.Split(',');
      try {
        name = systemDetails[0];
        type = byte.Parse(systemDetails[1]);
        x = int.Parse(systemDetails[2]);
        y = int.Parse(systemDetails[3]);
        n = int.Parse(systemDetails[4]);
        s = int.Parse(systemDetails[5]);
        e = int.Parse(systemDetails[6]);
        w = int.Parse(systemDetails[7]);
        int entityCount = int.Parse(systemDetails[8]);
        this.entities = new Entity[entityCount];
        flag = byte.Parse(systemDetails[9]);
      }
      catch (IndexOutOfRangeException) { /* Old system with less data, ignore missing data */ }
    }
    public string Serialise () {
      int entityCount = 0;
      string serialisedEntities = "";
      foreach (Entity entity in this.entities) {
        if (entity != null) {
          serialisedEntities += entity.Serialise();
        }
        else {
          // Null slots are written as "entity:null" so that entityCount includes every slot and
          // later entities keep their positions.
          serialisedEntities += "entity:null\n";
        }
        entityCount ++;
      }
      return "system:" + name + "," + type.ToString() + "," + x.ToString() + "," + y.ToString() + "," + n.ToString() + "," + s.ToString() + "," + e.ToString() + "," + w.ToString() + "," + entityCount.ToString() + "," + flag.ToString() + "\n" + serialisedEntities;
    }
  }
}
