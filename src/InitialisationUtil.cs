/*
 * Sets up settings and generated scenery held in GameState. ResetSettings picks the default
 * language through SwitchLanguage, which also aligns languageSelector with the LANGUAGES table.
 * GenerateStarField returns a fresh grid. GenerateClouds instead writes into the existing
 * GameState.clouds array, then marks some clouds big in a second pass over it.
 * CalculateCloudLimits stores per-row half widths for planet entities only.
 */
using System;

namespace Startron {
    internal class InitialisationUtil {

        private static readonly Random random = new Random();

        public static void ResetSettings() {
            SwitchLanguage("en-gb");
            GameState.squished = false;
            GameState.playMusic = true;
            GameState.cosmosName = "abnab_cluster";
            GameState.buildUnlimited = false;
            GameState.refreshLinuxTerminalOnDraw = true;
            GameState.autosaveInterval = Constant.DEFAULT_AUTOSAVE_TICK;
        }

        /// <summary>
        /// Any value other than en-us falls back to en-gb, null included. If the chosen code is
        /// missing from LANGUAGES, the selector keeps its previous value.
        /// </summary>
        public static void SwitchLanguage(string language) {
            switch (language) {
                case "en-us": {
                    GameState.language = "en-us";
                    GameState.text = new TextEnUs();
                    break;
                }
                default: {
                    GameState.language = "en-gb";
                    GameState.text = new TextEnGb();
                    break;
                }
            }
            for (byte i = 0; i < Constant.LANGUAGES.Length; i++) {
                if (Constant.LANGUAGES[i].Equals(GameState.language)) {
                    GameState.languageSelector = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Each cell independently gets 1, 2 or 3 with a chance of 1 in 50 each. About 6% of cells
        /// end up non-zero and the rest stay 0.
        /// </summary>
        public static byte[,] GenerateStarField(int screenWidth, int screenHeight) {
            byte[,] field = new byte[screenWidth, screenHeight];
            for (short x = 0; x < screenWidth; x++) {
                for (short y = 0; y < screenHeight; y++) {
                    switch (random.Next(50)) {
                        case 0: field[x, y] = 1; break;
                        case 1: field[x, y] = 2; break;
                        case 2: field[x, y] = 3; break;
                    }
                }
            }
            return field;
        }

        /// <summary>
        /// Performs 32 random walks, each starting from a random root and running 0 to 127 steps.
        /// One cloud is recorded per step until 512 are stored. GameState.clouds is written from
        /// index 0 and needs at least 512 slots.
        /// </summary>
        public static void GenerateClouds(int width, int height) {
            int cloud = 0;
            for (int i = 0; i < 32; i++) {
                int rootX = random.Next(width);
                int rootY = random.Next(height);
                for (int j = 0, steps = random.Next(128); j < steps; j++) {
                    switch (random.Next(4)) {
                        case 0: rootY--;
                            break;
                        case 1: rootX++;
                            break;
                        case 2: rootY++;
                            break;
                        case 3: rootX--;
                            break;
                    }
                    if (cloud < 512) {
                        // The double modulo also wraps negative values: with width 80, x = -3
                        // gives (-3 % 80 + 80) % 80 = 77.
                        GameState.clouds[cloud] = new Cloud((rootX % width + width) % width, (rootY % height + height) % height);
                        cloud++;
                    }
                }
            }
            // A cloud becomes big when other clouds share its row at x - 1 and at x + 1. This
            // neighbour test does not wrap at the edges, and it compares every pair of stored
            // clouds.
            foreach (Cloud cloud1 in GameState.clouds) {
                if (cloud1 != null) {
                    bool hasLeft = false;
                    bool hasRight = false;
                    foreach (Cloud cloud2 in GameState.clouds) {
                        if (cloud2 != null && cloud1.y == cloud2.y) {
                            if (cloud2.x == cloud1.x - 1) {
                                hasLeft = true;
                            }
                            if (cloud2.x == cloud1.x + 1) {
                                hasRight = true;
                            }
                            if (hasLeft && hasRight) {
                                cloud1.big = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans 64 rows of the first 128 columns. start is the first non-zero cell, end is the
        /// first zero after it, and the limit is half that run. A run from column 40 to 87 gives
        /// (88 - 40) / 2 = 24, and an empty row gives 0. Other entity types leave cloudLimits
        /// unchanged.
        /// </summary>
        public static void CalculateCloudLimits(Entity entity) {
            if (entity.type == Constant.ENT_PLANET) {
                GameState.cloudLimits = new int[64];
                for (int y = 0; y < 64; y++) {
                    int start = 0;
                    for (; start < 128; start++) {
                        if (entity.map[start, y] != 0) {
                            break;
                        }
                    }
                    int end = start;
                    for (; end < 128; end++) {
                        if (entity.map[end, y] == 0) {
                            break;
                        }
                    }
                    GameState.cloudLimits[y] = (end - start) / 2;
                }
            }
        }
    }
}
