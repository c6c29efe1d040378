/*
 * Represents one entity in a system with a type, three byte ratings, a 32-by-4 short inventory
 * and, for most types, a byte tile map whose size depends on the type. It is built either from
 * separate values or from the comma-separated fields that Serialise writes after "entity:", after
 * which SetInventory and SetMap fill the inventory and map from the "entityInventory:" and
 * "entityMap:" lines. CreateEmptyMap must have run before SetMap, because it sets width and
 * allocates map. For ships, distance and angle are also copied into x and y.
 */
using System;

namespace Startron {
  internal class Entity {
    public bool hasLithrogen;
    public bool hasCivilisation;
    public byte type;
    public byte subType;
    public byte ratingScience;
    public byte ratingTourism;
    public byte ratingProduction;
    public byte[,] map;
    public byte[,] tempMap;
    public short[,] inventory;
    public int distance;
    public int angle;
    public int x;
    public int y;
    public int width;
    public int height;
    public long absentTime;
    public string name;
    public Entity target;

    public Entity (string name, byte type, byte subType, int distance, int angle) {
      this.name = name;
      this.type = type;
      this.subType = subType;
      this.distance = distance;
      this.angle = angle;
      if (type == Constant.ENT_SHIP) {
        x = distance;
        y = angle;
      }
      ratingScience = ratingTourism = ratingProduction = 0;
      inventory = new short[32, 4];
      CreateEmptyMap(type);
    }
    /// <summary>
    /// Reads the fields in the order Serialise writes them after "entity:"; a string with fewer
    /// fields stops at the first missing one and leaves the rest at their defaults, while badly
    /// formatted numbers still throw.
    /// </summary>
    public Entity (string serialisedEntity) {
      string[] entityDetails = serialisedEntity.Split(',');
      try {
        name = entityDetails[0];
        type = byte.Parse(entityDetails[1]);
        distance = int.Parse(entityDetails[2]);
        angle = int.Parse(entityDetails[3]);
        if (type == Constant.ENT_SHIP) {
          x = distance;
          y = angle;
        }
        ratingScience = byte.Parse(entityDetails[4]);
        ratingTourism = byte.Parse(entityDetails[5]);
        ratingProduction = byte.Parse(entityDetails[6]);
        subType = byte.Parse(entityDetails[7]);
      }
      catch (IndexOutOfRangeException) { /* Old entity with less data, ignore missing data */ }
      // Inventory and map are allocated after parsing, using whatever type was read, so even a
      // short string still yields a usable entity.
      inventory = new short[32, 4];
      CreateEmptyMap(type);
    }
    
