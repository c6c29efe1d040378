/*
 * Builds a fresh random universe of star systems and hands it to GameState. Generate seeds one
 * root system at the origin, then runs four rounds of AddLinks, which grow missing north, south,
 * east and west neighbours through AddSystem and wire each link both ways. GenerateSystem gives
 * every new system a star type and named entities, and each entity gets a tile map from one of the
 * map builders. PlaceCollectibles then drops up to one marker of each of twelve kinds into random
 * maps, after which the systems are published, the player reset and the save thread started.
 */
using System;

namespace Startron
{
  /// <summary>
  /// Holds only static members, with Generate as the single public entry; every other method runs
  /// inside it and shares the static fields below.
  /// </summary>
  class CosmosGenerator
  {
    /// <summary>
    /// One generator shared by every step, created once and never reseeded, so each Generate call
    /// continues the same sequence and results differ between calls.
    /// </summary>
    static readonly Random random;
    /// <summary>
    /// Fixed pool of 128 slots filled in order by AddSystem. If new systems start with negative
    /// (unset) links, as the &lt; 0 tests treat them, the rounds add 1, then 4, 12, 12 and 60, for
    /// 89 systems, which stays inside the pool.
    /// </summary>
    static System[] systems;

    /// <summary>
    /// One flag per collectible kind; PlaceCollectibles keeps searching for a kind only while its
    /// flag is false.
    /// </summary>
    static bool placedUrchin;
    static bool placedSocks;
    static bool placedShip;
    static bool placedRelic;
    static bool placed437;
    static bool placedScrolls;
    static bool placedBeandog;
    static bool placedFossil;
    static bool placedTrash;
    static bool placedBlade;
    static bool placedRobuddy;
    static bool placedFootprint;

    /// <summary>
    /// Next free slot in systems and also the number of systems made so far; AddSystem returns the
    /// value it had before incrementing, which is the new system's index.
    /// </summary>
    static int systemIndex;
    /// <summary>
    /// Current growth round, 1 to 4 during the loop in Generate; AddLinks reads it to choose its
    /// pattern and AddSystem reads it to scale and shape the offsets, so it must be set before
    /// AddLinks runs.
    /// </summary>
    static int gen;

    /// <summary>
    /// Runs once before the class is first used, so the shared Random exists before Generate.
    /// </summary>
    static CosmosGenerator()
    {
      CosmosGenerator.random = new Random();
    }

    // --- GENERATION ----------------------------------------------------------

    public static void Generate()
    {
      // The saving cooldown is chosen by platform here, ahead of the save thread being started at
      // the end of this method.
      GameState.savingTick = ProgramUtil.isWindows ? Constant.WINDOWS_SAVING_COOLDOWN_TICK : Constant.LINUX_SAVING_COOLDOWN_TICK;
      // A new array per call, so systems from an earlier run are dropped rather than mixed in;
      // systemIndex restarts at 0 with it.
      CosmosGenerator.systems = new System[128];
      CosmosGenerator.systemIndex = 0;

      // Clear every placed flag; static fields keep their values between calls, so without this a
      // second Generate would see them still true and place no collectibles.
      CosmosGenerator.placedFootprint = false;
      CosmosGenerator.placedRobuddy = false;
      CosmosGenerator.placedBlade = false;
      CosmosGenerator.placedTrash = false;
      CosmosGenerator.placedFossil = false;
      CosmosGenerator.placedBeandog = false;
      CosmosGenerator.placedScrolls = false;
      CosmosGenerator.placed437 = false;
      CosmosGenerator.placedRelic = false;
      CosmosGenerator.placedShip = false;
      CosmosGenerator.placedSocks = false;
      CosmosGenerator.placedUrchin = false;

      // Direction 255 matches no case in AddSystem, so the root lands exactly at (0, 0), and the
      // same value makes GenerateSystem treat it as the first system: named Cattus, an ordinary
      // star type and the fixed home entities. It takes slot 0 because systemIndex was just reset.
      CosmosGenerator.AddSystem(0, 0, 255);
      // gen is set only after the root exists; the root's zero offset does not depend on it, but
      // every later AddSystem call does.
      CosmosGenerator.gen = 1;

      // Four rounds: rounds 1, 2 and 4 fill every missing direction, while round 3 only extends
      // lines that already run through a system.
      while (CosmosGenerator.gen <= 4) {
        CosmosGenerator.AddLinks();
        CosmosGenerator.gen++;
      }

      // Runs only after all four rounds, because it picks from systems[0..systemIndex) and needs
      // their finished entity maps.
      CosmosGenerator.PlaceCollectibles();

      // systemIndex now equals the number of filled slots; the array keeps its 128 length, and
      // entries past systemCount stay null.
      GameState.systemCount = CosmosGenerator.systemIndex;
      GameState.systems     = systems;

      GameUtil.ResetPlayer();

      // The save thread is started last, once GameState holds the new systems and the player has
      // been reset.
      WriteUtil.saveThread.Start();
    }

    // --- ADD LINKS -----------------------------------------------------------

    static void AddLinks()
    {
      // Snapshot of the count: systems added during this pass are not visited until the next
      // round, which keeps each round one ring deep.
      int systemCount = CosmosGenerator.systemIndex;
      for (int i = 0; i < systemCount; i++) {
        System system = CosmosGenerator.systems[i];

        // Only round 3 uses the cross pattern, where a side is added only if the opposite side is
        // already linked, so a system grown northward in round 2 extends north again but gains no
        // east or west neighbour.
        if (
          CosmosGenerator.gen > 2 &&
          CosmosGenerator.gen < 4
        ) {
          // Single cross-pattern
          if (system.n < 0 && system.s >= 0) {
            // The new system's opposite link points back to i, so every link is two-way and can be
            // walked in both directions.
            system.n = CosmosGenerator.AddSystem(system.x, system.y, 0);
            CosmosGenerator.systems[system.n].s = i;
          }
          if (system.s < 0 && system.n >= 0) {
            system.s = CosmosGenerator.AddSystem(system.x, system.y, 2);
            CosmosGenerator.systems[system.s].n = i;
          }
          if (system.e < 0 && system.w >= 0) {
            system.e = CosmosGenerator.AddSystem(system.x, system.y, 1);
            CosmosGenerator.systems[system.e].w = i;
          }
          if (system.w < 0 && system.e >= 0) {
            system.w = CosmosGenerator.AddSystem(system.x, system.y, 3);
            CosmosGenerator.systems[system.w].e = i;
          }
        }
        else {
          // Normal pattern
          if (system.n < 0) {
            // Normal pattern, used in rounds 1, 2 and 4: every unlinked side gets a new neighbour,
            // so a fresh system linked only back to its parent grows three.
            system.n = CosmosGenerator.AddSystem(system.x, system.y, 0);
            CosmosGenerator.systems[system.n].s = i;
          }
          if (system.s < 0) {
            system.s = CosmosGenerator.AddSystem(system.x, system.y, 2);
            CosmosGenerator.systems[system.s].n = i;
          }
          if (system.e < 0) {
            system.e = CosmosGenerator.AddSystem(system.x, system.y, 1);
            CosmosGenerator.systems[system.e].w = i;
          }
          if (system.w < 0) {
            system.w = CosmosGenerator.AddSystem(system.x, system.y, 3);
            CosmosGenerator.systems[system.w].e = i;
          }
        }
      }
    }

