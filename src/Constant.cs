/*
 * Gathers the game's fixed numbers, ids, texts and lookup tables as const and static readonly
 * members, so every part of the game reads the same values. Most ids are small integers grouped in
 * numbered ranges: tiles, resources that reuse the tile numbers, modes, perspectives, rooms,
 * directions, crew, sprites and system kinds. Shop menus, a loot table, build and repair costs and
 * intro slides are arrays whose rows refer to those ids. Static field initializers run first, in
 * textual order, and create the dictionaries empty. The static constructor then fills the glyph
 * maps and the tile-to-resource and resource-to-tile maps.
 */
using System.Collections.Generic;

namespace Startron
{
    /// <summary>
    /// The class is not declared static, so an instance could be created, but every member is const
    /// or static and belongs to the type. With no access modifier, the class is internal to its
    /// assembly.
    /// </summary>
    class Constant
    {
        /// <summary>
        /// A const string is compiled into each place that reads it, so a change here appears only
        /// in code compiled afterwards.
        /// </summary>
        public const string VERSION = "v0.60";

        /// <summary>
        /// Mode ids run from 0 to 4. MODE_EXIT takes 0, which is also NOTHING and the default value
        /// of a byte, so a byte field that was never set reads as this mode.
        /// </summary>
        public const byte MODE_EXIT = 0;
        public const byte MODE_CREDITS = 1;
        public const byte MODE_INTRO = 2;
        public const byte MODE_MENU = 3;
        public const byte MODE_GAME = 4;

        /// <summary>
        /// Sides are a bool rather than an id, so there are exactly two, and !NORTH_SIDE equals
        /// SOUTH_SIDE.
        /// </summary>
        public const bool NORTH_SIDE = false;
        public const bool SOUTH_SIDE = true;

        /// <summary>
        /// Perspective ids run from 0 to 6 with no gaps, so a new perspective would take 7 unless
        /// it reuses a value.
        /// </summary>
        public const byte PERS_OVERVIEW = 0;
        public const byte PERS_ENGINEERING = 1;
        public const byte PERS_CARGO_BAY = 2;
        public const byte PERS_SHOP = 3;
        public const byte PERS_BRIDGE = 4;
        public const byte PERS_STATION = 5;
        public const byte PERS_READYROOM = 6;

        /// <summary>
        /// Three location levels, 0 to 2, in the order cosmos, system, body.
        /// </summary>
        public const byte LOC_COSMOS = 0;
        public const byte LOC_SYSTEM = 1;
        public const byte LOC_BODY = 2;

        /// <summary>
        /// Room ids run from 0 to 8 with no gaps.
        /// </summary>
        public const byte ROOM_DATABASE = 0;
        public const byte ROOM_BAR = 1;
        public const byte ROOM_HOTEL = 2;
        public const byte ROOM_PARTS = 3;
        public const byte ROOM_ADDONS = 4;
        public const byte ROOM_MAIN = 5;
        public const byte ROOM_SCRAP = 6;
        public const byte ROOM_ROCK_BLASTER = 7;
        public const byte ROOM_PIRATE = 8;

        public const byte STATION_ROOM_STAR_OFFSET = 48;

        /// <summary>
        /// Four display styles, 0 to 3. The first argument of each IntroSlide below uses exactly
        /// these numbers, written as NOTHING plus an offset: NOTHING + 1 equals FLASH, + 2 equals
        /// CYCLE and + 3 equals ADJACENT.
        /// </summary>
        public const byte STATIC = 0;
        public const byte FLASH = 1;
        public const byte CYCLE = 2;
        public const byte ADJACENT = 3;

        /// <summary>
        /// The four light directions go round in one turn: front right, back right, back left,
        /// front left. Adding 1 modulo 4 steps to the next one in that order, and 3 + 1 wraps back
        /// to 0.
        /// </summary>
        public const byte LIGHT_FROM_FRONT_RIGHT = 0;
        public const byte LIGHT_FROM_BACK_RIGHT = 1;
        public const byte LIGHT_FROM_BACK_LEFT = 2;
        public const byte LIGHT_FROM_FRONT_LEFT = 3;

        /// <summary>
        /// The circle buffer is 64 by 64, and the MID values are half of that: 64 / 2 = 32. Nothing
        /// here derives one from the other, so the two must be changed together to keep the
        /// midpoint in the centre.
        /// </summary>
        public const byte MAX_CIRCLE_BUFFER_WIDTH = 64;
        public const byte MAX_CIRCLE_BUFFER_HEIGHT = 64;
        public const byte MID_CIRCLE_BUFFER_X = 32;
        public const byte MID_CIRCLE_BUFFER_Y = 32;

        /// <summary>
        /// NOTHING is the empty id, 0. TILE_RESOURCES gives it as the yield of TIL_SOIL,
        /// RESOURCE_TILES maps it back to TIL_SOIL, and it is the base of the intro slide style
        /// numbers.
        /// </summary>
        public const byte NOTHING = 0;

        /// <summary>
        /// The cardinal directions take 0 to 3, clockwise from north. The diagonals take 4 to 7,
        /// and NO_DIR is 8. So any value below 4 is cardinal, and any value below 8 is an actual
        /// direction.
        /// </summary>
        public const byte NORTH = 0;
        public const byte EAST = 1;
        public const byte SOUTH = 2;
        public const byte WEST = 3;
        public const byte NORTH_EAST = 4;
        public const byte NORTH_WEST = 5;
        public const byte SOUTH_EAST = 6;
        public const byte SOUTH_WEST = 7;
        public const byte NO_DIR = 8;

        /// <summary>
        /// The captain's log block is 16 lines of 48 characters at x 1, y 10. The transmissions
        /// block below starts at the same spot but with 64-character lines.
        /// </summary>
        public const byte CAPTAINS_LOG_LINE_COUNT = 16;
        public const byte CAPTAINS_LOG_LINE_LENGTH = 48;
        public const byte CAPTAINS_LOG_X = 1;
        public const byte CAPTAINS_LOG_Y = 10;

        public const byte TRANSMISSIONS_LINE_LENGTH = 64;
        public const byte TRANSMISSIONS_X = 1;
        public const byte TRANSMISSIONS_Y = 10;

        /// <summary>
        /// Conversation lines are 64 characters wide, like transmissions, but start further in, at
        /// x 10, y 20.
        /// </summary>
        public const byte CONVERSATIONS_LINE_LENGTH = 64;
        public const byte CONVERSATIONS_X = 10;
        public const byte CONVERSATIONS_Y = 20;

        public const byte DRAW_SIZE_X = 16;
        public const byte DRAW_SIZE_Y = 12;

        /// <summary>
        /// The loot table below has three columns. LOOT_TYPE_ID, LOOT_MAX_AMOUNT_ID and
        /// LOOT_CHANCE_ID are the column indices 0, 1 and 2 that address them, and column 0 holds a
        /// tile id.
        /// </summary>
        public const byte MATERIAL_LOOT_TABLE_PASSES = 4;
        public const byte LOOT_TYPE_ID = 0;
        public const byte LOOT_MAX_AMOUNT_ID = 1;
        public const byte LOOT_CHANCE_ID = 2;
        public const byte MIN_LOOT_QUANTITY = 1;
        public const byte SHIPSET1_DROP_CHANCE = 20;
        public const byte DUST_ANGLE_NOISE = 20;

        /// <summary>
        /// These are column indices 0 and 1 for the two-column cost arrays passed to BuildTemplate
        /// in BUILD_MENU and REPAIR_MENU. Column 0 of each row is an item id and column 1 is a
        /// number.
        /// </summary>
        public const byte RESOURCE_TYPE = 0;
        public const byte RESOURCE_QUANTITY = 1;

        public const byte MAX_PATRON_CONVERSATION = 19;

        /// <summary>
        /// Species ids start at 1, not 0. Each species owns four consecutive sprite ids below,
        /// starting at (id - 1) × 4. For example, VECTRON is 3, so its sprites start at (3 - 1) × 4
        /// = 8, which is VECTRON_RIGHT.
        /// </summary>
        public const byte CATTO = 1;
        public const byte BEEBOOP = 2;
        public const byte VECTRON = 3;
        public const byte LINTORIAN = 4;
        public const byte GROG_A = 5;
        public const byte GROG_B = 6;

        /// <summary>
        /// Crew roles run from 1 to 12 with no gaps, and UNKNOWN takes the last value. 0 is not
        /// among them; it is the value of NOTHING.
        /// </summary>
        public const byte COMMANDER = 1;
        public const byte LIEUTENANT_COMMANDER = 2;
        public const byte LIEUTENANT = 3;
        public const byte CREWMAN = 4;
        public const byte ENSIGN = 5;
        public const byte PASSENGER = 6;
        public const byte ENGINEER = 7;
        public const byte DOCTOR = 8;
        public const byte WASTER = 9;
        public const byte PIRATE_LORD = 10;
        public const byte PIRATE = 11;
        public const byte UNKNOWN = 12;

        /// <summary>
        /// System kinds run from 1 to 10. The static constructor gives each a map glyph in
        /// SYSTEM_CHARACTERS, where all five sun colours share one glyph.
        /// </summary>
        public const byte SYS_RED_SUN = 1;
        public const byte SYS_YELLOW_SUN = 2;
        public const byte SYS_BLUE_SUN = 3;
        public const byte SYS_WHITE_SUN = 4;
        public const byte SYS_BROWN_SUN = 5;
        public const byte SYS_BINARY = 6;
        public const byte SYS_NEUTRON = 7;
        public const byte SYS_NEBULA = 8;
        public const byte SYS_BLACK_HOLE = 9;
        public const byte SYS_WORM_HOLE = 10;

        /// <summary>
        /// Entity kinds run from 1 to 7, and the static constructor gives each a glyph in
        /// ENTITY_CHARACTERS.
        /// </summary>
        public const byte ENT_ROCKS = 1;
        public const byte ENT_MOON = 2;
        public const byte ENT_PLANET = 3;
        public const byte ENT_GAS_GIANT = 4;
        public const byte ENT_MATERIAL = 5;
        public const byte ENT_SHIP = 6;
        public const byte ENT_STATION = 7;

        /// <summary>
        /// Four planet colour ids, 0 to 3. MAX_PLANET_COLOURS below is 4, one past the highest id,
        /// so any value from 0 to MAX_PLANET_COLOURS - 1 names a colour.
        /// </summary>
        public const byte PLANET_RED = 0;
        public const byte PLANET_GOLD = 1;
        public const byte PLANET_PURPLE = 2;
        public const byte PLANET_GREY = 3;

        public const byte MAX_COLLECTIBLE_TRIES = 128;
        public const byte MAX_COLLECTIBLE_SUB_TRIES = 128;

        public const byte MAX_PLANET_COLOURS = 4;

