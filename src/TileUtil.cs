/*
 * Reads and edits entity tile maps. Each entity.map holds two layers in one array: row tileY and
 * row tileY + height/2. AddTile and DeconstructTile choose between these layers by tile value. The
 * remaining methods classify tile values by fixed ranges or lists, or test neighbouring tempMap
 * cells for the 192–195 and 196–203 ranges. ClearSupply and ClearTempSupply reset those ranges to
 * 192 and 196.
 */
using System;

namespace Startron {
    internal class TileUtil {
        private static readonly Random random = new Random();

        /// <summary>
        /// Looks the tile up in Constant.TILE_RESOURCES, giving 0 for tiles with no entry; the
        /// reverse lookup below works the same way.
        /// </summary>
        public static byte GetResourceFromTile(byte tile) {
            if (Constant.TILE_RESOURCES.TryGetValue(tile, out byte resource)) {
                return resource;
            }
            return 0;
        }

        public static byte GetTileFromResource(byte resource) {
            if (Constant.RESOURCE_TILES.TryGetValue(resource, out byte tile)) {
                return tile;
            }
            return 0;
        }

        /// <summary>
        /// Values that TileIsGround accepts are written at row tileY, and all others at tileY +
        /// height/2. With height 128, a non-ground tile for row 10 lands in row 74.
        /// </summary>
        public static void AddTile(Entity entity, int tileX, int tileY, byte type) {
            if (TileIsGround(type)) {
                entity.map[tileX, tileY] = type;
            }
            else {
                entity.map[tileX, tileY + entity.height / 2] = type;
            }
        }