    /// <summary>
    /// Creates one neighbour of the system at (x, y) in the given direction (0 north, 1 east, 2
    /// south, 3 west per the case comments), stores it in the next slot and returns its index. The
    /// step length is 3 × (5 − gen) plus 0 to 3, so distances shrink each round, from 12–15 in
    /// round 1 to 3–6 in round 4, before any halving.
    /// </summary>
    static int AddSystem(int x, int y, short direction)
    {
      int a;
      int b;

      switch (direction) {
        case 0 : // North
          // Round 1 north: b = −(12 + 0..3) = −12..−15, halved with truncation toward zero to
          // −6..−7, and a forced to 0; round 4 north: b = −(3..6) halved to −1..−3, with the
          // sideways jitter of −3..3 kept.
          a = CosmosGenerator.random.Next(-3, 4);
          b = -(
            (3 * (5 - CosmosGenerator.gen)) + CosmosGenerator.random.Next(4)
          );

          // Rounds 1 to 3 keep north and south links perfectly vertical; only round 4 allows
          // sideways drift.
          if (CosmosGenerator.gen < 4) {
            a = 0;
          }
          // Rounds 1 and 4 halve the step; rounds 2 and 3 use it whole, e.g. 9–12 in round 2 and
          // 6–9 in round 3.
          if (
            CosmosGenerator.gen <= 1 ||
            CosmosGenerator.gen == 4
          ) {
            b /= 2;
          }
          break;

        // Mirror of north with a positive y step, since north moves toward smaller y here.
        case 2 : // South
          a = CosmosGenerator.random.Next(-3, 4);
          b = (
            (3 * (5 - CosmosGenerator.gen)) + CosmosGenerator.random.Next(4)
          );

          if (CosmosGenerator.gen < 4) {
            a = 0;
          }
          if (
            CosmosGenerator.gen <= 1 ||
            CosmosGenerator.gen == 4
          ) {
            b /= 2;
          }
          break;

        case 1 : // East
          a = (
            (3 * (5 - CosmosGenerator.gen)) + CosmosGenerator.random.Next(4)
          );
          b = CosmosGenerator.random.Next(-3, 4);

          // The test differs from north and south: rounds 2 and 3 zero the vertical jitter and
          // keep the full step, while rounds 1 and 4 halve the step and keep a −3..3 vertical
          // jitter, so round-1 east and west neighbours can sit off the row.
          if (
            CosmosGenerator.gen > 1 &&
            CosmosGenerator.gen < 4
          ) {
            b = 0;
          }
          else {
            a /= 2;
          }
          break;

        case 3 : // West
          // Negative x step, otherwise identical to east.
          a = -(
            (3 * (5 - CosmosGenerator.gen)) + CosmosGenerator.random.Next(4)
          );
          b = CosmosGenerator.random.Next(-3, 4);

          if (
            CosmosGenerator.gen > 1 &&
            CosmosGenerator.gen < 4
          ) {
            b = 0;
          }
          else {
            a /= 2;
          }
          break;

        default:
          // Direction 255, used only for the root, takes no offset.
          a = 0;
          b = 0;
          break;
      }

      // Shift system position on duplicates
      foreach (System system in CosmosGenerator.systems) {
        // Single pass over all 128 slots in order, skipping empty ones: each system found on the
        // candidate spot shifts the candidate by (+1, +1) and the scan continues from the next
        // slot.
        if (system != null && system.x == x + a && system.y == y + b) {
          a++;
          b++;
        }
      }

      // direction == 255 is how GenerateSystem learns this is the root.
      CosmosGenerator.systems[CosmosGenerator.systemIndex] = 
        CosmosGenerator.GenerateSystem(x + a, y + b, direction == 255);
      CosmosGenerator.systemIndex++;

      // Index of the slot just filled, used by AddLinks to set the forward link.
      return CosmosGenerator.systemIndex - 1;
    }

    // --- SYSTEM GENERATION ---------------------------------------------------
      
    static System GenerateSystem(int x, int y, bool first)
    {
      // The root is always named Cattus; every other system gets a random name.
      string name = first ? "Cattus" :
        CosmosGenerator.GenerateSystemName();
      byte   type;

      // Half of non-root systems get a type from 6–10 and the other half 1–5; the root skips the
      // first branch, so its type is always 1–5. Random.Next(5) returns 0–4, one value per case.
      if (CosmosGenerator.random.Next(2) == 0 && !first) {
        switch (CosmosGenerator.random.Next(5)) {
          case 0 : type = 6;  break;
          case 1 : type = 7;  break;
          case 2 : type = 8;  break;
          case 3 : type = 9;  break;
          case 4 : type = 10; break;
          default: type = 6;  break;
        }
      }
      else {
        switch (CosmosGenerator.random.Next(5)) {
          case 0 : type = 1; break;
          case 1 : type = 2; break;
          case 2 : type = 3; break;
          case 3 : type = 4; break;
          case 4 : type = 5; break;
          default: type = 1; break;
        }
      }

      // Entities are generated after the System exists because GenerateEntities reads its type and
      // name.
      System system = new System(name, type, 0, x, y);
      CosmosGenerator.GenerateEntities(system, first);
      return system;
    }

    /// <summary>
    /// A random prefix followed by one to three suffixes, since Next(1, 4) returns 1, 2 or 3.
    /// </summary>
    static string GenerateSystemName()
    {
      string name = Constant.PREFIXES[
        CosmosGenerator.random.Next(Constant.PREFIXES.Length)];

      int loop = CosmosGenerator.random.Next(1, 4);
      for (int i = 0; i < loop; i++) {
        name += Constant.SUFFIXES[
          CosmosGenerator.random.Next(Constant.SUFFIXES.Length)];
      }

      return name;
    }

    // --- ENTITY GENERATION ---------------------------------------------------

    static void GenerateEntities(System system, bool first)
    {
      // withCivilisation lives outside the loop but is set in the planet case and read only in the
      // planet map case of the same iteration. ar counts rock fields and drives their letter
      // suffix.
      bool withCivilisation = false;
      int  mb = 0; // Minor body number
      int  pn = 0; // Planet number
      int  ar = 0; // Asteroid number
      int  distance;

      // The array size is fixed here; slots are filled in index order and reordered by angle at
      // the end.
      int numberOfEntities =
        CosmosGenerator.GetEntityNumberForSystem(system.type);

      system.entities = new Entity[numberOfEntities];

      // The root gets two fixed entities in slots 0 and 1 before the random loop, which then
      // starts at 2; this needs the count for its star type to be at least 2.
      if (first) {
        pn++;

        // CTP (Planet)
        system.entities[0] = new Entity("Cattus Prime",
          Constant.ENT_PLANET,
          (byte) CosmosGenerator.random.Next(4), 80, 0);
        // The home planet has distance 80, which gives its horizon band r = 80 / 20 = 4, and sub
        // drawn from 0–3 like random planets.
        system.entities[0].ratingScience    = 100;
        system.entities[0].ratingTourism    = 50;
        system.entities[0].ratingProduction = 10;

        // Passing true gives the home planet roads and sets its hasCivilisation flag.
        CosmosGenerator.GeneratePlanetMap(system.entities[0], true);

        // SD1 (Station)
        system.entities[1] = new Entity("Space Dock 1",
          Constant.ENT_STATION, 0, 200, 1);
        // Space Dock 1 sits at angle 1, which no random entity can take since their angles are
        // multiples of 10, while Cattus Prime holds angle 0 and blocks it for the rest.
        CosmosGenerator.GenerateStationMap(system.entities[1]);
      }

      for (int i = first ? 2 : 0; i < numberOfEntities; i++) {
        string name;
        // Entity kind comes from the table in GetEntityForSystem, already filtered by star type.
        byte   type = CosmosGenerator.GetEntityForSystem(system.type);
        byte   sub  = 0;

        switch (type) {
          // The default case also covers ENT_ROCKS. Rock fields are lettered in order via ar + 65,
          // e.g. the third becomes the localised rocks word plus "C".
          default: // rocks
            name = GameState.text.GetText("rocks") + " " +
              ((char) (ar + 65)).ToString();
            ar++;
            // Random.Next upper bounds are exclusive, so rocks sit at 40–119; the other ranges
            // below read the same way.
            distance = CosmosGenerator.random.Next(40, 120);
            break;

          case Constant.ENT_MATERIAL: // material
            name = CosmosGenerator.GenerateMaterialName();
            distance = CosmosGenerator.random.Next(40, 200);
            break;

          case Constant.ENT_MOON: // minor body
            // Minor bodies are numbered 1, 2, … within the system.
            mb++;
            name = system.name + " " + GameState.text.GetText("minor") + " " +
              mb.ToString();
            distance = CosmosGenerator.random.Next(30, 160);
            break;

          case Constant.ENT_PLANET: // planet
            // Planets and gas giants share pn, so the numbers run on across both kinds; in the
            // root system Cattus Prime already used 1.
            pn++;

            // One planet in ten is civilised, gets a generated name instead of the system name
            // plus number, and later a road network.
            withCivilisation = CosmosGenerator.random.Next(10) == 0;
            name = withCivilisation ?
              CosmosGenerator.GeneratePlanetName() : system.name + " " +
                pn.ToString();

            distance = CosmosGenerator.random.Next(40, 180);
            sub      = (byte) CosmosGenerator.random.Next(4);
            break;

          case Constant.ENT_GAS_GIANT: // gas giant
            pn++;

            name = system.name + " " + pn.ToString();
            distance = CosmosGenerator.random.Next(40, 180);
            break;

          case Constant.ENT_SHIP: // vessel
            name = CosmosGenerator.GenerateVesselName();
            distance = CosmosGenerator.random.Next(40, 200);
            break;

          case Constant.ENT_STATION: // station
            name = CosmosGenerator.GenerateStationName(system);
            distance = CosmosGenerator.random.Next(80, 220);
            break;
        }

        // Angles are multiples of 10 from 0 to 350, giving 36 positions.
        int angle = CosmosGenerator.random.Next(36) * 10;
        bool positionOK = false;

        // Redraws until no placed entity has the same angle; with only 36 values, the loop can
        // finish only while the random entities fit into the free angles (35 in the root system,
        // where Cattus Prime holds 0).
        while (!positionOK) {
          positionOK = true;

          foreach (Entity entity in system.entities) {
            if (entity != null && entity.angle == angle) {
              positionOK = false;
              angle = CosmosGenerator.random.Next(36) * 10;
              break;
            }
          }
        }

        system.entities[i] = new Entity(name, type, sub, distance, angle);

        // Material and vessel entities fall to default and keep their map untouched.
        switch (system.entities[i].type) {
          case Constant.ENT_ROCKS :
            CosmosGenerator.GenerateRocksMap(system.entities[i]);
            break;
          case Constant.ENT_MOON :
            CosmosGenerator.GenerateMoonMap(system.entities[i]);
            break;
          case Constant.ENT_PLANET :
            CosmosGenerator.GeneratePlanetMap(system.entities[i],
              withCivilisation);
            break;
          case Constant.ENT_GAS_GIANT :
            CosmosGenerator.GenerateGasGiantMap(system.entities[i]);
            break;
          case Constant.ENT_STATION :
            CosmosGenerator.GenerateStationMap(system.entities[i]);
            break;
          default :
            break;
        }
      }

      // Sorting last makes entity order, and so slot indices, follow angle rather than creation
      // order; in the root system Cattus Prime (angle 0) and Space Dock 1 (angle 1) stay first and
      // second.
      system.entities = CosmosGenerator.SortEntitiesByAngle(
        system.entities);
    }