        /// <summary>
        /// Three rating ids, 0 to 2. The RATING_ constants further down share the prefix but are
        /// short amounts, some of them negative, rather than ids.
        /// </summary>
        public const byte RATING_SCIENCE = 0;
        public const byte RATING_TOURISM = 1;
        public const byte RATING_PRODUCTION = 2;

        public const byte RANDOM_DAMAGE_TYPES = 3;

        /// <summary>
        /// The two speed-nerf values share the DAMAGE_ prefix but sit outside the 1 to 4 run below.
        /// Both are 3, the same number as DAMAGE_COMMUNICATIONS, so searching by value cannot tell
        /// them apart.
        /// </summary>
        public const byte DAMAGE_COSMOS_SPEED_NERF = 3;
        public const byte DAMAGE_SYSTEM_SPEED_NERF = 3;
        /// <summary>
        /// Damage ids run from 1 to 4, and REPAIR_MENU holds one template for each, in this same
        /// order.
        /// </summary>
        public const byte DAMAGE_COSMOS_DRIVE = 1;
        public const byte DAMAGE_SYSTEM_DRIVE = 2;
        public const byte DAMAGE_COMMUNICATIONS = 3;
        public const byte DAMAGE_TELEPOPPER = 4;

        /// <summary>
        /// Raw tile ids run from 1 to 17. Each of 1 to 16 has a RES_ constant with the same number,
        /// so both dictionaries map those ids to themselves. TIL_POLLUTION, 17, has no RES_ twin
        /// and maps to TIL_POISON instead.
        /// </summary>
        public const byte TIL_LITHROGEN = 1;
        public const byte TIL_CALCYGEN = 2;
        public const byte TIL_POTANIUM = 3;
        public const byte TIL_RANIUM = 4;
        public const byte TIL_CHRONC = 5;
        public const byte TIL_COBRON = 6;
        public const byte TIL_IRD = 7;
        public const byte TIL_NIPPER = 8;
        public const byte TIL_SUBALT = 9;
        public const byte TIL_GOMIUM = 10;
        public const byte TIL_NITYGEN = 11;
        public const byte TIL_SILITZ = 12;
        public const byte TIL_SUSNIC = 13;
        public const byte TIL_LETIN = 14;
        public const byte TIL_OXORINE = 15;
        public const byte TIL_PLASNON = 16;
        public const byte TIL_POLLUTION = 17;

        /// <summary>
        /// RAW_RESOURCES_INDEX equals the first refined tile, 32. Refined ids 32 to 46 follow raw
        /// ids 1 to 15 in the same order, so raw id + 31 gives the refined tile. For example,
        /// TIL_CHRONC 5 + 31 = 36, which is TIL_CHRONC_BAR.
        /// </summary>
        public const byte RAW_RESOURCES_INDEX = 32;
        public const byte TIL_LITHROGEN_CANISTER = 32;
        public const byte TIL_CONDENSED_CALCYGEN = 33;
        public const byte TIL_POTANIUM_LATTICE = 34;
        public const byte TIL_POWDERED_RANIUM = 35;
        public const byte TIL_CHRONC_BAR = 36;
        public const byte TIL_REFINED_COBRON = 37;
        public const byte TIL_IRD_BAR = 38;
        public const byte TIL_NIPPER_BAR = 39;
        public const byte TIL_SUBALT_BAR = 40;
        public const byte TIL_GOMIUM_BAR = 41;
        public const byte TIL_NITYGEN_CANISTER = 42;
        public const byte TIL_SILITZ_PELLETS = 43;
        public const byte TIL_REFINED_SUSNIC = 44;
        public const byte TIL_LETIN_BAR = 45;
        public const byte TIL_OXORINE_CANISTER = 46;

        /// <summary>
        /// Two ids in the 64 block, each mapped to itself in both dictionaries.
        /// </summary>
        public const byte TIL_SILIRD = 64;
        public const byte TIL_CALRON = 65;

        /// <summary>
        /// Ids 94 to 124 cover terrain and buildings. In TILE_RESOURCES a building id does not map
        /// to itself but gives a material, for example TIL_WALL gives TIL_HARD_METAL.
        /// </summary>
        public const byte TIL_GARDEN = 94;
        public const byte TIL_WALL = 95;
        public const byte TIL_ORGANICS = 96;
        public const byte TIL_LIFE_FORMS = 97;
        public const byte TIL_ROCK = 98;
        public const byte TIL_SOIL = 99;
        public const byte TIL_GRASS = 100;
        public const byte TIL_TREE = 101;
        public const byte TIL_ICE = 102;
        public const byte TIL_DWELLING = 103;
        public const byte TIL_DOCK = 104;
        public const byte TIL_MINE = 105;
        public const byte TIL_EXTRACTOR = 106;
        public const byte TIL_REFINERY = 107;
        public const byte TIL_FACTORY = 108;
        public const byte TIL_YARD = 109;
        public const byte TIL_SUNLIGHT_ABSORBER = 110;
        public const byte TIL_EXPLOSION_CHAMBER = 111;
        public const byte TIL_UP = 112;
        public const byte TIL_RIGHT = 113;
        public const byte TIL_DOWN = 114;
        public const byte TIL_LEFT = 115;
        public const byte TIL_UP_DOWN_UP = 116;
        public const byte TIL_UP_DOWN_DOWN = 117;
        public const byte TIL_LEFT_RIGHT_LEFT = 118;
        public const byte TIL_LEFT_RIGHT_RIGHT = 119;
        public const byte TIL_CONTROLLER = 120;
        public const byte TIL_OCCUPIED_DWELLING = 121;
        public const byte TIL_BIOSPHERE = 122;
        public const byte TIL_HOTEL = 123;
        public const byte TIL_LAB = 124;

        /// <summary>
        /// Goods run from 128 to 144, and each has a RES_ constant with the same number.
        /// </summary>
        public const byte TIL_JUICE = 128;
        public const byte TIL_FLUFF = 129;
        public const byte TIL_HARD_METAL = 130;
        public const byte TIL_ENRICHED_RANIUM = 131;
        public const byte TIL_METAL = 132;
        public const byte TIL_CRAYONS = 133;
        public const byte TIL_METAL_PLATING = 134;
        public const byte TIL_CONDUCTOR = 135;
        public const byte TIL_SUNLIGHT_CUP = 136;
        public const byte TIL_VALUABLES = 137;
        public const byte TIL_FUEL = 138;
        public const byte TIL_GLASS = 139;
        public const byte TIL_POISON = 140;
        public const byte TIL_SOFT_METAL = 141;
        public const byte TIL_PLASNON_CANISTER = 142;
        public const byte TIL_TRANSPARENT_PLATING = 143;
        public const byte TIL_HARD_PLATING = 144;

        /// <summary>
        /// Four road ids, 192 to 195, all drawn with the same glyph in STRUCTURE_CHARACTERS. Only
        /// TIL_ROAD appears in BUILD_MENU and in TILE_RESOURCES.
        /// </summary>
        public const byte TIL_ROAD = 192;
        public const byte TIL_CONNECTED_ROAD_1 = 193;
        public const byte TIL_CONNECTED_ROAD_2 = 194;
        public const byte TIL_CONNECTED_ROAD_3 = 195;

        /// <summary>
        /// Eight conduit ids, 196 to 203, also share one glyph. Only TIL_CONDUIT is in BUILD_MENU
        /// and has a resource entry.
        /// </summary>
        public const byte TIL_CONDUIT = 196;
        public const byte TIL_ILLUMINATED_CONDUIT_1 = 197;
        public const byte TIL_ILLUMINATED_CONDUIT_2 = 198;
        public const byte TIL_ILLUMINATED_CONDUIT_3 = 199;
        public const byte TIL_ILLUMINATED_CONDUIT_4 = 200;
        public const byte TIL_ILLUMINATED_CONDUIT_5 = 201;
        public const byte TIL_ILLUMINATED_CONDUIT_6 = 202;
        public const byte TIL_ILLUMINATED_CONDUIT_7 = 203;

        /// <summary>
        /// Neither id gets a glyph in the static constructor. TIL_TYTOPOP yields TIL_ORGANICS in
        /// TILE_RESOURCES, while TIL_HIVE has no entry there.
        /// </summary>
        public const byte TIL_TYTOPOP = 204;
        public const byte TIL_HIVE = 205;

        /// <summary>
        /// COLLECTIBLES_INDEX equals the first collectible, 240, and the fourteen collectible ids
        /// run up to 253. So a tile id from 240 to 253 is a collectible, and none of these ids is a
        /// key in TILE_RESOURCES.
        /// </summary>
        public const byte COLLECTIBLES_INDEX = 240;
        public const byte TIL_URCHIN = 240;
        public const byte TIL_SOCKS = 241;
        public const byte TIL_RECORD = 242;
        public const byte TIL_SHIP = 243;
        public const byte TIL_RELIC = 244;
        public const byte TIL_437 = 245;
        public const byte TIL_SCROLLS = 246;
        public const byte TIL_BEANDOG = 247;
        public const byte TIL_FOSSIL = 248;
        public const byte TIL_TRASH = 249;
        public const byte TIL_BLADE = 250;
        public const byte TIL_ROBUDDY = 251;
        public const byte TIL_FOOTPRINT = 252;
        public const byte TIL_FLAG = 253;

        /// <summary>
        /// Every resource id reuses the tile number of the same name, for example RES_LITHROGEN 1
        /// and TIL_LITHROGEN 1. This is why TILE_RESOURCES can use TIL_ constants as values in
        /// place of RES_ ones.
        /// </summary>
        public const byte RES_LITHROGEN = 1;
        public const byte RES_CALCYGEN = 2;
        public const byte RES_POTANIUM = 3;
        public const byte RES_RANIUM = 4;
        public const byte RES_CHRONC = 5;
        public const byte RES_COBRON = 6;
        public const byte RES_IRD = 7;
        public const byte RES_NIPPER = 8;
        public const byte RES_SUBALT = 9;
        public const byte RES_GOMIUM = 10;
        public const byte RES_NITYGEN = 11;
        public const byte RES_SILITZ = 12;
        public const byte RES_SUSNIC = 13;
        public const byte RES_LETIN = 14;
        public const byte RES_OXORINE = 15;
        public const byte RES_PLASNON = 16;

        public const byte RES_LITHROGEN_CANISTER = 32;
        public const byte RES_CONDENSED_CALCYGEN = 33;
        public const byte RES_POTANIUM_LATTICE = 34;
        public const byte RES_POWDERED_RANIUM = 35;
        public const byte RES_CHRONC_BAR = 36;
        public const byte RES_REFINED_COBRON = 37;
        public const byte RES_IRD_BAR = 38;
        public const byte RES_NIPPER_BAR = 39;
        public const byte RES_SUBALT_BAR = 40;
        public const byte RES_GOMIUM_BAR = 41;
        public const byte RES_NITYGEN_CANISTER = 42;
        public const byte RES_SILITZ_PELLETS = 43;
        public const byte RES_REFINED_SUSNIC = 44;
        public const byte RES_LETIN_BAR = 45;
        public const byte RES_OXORINE_CANISTER = 46;