    /// <summary>
    /// Each ";"-terminated record fills one inventory row with its comma-separated shorts; Length -
    /// 1 skips the empty piece after the final ";", so at most 32 records of at most four values
    /// fit.
    /// </summary>
    public void SetInventory (string serialisedInventory) {
      string[] rawInventory = serialisedInventory.Split(';');
      for (int i = 0; i < (rawInventory.Length - 1); i++) {
        string[] rawItem = rawInventory[i].Split(',');
        for (int j = 0; j < rawItem.Length; j++) {
          inventory[i, j] = short.Parse(rawItem[j]);
        }
      }
    }
    /// <summary>
    /// Decodes the tile,count pairs written by SerialiseMap, filling cells row by row: with width
    /// 5, index 7 lands in map[2, 1]. Length - 1 skips the empty piece after the trailing comma.
    /// </summary>
    public void SetMap (string serialisedMap) {
      int index = 0;
      string[] rawMap = serialisedMap.Split(',');
      for (int i = 0; i < rawMap.Length - 1; i += 2) {
        byte tile = byte.Parse(rawMap[i]);
        short repetitions = short.Parse(rawMap[i + 1]);
        for (int j = 0; j < repetitions; j++) {
          map[index % width, index / width] = tile;
          index ++;
        }
      }
    }
    public string Serialise () {
      string serialisedEntity = "entity:" + name + "," + type.ToString() + "," + distance.ToString() + "," + angle.ToString() + "," + ratingScience.ToString() + "," + ratingTourism.ToString() + "," + ratingProduction.ToString() + "," + subType.ToString() + "\n";
      // Entities without a map, such as ships and materials, are written as the header line only.
      if (map != null && width > 0 && height > 0) {
        serialisedEntity += "entityInventory:" + SerialiseInventory() + "\n";
        serialisedEntity += "entityMap:" + SerialiseMap() + "\n";
      }
      return serialisedEntity;
    }
    private string SerialiseInventory () {
      string rawInventory = "";
      for (int i = 0; i < 32; i ++) {
        rawInventory += inventory[i, 0].ToString() + "," + inventory[i, 1].ToString() + "," + inventory[i, 2].ToString() + "," + inventory[i, 3].ToString() + ";";
      }
      return rawInventory;
    }
    /// <summary>
    /// Run-length encodes the map row by row as tile,count pairs; for a row 0, 0, 5 this gives
    /// "0,2,5,1,". Because lastTile starts at 0 with a count of 0, a map whose first cell is
    /// non-zero begins with a "0,0," pair, which SetMap decodes as zero cells.
    /// </summary>
    private string SerialiseMap () {
      string rawMap = "";
      byte lastTile = 0;
      short repetitions = 0;
      for (int y = 0; y < height; y ++) {
        for (int x = 0; x < width; x ++) {
          if (map[x, y] == lastTile) {
            repetitions ++;
          } else {
            rawMap += lastTile.ToString() + "," + repetitions.ToString() + ",";
            lastTile = map[x, y];
            repetitions = 1;
          }
        }
      }
      // Writes the last run, which the loop only holds and never flushes.
      rawMap += lastTile.ToString() + "," + repetitions.ToString() + ",";
      return rawMap;
    }
    /// <summary>
    /// Material, ship and any unlisted types leave map and tempMap null and width and height at 0.
    /// </summary>
    private void CreateEmptyMap (byte type) {
      switch (type) {
      case Constant.ENT_ROCKS:
        width = Constant.MAP_ROCKS_WIDTH;
        height = Constant.MAP_ROCKS_HEIGHT;
        map = new byte[width, height];
        tempMap = new byte[width, height];
        break;
      case Constant.ENT_MOON:
        width = Constant.MAP_MOON_WIDTH;
        height = Constant.MAP_MOON_HEIGHT;
        map = new byte[width, height];
        tempMap = new byte[width, height];
        break;
      case Constant.ENT_PLANET:
        width = Constant.MAP_PLANET_WIDTH;
        height = Constant.MAP_PLANET_HEIGHT;
        map = new byte[width, height];
        tempMap = new byte[width, height];
        break;
      case Constant.ENT_GAS_GIANT:
        width = Constant.MAP_GAS_GIANT_WIDTH;
        height = Constant.MAP_GAS_GIANT_HEIGHT;
        map = new byte[width, height];
        tempMap = new byte[width, height];
        break;
      case Constant.ENT_MATERIAL:
        break;
      case Constant.ENT_SHIP:
        break;
      case Constant.ENT_STATION:
        width = Constant.MAP_STATION_WIDTH;
        height = Constant.MAP_STATION_HEIGHT;
        map = new byte[width, height];
        tempMap = new byte[width, height];
        break;
      }
    }
    /// <summary>
    /// Adds amount to the chosen rating and clamps the result to 0 to 255: 250 + 10 gives 255, and
    /// 3 - 5 gives 0. An unlisted rating type falls to the default case and changes science.
    /// </summary>
    public void ModifyRating (byte ratingType, short amount) {
      switch (ratingType) {
      case Constant.RATING_SCIENCE:
      default:
        if ((short)(ratingScience + amount) > 255)
          ratingScience = 255;
        else if ((short)(ratingScience + amount) < 0)
          ratingScience = 0;
        else
          ratingScience = (byte)(ratingScience + amount);
        break;
      case Constant.RATING_TOURISM:
        if ((short)(ratingTourism + amount) > 255)
          ratingTourism = 255;
        else if ((short)(ratingTourism + amount) < 0)
          ratingTourism = 0;
        else
          ratingTourism = (byte)(ratingTourism + amount);
        break;
      case Constant.RATING_PRODUCTION:
        if ((short)(ratingProduction + amount) > 255)
          ratingProduction = 255;
        else if ((short)(ratingProduction + amount) < 0)
          ratingProduction = 0;
        else
          ratingProduction = (byte)(ratingProduction + amount);
        break;
      }
    }
  }
}