    /// <summary>
    /// Each star type draws its count from its own pair of Constant bounds, the upper one exclusive
    /// in Random.Next; types without a case fall back to the ordinary sun range.
    /// </summary>
    static int GetEntityNumberForSystem(byte type)
    {
      switch (type) {
        case Constant.SYS_RED_SUN :
        case Constant.SYS_YELLOW_SUN :
        case Constant.SYS_BLUE_SUN :
        case Constant.SYS_WHITE_SUN :
          return CosmosGenerator.random.Next(Constant.MIN_SUN_ENTITIES, Constant.MAX_SUN_ENTITIES);

        case Constant.SYS_BROWN_SUN :
          return CosmosGenerator.random.Next(Constant.MIN_BROWN_SUN_ENTITIES, Constant.MAX_BROWN_SUN_ENTITIES);

        case Constant.SYS_BINARY :
          return CosmosGenerator.random.Next(Constant.MIN_BINARY_ENTITIES, Constant.MAX_BINARY_ENTITIES);

        case Constant.SYS_NEUTRON :
          return CosmosGenerator.random.Next(Constant.MIN_NEUTRON_ENTITIES, Constant.MAX_NEUTRON_ENTITIES);

        case Constant.SYS_NEBULA :
          return CosmosGenerator.random.Next(Constant.MIN_NEBULA_ENTITIES, Constant.MAX_NEBULA_ENTITIES);

        case Constant.SYS_BLACK_HOLE :
          return CosmosGenerator.random.Next(Constant.MIN_BLACK_HOLE_ENTITIES, Constant.MAX_BLACK_HOLE_ENTITIES);

        case Constant.SYS_WORM_HOLE :
          return CosmosGenerator.random.Next(Constant.MIN_WORM_HOLE_ENTITIES, Constant.MAX_WORM_HOLE_ENTITIES);

        default :
          return CosmosGenerator.random.Next(Constant.MIN_SUN_ENTITIES, Constant.MAX_SUN_ENTITIES);
      }
    }

    /// <summary>
    /// Draws 0–99 and maps it through thresholds checked in order, so each kind's chance is the gap
    /// between its threshold and the previous one, with ENT_STATION taking whatever lies above
    /// RANDOM_ENTITY_SHIP. The star type then rejects some kinds by drawing again recursively, so
    /// the allowed kinds keep their relative odds.
    /// </summary>
    static byte GetEntityForSystem(byte type)
    {
      int chance = CosmosGenerator.random.Next(100);
      byte entity;

      if (chance < Constant.RANDOM_ENTITY_ROCKS) {
        entity = Constant.ENT_ROCKS;
      }
      else if (chance < Constant.RANDOM_ENTITY_MATERIAL) {
        entity = Constant.ENT_MATERIAL;
      }
      else if (chance < Constant.RANDOM_ENTITY_MOON) {
        entity = Constant.ENT_MOON;
      }
      else if (chance < Constant.RANDOM_ENTITY_PLANET) {
        entity = Constant.ENT_PLANET;
      }
      else if (chance < Constant.RANDOM_ENTITY_GAS_GIANT) {
        entity = Constant.ENT_GAS_GIANT;
      }
      else if (chance < Constant.RANDOM_ENTITY_SHIP) {
        entity = Constant.ENT_SHIP;
      }
      else {
        entity = Constant.ENT_STATION;
      }

      // Each case lists either the kinds a star type forbids (brown sun, binary, black hole,
      // nebula) or the only kinds it allows (worm hole, neutron); recursion ends only if at least
      // one allowed kind has a non-empty band.
      switch (type) {
        case Constant.SYS_BROWN_SUN :
          if (
            entity == Constant.ENT_ROCKS ||
            entity == Constant.ENT_PLANET ||
            entity == Constant.ENT_GAS_GIANT
          ) {
            return CosmosGenerator.GetEntityForSystem(type);
          }
          return entity;

        case Constant.SYS_BINARY :
          if (
            entity == Constant.ENT_ROCKS ||
            entity == Constant.ENT_GAS_GIANT ||
            entity == Constant.ENT_MATERIAL
          ) {
            return CosmosGenerator.GetEntityForSystem(type);
          }
          return entity;

        case Constant.SYS_BLACK_HOLE :
          if (
            entity == Constant.ENT_PLANET ||
            entity == Constant.ENT_GAS_GIANT
          ) {
            return CosmosGenerator.GetEntityForSystem(type);
          }
          return entity;

        // Inverted test: worm holes accept only ships and stations and redraw everything else.
        case Constant.SYS_WORM_HOLE :
          if (
            entity == Constant.ENT_SHIP ||
            entity == Constant.ENT_STATION
          ) {
            return entity;
          }
          return CosmosGenerator.GetEntityForSystem(type);

        case Constant.SYS_NEBULA :
          if (
            entity == Constant.ENT_MOON ||
            entity == Constant.ENT_PLANET
          ) {
            return CosmosGenerator.GetEntityForSystem(type);
          }
          return entity;

        // Neutron stars accept only rocks and material.
        case Constant.SYS_NEUTRON :
          if (
            entity == Constant.ENT_ROCKS ||
            entity == Constant.ENT_MATERIAL
          ) {
            return entity;
          }
          return CosmosGenerator.GetEntityForSystem(type);

        default :
          return entity;
      }
    }

    /// <summary>
    /// Selection sort by angle: each of Length passes finds the smallest remaining angle, copies
    /// that entity to the next output slot and nulls it in the input, so the input array ends up
    /// empty. Nulls are skipped, so any gaps collect at the tail. Example: angles 30, 0, 1 come out
    /// as 0, 1, 30.
    /// </summary>
    static Entity[] SortEntitiesByAngle(Entity[] entities)
    {
      int next = 0;
      Entity[] tempEntity = new Entity[entities.Length];

      for (int i = 0; i < entities.Length; i++) {
        int index = -1;
        // 360 is above every angle used (at most 350), so any remaining entity beats the start
        // value.
        int angle = 360;

        for (int j = 0; j < entities.Length; j++) {
          Entity entity = entities[j];
          // <= makes ties go to the later index.
          if (entity != null && entity.angle <= angle) {
            index = j;
            angle = entity.angle;
          }
        }

        // index stays −1 only once every entity has been moved, so later passes add nothing.
        if (index > -1) {
          tempEntity[next] = entities[index];
          entities[index]  = null;
          next++;
        }
      }

      return tempEntity;
    }