        public const byte RES_SILIRD = 64;
        public const byte RES_CALRON = 65;

        public const byte RES_ORGANICS = 96;
        public const byte RES_LIFE_FORMS = 97;

        public const byte RES_JUICE = 128;
        public const byte RES_FLUFF = 129;
        public const byte RES_HARD_METAL = 130;
        public const byte RES_ENRICHED_RANIUM = 131;
        public const byte RES_METAL = 132;
        public const byte RES_CRAYONS = 133;
        public const byte RES_METAL_PLATING = 134;
        public const byte RES_CONDUCTOR = 135;
        public const byte RES_SUNLIGHT_CUP = 136;
        public const byte RES_VALUABLES = 137;
        public const byte RES_FUEL = 138;
        public const byte RES_GLASS = 139;
        public const byte RES_POISON = 140;
        public const byte RES_SOFT_METAL = 141;
        public const byte RES_PLASNON_CANISTER = 142;
        public const byte RES_TRANSPARENT_PLATING = 143;
        public const byte RES_HARD_PLATING = 144;

        /// <summary>
        /// Add-on ids run from 1 to 5. ADDONS_MENU lists them in a different order, with mint
        /// before cyan, so a menu row index is not simply the id minus one.
        /// </summary>
        public const byte ADDON_GRABBER = 1;
        public const byte ADDON_WORM_HOLE = 2;
        public const byte ADDON_PINK_THRUSTERS = 3;
        public const byte ADDON_CYAN_THRUSTERS = 4;
        public const byte ADDON_MINT_THRUSTERS = 5;

        /// <summary>
        /// Sprite ids 0 to 23 come in groups of four per species, always in the order right, left,
        /// look right, look left.
        /// </summary>
        public const byte CATTO_RIGHT = 0;
        public const byte CATTO_LEFT = 1;
        public const byte CATTO_LOOK_RIGHT = 2;
        public const byte CATTO_LOOK_LEFT = 3;

        public const byte BEEBOOP_RIGHT = 4;
        public const byte BEEBOOP_LEFT = 5;
        public const byte BEEBOOP_LOOK_RIGHT = 6;
        public const byte BEEBOOP_LOOK_LEFT = 7;

        public const byte VECTRON_RIGHT = 8;
        public const byte VECTRON_LEFT = 9;
        public const byte VECTRON_LOOK_RIGHT = 10;
        public const byte VECTRON_LOOK_LEFT = 11;

        public const byte LINTORIAN_RIGHT = 12;
        public const byte LINTORIAN_LEFT = 13;
        public const byte LINTORIAN_LOOK_RIGHT = 14;
        public const byte LINTORIAN_LOOK_LEFT = 15;

        public const byte GROG_A_RIGHT = 16;
        public const byte GROG_A_LEFT = 17;
        public const byte GROG_A_LOOK_RIGHT = 18;
        public const byte GROG_A_LOOK_LEFT = 19;

        public const byte GROG_B_RIGHT = 20;
        public const byte GROG_B_LEFT = 21;
        public const byte GROG_B_LOOK_RIGHT = 22;
        public const byte GROG_B_LOOK_LEFT = 23;

        /// <summary>
        /// Two more sprites follow the species groups. Here left comes before right, the reverse of
        /// the groups above.
        /// </summary>
        public const byte STATIC_LEFT = 24;
        public const byte STATIC_RIGHT = 25;

        /// <summary>
        /// Fixed slot counts: 4 add-ons, 12 crew, 32 inventory, 16 collectibles and 4 damages.
        /// </summary>
        public const byte ADDONS_SIZE = 4;
        public const byte CREW_SIZE = 12;
        public const byte INVENTORY_SIZE = 32;
        public const byte COLLECTIBLES_SIZE = 16;
        public const byte DAMAGES_SIZE = 4;

        /// <summary>
        /// The three output values and eight requirement values all lie between 195 and 203.
        /// </summary>
        public const byte SUNLIGHT_ABSORBER_OUTPUT = 200;
        public const byte EXPLOSION_CHAMBER_OUTPUT = 203;
        public const byte DWELLING_OUTPUT = 195;
        public const byte EXTRACTOR_POWER_REQUIREMENT = 199;
        public const byte MINE_POWER_REQUIREMENT = 198;
        public const byte FACTORY_POWER_REQUIREMENT = 198;
        public const byte REFINERY_POWER_REQUIREMENT = 200;
        public const byte YARD_POWER_REQUIREMENT = 197;
        public const byte BIOSPHERE_POWER_REQUIREMENT = 198;
        public const byte HOTEL_POWER_REQUIREMENT = 198;
        public const byte LAB_POWER_REQUIREMENT = 202;

        /// <summary>
        /// The minimum and maximum clear area are both 8, so any value taken between them is 8.
        /// </summary>
        public const byte MIN_CLEAR_AREA = 8;
        public const byte MAX_CLEAR_AREA = 8;
        public const byte SUPPLY_TICKS_ON_BUILD = 8;
        public const byte DELTA_TICK_COUNT = 10;

        public const byte REFINERY_POLLUTION_RANGE = 2;

        /// <summary>
        /// Each HALF constant is its partner divided by 2: 30 / 2 = 15 and 200 / 2 = 100. A dust
        /// spawn range of 200 fits in a byte, but double that would not.
        /// </summary>
        public const byte BLACK_HOLE_PARTICLE_SPAWN_RANGE = 30;
        public const byte HALF_BLACK_HOLE_PARTICLE_SPAWN_RANGE = 15;
        public const byte DUST_PARTICLE_SPAWN_RANGE = 200;
        public const byte HALF_DUST_PARTICLE_SPAWN_RANGE = 100;

        /// <summary>
        /// Rock blaster settings. Rock health lies between 2 and 10, and the big-rock threshold of
        /// 5 falls inside that range. Big rocks have radius 6 and give 100 points; small rocks have
        /// radius 3 and give 10.
        /// </summary>
        public const byte ROCK_BLASTER_BULLETS = 16;
        public const byte ROCK_BLASTER_BULLET_TICKS = 20;
        public const byte ROCK_BLASTER_ROCKS = 64;
        public const byte ROCK_BLASTER_SPAWN_RATE = 200;
        public const byte ROCK_BLASTER_BIG_ROCK_RADIUS = 6;
        public const byte ROCK_BLASTER_SMALL_ROCK_RADIUS = 3;
        public const byte ROCK_BLASTER_MINIMUM_HEALTH = 2;
        public const byte ROCK_BLASTER_MAXIMUM_HEALTH = 10;
        public const byte ROCK_BLASTER_BIG_ROCK_THRESHOLD = 5;
        public const byte ROCK_BLASTER_BIG_ROCK_POINTS = 100;
        public const byte ROCK_BLASTER_SMALL_ROCK_POINTS = 10;
        public const byte ROCK_BLASTER_PLAY_AREA_WIDTH = 79;
        public const byte ROCK_BLASTER_PLAY_AREA_HEIGHT = 39;

        /// <summary>
        /// Each row holds an item id and two numbers. In every row of this and the other shop
        /// menus, the first number is at least the second, for example TIL_GOMIUM_BAR at 40 and 28.
        /// The elements are bytes, so a literal above 255 would not compile.
        /// </summary>
        public static readonly byte[,] SCRAP_MENU = {{TIL_CALCYGEN, 5, 4}, {TIL_POTANIUM_LATTICE, 20, 16}, {TIL_ENRICHED_RANIUM, 50, 39},
                                                    {TIL_CHRONC_BAR, 10, 8}, {TIL_COBRON, 8, 4}, {TIL_IRD_BAR, 8, 5},
                                                    {TIL_NIPPER_BAR, 10, 8}, {TIL_SUBALT_BAR, 20, 14}, {TIL_GOMIUM, 20, 18}, 
                                                    {TIL_GOMIUM_BAR, 40, 28}, {TIL_SILITZ, 5, 4}, {TIL_SUSNIC, 12, 3}, {TIL_LETIN_BAR, 8, 6}, 
                                                    {TIL_SILIRD, 20, 15}, {TIL_CALRON, 18, 15}, {TIL_VALUABLES, 50, 45}};

        /// <summary>
        /// Seven rows. The TIL_LIFE_FORMS row has 0 for both numbers.
        /// </summary>
        public static readonly byte[,] BAR_MENU = {{TIL_JUICE, 5, 3}, {TIL_POISON, 25, 15}, {TIL_FUEL, 100, 90},
                                                  {TIL_CRAYONS, 30, 25}, {TIL_LIFE_FORMS, 0, 0}, {TIL_FLUFF, 10, 9},
                                                  {TIL_VALUABLES, 50, 45}};

        /// <summary>
        /// Ten rows, the last being TIL_VALUABLES at 50 and 45, the same as in the scrap and bar
        /// menus.
        /// </summary>
        public static readonly byte[,] PARTS_MENU = {{TIL_METAL, 10, 9}, {TIL_HARD_METAL, 80, 40}, {TIL_SOFT_METAL, 80, 40},
                                                    {TIL_CONDUCTOR, 20, 15}, {TIL_GLASS, 20, 10}, {TIL_METAL_PLATING, 100, 50},
                                                    {TIL_TRANSPARENT_PLATING, 80, 50}, {TIL_HARD_PLATING, 70, 40}, {TIL_SUNLIGHT_CUP, 150, 100},
                                                    {TIL_VALUABLES, 50, 45}};

        /// <summary>
        /// Eight rows. TIL_PLASNON_CANISTER at 240 is close to the byte limit of 255, and
        /// TIL_VALUABLES appears here at 60 and 50 rather than 50 and 45.
        /// </summary>
        public static readonly byte[,] PIRATE_MENU = {{TIL_VALUABLES, 60, 50}, {TIL_CHRONC, 5, 4}, {TIL_SUBALT, 10, 8},
                                                     {TIL_REFINED_COBRON, 20, 15}, {TIL_RANIUM, 20, 10}, {TIL_POWDERED_RANIUM, 30, 18},
                                                     {TIL_POISON, 25, 16}, {TIL_PLASNON_CANISTER, 240, 180}};