        /// <summary>
        /// Reads the offset layer first. If it holds 0, 15 or 17, the row tileY layer is cleared
        /// instead. Moons get 98 and planets 99, unless that cell already holds 0, 15 or 17; other
        /// entity types get 0. TileIsGround accepts 0, 98 and 99, so AddTile writes them to row
        /// tileY.
        /// </summary>
        public static void DeconstructTile(Entity entity, int tileX, int tileY) {
            byte tile = entity.map[tileX, tileY + entity.height / 2];
            switch (tile) {
                case 0:
                case 15:
                case 17:
                    switch (entity.type) {
                        case Constant.ENT_MOON:
                            if (entity.map[tileX, tileY] != 0
                                && entity.map[tileX, tileY] != 15
                                && entity.map[tileX, tileY] != 17) {
                                AddTile(entity, tileX, tileY, 98);
                            }
                            break;
                        case Constant.ENT_PLANET:
                            if (entity.map[tileX, tileY] != 0
                                && entity.map[tileX, tileY] != 15
                                && entity.map[tileX, tileY] != 17) {
                                AddTile(entity, tileX, tileY, 99);
                            }
                            break;
                        default:
                            AddTile(entity, tileX, tileY, 0);
                            break;
                    }
                    break;
                default:
                    // Values of 240 and above stay in place and only produce a collectibleWarning
                    // message.
                    if (tile >= 240) {
                        GameUtil.SetMessage(GameState.text.GetText("collectibleWarning"));
                    }
                    else if (entity.type == Constant.ENT_PLANET) {
                        // Planets reset the offset layer to 15; other entities reset it to 0.
                        entity.map[tileX, tileY + entity.height / 2] = 15;
                    }
                    else {
                        entity.map[tileX, tileY + entity.height / 2] = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Covers the 17 by 17 square centred on the tile, clipped to x from 0 to width - 2 and y
        /// from 0 to height - 2. In entity.map it returns 193–195 to 192 and 197–203 to 196.
        /// </summary>
        public static void ClearSupply(Entity entity, int tileX, int tileY) {
            for (int x = tileX - 8; x <= tileX + 8; x++) {
                for (int y = tileY - 8; y <= tileY + 8; y++) {
                    if (x >= 0 && x < entity.width - 1 && y >= 0 && y < entity.height - 1) {
                        switch (entity.map[x, y]) {
                            case 193:
                            case 194:
                            case 195:
                                entity.map[x, y] = 192;
                                break;
                            case 197:
                            case 198:
                            case 199:
                            case 200:
                            case 201:
                            case 202:
                            case 203:
                                entity.map[x, y] = 196;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same reset as ClearSupply, applied to entity.tempMap.
        /// </summary>
        public static void ClearTempSupply(Entity entity, int tileX, int tileY) {
            for (int x = tileX - 8; x <= tileX + 8; x++) {
                for (int y = tileY - 8; y <= tileY + 8; y++) {
                    if (x >= 0 && x < entity.width - 1 && y >= 0 && y < entity.height - 1) {
                        switch (entity.tempMap[x, y]) {
                            case 193:
                            case 194:
                            case 195:
                                entity.tempMap[x, y] = 192;
                                break;
                            case 197:
                            case 198:
                            case 199:
                            case 200:
                            case 201:
                            case 202:
                            case 203:
                                entity.tempMap[x, y] = 196;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True for exactly 0, 15 and 17, the same values DeconstructTile treats as empty.
        /// </summary>
        public static bool TileIsEmpty(byte type) {
            switch (type) {
                case 0:
                case 15: 
                case 17: 
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for values 2 to 31, except 11, 15, 16 and 17.
        /// </summary>
        public static bool TileIsMinable(byte type) {
            return type > 1
                && type != 11
                && type != 15
                && type != 16
                && type != 17
                && type < 32;
        }

        /// <summary>
        /// Returns false only for the listed values. Any value not listed counts as ground, 0
        /// included, and goes to row tileY in AddTile.
        /// </summary>
        public static bool TileIsGround(byte type) {
            switch (type) {
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 64:
                case 65:
                case 94:
                case 95:
                case 103:
                case 105:
                case 106:
                case 109:
                case 110:
                case 111:
                case 121:
                case 122:
                case 123:
                case 124:
                case 128:
                case 129:
                case 130:
                case 131:
                case 132:
                case 133:
                case 134:
                case 135:
                case 136:
                case 137:
                case 138:
                case 139:
                case 140:
                case 141:
                case 142:
                case 143:
                case 144:
                case 204:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// False only for 112–119 and 192–203.
        /// </summary>
        public static bool RequiresGround(byte type) {
            return (type < 112 || type > 119)
                && (type < 192 || type > 203);
        }

        public static bool ConnectsRoad(byte type) {
            switch (type) {
                case 94:
                case 103:
                case 105:
                case 106:
                case 107:
                case 108:
                case 109:
                case 111:
                case 121:
                case 122:
                case 123:
                case 124:
                case 192:
                case 193:
                case 194:
                case 195:
                    return true;
            }
            return false;
        }

        public static bool ConnectsWire(byte type) {
            switch (type) {
                case 105:
                case 106:
                case 107:
                case 108:
                case 109:
                case 110:
                case 111:
                case 122:
                case 123:
                case 124:
                case 196:
                case 197:
                case 198:
                case 199:
                case 200:
                case 201:
                case 202:
                case 203:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks the four orthogonal neighbours in tempMap for values 193–195, skipping neighbours
        /// outside the map.
        /// </summary>
        public static bool IsAdjacentToPopulatedRoad(Entity entity, int x, int y) {
            if (x > 0 && entity.tempMap[x - 1, y] >= 193 && entity.tempMap[x - 1, y] <= 195) {
                return true;
            }
            if (x < entity.width - 1 && entity.tempMap[x + 1, y] >= 193 && entity.tempMap[x + 1, y] <= 195) {
                return true;
            }
            if (y > 0 && entity.tempMap[x, y - 1] >= 193 && entity.tempMap[x, y - 1] <= 195) {
                return true;
            }
            if (y < entity.height - 1 && entity.tempMap[x, y + 1] >= 193 && entity.tempMap[x, y + 1] <= 195) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like the road test, but a neighbour matches from minWire up to 203. Passing 196
        /// accepts the whole 196–203 range, while 197 excludes 196.
        /// </summary>
        public static bool IsAdjacentToWire(byte minWire, Entity entity, int x, int y) {
            if (x > 0 && entity.tempMap[x - 1, y] >= minWire && entity.tempMap[x - 1, y] <= 203) {
                return true;
            }
            if (x < entity.width - 1 && entity.tempMap[x + 1, y] >= minWire && entity.tempMap[x + 1, y] <= 203) {
                return true;
            }
            if (y > 0 && entity.tempMap[x, y - 1] >= minWire && entity.tempMap[x, y - 1] <= 203) {
                return true;
            }
            if (y < entity.height - 1 && entity.tempMap[x, y + 1] >= minWire && entity.tempMap[x, y + 1] <= 203) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The lesser and plain range tests return false before reading tempMap when x ≥ width - 1
        /// or y ≥ height - 1. IsLesserRoad accepts 192 up to but not including road, so road 194
        /// accepts 192 and 193.
        /// </summary>
        public static bool IsLesserRoad(Entity entity, int x, int y, byte road) {
            return x >= 0 && x < entity.width - 1 && y >= 0 && y < entity.height - 1 && entity.tempMap[x, y] >= 192 && entity.tempMap[x, y] < road;
        }

        public static bool IsRoad(Entity entity, int x, int y) {
            return x >= 0 && x < entity.width - 1 && y >= 0 && y < entity.height - 1 && entity.tempMap[x, y] >= 192 && entity.tempMap[x, y] <= 195;
        }

        /// <summary>
        /// Accepts 196 up to but not including wire, so wire 199 accepts 196 to 198.
        /// </summary>
        public static bool IsLesserWire(Entity entity, int x, int y, byte wire) {
            return x >= 0 && x < entity.width - 1 && y >= 0 && y < entity.height - 1 && entity.tempMap[x, y] >= 196 && entity.tempMap[x, y] < wire;
        }

        public static bool IsWire(Entity entity, int x, int y) {
            return x >= 0 && x < entity.width - 1 && y >= 0 && y < entity.height - 1 && entity.tempMap[x, y] >= 196 && entity.tempMap[x, y] <= 203;
        }
    }
}