    // --- MAPS ----------------------------------------------------------------

    static void GenerateRocksMap(Entity entity)
    {
      // Rock maps: two vein tile types, each from 1–14, laid as 8 random walks of 25 steps over a
      // 64×32 top layer, with some steps also writing to a second layer 32 rows down.
      int veinsToGenerate = 2;
      byte[] veinTypes = new byte[veinsToGenerate];

      for (int i = 0; i < veinsToGenerate; i++) {
        veinTypes[i] = (byte) CosmosGenerator.random.Next(1, 15);
      }

      int numberOfVeins = 8;
      int lenghtOfVeins = 25;

      foreach (byte veinType in veinTypes) {
        for (byte i = 0; i < numberOfVeins; i++) {
          // Each walk starts anywhere in the 64×32 top layer.
          int x = CosmosGenerator.random.Next(64);
          int y = CosmosGenerator.random.Next(32);

          byte direction = (byte) CosmosGenerator.random.Next(4);

          for (byte j = 0; j < lenghtOfVeins; j++) {
            switch (direction) {
              // Moves wrap around the edges, e.g. stepping north from y = 0 gives 31 and east from
              // x = 63 gives 0, so walks never leave the layer.
              case 0 : if (--y < 0) y += 32; break;
              
              case 1 : if (++x > 63) x -= 64; break;
              
              case 2 : if (++y > 31) y -= 32; break;
              
              case 3 : if (--x < 0) x += 64; break;
            }

            // Per step out of 160: 0 writes tile 98 with 103 below (1/160), 1–19 writes 98 with
            // 102 below (19/160), 20–59 writes the vein type (40/160, 25%) and the rest writes 98.
            // Only the vein branch can set hasLithrogen, and only for type 1.
            int temp = CosmosGenerator.random.Next(160);

            if (temp == 0) {
              entity.map[x, y] = 98;
              entity.map[x, y + 32] = 103;
            }
            else if (temp < 20) {
              entity.map[x, y] = 98;
              entity.map[x, y + 32] = 102;
            }
            else if (temp < 60) {
              entity.map[x, y] = veinType;
              if (veinType == 1) {
                entity.hasLithrogen = true;
              }
            }
            else {
              entity.map[x, y] = 98;
            }

            // Direction is redrawn every step, so rock veins wander rather than run straight.
            direction = (byte) CosmosGenerator.random.Next(4);
          }
        }
      }
    }

    /// <summary>
    /// Moon maps: a horizon pass fills an elliptical area in two side-by-side copies 64 columns
    /// apart and zeroes the matching cells of the second layer 32 rows down, then four mineral
    /// types are walked over the 128×32 top layer.
    /// </summary>
    static void GenerateMoonMap(Entity entity)
    {
      // In dev mode the 64×32 top-left area is filled column by column with tiles counting 1 to
      // 210 and wrapping back to 1, and the normal map is skipped.
      if (GameState.devMode) {
        byte tile = 1;
        for (int i = 0; i < 64; i++) {
          for (int j = 0; j < 32; j++) {
            entity.map[i, j] = tile;
            tile++;
            if (tile > 210) {
              tile = 1;
            }
          }
        }
        return;
      }

      //Horizon
      int x  = 32;
      // Horizon centre in the left copy; the right copy repeats it 64 columns over.
      int y  = 16;
      // r is the depth of the bands at the top and bottom edges, from orbital distance; e.g.
      // distance 100 gives r = 5.
      int r  = entity.distance / 20;

      // Every whole degree and every radius 1–31 is stamped, so xr spans −31..31 and yr −15..15
      // (halved vertically), keeping cells within columns 1–63 and rows 1–31.
      for (int h = 0; h < 360; h++) {
        for (int j = 1; j < 32; j++) {
          int xr = (int) (Math.Sin(h * (Math.PI / 180)) * j);
          int yr = (int) (-Math.Cos(h * (Math.PI / 180)) * j * 0.5);

          byte tile = 98;

          // Rows with y + yr < r or > 32 − r get tile 102, except the edge rows r − 1 and 33 − r,
          // which get it one time in four. With r = 5: rows 0–3 and 29–31 are 102, rows 4 and 28
          // are mixed, and the rest are 98.
          if (y + yr < r || y + yr > 32 - r) {
            if (y + yr == r - 1 || y + yr == 33 - r) {
              tile = CosmosGenerator.random.Next(4) == 0 ?
                (byte) 102 : (byte) 98;
            }
            else {
              tile = 102;
            }
          }

          // Same tile in both copies, and 0 in the second layer 32 rows below each.
          entity.map[x + xr, y + yr]           = tile;
          entity.map[x + 64 + xr, y + yr]      = tile;
          entity.map[x + xr, y + 32 + yr]      = 0;
          entity.map[x + 64 + xr, y + 32 + yr] = 0;
        }
      }

      // Minerals
      int veinsToGenerate = 4;
      // Four vein types, each 1–14, walked five times each.
      byte[] veinTypes = new byte[veinsToGenerate];

      for (int i = 0; i < veinsToGenerate; i++) {
        veinTypes[i] = (byte) CosmosGenerator.random.Next(1, 15);
      }

      int numberOfVeins = 5;

      foreach (byte veinType in veinTypes) {
        // Type 1 walks are eight times longer (160 steps) than the others (20).
        int lenghtOfVeins = 20;
        if (veinType == 1) {
          lenghtOfVeins *= 8;
        }

        for (byte i = 0; i < numberOfVeins; i++) {
          int xrand = CosmosGenerator.random.Next(128);
          int yrand = CosmosGenerator.random.Next(32);
          // veinCounter holds the starting direction: a type 1 walk keeps it for 8 steps, then
          // turns at random every step since the counter stays at or below 0; other types turn
          // after every step.
          int veinCounter = veinType == 1 ? 8 : 1;

          byte direction = (byte) CosmosGenerator.random.Next(4);

          // j is a byte, so walk lengths must stay under 256; 160 is the longest here.
          for (byte j = 0; j < lenghtOfVeins; j++) {
            switch (direction) {
              case 0 : if (--yrand < 0) yrand += 32; break;
              
              case 1 : if (++xrand > 127) xrand -= 128; break;
              
              case 2 : if (++yrand > 31) yrand -= 32; break;
              
              case 3 : if (--xrand < 0) xrand += 128; break;
            }

            // Only tile 98 is replaced, so the 102 bands and cells already taken by another vein
            // stay as they are.
            if (entity.map[xrand, yrand] == 98) {
              entity.map[xrand, yrand] = veinType;
              if (veinType == 1) {
                entity.hasLithrogen = true;
              }
            }

            if (--veinCounter <= 0) {
              direction = (byte) CosmosGenerator.random.Next(4);
            }
          }
        }
      }
    }