        /// <summary>
        /// Each row holds a tile id, a max amount and a chance, addressed by the LOOT_ column
        /// indices. The chance column rises strictly from 50 to 100. The gaps between neighbouring
        /// rows are 50, 25, 10, 5, 2, 2, 1, 1, 2 and 2, which sum to 100.
        /// </summary>
        public static readonly byte[,] MATERIAL_LOOT_TABLE = {{TIL_METAL, 5, 50}, {TIL_IRD_BAR, 5, 75}, {TIL_METAL_PLATING, 5, 85},
                                                             {TIL_TRANSPARENT_PLATING, 3, 90}, {TIL_VALUABLES, 8, 92}, {TIL_ENRICHED_RANIUM, 4, 94},
                                                             {TIL_PLASNON_CANISTER, 2, 95}, {TIL_CRAYONS, 3, 96}, {TIL_POISON, 20, 98}, {TIL_JUICE, 20, 100}};

        /// <summary>
        /// The screen is 120 wide and between 50 and 60 high. From here on the constants are short
        /// rather than byte.
        /// </summary>
        public const short SCREEN_WIDTH = 120;
        public const short SCREEN_HEIGHT_MAX = 60;
        public const short SCREEN_HEIGHT_MIN = 50;
        public const short BACK_OFFSET = 4;
        public const short HIGHLIGHT = 4;

        /// <summary>
        /// Timing values are short, so each must stay at or below 32767. Values that need more,
        /// such as the menu star suppression and autosave ticks, are int.
        /// </summary>
        public const short FLASH_TICK = 200;
        public const short LINUX_WINDOW_UPDATE_TICK = 1000;
        public const short INTRO_FRAME_SPEED = 100;
        public const short INTRO_LENGTH = 520;
        public const short MENU_STAR_SPEED = 30;
        public const int MENU_STAR_SURPRESSION = 200;
        public const short COSMOS_MOVEMENT_TICK = 60;
        public const short SYSTEM_MOVEMENT_TICK = 30;
        public const short SYSTEM_PROCESS_TICK = 1000;
        public const short BRIDGE_MOVEMENT_TICK = 500;
        public const short MINE_TICK = 100;
        public const short COSMOS_TICK = 50;
        public const short MESSAGE_TICKS = 40;
        public const short MESSAGE_TICK = 100;
        /// <summary>
        /// Separate save cooldowns for Windows and Linux: 15 and 40.
        /// </summary>
        public const short WINDOWS_SAVING_COOLDOWN_TICK = 15;
        public const short LINUX_SAVING_COOLDOWN_TICK = 40;
        public const short GENERATION_TICK = 100;
        /// <summary>
        /// Damaged mine ticks are 40, twice the default of 20.
        /// </summary>
        public const short DEFAULT_MINE_TICKS = 20;
        public const short DAMAGED_MINE_TICKS = 40;
        public const short DEFAULT_COSMOS_TICKS = 20;
        public const short PARTICLE_TICK = 10;
        public const short CLOUD_TICK = 500;
        public const short ENGINE_PARTICLE_TICKS = 50;
        public const short EXPLOSION_PARTICLE_TICKS = 20;
        public const short DUST_PARTICLE_TICKS = 500;
        public const short DUST_PARTICLE_INFREQUENCY = 20;
        public const short ROCK_BLASTER_TICK = 20;

        public const int STAR_INFREQUENCY = 50;

        /// <summary>
        /// At most 64 particles and 512 clouds. Each cloud has 32 blobs and size 128.
        /// </summary>
        public const short MAX_PARTICLES = 64;
        public const short MAX_CLOUDS = 512;

        public const short CLOUD_BLOBS = 32;
        public const short CLOUD_SIZE = 128;
        /// <summary>
        /// The cloud tweaks are equal and opposite, -3 and 3. They are short because a byte cannot
        /// hold a negative value.
        /// </summary>
        public const short LEFT_CLOUD_TWEAK = -3;
        public const short RIGHT_CLOUD_TWEAK = 3;

        public const short EXPLOSION_PARTICLES = 8;
        public const short LOW_ENGINE_PARTICLE = 4;

        /// <summary>
        /// Radii for the galaxy, each system kind and each body. HALF_BINARY_SUN_RADIUS is 9 / 2
        /// rounded down to 4, the same result integer division gives.
        /// </summary>
        public const short GALAXY_RADIUS = 120;
        public const short RED_SUN_RADIUS = 21;
        public const short YELLOW_SUN_RADIUS = 11;
        public const short BLUE_SUN_RADIUS = 19;
        public const short WHITE_SUN_RADIUS = 11;
        public const short BROWN_SUN_RADIUS = 7;
        public const short BINARY_SUN_RADIUS = 9;
        public const short HALF_BINARY_SUN_RADIUS = 4;
        public const short NEUTRON_STAR_RADIUS = 3;
        public const short NEBULA_RADIUS = 150;
        public const short BLACK_HOLE_RADIUS = 20;
        public const short WORM_HOLE_RADIUS = 20;
        public const short MOON_RADIUS = 7;
        public const short PLANET_RADIUS = 9;
        public const short GAS_GIANT_RADIUS = 11;
        public const short GAS_GIANT_BODY_RADIUS = 128;
        public const short GAS_GIANT_RING_RADIUS = 19;
        public const short GAS_GIANT_SPIN_TICK = 200;
        /// <summary>
        /// The moon and planet orbit distances equal their radii, 7 and 9. The gas giant orbits at
        /// 9, below its radius of 11, and the small bodies all orbit at 2.
        /// </summary>
        public const short IN_RANGE_DISTANCE = 9;
        public const short MOON_ORBIT_DISTANCE = 7;
        public const short PLANET_ORBIT_DISTANCE = 9;
        public const short GAS_GIANT_ORBIT_DISTANCE = 9;
        public const short ROCKS_ORBIT_DISTANCE = 2;
        public const short STATION_ORBIT_DISTANCE = 2;
        public const short MATERIAL_ORBIT_DISTANCE = 2;
        public const short SHIP_ORBIT_DISTANCE = 2;
        /// <summary>
        /// Frequencies: hives 700, bugs 100 and damage 5000, plus a ship attention span of 200.
        /// </summary>
        public const short HIVE_FREQUENCY = 700;
        public const short BUG_FREQUENCY = 100;
        public const short DAMAGE_FREQUENCY = 5000;
        public const short SHIP_ATTENTION_SPAN = 200;
        /// <summary>
        /// A full turn is 360 units. Multiplying 360 by DEGREES_TO_RADIANS below gives 2π, about
        /// 6.2832.
        /// </summary>
        public const short ROTATION = 360;

        public const short SYSTEM_COUNT = 128;
        public const short SYSTEM_DISTANCE_SPREAD = 3;
        public const short SYSTEM_VARIABILITY_SPREAD = 3;
        public const short SYSTEM_SPREAD_GENERATIONS = 4;
        public const short SYSTEM_ENTRY_DISTANCE = 32;

        /// <summary>
        /// Rising cut-offs ending at 100, one per entity kind. The widths between them are 20, 20,
        /// 20, 20, 10, 6 and 4, which sum to 100; the last band, from 96 to 100, is the narrowest.
        /// </summary>
        public const short RANDOM_ENTITY_ROCKS = 20;
        public const short RANDOM_ENTITY_MATERIAL = 40;
        public const short RANDOM_ENTITY_MOON = 60;
        public const short RANDOM_ENTITY_PLANET = 80;
        public const short RANDOM_ENTITY_GAS_GIANT = 90;
        public const short RANDOM_ENTITY_SHIP = 96;
        public const short RANDOM_ENTITY_STATION = 100;

        /// <summary>
        /// Mineral count, abundance and iterations per body kind. Planets have the most minerals at
        /// 12, and gas giants the most iterations at 60.
        /// </summary>
        public const short ROCKS_MINERAL_COUNT = 2;
        public const short ROCKS_MINERAL_ABUNDANCE = 8;
        public const short ROCKS_MINERAL_ITERATIONS = 25;

        public const short MOON_MINERAL_COUNT = 4;
        public const short MOON_MINERAL_ABUNDANCE = 5;
        public const short MOON_MINERAL_ITERATIONS = 20;

        public const short PLANET_MINERAL_COUNT = 12;
        public const short PLANET_MINERAL_ABUNDANCE = 5;
        public const short PLANET_MINERAL_ITERATIONS = 30;

        public const short GAS_GIANT_MINERAL_COUNT = 7;
        public const short GAS_GIANT_MINERAL_ABUNDANCE = 8;
        public const short GAS_GIANT_MINERAL_ITERATIONS = 60;
        public const short BIG_BLOB_ITERATIONS = 8;

        /// <summary>
        /// City settings: 20 cities, 100 iterations and a dwelling frequency of 8.
        /// </summary>
        public const short PLANET_CITY_COUNT = 20;
        public const short PLANET_CITY_ITERATIONS = 100;
        public const short PLANET_CITY_DWELLING_FREQUENCY = 8;

        /// <summary>
        /// For both rocks and gas giants, the thresholds sit inside the selector range in the order
        /// 20 &lt; 60 &lt; 160.
        /// </summary>
        public const short ROCKS_TILE_SELECTOR_MAX = 160;
        public const short ROCKS_MINERAL_THRESHOLD = 60;
        public const short ROCKS_ICE_THRESHOLD = 20;

        public const short GAS_GIANT_TILE_SELECTOR_MAX = 160;
        public const short GAS_GIANT_MINERAL_THRESHOLD = 60;
        public const short GAS_GIANT_ICE_THRESHOLD = 20;
        public const short ICE_CAP_DIVISOR = 20;

        /// <summary>
        /// Entity count ranges per system kind. In each pair MIN is at most MAX. Worm holes allow
        /// at most 2, and suns between 4 and 12.
        /// </summary>
        public const short MIN_BLACK_HOLE_ENTITIES = 0;
        public const short MAX_BLACK_HOLE_ENTITIES = 8;
        public const short MIN_NEUTRON_ENTITIES = 0;
        public const short MAX_NEUTRON_ENTITIES = 8;
        public const short MIN_NEBULA_ENTITIES = 0;
        public const short MAX_NEBULA_ENTITIES = 8;
        public const short MIN_WORM_HOLE_ENTITIES = 0;
        public const short MAX_WORM_HOLE_ENTITIES = 2;
        public const short MIN_BINARY_ENTITIES = 2;
        public const short MAX_BINARY_ENTITIES = 12;
        public const short MIN_SUN_ENTITIES = 4;
        public const short MAX_SUN_ENTITIES = 12;
        public const short MIN_BROWN_SUN_ENTITIES = 2;
        public const short MAX_BROWN_SUN_ENTITIES = 8;
        
        /// <summary>
        /// Distance ranges. In each pair the minimum is below the maximum, and stations reach
        /// furthest, from 80 to 220.
        /// </summary>
        public const short MIN_ENTITY_DISTANCE = 40;
        public const short MAX_ENTITY_DISTANCE = 200;