    /// <summary>
    /// Planet maps follow the moon layout at twice the size: a 256×64 top layer made of two
    /// 128-wide copies, a second layer 64 rows down, twelve mineral types, and for civilised
    /// planets a road network smoothed through tempMap.
    /// </summary>
    static void GeneratePlanetMap(Entity entity, bool hasCivilisation)
    {
      //Horizon
      int x  = 64;
      int y  = 32;
      // Distance 80, as for Cattus Prime, gives r = 4.
      int r  = entity.distance / 20;

      // Stored on the entity so PlaceCollectibles can find civilised planets later.
      entity.hasCivilisation = hasCivilisation;

      // Radii 1–63 keep cells within columns 1–127 and rows 1–63 of each copy.
      for (int h = 0; h < 360; h++) {
        for (int j = 1; j < 64; j++) {
          int xr = (int) (Math.Sin(h * (Math.PI / 180)) * j);
          int yr = (int) (-Math.Cos(h * (Math.PI / 180)) * j * 0.5);

          byte tile = 99;
          // Band rule as for moons with the bottom edge at 64: with r = 4, rows 0–2 and 62–63 get
          // 102, rows 3 and 61 get it one time in four, and the rest get 99.
          if (y + yr < r || y + yr > 64 - r) {
            if (y + yr == r - 1 || y + yr == 65 - r) {
              tile = CosmosGenerator.random.Next(4) == 0 ?
                (byte) 102 : (byte) 99;
            }
            else {
              tile = 102;
            }
          }

          // The second layer under both copies gets tile 15, where the moon uses 0.
          entity.map[x + xr, y + yr]            = tile;
          entity.map[x + 128 + xr, y + yr]      = tile;
          entity.map[x + xr, y + 64 + yr]       = 15;
          entity.map[x + 128 + xr, y + 64 + yr] = 15;
        }
      }

      // Minerals
      int veinsToGenerate = 12;
      // Twelve vein types from 1–14; each then has a 1-in-10 chance to become 101 and then a
      // 1-in-10 chance to become 100, which overrides it, so 100 turns up 10% of the time and 101
      // 9%.
      byte[] veinTypes = new byte[veinsToGenerate];

      for (int i = 0; i < veinsToGenerate; i++) {
        veinTypes[i] = (byte) CosmosGenerator.random.Next(1, 15);

        if (CosmosGenerator.random.Next(10) == 0) {
          veinTypes[i] = 101;
        }

        if (CosmosGenerator.random.Next(10) == 0) {
          veinTypes[i] = 100;
        }
      }

      int numberOfVeins = 5;

      foreach (byte veinType in veinTypes) {
        // Types 1, 101 and 100 walk 240 steps and the others 30; 240 still fits the byte loop
        // counter.
        int lenghtOfVeins = 30;

        switch (veinType) {
          case 1   : lenghtOfVeins *= 8; break;
          case 101 : lenghtOfVeins *= 8; break;
          case 100 : lenghtOfVeins *= 8; break;
          default : break;
        }

        for (byte i = 0; i < numberOfVeins; i++) {
          int xrand = CosmosGenerator.random.Next(256);
          int yrand = CosmosGenerator.random.Next(64);
          // Only type 1 holds its starting direction for 8 steps; 101 and 100 turn every step like
          // the rest.
          int veinCounter = veinType == 1 ? 8 : 1;

          byte direction = (byte) CosmosGenerator.random.Next(4);

          for (byte j = 0; j < lenghtOfVeins; j++) {
            switch (direction) {
              case 0 : if (--yrand < 0) yrand += 64; break;

              case 1 : if (++xrand > 255) xrand -= 256; break;

              case 2 : if (++yrand > 63) yrand -= 64; break;

              case 3 : if (--xrand < 0) xrand += 256; break;
            }

            // Only tile 99 is replaced, leaving the 102 bands and other veins untouched.
            if (entity.map[xrand, yrand] == 99) {
              entity.map[xrand, yrand] = veinType;
              if (veinType == 1) {
                entity.hasLithrogen = true;
              }
            }

            if (--veinCounter <= 0) {
              direction = (byte) CosmosGenerator.random.Next(4);
            }
          }
        }
      }

      // Civilization
      if (hasCivilisation) {
        // Next(20) gives 0–19 and i starts at 1, so there are roads − 1 walks: none when roads is
        // 0 or 1, at most 18.
        for (int i = 1, roads = CosmosGenerator.random.Next(20); i < roads; i++) {
          int xrand = CosmosGenerator.random.Next(256);
          int yrand = CosmosGenerator.random.Next(64);

          byte direction = (byte) CosmosGenerator.random.Next(4);

          for (int j = 0; j < 100; j++) {
            switch (direction) {
              case 0 : if (--yrand < 0) yrand += 64; break;
              case 1 : if (++xrand > 255) xrand -= 256; break;
              case 2 : if (++yrand > 63) yrand -= 64; break;
              case 3 : if (--xrand < 0) xrand += 256; break;
            }

            // Each of the 100 steps that lands on a non-zero cell either marks the second layer 64
            // rows down with 121 (1 in 8) or sets the top tile to 192.
            if (entity.map[xrand, yrand] != 0) {
              if (CosmosGenerator.random.Next(8) == 0) {
                entity.map[xrand, yrand + 64] = 121;
              }
              else {
                entity.map[xrand, yrand] = 192;
              }
            }

            direction = (byte) CosmosGenerator.random.Next(4);
          }
        }

        // tempMap gets a full copy so the smoothing passes read and write one buffer and map
        // changes only once they finish.
        for (int i = 0; i < entity.width; i++) {
          for (int j = 0; j < entity.height; j++) {
            entity.tempMap[i, j] = entity.map[i, j];
          }
        }

        // Half the height, the offset between a second-layer cell and the top-layer cell above it
        // (64 when the loops below span 128 rows).
        int mapHeightHalf = entity.height >> 1;

        // Eight passes over 256×128: a 121 in the second layer turns road neighbours of its
        // top-layer cell into 195, and 195, 194 and 193 then hand their value minus 1 to
        // neighbours that TileUtil.IsLesserRoad accepts. Because writes go into tempMap in place
        // and the scan runs by increasing i and j, a value written ahead of the scan can spread
        // again in the same pass.
        for (int k = 0; k < 8; k++) {
          for (int i = 0; i < 256; i++) {
            for (int j = 0; j < 128; j++) {
            
            switch (entity.tempMap[i, j]) {
              case 121 :

                // j − mapHeightHalf moves from the second-layer row up to its top-layer row, and
                // the four neighbours of that cell are tested.
                if (TileUtil.IsRoad(entity, i - 1, j -
                  mapHeightHalf)) {
                  entity.tempMap[i - 1, j - mapHeightHalf] = 195;
                }
                if (TileUtil.IsRoad(entity, i + 1, j -
                  mapHeightHalf)) {
                  entity.tempMap[i + 1, j - mapHeightHalf] = 195;
                }
                if (TileUtil.IsRoad(entity, i,     j - 1 -
                  mapHeightHalf)) {
                  entity.tempMap[i, j - 1 - mapHeightHalf] = 195;
                }
                if (TileUtil.IsRoad(entity, i,     j + 1 -
                  mapHeightHalf)) {
                  entity.tempMap[i, j + 1 - mapHeightHalf] = 195;
                }

                break;

              case 195 :
              case 194 :
              case 193 :

                // The new value is the current one minus 1, so spreading from 193 produces 192 and
                // stops there, 192 having no case.
                if (TileUtil.IsLesserRoad(entity, i - 1,   j,        entity.tempMap[i, j])) {
                  entity.tempMap[i - 1, j]        = (byte) (entity.tempMap[i, j] - 1);
                }
                if (TileUtil.IsLesserRoad(entity, i + 1,   j,        entity.tempMap[i, j])) {
                  entity.tempMap[i + 1, j]        = (byte) (entity.tempMap[i, j] - 1);
                }
                if (TileUtil.IsLesserRoad(entity, i,       j - 1,    entity.tempMap[i, j])) {
                  entity.tempMap[i, j - 1]        = (byte) (entity.tempMap[i, j] - 1);
                }
                if (TileUtil.IsLesserRoad(entity, i,       j + 1,    entity.tempMap[i, j])) {
                  entity.tempMap[i, j + 1]        = (byte) (entity.tempMap[i, j] - 1);
                }
                
                break;
            }

            }
          }
        }

        // Copy the smoothed result back over the whole map.
        for (int i = 0; i < entity.width; i++) {
          for (int j = 0; j < entity.height; j++) {
            entity.map[i, j] = entity.tempMap[i, j];
          }
        }
      }
    }