        public const short MIN_ROCKS_DISTANCE = 40;
        public const short MAX_ROCKS_DISTANCE = 120;

        public const short MIN_MOON_DISTANCE = 30;
        public const short MAX_MOON_DISTANCE = 160;

        public const short MIN_PLANET_DISTANCE = 40;
        public const short MAX_PLANET_DISTANCE = 180;

        public const short MIN_STATION_DISTANCE = 80;
        public const short MAX_STATION_DISTANCE = 220;

        /// <summary>
        /// Map sizes are short because the planet width of 256 is one past a byte's maximum of 255.
        /// Each HALF and QUARTER value is the full size divided by 2 and by 4; for the planet width
        /// that gives 256, 128 and 64.
        /// </summary>
        public const short MAP_ROCKS_WIDTH = 64;
        public const short MAP_ROCKS_HEIGHT = 64;
        public const short HALF_MAP_ROCKS_WIDTH = 32;
        public const short HALF_MAP_ROCKS_HEIGHT = 32;
        public const short QUARTER_MAP_ROCKS_WIDTH = 16;
        public const short QUARTER_MAP_ROCKS_HEIGHT = 16;

        public const short MAP_MOON_WIDTH = 128;
        public const short MAP_MOON_HEIGHT = 64;
        public const short HALF_MAP_MOON_WIDTH = 64;
        public const short HALF_MAP_MOON_HEIGHT = 32;
        public const short QUARTER_MAP_MOON_WIDTH = 32;
        public const short QUARTER_MAP_MOON_HEIGHT = 16;

        public const short MAP_PLANET_WIDTH = 256;
        public const short MAP_PLANET_HEIGHT = 128;
        public const short HALF_MAP_PLANET_WIDTH = 128;
        public const short HALF_MAP_PLANET_HEIGHT = 64;
        public const short QUARTER_MAP_PLANET_WIDTH = 64;
        public const short QUARTER_MAP_PLANET_HEIGHT = 32;

        public const short MAP_GAS_GIANT_WIDTH = 128;
        public const short MAP_GAS_GIANT_HEIGHT = 128;
        public const short HALF_MAP_GAS_GIANT_WIDTH = 64;
        public const short HALF_MAP_GAS_GIANT_HEIGHT = 64;
        public const short QUARTER_MAP_GAS_GIANT_WIDTH = 32;
        public const short QUARTER_MAP_GAS_GIANT_HEIGHT = 32;
        
        /// <summary>
        /// The station map is 32 by 16, with halves 16 and 8 and no quarter values.
        /// </summary>
        public const short MAP_STATION_WIDTH = 32;
        public const short MAP_STATION_HEIGHT = 16;
        public const short HALF_MAP_STATION_WIDTH = 16;
        public const short HALF_MAP_STATION_HEIGHT = 8;

        /// <summary>
        /// Rating changes are signed. Destruction takes off 150, death 25 and pollution 2, while
        /// the others add between 1 and 5.
        /// </summary>
        public const short RATING_FLORA = 1;
        public const short RATING_DESTROY = -150;
        public const short RATING_LAB_USE = 5;
        public const short RATING_POLLUTION = -2;
        public const short RATING_CLEANING = 2;
        public const short RATING_DEATH = -25;
        public const short RATING_ACTIVITY = 1;
        public const short RATING_GUESTS = 1;
        public const short RATING_GARDEN = 1;
        public const short RATING_GATHER = 1;
        public const short RATING_LAB_PROVIDE = 1;

        public const short PRIME_DIRECTIVE_FINE = 1000;

        /// <summary>
        /// The prices are short rather than byte because they reach 20000. A short stops at 32767,
        /// so a price above that would not compile here.
        /// </summary>
        public static readonly short[,] ADDONS_MENU = {{ADDON_GRABBER, 5000}, {ADDON_WORM_HOLE, 20000}, {ADDON_PINK_THRUSTERS, 2000},
                                                            {ADDON_MINT_THRUSTERS, 2000}, {ADDON_CYAN_THRUSTERS, 2000}};

        /// <summary>
        /// Screen position values, 400 and 40, stored as int.
        /// </summary>
        public const int SCREEN_X = 400;
        public const int SCREEN_Y = 40;

        /// <summary>
        /// The autosave default is 600000 and the minimum 10000. Both exceed 32767, so they are
        /// int, and the default is 60 times the minimum.
        /// </summary>
        public const int DEFAULT_AUTOSAVE_TICK = 600000;
        public const int MINIMUM_AUTOSAVE_TICK = 10000;

        public const int BLACK_HOLE_ATTRACTION_RANGE = 100;
        public const int CENTRE_ATTRACTION_RANGE = 200;

        /// <summary>
        /// Attraction strengths are very small float factors. The black hole's 0.00001 is 100 times
        /// the sun's 0.0000001.
        /// </summary>
        public const float BLACK_HOLE_ATTRACTION = 0.00001f;
        public const float BLACK_HOLE_PARTICLE_VELOCITY = 1.5f;
        public const float SUN_ATTRACTION = 0.0000001f;

        public const float DUST_PARTICLE_VELOCITY = 0.2f;

        /// <summary>
        /// This is π / 180. For example, 90 × 0.017453292519943295 ≈ 1.5708, a quarter turn in
        /// radians.
        /// </summary>
        public const double DEGREES_TO_RADIANS = 0.017453292519943295;
        public const double ROTATION_TO_DISTANCE = 0.5;

        /// <summary>
        /// Stored as a char, so it must be a single UTF-16 code unit, which '₧' is.
        /// </summary>
        public const char TRANSPARENT_CHARACTER = '₧';

        /// <summary>
        /// The extensions include their leading dot, and the names below have none, so an extension
        /// has to be appended to a name.
        /// </summary>
        public const string FILE_EXTENSION_CONFIG = ".cfg";
        public const string FILE_EXTENSION_COSMOS = ".cms";
        public const string FILE_EXTENSION_SCENE = ".sce";
        public const string FILE_EXTENSION_IMAGE = ".img";
        public const string FILE_EXTENSION_MUSIC = ".mp3";

        /// <summary>
        /// RESOURCE_PATH ends with a slash and the music names do not start with one, so plain
        /// concatenation gives res/music/intro.
        /// </summary>
        public const string RESOURCE_PATH = "res/";
        public const string MUSIC_INTRO_NAME = "music/intro";
        public const string MUSIC_GAME_NAME = "music/game";
        public const string CONFIG_FILE_NAME = "startron";

        /// <summary>
        /// Key names for config settings. Each is a distinct string.
        /// </summary>
        public const string MUSIC_DELIMITER = "music";
        public const string SQUISHED_DELIMITER = "squished";
        public const string COSMOS_NAME_DELIMITER = "cosmos";
        public const string BUILD_UNLIMITED_DELIMITER = "unlimited";
        public const string REFRESH_LINUX_TERMINAL_ON_DRAW_DELIMITER = "refreshLinuxWindowOnDraw";
        public const string AUTOSAVE_DELIMITER = "autosave";
        public const string VERSION_DELIMITER = "version";
        public const string LANGUAGE_DELIMITER = "language";
        
        /// <summary>
        /// Save-file keys. Several are prefixes of others: entity of entityInventory and entityMap,
        /// system of systemX and systemY, and the config key cosmos of cosmosX, cosmosY and
        /// cosmosClock. Matching a line by its start alone could therefore confuse them.
        /// </summary>
        public const string SYSTEM_DELIMITER = "system";
        public const string ENTITY_DELIMITER = "entity";
        public const string ENTITY_INVENTORY_DELIMITER = "entityInventory";
        public const string ENTITY_MAP_DELIMITER = "entityMap";
        public const string LOCATION_DELIMITER = "location";
        public const string PERSPECTIVE_DELIMITER = "perspective";
        public const string FLIP_SIDE_DELIMITER = "flipSide";
        public const string INVENTORY_DELIMITER = "inventory";
        public const string CREW_DELIMITER = "crew";
        public const string ADDONS_DELIMITER = "addons";
        public const string DAMAGES_DELIMITER = "damages";
        public const string COLLECTIBLES_DELIMITER = "collectibles";
        public const string COSMOS_X_DELIMITER = "cosmosX";
        public const string COSMOS_Y_DELIMITER = "cosmosY";
        public const string SYSTEM_X_DELIMITER = "systemX";
        public const string SYSTEM_Y_DELIMITER = "systemY";
        public const string BODY_X_DELIMITER = "bodyX";
        public const string BODY_Y_DELIMITER = "bodyY";
        public const string IN_SYSTEM_DELIMITER = "inSystem";
        public const string IN_ENTITY_DELIMITER = "inEntity";
        public const string CHITS_DELIMITER = "chits";
        public const string ROCK_BLASTER_HIGH_SCORE_DELIMITER = "rockBlasterHighScore";
        public const string COSMOS_CLOCK_DELIMITER = "cosmosClock";
        public const string STORY_POINT_DELIMITER = "storyPoint";
        public const string ENGINE_COLOUR_DELIMITER = "engineColour";
        public const string CAPTAINS_LOG_DELIMITER = "captainsLog";
        public const string TRANSMISSION_DELIMITER = "transmission";

        /// <summary>
        /// Two language codes. Their order gives each an index, 0 and 1.
        /// </summary>
        public static readonly string[] LANGUAGES = { "en-gb", "en-us"};

        /// <summary>
        /// Name syllables: 20 prefixes here and 14 suffixes below, so one of each gives 20 × 14 =
        /// 280 prefix and suffix pairs.
        /// </summary>
        public static readonly string[] PREFIXES = {"Era", "Tre", "Ga", "Poli", "Una", "Weava", "Bajo", "Ya", "Iko", "Lau", "Ne", "Fu", "Ca", "To", "Curi", "Do",
                                                     "The", "Ma", "Ri", "O"};

        public static readonly string[] SUFFIXES = {"ton", "ta", "hox", "det", "hu", "ler", "brep", "ya", "wen", "qui", "ga", "hat", "mu", "sche"};

        /// <summary>
        /// Seventeen vessel titles. Most end with a space, but the four letter titles end with a
        /// hyphen, so appending a name gives X-Kramon rather than X- Kramon.
        /// </summary>
        public static readonly string[] VESSEL_TITLES = {"U.S.S. ", "S.S. ", "Flying ", "Transport ", "Warbird ", "Warship ",
                                                        "Rocket ", "Starship ", "X-", "Z-", "V-", "Y-", "Millenium ", "Century ",
                                                        "Stellar ", "Skyboat ", "Spaceboat "};

        /// <summary>
        /// Ten vessel prefixes and ten vessel suffixes, giving 100 pairs.
        /// </summary>
        public static readonly string[] VESSEL_PREFIXES = {"Tang", "Kra", "Nim", "Bul", "Tec", "Awe", "Cru", "Pli", "Wing", "Fal"};