    /// <summary>
    /// Gas giant maps have no horizon: seven vein types, eight walks of 60 steps each over a 128×64
    /// top layer, with the direction redrawn every step.
    /// </summary>
    static void GenerateGasGiantMap(Entity entity)
    {
      int veinsToGenerate = 7;
      byte[] veinTypes = new byte[veinsToGenerate];

      for (int i = 0; i < veinsToGenerate; i++) {
        veinTypes[i] = (byte) CosmosGenerator.random.Next(1, 15);
      }

      int numberOfVeins = 8;
      int lenghtOfVeins = 60;

      foreach (byte veinType in veinTypes) {
        for (byte i = 0; i < numberOfVeins; i++) {
          int x = CosmosGenerator.random.Next(128);
          int y = CosmosGenerator.random.Next(64);

          byte direction = (byte) CosmosGenerator.random.Next(4);

          for (byte j = 0; j < lenghtOfVeins; j++) {
            switch (direction) {
              case 0 : if (--y < 0) y += 64; break;

              case 1 : if (++x > 127) x -= 128; break;

              case 2 : if (++y > 63) y -= 64; break;

              case 3 : if (--x < 0) x += 128; break;
            }

            // Out of 160: 0–19 writes 98 with 102 in the second layer 64 rows down, 20–59 writes
            // the vein type (25%) and the rest writes 98.
            int temp = CosmosGenerator.random.Next(160);

            if (temp < 20) {
              entity.map[x, y] = 98;
              entity.map[x, y + 64] = 102;
            }
            else if (temp < 60) {
              entity.map[x, y] = veinType;
              if (veinType == 1) {
                entity.hasLithrogen = true;
              }
            }
            else {
              entity.map[x, y] = 98;
            }

            direction = (byte) CosmosGenerator.random.Next(4);
          }
        }
      }
    }

    /// <summary>
    /// Station maps draw one of seven layouts chosen by Next(7) on a grid centred at column 16
    /// (size) and row 8 (height); the widest shapes reach columns 0–31 and rows 0–15. Later writes
    /// in each layout overwrite earlier ones, so step order shapes the result.
    /// </summary>
    static void GenerateStationMap(Entity entity)
    {
      int size = 16;
      int height = 8;
      int pattern = CosmosGenerator.random.Next(7);

      switch (pattern) {
        case 0 :
          // Sphere
          // Radius
          for (int h = 0; h < 360; h++) {
            // Sphere: a ring of radii 10–13, halved vertically, reaching columns 3–29 and rows
            // 2–14 around (16, 8), crossed by two axes and capped with 104 at the four axis ends.
            for (int r = 10; r < 14; r++) {
              int x = (int) (Math.Sin(h * (Math.PI / 180)) * r);
              int y = (int) (-Math.Cos(h * (Math.PI / 180)) * r * 0.5);
              entity.map[size + x, height + y] = 134;
            }
          }
          // Horizontal axis
          for (int x = 1; x < 31; x++) {
            entity.map[x, height] = 134;
          }
          // Vertical axis
          for (int y = 1; y < 15; y++) {
            entity.map[size, y] = 134;
          }
          // Radius extremities
          entity.map[1, height]    = 104;
          entity.map[31, height]   = 104;
          entity.map[size, 1]      = 104;
          entity.map[size, 15]     = 104;
          break;

        case 1 :
          // Discoid
          // Radius
          for (int h = 0; h < 360; h += 2) {
            // Discoid: a filled disc of radii 1–15 on every second degree, reaching columns 1–31
            // and rows 1–15, then a full row of 144 through the middle.
            for (int r = 1; r < 16; r++) {
              int x = (int) (Math.Sin(h * (Math.PI / 180)) * r);
              int y = (int) (-Math.Cos(h * (Math.PI / 180)) * r * 0.5);
              entity.map[size + x, height + y] = 134;
            }
          }
          // Axis
          for (int x = 0; x < 32; x++) {
            entity.map[x, height] = 144;
          }
          // Mast
          int length = 5;
          // The mast is a small ellipse of radii 1–4 centred at (size + length, height − slice) =
          // (21, 6), with its centre then set to 134.
          int slice  = length / 2;

          for (int h = 0; h < 360; h += 5) {
            for (int r = 1; r < length; r++) {
              int x = (int) (Math.Sin(h * (Math.PI / 180)) * r);
              int y = (int) (-Math.Cos(h * (Math.PI / 180)) * r * 0.5);
              entity.map[size + length + x, height - slice + y] = 144;
            }
          }
          entity.map[size + length, height - slice] = 134;
          // Main ramps
          entity.map[0,  height] = 0;
          // With the line above, the row's ends are cleared at columns 0–2 and 30–31, and 104
          // marks columns 3 and 29.
          entity.map[1,  height] = 0;
          entity.map[2,  height] = 0;
          entity.map[3,  height] = 104;
          entity.map[31, height] = 0;
          entity.map[30, height] = 0;
          entity.map[29, height] = 104;
          break;

        case 2 :
          // Shell
          length = 2;
          // Shell reuses length and slice: length 2 and slice 14 clip the outer ring of radius 15
          // to rows 3–13, so only its two side arcs remain.
          slice  = 16 - length;
          int hole = 15;

          // Spinal cord
          for (int x = 1; x < 32; x++) {
            entity.map[x, height] = 134;
          }
          // Radius
          for (int h = 0; h < 360; h += 5) {
            int x = size + (int) (Math.Sin(h * (Math.PI / 180)) * hole);
            int y = height + (int) (-Math.Cos(h * (Math.PI / 180)) * hole *
              0.5);
            if (y > length && y < slice) {
              entity.map[x, y] = 144;
            }
          }
          // Ocean
          for (int h = 0; h < 360; h += 5) {
            // Inner ring at half the width, columns 9–23, with the same height and clipping.
            int x = size + (int) (Math.Sin(h * (Math.PI / 180)) * hole * 0.5);
            int y = height + (int) (-Math.Cos(h * (Math.PI / 180)) * hole *
              0.5);
            if (y > length && y < slice) {
              entity.map[x, y] = 144;
            }
          }
          // Domes
          entity.map[length * 4, length]              = 104;
          // Domes at (8, 2), (24, 2), (8, 14) and (24, 14), just outside the clipped rows.
          entity.map[32 - (length * 4), length]       = 104;
          entity.map[length * 4, slice]               = 104;
          entity.map[32 - (length * 4), slice]        = 104;
          break;

        case 3 :
          // Forecastle
          // Length deck
          for (int x = 0; x < 32; x++) {
            entity.map[x, height] = 134;
          }
          // Planks
          for (int x = 0; x < 32; x++) {
            // Rows 4–7 repeat every 4 columns: x % 4 == 2 fills all four rows with 110, odd
            // columns fill rows 5–6, and x % 4 == 0 leaves them 0.
            entity.map[x, height - 4] = x % 4 == 2 ? (byte) 110 : (byte) 0;
            entity.map[x, height - 3] = x % 4 != 0 ? (byte) 110 : (byte) 0;
            entity.map[x, height - 2] = x % 4 != 0 ? (byte) 110 : (byte) 0;
            entity.map[x, height - 1] = x % 4 == 2 ? (byte) 110 : (byte) 0;
          }
          // Ladders
          for (int x = 3; x < 31; x++) {
            // Columns 3–30 repeat every 4: x % 4 == 0 puts 110 on the deck row and rows 9–11, odd
            // columns keep 134 on the deck and fill rows 9–10, and x % 4 == 2 keeps 134 with rows
            // 9–11 at 0.
            entity.map[x, height] = x % 4 == 0 ? (byte) 110 : (byte) 134;
            entity.map[x, height + 1] = x % 4 != 2 ? (byte) 110 : (byte) 0;
            entity.map[x, height + 2] = x % 4 != 2 ? (byte) 110 : (byte) 0;
            entity.map[x, height + 3] = x % 4 == 0 ? (byte) 110 : (byte) 0;
          }
          // Main stackways
          entity.map[0,  height] = 104;
          entity.map[31, height] = 104;
          break;

        case 4 :
          // Docking tower
          length = 2;

          // Docking tower: pattern is reused as a half-width per row i, and row i covers columns
          // 16 − pattern to 16 + pattern. Rows 0–1 are one cell, rows 2–4 widen to 8, 10 and 12,
          // rows 7–9 to 3, 4 and 5, row 15 to 1, and the rest use length = 2; e.g. row 3 spans
          // columns 6–26.
          for (int i = 0; i < 16; i++) {
            switch (i) {
              case 0 : case 1 :
                pattern = 0;
                break;
              case 2 :
                pattern = 8;
                break;
              case 3 :
                pattern = 10;
                break;
              case 4 :
                pattern = 12;
                break;
              case 7 :
                pattern = 3;
                break;
              case 8 :
                pattern = 4;
                break;
              case 9 :
                pattern = 5;
                break;
              case 15 :
                pattern = 1;
                break;
              default :
                pattern = length;
                break;
            }
            for (int x = size - pattern; x <= size + pattern; x++) {
              entity.map[x, i] = 134;
            }
            // These two cells are the ends of row 3 (half-width 10), turning them to 104; they are
            // rewritten with the same values on every iteration.
            entity.map[size - 10, 3] = 104;
            entity.map[size + 10, 3] = 104;
          }
          break;

        case 5 :
          // Warehouse
          // Cargo bays
          for (int x = 4; x < 28; x++) {
            // Warehouse: pattern is reused as a half-height per column x from 4 to 27, drawing
            // rows 8 − pattern to 8 + pattern: 1 for columns 4, 5, 17 and 24–26, 2 for 7–11, 15
            // and 20, 6 for 13 and 22, and 0 elsewhere, so columns 13 and 22 span rows 2–14.
            switch (x) {
              case 4  : case 5  :
              case 17 : case 24 : case 25 : case 26 :
                pattern = 1;
                break;
              case 7  : case 8  : case 9 : case 10 : case 11 : case 15 : case 20 :
                pattern = 2;
                break;
              case 13 : case 22 :
                pattern = 6;
                break;
              default :
                pattern = 0;
                break;
            }
            for (int y = height - pattern; y <= height + pattern; y++) {
              // The two tall columns use tile 110, all others 134.
              if (x == 13 || x == 22) {
                entity.map[x, y] = 110;
              }
              else {
                entity.map[x, y] = 134;
              }
            }
            // The middle row is forced to 134 in every column, replacing the 110 at row 8 of
            // columns 13 and 22; the two 104 end cells are written after it on every pass, so (4,
            // 8) ends up 104 even though column 4 is drawn too.
            entity.map[x, height]    = 134;
            entity.map[4,  height]   = 104;
            entity.map[28, height]   = 104;
          }
          break;

        case 6 :
          // Complex
          for (byte i = 2; i < 30; i++) {
            // Complex: a cross of row 8 (columns 2–29) and column 16 (rows 2–13), plus two
            // diagonals.
            entity.map[i, height]  = 134;
          }
          for (byte i = 2; i < 14; i++) {
            entity.map[size, i]    = 134;
          }
          for (byte i = 6; i < 26; i++) {
            // i / 2 is integer division, so i = 6 gives (6, 3) and (6, 13) and i = 25 gives (25,
            // 12) and (25, 4), making an X about the centre.
            entity.map[i, i / 2]   = 134;
            entity.map[i, 16 - (i / 2)] = 134;
          }
          for (byte i = 0; i < 10; i++) {
            // Ten random blobs centred in columns 2–29 and rows 2–13; their six cells reach
            // columns 1–30 and rows 1–15, inside the grid.
            int x = CosmosGenerator.random.Next(2, 30);
            int y = CosmosGenerator.random.Next(2, 14);
            entity.map[x,     y - 1]     = 144;
            entity.map[x - 1, y]         = 144;
            entity.map[x - 1, y + 1]     = 144;
            entity.map[x + 1, y]         = 144;
            entity.map[x + 1, y + 1]     = 144;
            entity.map[x,     y + 2]     = 144;
          }
          // The centre is set to 104 last, so no blob can cover it.
          entity.map[size, height]       = 104;
          break;

        default :
          break;
      }
    }