        public static readonly string[] VESSEL_SUFFIXES = {"ra", "mon", "tron", "star", "gazer", "mil", "gur", "yat", "wing", "con"};

        /// <summary>
        /// Eleven planet prefixes and eleven planet suffixes, giving 121 pairs.
        /// </summary>
        public static readonly string[] PLANET_PREFIXES = {"Fum", "Ra", "Ulo", "Ste", "We", "Ve", "Ear", "Boe", "De", "Xo", "Den"};

        public static readonly string[] PLANET_SUFFIXES = {"ta", "th", "torp", "gre", "cur", "xe", "wen", "sel", "nir", "y", "ros"};

        /// <summary>
        /// Its initializer creates it empty and the static constructor fills it. readonly fixes
        /// only the reference, so other code can still add or remove entries.
        /// </summary>
        public static readonly Dictionary<short, char> SYSTEM_CHARACTERS = new Dictionary<short, char>();

        public static readonly Dictionary<short, char> ENTITY_CHARACTERS = new Dictionary<short, char>();

        /// <summary>
        /// Keyed by structure tile id. An id with no key, such as TIL_ROCK, makes the indexer throw
        /// KeyNotFoundException, while TryGetValue returns false instead.
        /// </summary>
        public static readonly Dictionary<short, char> STRUCTURE_CHARACTERS = new Dictionary<short, char>();

        /// <summary>
        /// Maps a tile id to the id of the item it yields. It is not the inverse of RESOURCE_TILES:
        /// TIL_WALL gives TIL_HARD_METAL, 130, but RESOURCE_TILES maps 130 back to TIL_HARD_METAL,
        /// not to the wall.
        /// </summary>
        public static readonly Dictionary<byte, byte> TILE_RESOURCES = new Dictionary<byte, byte>();

        /// <summary>
        /// Maps a resource id to a tile id. For raw, refined and goods ids the mapping is the
        /// identity, for example 3 to 3 for potanium, and NOTHING gives TIL_SOIL.
        /// </summary>
        public static readonly Dictionary<byte, byte> RESOURCE_TILES = new Dictionary<byte, byte>();

        public static readonly Dictionary<byte, short[,]> BUILDING_IMAGES = new Dictionary<byte, short[,]>();

        /// <summary>
        /// Twenty-two buildable tiles, each with a cost array of rows holding an item id and a
        /// number, from one row for road to seven for the hotel. The order is not id order, since
        /// UP, DOWN, LEFT, RIGHT does not follow their ids 112 to 115. All six arrow entries share
        /// the same three one-unit costs. TIL_UP_DOWN_DOWN, TIL_LEFT_RIGHT_RIGHT and
        /// TIL_OCCUPIED_DWELLING have glyphs but no entry here.
        /// </summary>
        public static readonly BuildTemplate[] BUILD_MENU = {new BuildTemplate(TIL_ROAD, new byte[,] {{TIL_SOFT_METAL, 2}}),
                                                            new BuildTemplate(TIL_CONDUIT, new byte[,] {{TIL_CONDUCTOR, 1}}),
                                                            new BuildTemplate(TIL_WALL, new byte[,] {{TIL_HARD_METAL, 2}}),
                                                            new BuildTemplate(TIL_GARDEN, new byte[,] {{TIL_SUSNIC, 5}, {TIL_LITHROGEN_CANISTER, 2},
                                                                                                       {TIL_COBRON, 50}, {TIL_METAL, 4}}),
                                                            new BuildTemplate(TIL_DWELLING, new byte[,] {{TIL_GLASS, 4}, {TIL_METAL_PLATING, 10},
                                                                                                         {TIL_FLUFF, 1}, {TIL_CRAYONS, 2}, {TIL_JUICE, 1}}),
                                                            new BuildTemplate(TIL_SUNLIGHT_ABSORBER, new byte[,] {{TIL_SUNLIGHT_CUP, 4}, {TIL_CONDUCTOR, 2},
                                                                                                                 {TIL_SOFT_METAL, 1}}),
                                                            new BuildTemplate(TIL_EXPLOSION_CHAMBER, new byte[,] {{TIL_ENRICHED_RANIUM, 10}, {TIL_HARD_METAL, 4},
                                                                                                                 {TIL_LETIN_BAR, 10}, {TIL_POISON, 1}, {TIL_CONDUCTOR, 2}}),
                                                            new BuildTemplate(TIL_MINE, new byte[,] {{TIL_METAL_PLATING, 5}, {TIL_METAL, 15}}),
                                                            new BuildTemplate(TIL_EXTRACTOR, new byte[,] {{TIL_FLUFF, 2}, {TIL_METAL_PLATING, 5}, {TIL_SUSNIC, 10}}),
                                                            new BuildTemplate(TIL_REFINERY, new byte[,] {{TIL_HARD_METAL, 4}, {TIL_SOFT_METAL, 2}, {TIL_CONDUCTOR, 8}}),
                                                            new BuildTemplate(TIL_FACTORY, new byte[,] {{TIL_CONDUCTOR, 6}, {TIL_HARD_METAL, 2},
                                                                                                      {TIL_SOFT_METAL, 2}, {TIL_VALUABLES, 4}}),
                                                            new BuildTemplate(TIL_YARD, new byte[,] {{TIL_SOFT_METAL, 2}, {TIL_HARD_METAL, 1},
                                                                                                    {TIL_CONDUCTOR, 8}, {TIL_VALUABLES, 4}}),
                                                            new BuildTemplate(TIL_UP, new byte[,] {{TIL_SOFT_METAL, 1}, {TIL_METAL_PLATING, 1}, {TIL_CONDUCTOR, 1}}),
                                                            new BuildTemplate(TIL_DOWN, new byte[,] {{TIL_SOFT_METAL, 1}, {TIL_METAL_PLATING, 1}, {TIL_CONDUCTOR, 1}}),
                                                            new BuildTemplate(TIL_LEFT, new byte[,] {{TIL_SOFT_METAL, 1}, {TIL_METAL_PLATING, 1}, {TIL_CONDUCTOR, 1}}),
                                                            new BuildTemplate(TIL_RIGHT, new byte[,] {{TIL_SOFT_METAL, 1}, {TIL_METAL_PLATING, 1}, {TIL_CONDUCTOR, 1}}),
                                                            new BuildTemplate(TIL_UP_DOWN_UP, new byte[,] {{TIL_SOFT_METAL, 1}, {TIL_METAL_PLATING, 1}, {TIL_CONDUCTOR, 1}}),
                                                            new BuildTemplate(TIL_LEFT_RIGHT_LEFT, new byte[,] {{TIL_SOFT_METAL, 1}, {TIL_METAL_PLATING, 1}, {TIL_CONDUCTOR, 1}}),
                                                            new BuildTemplate(TIL_CONTROLLER, new byte[,] {{TIL_VALUABLES, 5}, {TIL_METAL_PLATING, 1}, {TIL_CONDUCTOR, 3}}),
                                                            new BuildTemplate(TIL_BIOSPHERE, new byte[,] {{TIL_TRANSPARENT_PLATING, 15}, {TIL_METAL, 5}, {TIL_JUICE, 3}}),
                                                            new BuildTemplate(TIL_HOTEL, new byte[,] {{TIL_VALUABLES, 5}, {TIL_METAL_PLATING, 20}, {TIL_CONDUCTOR, 5}, {TIL_FLUFF, 15}, {TIL_CRAYONS, 15}, {TIL_JUICE, 15}, {TIL_GLASS, 10}}),
                                                            new BuildTemplate(TIL_LAB, new byte[,] {{TIL_VALUABLES, 10}, {TIL_METAL_PLATING, 5}, {TIL_CONDUCTOR, 15}, {TIL_CRAYONS, 2}, {TIL_GLASS, 4}, {TIL_FUEL, 5}})};

        /// <summary>
        /// One template for each damage id, 1 to 4 in order, each with two cost rows. The first
        /// argument here is a damage id rather than a tile id, so BuildTemplate carries both kinds.
        /// </summary>
        public static readonly BuildTemplate[] REPAIR_MENU = {new BuildTemplate(DAMAGE_COSMOS_DRIVE, new byte[,] {{TIL_SUBALT_BAR, 10}, {TIL_METAL, 10}}),
                                                             new BuildTemplate(DAMAGE_SYSTEM_DRIVE, new byte[,] {{TIL_FUEL, 10}, {TIL_METAL, 10}}),
                                                             new BuildTemplate(DAMAGE_COMMUNICATIONS, new byte[,] {{TIL_SUNLIGHT_CUP, 2}, {TIL_METAL, 5}}),
                                                             new BuildTemplate(DAMAGE_TELEPOPPER, new byte[,] {{TIL_SUNLIGHT_CUP, 1}, {TIL_CONDUCTOR, 5}})};

        /// <summary>
        /// Twenty-two slides. The first argument is a style number from 0 to 3, then come three
        /// text strings and three image slots, null where unused, and the final numbers add up to
        /// 500. The Image fields are read once, when Constant's static fields are initialised.
        /// </summary>
        public static readonly IntroSlide[] INTRO_SLIDES = {new IntroSlide(NOTHING, "IN A.D. 2101", "", "", null, null, null, 40),
                                        new IntroSlide(NOTHING, "IN A.D. 2101", "", "", Image.introShip, null, null, 20),
                                        new IntroSlide(NOTHING, "", "", "", Image.introShip, null, null, 10),
                                        new IntroSlide(NOTHING, "WAR WAS BEGINNING", "", "", Image.introShip, null, null, 10),
                                        new IntroSlide(NOTHING + 2, "WAR WAS BEGINNING", "", "", Image.introShipExplode1, Image.introShipExplode2, Image.introShipExplode3, 20),
                                        new IntroSlide(NOTHING, "WAR WAS BEGINNING", "", "", null, null, null, 5),
                                        new IntroSlide(NOTHING + 1, "", "", "", Image.introCockpit1, Image.introCockpit2, null, 15),
                                        new IntroSlide(NOTHING + 1, "CAPTAIN: WHAT HAPPEN ?", "", "", Image.introCockpit1, Image.introCockpit2, null, 20),
                                        new IntroSlide(NOTHING + 1, "MECHANIC: SOMEBODY SET UP US","THE BOMB.", "", Image.introCockpit1, Image.introCockpit2, null, 20),
                                        new IntroSlide(NOTHING, "OPERATOR: WE GET SIGNAL.", "", "", Image.introOperator, null, null, 20),
                                        new IntroSlide(NOTHING, "OPERATOR: WE GET SIGNAL.","", "CAPTAIN: WHAT !", Image.introOperator, null, null, 10),
                                        new IntroSlide(NOTHING + 1, "", "", "", Image.introCockpit1, Image.introCockpit2, null, 5),
                                        new IntroSlide(NOTHING + 1, "OPERATOR: MAIN SCREEN TURN ON.", "", "", Image.introCockpit1, Image.introCockpit2, null, 15),
                                        new IntroSlide(NOTHING + 1, "CAPTAIN: IT'S YOU !!", "", "", Image.introCockpit3, Image.introCockpit4, null, 40),
                                        new IntroSlide(NOTHING, "CATTO: HOW ARE YOU GENTLEMEN !!", "", "", Image.introCatto, null, null, 20),
                                        new IntroSlide(NOTHING, "CATTO: I CAN HAS ALL YOUR BASES.", "", "", Image.introCatto, null, null, 30),
                                        new IntroSlide(NOTHING, "CATTO: YOU ARE ON THE WAY TO","DESTRUCTION.", "", Image.introCatto, null, null, 30),
                                        new IntroSlide(NOTHING + 3, "CAPTAIN: WHAT YOU SAY !!",  "", "", null, Image.introCaptain1, null, 40),
                                        new IntroSlide(NOTHING + 3, "CATTO: YOU HAVE NO CHANCE TO", "SURVIVE MAKE YOUR TIME.", "", Image.introCatto, Image.introCaptain1, null, 60),
                                        new IntroSlide(NOTHING + 1, "CATTO: HA HA HA HA ....", "", "", Image.introCockpit3, Image.introCockpit4, null, 40),
                                        new IntroSlide(NOTHING, "", "", "", Image.introCaptain2, null, null, 20),
                                        new IntroSlide(NOTHING, "", "", "", Image.introCaptain3, null, null, 10)};

          /// <summary>
          /// Because this static constructor is explicit, the runtime runs it after all the field
          /// initializers above and before the first access to any static member. const members are
          /// compiled in as values and do not trigger it. If an Add here throws, for instance on a
          /// repeated key, the type fails to initialise and every later static access throws
          /// TypeInitializationException.
          /// </summary>
          static Constant()
        {
            // Five sun kinds share '☼', and only the binary, neutron, nebula, black hole and worm
            // hole kinds have glyphs of their own. The byte ids widen to the short key type
            // without a cast.
            SYSTEM_CHARACTERS.Add(SYS_RED_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_YELLOW_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_BLUE_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_WHITE_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_BROWN_SUN, '☼');
            SYSTEM_CHARACTERS.Add(SYS_BINARY, '∞');
            SYSTEM_CHARACTERS.Add(SYS_NEUTRON, 'Φ');
            SYSTEM_CHARACTERS.Add(SYS_NEBULA, '§');
            SYSTEM_CHARACTERS.Add(SYS_BLACK_HOLE, '•');
            SYSTEM_CHARACTERS.Add(SYS_WORM_HOLE, 'Θ');

            // One glyph per entity kind from 1 to 7. '•' and 'Φ' also appear in SYSTEM_CHARACTERS,
            // but that is a separate dictionary, so the repeats do not clash.
            ENTITY_CHARACTERS.Add(ENT_ROCKS, ';');
            ENTITY_CHARACTERS.Add(ENT_MOON, '•');
            ENTITY_CHARACTERS.Add(ENT_PLANET, '○');
            ENTITY_CHARACTERS.Add(ENT_GAS_GIANT, 'Φ');
            ENTITY_CHARACTERS.Add(ENT_MATERIAL, '■');
            ENTITY_CHARACTERS.Add(ENT_SHIP, '¥');
            ENTITY_CHARACTERS.Add(ENT_STATION, '╬');

            // All four road ids get '╬', so the glyph alone does not tell them apart. The same
            // character marks a station in ENTITY_CHARACTERS.
            STRUCTURE_CHARACTERS.Add(TIL_ROAD, '╬');
            STRUCTURE_CHARACTERS.Add(TIL_CONNECTED_ROAD_1, '╬');
            STRUCTURE_CHARACTERS.Add(TIL_CONNECTED_ROAD_2, '╬');
            STRUCTURE_CHARACTERS.Add(TIL_CONNECTED_ROAD_3, '╬');
            // All eight conduit ids share '┼'.
            STRUCTURE_CHARACTERS.Add(TIL_CONDUIT, '┼');
            STRUCTURE_CHARACTERS.Add(TIL_ILLUMINATED_CONDUIT_1, '┼');
            STRUCTURE_CHARACTERS.Add(TIL_ILLUMINATED_CONDUIT_2, '┼');
            STRUCTURE_CHARACTERS.Add(TIL_ILLUMINATED_CONDUIT_3, '┼');
            STRUCTURE_CHARACTERS.Add(TIL_ILLUMINATED_CONDUIT_4, '┼');
            STRUCTURE_CHARACTERS.Add(TIL_ILLUMINATED_CONDUIT_5, '┼');
            STRUCTURE_CHARACTERS.Add(TIL_ILLUMINATED_CONDUIT_6, '┼');
            STRUCTURE_CHARACTERS.Add(TIL_ILLUMINATED_CONDUIT_7, '┼');

            // Building glyphs. Values may repeat but keys may not: TIL_FACTORY and TIL_BIOSPHERE
            // both use '∩', and each pair of two-way arrows shares one glyph.
            STRUCTURE_CHARACTERS.Add(TIL_WALL, '▓');
            STRUCTURE_CHARACTERS.Add(TIL_GARDEN, '#');
            STRUCTURE_CHARACTERS.Add(TIL_DWELLING, '⌂');
            STRUCTURE_CHARACTERS.Add(TIL_OCCUPIED_DWELLING, '⌂');
            STRUCTURE_CHARACTERS.Add(TIL_SUNLIGHT_ABSORBER, '≡');
            STRUCTURE_CHARACTERS.Add(TIL_EXPLOSION_CHAMBER, 'Ω');
            STRUCTURE_CHARACTERS.Add(TIL_MINE, 'Æ');
            STRUCTURE_CHARACTERS.Add(TIL_EXTRACTOR, '¶');
            STRUCTURE_CHARACTERS.Add(TIL_REFINERY, 'Å');
            STRUCTURE_CHARACTERS.Add(TIL_FACTORY, '∩');
            STRUCTURE_CHARACTERS.Add(TIL_YARD, '♦');
            STRUCTURE_CHARACTERS.Add(TIL_UP, '↑');
            STRUCTURE_CHARACTERS.Add(TIL_DOWN, '↓');
            STRUCTURE_CHARACTERS.Add(TIL_LEFT, '←');
            STRUCTURE_CHARACTERS.Add(TIL_RIGHT, '→');
            STRUCTURE_CHARACTERS.Add(TIL_UP_DOWN_UP, '↕');
            STRUCTURE_CHARACTERS.Add(TIL_UP_DOWN_DOWN, '↕');
            STRUCTURE_CHARACTERS.Add(TIL_LEFT_RIGHT_LEFT, '↔');
            STRUCTURE_CHARACTERS.Add(TIL_LEFT_RIGHT_RIGHT, '↔');
            STRUCTURE_CHARACTERS.Add(TIL_CONTROLLER, '◙');
            STRUCTURE_CHARACTERS.Add(TIL_BIOSPHERE, '∩');
            STRUCTURE_CHARACTERS.Add(TIL_HOTEL, 'ß');
            STRUCTURE_CHARACTERS.Add(TIL_LAB, '8');

            // Raw tiles 1 to 16 map to the RES_ id with the same number.
            TILE_RESOURCES.Add(TIL_LITHROGEN, RES_LITHROGEN);
            TILE_RESOURCES.Add(TIL_CALCYGEN, RES_CALCYGEN);
            TILE_RESOURCES.Add(TIL_POTANIUM, RES_POTANIUM);
            TILE_RESOURCES.Add(TIL_RANIUM, RES_RANIUM);
            TILE_RESOURCES.Add(TIL_CHRONC, RES_CHRONC);
            TILE_RESOURCES.Add(TIL_COBRON, RES_COBRON);
            TILE_RESOURCES.Add(TIL_IRD, RES_IRD);
            TILE_RESOURCES.Add(TIL_NIPPER, RES_NIPPER);
            TILE_RESOURCES.Add(TIL_SUBALT, RES_SUBALT);
            TILE_RESOURCES.Add(TIL_GOMIUM, RES_GOMIUM);
            TILE_RESOURCES.Add(TIL_NITYGEN, RES_NITYGEN);
            TILE_RESOURCES.Add(TIL_SILITZ, RES_SILITZ);
            TILE_RESOURCES.Add(TIL_SUSNIC, RES_SUSNIC);
            TILE_RESOURCES.Add(TIL_LETIN, RES_LETIN);
            TILE_RESOURCES.Add(TIL_OXORINE, RES_OXORINE);
            TILE_RESOURCES.Add(TIL_PLASNON, RES_PLASNON);
            // The only raw-range tile whose value differs from its key: pollution yields poison,
            // 17 to 140.
            TILE_RESOURCES.Add(TIL_POLLUTION, TIL_POISON);
            // Refined tiles map to themselves. The values are written with TIL_ names, whose
            // numbers equal the RES_ ones.
            TILE_RESOURCES.Add(TIL_LITHROGEN_CANISTER, TIL_LITHROGEN_CANISTER);
            TILE_RESOURCES.Add(TIL_CONDENSED_CALCYGEN, TIL_CONDENSED_CALCYGEN);
            TILE_RESOURCES.Add(TIL_POTANIUM_LATTICE, TIL_POTANIUM_LATTICE);
            TILE_RESOURCES.Add(TIL_POWDERED_RANIUM, TIL_POWDERED_RANIUM);
            TILE_RESOURCES.Add(TIL_CHRONC_BAR, TIL_CHRONC_BAR);
            TILE_RESOURCES.Add(TIL_REFINED_COBRON, TIL_REFINED_COBRON);
            TILE_RESOURCES.Add(TIL_IRD_BAR, TIL_IRD_BAR);
            TILE_RESOURCES.Add(TIL_NIPPER_BAR, TIL_NIPPER_BAR);
            TILE_RESOURCES.Add(TIL_SUBALT_BAR, TIL_SUBALT_BAR);
            TILE_RESOURCES.Add(TIL_GOMIUM_BAR, TIL_GOMIUM_BAR);
            TILE_RESOURCES.Add(TIL_NITYGEN_CANISTER, TIL_NITYGEN_CANISTER);
            TILE_RESOURCES.Add(TIL_SILITZ_PELLETS, TIL_SILITZ_PELLETS);
            TILE_RESOURCES.Add(TIL_REFINED_SUSNIC, TIL_REFINED_SUSNIC);
            TILE_RESOURCES.Add(TIL_LETIN_BAR, TIL_LETIN_BAR);
            TILE_RESOURCES.Add(TIL_OXORINE_CANISTER, TIL_OXORINE_CANISTER);
            TILE_RESOURCES.Add(TIL_SILIRD, TIL_SILIRD);
            TILE_RESOURCES.Add(TIL_CALRON, TIL_CALRON);
            // From here most tiles yield a different item. Gardens, grass and trees give organics;
            // rock, road and yard give TIL_SILIRD; most buildings and arrows give TIL_IRD, 7,
            // which is also RES_IRD.
            TILE_RESOURCES.Add(TIL_GARDEN, TIL_ORGANICS);
            TILE_RESOURCES.Add(TIL_WALL, TIL_HARD_METAL);
            TILE_RESOURCES.Add(TIL_ORGANICS, TIL_ORGANICS);
            TILE_RESOURCES.Add(TIL_LIFE_FORMS, TIL_LIFE_FORMS);
            TILE_RESOURCES.Add(TIL_ROCK, TIL_SILIRD);
            // Soil yields NOTHING, 0, rather than having no entry, so a lookup succeeds and
            // returns the empty id.
            TILE_RESOURCES.Add(TIL_SOIL, NOTHING);
            TILE_RESOURCES.Add(TIL_GRASS, TIL_ORGANICS);
            TILE_RESOURCES.Add(TIL_TREE, TIL_ORGANICS);
            TILE_RESOURCES.Add(TIL_DWELLING, TIL_IRD);
            TILE_RESOURCES.Add(TIL_ROAD, TIL_SILIRD);
            TILE_RESOURCES.Add(TIL_CONDUIT, TIL_CONDUCTOR);
            TILE_RESOURCES.Add(TIL_DOCK, TIL_IRD);
            TILE_RESOURCES.Add(TIL_MINE, TIL_IRD);
            TILE_RESOURCES.Add(TIL_EXTRACTOR, TIL_IRD);
            TILE_RESOURCES.Add(TIL_REFINERY, TIL_IRD);
            TILE_RESOURCES.Add(TIL_FACTORY, TIL_IRD);
            TILE_RESOURCES.Add(TIL_YARD, TIL_SILIRD);
            TILE_RESOURCES.Add(TIL_SUNLIGHT_ABSORBER, TIL_SUNLIGHT_CUP);
            TILE_RESOURCES.Add(TIL_EXPLOSION_CHAMBER, TIL_POWDERED_RANIUM);
            TILE_RESOURCES.Add(TIL_UP, TIL_IRD);
            TILE_RESOURCES.Add(TIL_RIGHT, TIL_IRD);
            TILE_RESOURCES.Add(TIL_DOWN, TIL_IRD);
            TILE_RESOURCES.Add(TIL_LEFT, TIL_IRD);
            TILE_RESOURCES.Add(TIL_UP_DOWN_UP, TIL_IRD);
            TILE_RESOURCES.Add(TIL_UP_DOWN_DOWN, TIL_IRD);
            TILE_RESOURCES.Add(TIL_LEFT_RIGHT_LEFT, TIL_IRD);
            TILE_RESOURCES.Add(TIL_LEFT_RIGHT_RIGHT, TIL_IRD);
            TILE_RESOURCES.Add(TIL_OCCUPIED_DWELLING, TIL_IRD);
            TILE_RESOURCES.Add(TIL_BIOSPHERE, TIL_TRANSPARENT_PLATING);
            TILE_RESOURCES.Add(TIL_HOTEL, TIL_VALUABLES);
            TILE_RESOURCES.Add(TIL_LAB, TIL_CONDUCTOR);
            TILE_RESOURCES.Add(TIL_CONTROLLER, TIL_CONDUCTOR);
            // Goods from 128 on map to themselves.
            TILE_RESOURCES.Add(TIL_JUICE, TIL_JUICE);
            TILE_RESOURCES.Add(TIL_FLUFF, TIL_FLUFF);
            TILE_RESOURCES.Add(TIL_HARD_METAL, TIL_HARD_METAL);
            TILE_RESOURCES.Add(TIL_ENRICHED_RANIUM, TIL_ENRICHED_RANIUM);
            TILE_RESOURCES.Add(TIL_METAL, TIL_METAL);
            TILE_RESOURCES.Add(TIL_CRAYONS, TIL_CRAYONS);
            TILE_RESOURCES.Add(TIL_METAL_PLATING, TIL_METAL_PLATING);
            TILE_RESOURCES.Add(TIL_CONDUCTOR, TIL_CONDUCTOR);
            TILE_RESOURCES.Add(TIL_SUNLIGHT_CUP, TIL_SUNLIGHT_CUP);
            TILE_RESOURCES.Add(TIL_VALUABLES, TIL_VALUABLES);
            TILE_RESOURCES.Add(TIL_FUEL, TIL_FUEL);
            TILE_RESOURCES.Add(TIL_GLASS, TIL_GLASS);
            TILE_RESOURCES.Add(TIL_POISON, TIL_POISON);
            TILE_RESOURCES.Add(TIL_SOFT_METAL, TIL_SOFT_METAL);
            TILE_RESOURCES.Add(TIL_TRANSPARENT_PLATING, TIL_TRANSPARENT_PLATING);
            TILE_RESOURCES.Add(TIL_HARD_PLATING, TIL_HARD_PLATING);
            // Tytopop yields organics, like grass and trees.
            TILE_RESOURCES.Add(TIL_TYTOPOP, TIL_ORGANICS);

            // Raw ids 1 to 16 come first. TIL_POLLUTION has no entry here, so poison, 140, leads
            // back to TIL_POISON rather than to pollution.
            RESOURCE_TILES.Add(RES_LITHROGEN, TIL_LITHROGEN);
            RESOURCE_TILES.Add(RES_CALCYGEN, TIL_CALCYGEN);
            RESOURCE_TILES.Add(RES_POTANIUM, TIL_POTANIUM);
            RESOURCE_TILES.Add(RES_RANIUM, TIL_RANIUM);
            RESOURCE_TILES.Add(RES_CHRONC, TIL_CHRONC);
            RESOURCE_TILES.Add(RES_COBRON, TIL_COBRON);
            RESOURCE_TILES.Add(RES_IRD, TIL_IRD);
            RESOURCE_TILES.Add(RES_NIPPER, TIL_NIPPER);
            RESOURCE_TILES.Add(RES_SUBALT, TIL_SUBALT);
            RESOURCE_TILES.Add(RES_GOMIUM, TIL_GOMIUM);
            RESOURCE_TILES.Add(RES_NITYGEN, TIL_NITYGEN);
            RESOURCE_TILES.Add(RES_SILITZ, TIL_SILITZ);
            RESOURCE_TILES.Add(RES_SUSNIC, TIL_SUSNIC);
            RESOURCE_TILES.Add(RES_LETIN, TIL_LETIN);
            RESOURCE_TILES.Add(RES_OXORINE, TIL_OXORINE);
            RESOURCE_TILES.Add(RES_PLASNON, TIL_PLASNON);
            RESOURCE_TILES.Add(RES_LITHROGEN_CANISTER, TIL_LITHROGEN_CANISTER);
            RESOURCE_TILES.Add(RES_CONDENSED_CALCYGEN, TIL_CONDENSED_CALCYGEN);
            RESOURCE_TILES.Add(RES_POTANIUM_LATTICE, TIL_POTANIUM_LATTICE);
            RESOURCE_TILES.Add(RES_POWDERED_RANIUM, TIL_POWDERED_RANIUM);
            RESOURCE_TILES.Add(RES_CHRONC_BAR, TIL_CHRONC_BAR);
            RESOURCE_TILES.Add(RES_REFINED_COBRON, TIL_REFINED_COBRON);
            RESOURCE_TILES.Add(RES_IRD_BAR, TIL_IRD_BAR);
            RESOURCE_TILES.Add(RES_NIPPER_BAR, TIL_NIPPER_BAR);
            RESOURCE_TILES.Add(RES_SUBALT_BAR, TIL_SUBALT_BAR);
            RESOURCE_TILES.Add(RES_GOMIUM_BAR, TIL_GOMIUM_BAR);
            RESOURCE_TILES.Add(RES_NITYGEN_CANISTER, TIL_NITYGEN_CANISTER);
            RESOURCE_TILES.Add(RES_SILITZ_PELLETS, TIL_SILITZ_PELLETS);
            RESOURCE_TILES.Add(RES_REFINED_SUSNIC, TIL_REFINED_SUSNIC);
            RESOURCE_TILES.Add(RES_LETIN_BAR, TIL_LETIN_BAR);
            RESOURCE_TILES.Add(RES_OXORINE_CANISTER, TIL_OXORINE_CANISTER);
            RESOURCE_TILES.Add(RES_SILIRD, TIL_SILIRD);
            RESOURCE_TILES.Add(RES_CALRON, TIL_CALRON);
            RESOURCE_TILES.Add(RES_ORGANICS, TIL_ORGANICS);
            RESOURCE_TILES.Add(RES_LIFE_FORMS, TIL_LIFE_FORMS);
            // NOTHING maps to TIL_SOIL, undoing the soil entry in TILE_RESOURCES: soil goes to 0
            // and 0 comes back to soil. Every other key here is 1 or more.
            RESOURCE_TILES.Add(NOTHING, TIL_SOIL);
            RESOURCE_TILES.Add(RES_JUICE, TIL_JUICE);
            RESOURCE_TILES.Add(RES_FLUFF, TIL_FLUFF);
            RESOURCE_TILES.Add(RES_HARD_METAL, TIL_HARD_METAL);
            RESOURCE_TILES.Add(RES_ENRICHED_RANIUM, TIL_ENRICHED_RANIUM);
            RESOURCE_TILES.Add(RES_METAL, TIL_METAL);
            RESOURCE_TILES.Add(RES_CRAYONS, TIL_CRAYONS);
            RESOURCE_TILES.Add(RES_METAL_PLATING, TIL_METAL_PLATING);
            RESOURCE_TILES.Add(RES_CONDUCTOR, TIL_CONDUCTOR);
            RESOURCE_TILES.Add(RES_SUNLIGHT_CUP, TIL_SUNLIGHT_CUP);
            RESOURCE_TILES.Add(RES_VALUABLES, TIL_VALUABLES);
            RESOURCE_TILES.Add(RES_FUEL, TIL_FUEL);
            RESOURCE_TILES.Add(RES_GLASS, TIL_GLASS);
            RESOURCE_TILES.Add(RES_POISON, TIL_POISON);
            RESOURCE_TILES.Add(RES_SOFT_METAL, TIL_SOFT_METAL);
            RESOURCE_TILES.Add(RES_TRANSPARENT_PLATING, TIL_TRANSPARENT_PLATING);
            RESOURCE_TILES.Add(RES_HARD_PLATING, TIL_HARD_PLATING);
        }
    }
}