    // --- TEXT GENERATION -----------------------------------------------------

    static string GenerateVesselName()
    {
      // A random title and prefix, then one or two suffixes, since Next(1, 3) returns 1 or 2.
      string name = Constant.VESSEL_TITLES[
        CosmosGenerator.random.Next(Constant.VESSEL_TITLES.Length)];
      name += Constant.VESSEL_PREFIXES[
        CosmosGenerator.random.Next(Constant.VESSEL_PREFIXES.Length)];

      int loop = CosmosGenerator.random.Next(1, 3);

      for (int i = 0; i < loop; i++) {
        name += Constant.VESSEL_SUFFIXES[
          CosmosGenerator.random.Next(Constant.VESSEL_SUFFIXES.Length)];
      }

      return name;
    }

    static string GenerateStationName(System system)
    {
      string name;

      // The system name plus one of six localised words, chosen uniformly by Next(6).
      switch (CosmosGenerator.random.Next(6))
      {
        case 0 : name = system.name + " " + GameState.text.GetText("nameStation"); break;
        case 1 : name = system.name + " " + GameState.text.GetText("namePlatform"); break;
        case 2 : name = system.name + " " + GameState.text.GetText("nameOutpost"); break;
        case 3 : name = system.name + " " + GameState.text.GetText("nameBase"); break;
        case 4 : name = system.name + " " + GameState.text.GetText("nameArray"); break;
        case 5 : name = system.name + " " + GameState.text.GetText("nameConstruct"); break;
        default: name = system.name + " " + GameState.text.GetText("nameStation"); break;
      }

      return name;
    }

    static string GeneratePlanetName()
    {
      // Prefix plus one or two suffixes; used only for civilised planets.
      string name = Constant.PLANET_PREFIXES[
        CosmosGenerator.random.Next(Constant.PLANET_PREFIXES.Length)];

      int loop = CosmosGenerator.random.Next(1, 3);

      for (int i = 0; i < loop; i++) {
        name += Constant.PLANET_SUFFIXES[
          CosmosGenerator.random.Next(Constant.PLANET_SUFFIXES.Length)];
      }

      return name;
    }

    static string GenerateMaterialName()
    {
      // Looks up one of four localised names, materialName1 to materialName4, since 1 + Next(4) is
      // 1–4.
      return GameState.text.GetText("materialName" +
        (1 + CosmosGenerator.random.Next(4)).ToString());
    }

    // --- COLLECTIBLES --------------------------------------------------------

    static void PlaceCollectibles()
    {
      // Places each of twelve collectibles at most once, with up to 128 tries each: a try picks a
      // random system among those made and a random entity, and if the entity qualifies, probes up
      // to 128 random top-layer cells for one whose tile fits and whose second-layer cell (height
      // / 2 rows down) is below 240. A kind that finds no cell within its tries is left out, its
      // flag staying false.
      int  tries = 128;

      // Urchin needs a lithrogen-bearing rock, moon, planet or gas giant and a top tile of exactly
      // 1; it writes 240.
      while (!CosmosGenerator.placedUrchin && tries > 0) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          if (entity.hasLithrogen) {
            switch (entity.type) {
              case Constant.ENT_ROCKS :
              case Constant.ENT_MOON :
              case Constant.ENT_PLANET :
              case Constant.ENT_GAS_GIANT :
              
                // lc bounds the probes per entity; the placed flag also ends the loop as soon as
                // the marker is written.
                for (int lc = 128; !CosmosGenerator.placedUrchin && lc > 0; lc--) {
                  int x = CosmosGenerator.random.Next(entity.width);
                  int y = CosmosGenerator.random.Next(entity.height >> 1);

                  // Markers are 240 and above and every search requires the second-layer value to
                  // be below 240, so no two collectibles share a cell whatever order they are
                  // placed in.
                  if (entity.map[x, y] == 1 &&
                    entity.map[x, y + (entity.height >> 1)] < 240 ){
                    entity.map[x, y + (entity.height >> 1)] = 240;
                    CosmosGenerator.placedUrchin = true;
                  }
                }

                break;
              default :
                break;
            }
          }
        }
        // Each outer try counts once whether or not the chosen entity qualified, so unlucky picks
        // also use up the 128.
        tries--;
      }

      tries = 128;

      // Socks: any non-zero top tile on a rock, moon, planet or gas giant; marker 241.
      while (!CosmosGenerator.placedSocks && //one of each
        tries > 0
      ) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          switch (entity.type) {
            case Constant.ENT_ROCKS :
            case Constant.ENT_MOON :
            case Constant.ENT_PLANET :
            case Constant.ENT_GAS_GIANT :
              for (int lc = 128; !CosmosGenerator.placedSocks && lc > 0; lc--) {
                int x = CosmosGenerator.random.Next(entity.width);
                int y = CosmosGenerator.random.Next(entity.height >> 1);

                if (entity.map[x, y] != 0 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                  entity.map[x, y + (entity.height >> 1)] = 241;
                  CosmosGenerator.placedSocks = true;
                }
              }
              break;
            default :
              break;
          }
        }
        tries--;
      }

      tries = 128;

      // Ship: same rule as Socks, marker 243.
      while (!CosmosGenerator.placedShip && //one of each
        tries > 0
      ) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          switch (entity.type) {
            case Constant.ENT_ROCKS :
            case Constant.ENT_MOON :
            case Constant.ENT_PLANET :
            case Constant.ENT_GAS_GIANT :
              for (int lc = 128; !CosmosGenerator.placedShip && lc > 0; lc--) {
                int x = CosmosGenerator.random.Next(entity.width);
                int y = CosmosGenerator.random.Next(entity.height >> 1);

                if (entity.map[x, y] != 0 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                  entity.map[x, y + (entity.height >> 1)] = 243;
                  CosmosGenerator.placedShip = true;
                }
              }
              break;
            default :
              break;
          }
        }
        tries--;
      }

      tries = 128;

      // Relic: same rule as Socks, marker 244.
      while (!CosmosGenerator.placedRelic && //one of each
        tries > 0
      ) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          switch (entity.type) {
            case Constant.ENT_ROCKS :
            case Constant.ENT_MOON :
            case Constant.ENT_PLANET :
            case Constant.ENT_GAS_GIANT :
              for (int lc = 128; !CosmosGenerator.placedRelic && lc > 0; lc--) {
                int x = CosmosGenerator.random.Next(entity.width);
                int y = CosmosGenerator.random.Next(entity.height >> 1);

                if (entity.map[x, y] != 0 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                  entity.map[x, y + (entity.height >> 1)] = 244;
                  CosmosGenerator.placedRelic = true;
                }
              }
              break;
            default :
              break;
          }
        }
        tries--;
      }

      tries = 128;

      // 437: rock fields only, any non-zero top tile, marker 245.
      while (!CosmosGenerator.placed437 && //one of each
        tries > 0
      ) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          switch (entity.type) {
            case Constant.ENT_ROCKS :
              for (int lc = 128; !CosmosGenerator.placed437 && lc > 0; lc--) {
                int x = CosmosGenerator.random.Next(entity.width);
                int y = CosmosGenerator.random.Next(entity.height >> 1);

                if (entity.map[x, y] != 0 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                  entity.map[x, y + (entity.height >> 1)] = 245;
                  CosmosGenerator.placed437 = true;
                }
              }
              break;
            default :
              break;
          }
        }
        tries--;
      }

      tries = 128;

      // Scrolls: civilised planets only, on a top tile of exactly 1, marker 246; with one planet
      // in ten civilised, a universe may hold none and the search then uses up its tries.
      while (!CosmosGenerator.placedScrolls && tries > 0) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          if (entity.hasCivilisation) {
            switch (entity.type) {
              case Constant.ENT_PLANET :
                for (int lc = 128; !CosmosGenerator.placedScrolls && lc > 0; lc--) {
                  int x = CosmosGenerator.random.Next(entity.width);
                  int y = CosmosGenerator.random.Next(entity.height >> 1);

                  if (entity.map[x, y] == 1 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                    entity.map[x, y + (entity.height >> 1)] = 246;
                    CosmosGenerator.placedScrolls = true;
                  }
                }
                break;
              default :
                break;
            }
          }
        }
        tries--;
      }

      tries = 128;

      // Beandog: same rule as Socks, marker 247.
      while (!CosmosGenerator.placedBeandog && //one of each
        tries > 0
      ) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          switch (entity.type) {
            case Constant.ENT_ROCKS :
            case Constant.ENT_MOON :
            case Constant.ENT_PLANET :
            case Constant.ENT_GAS_GIANT :
              for (int lc = 128; !CosmosGenerator.placedBeandog && lc > 0; lc--) {
                int x = CosmosGenerator.random.Next(entity.width);
                int y = CosmosGenerator.random.Next(entity.height >> 1);

                if (entity.map[x, y] != 0 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                  entity.map[x, y + (entity.height >> 1)] = 247;
                  CosmosGenerator.placedBeandog= true;
                }
              }
              break;
            default :
              break;
          }
        }
        tries--;
      }

      tries = 128;

      // Fossil: same rule as Socks, marker 248.
      while (!CosmosGenerator.placedFossil && //one of each
        tries > 0
      ) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          switch (entity.type) {
            case Constant.ENT_ROCKS :
            case Constant.ENT_MOON :
            case Constant.ENT_PLANET :
            case Constant.ENT_GAS_GIANT :
              for (int lc = 128; !CosmosGenerator.placedFossil && lc > 0; lc--) {
                int x = CosmosGenerator.random.Next(entity.width);
                int y = CosmosGenerator.random.Next(entity.height >> 1);

                if (entity.map[x, y] != 0 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                  entity.map[x, y + (entity.height >> 1)] = 248;
                  CosmosGenerator.placedFossil = true;
                }
              }
              break;
            default :
              break;
          }
        }
        tries--;
      }

      tries = 128;

      // Trash: lithrogen-bearing planets only, on a top tile of exactly 1, marker 249.
      while (!CosmosGenerator.placedTrash && tries > 0) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          if (entity.hasLithrogen) {
            switch (entity.type) {
              case Constant.ENT_PLANET :
                for (int lc = 128; !CosmosGenerator.placedTrash && lc > 0; lc--) {
                  int x = CosmosGenerator.random.Next(entity.width);
                  int y = CosmosGenerator.random.Next(entity.height >> 1);

                  if (entity.map[x, y] == 1 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                    entity.map[x, y + (entity.height >> 1)] = 249;
                    CosmosGenerator.placedTrash = true;
                  }
                }
                break;
              default :
                break;
            }
          }
        }
        tries--;
      }

      tries = 128;

      // Blade: same rule as Socks, marker 250.
      while (!CosmosGenerator.placedBlade && //one of each
        tries > 0
      ) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          switch (entity.type) {
            case Constant.ENT_ROCKS :
            case Constant.ENT_MOON :
            case Constant.ENT_PLANET :
            case Constant.ENT_GAS_GIANT :
              for (int lc = 128; !CosmosGenerator.placedBlade && lc > 0; lc--) {
                int x = CosmosGenerator.random.Next(entity.width);
                int y = CosmosGenerator.random.Next(entity.height >> 1);

                if (entity.map[x, y] != 0 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                  entity.map[x, y + (entity.height >> 1)] = 250;
                  CosmosGenerator.placedBlade = true;
                }
              }
              break;
            default :
              break;
          }
        }
        tries--;
      }

      tries = 128;

      // Robuddy: same rule as Socks, marker 251.
      while (!CosmosGenerator.placedRobuddy && //one of each
        tries > 0
      ) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          switch (entity.type) {
            case Constant.ENT_ROCKS :
            case Constant.ENT_MOON :
            case Constant.ENT_PLANET :
            case Constant.ENT_GAS_GIANT :
              for (int lc = 128; !CosmosGenerator.placedRobuddy && lc > 0; lc--) {
                int x = CosmosGenerator.random.Next(entity.width);
                int y = CosmosGenerator.random.Next(entity.height >> 1);

                if (entity.map[x, y] != 0 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                  entity.map[x, y + (entity.height >> 1)] = 251;
                  CosmosGenerator.placedRobuddy = true;
                }
              }
              break;
            default :
              break;
          }
        }
        tries--;
      }

      tries = 128;

      // Footprint: moons only, any non-zero top tile, marker 252.
      while (!CosmosGenerator.placedFootprint && //one of each
        tries > 0
      ) {
        System system = CosmosGenerator.systems[
          CosmosGenerator.random.Next(CosmosGenerator.systemIndex)];

        if (system.entities.Length != 0) {
          Entity entity = system.entities[
            CosmosGenerator.random.Next(system.entities.Length)];

          switch (entity.type) {
            case Constant.ENT_MOON :
              for (int lc = 128; !CosmosGenerator.placedFootprint && lc > 0; lc--) {
                int x = CosmosGenerator.random.Next(entity.width);
                int y = CosmosGenerator.random.Next(entity.height >> 1);

                if (entity.map[x, y] != 0 &&
                    entity.map[x, y + (entity.height >> 1)] < 240) {
                  entity.map[x, y + (entity.height >> 1)] = 252;
                  CosmosGenerator.placedFootprint = true;
                }
              }
              break;
            default :
              break;
          }
        }
        tries--;
      }
    }
  }
}
