/*
 * Reads text files from disk into GameState: the settings file, saved cosmos files, and scene and
 * image resources. Most lines are key:value pairs matched by key, and unknown keys are ignored.
 * Every reader catches all exceptions, so a missing or malformed file yields defaults, null or
 * false. LoadCosmos relies on line order: entity lines attach to the latest system, and map or
 * inventory lines attach to the latest entity.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Startron {
    internal class ReadUtil {
        /// <summary>
        /// Lines are split on every colon, so a value containing a colon gives more than two parts
        /// and the line is skipped. Boolean keys are true only for the exact value on. Because the
        /// try wraps the whole loop, the first failure stops reading, such as a non-numeric
        /// autosave value. Settings already read stay applied.
        /// </summary>
        public static void LoadConfig() {
            try {
                foreach (string line in File.ReadAllLines(Constant.CONFIG_FILE_NAME + Constant.FILE_EXTENSION_CONFIG)) {
                    string[] split = line.Split(':');
                    if (split.Length == 2) {
                        switch (split[0].Trim()) {
                            case "music":
                                GameState.playMusic = split[1].Trim().Equals("on");
                                break;
                            case "squished":
                                GameState.squished = split[1].Trim().Equals("on");
                                break;
                            case "cosmos":
                                // Dots and both slash characters are stripped from the name before
                                // it is combined with the cosmos file extension.
                                GameState.cosmosName = split[1].Replace(".", "").Replace("/", "").Replace("\\", "").Trim();
                                break;
                            case "unlimited":
                                GameState.buildUnlimited = split[1].Trim().Equals("on");
                                break;
                            case "refreshLinuxWindowOnDraw":
                                GameState.refreshLinuxTerminalOnDraw = split[1].Trim().Equals("on");
                                break;
                            case "autosave":
                                GameState.autosaveInterval = int.Parse(split[1]);
                                break;
                        }
                    }
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// While the save task is running, cosmosExists is set to false without checking the disk.
        /// </summary>
        public static void CheckForCosmos(string cosmosName) {
            if (WriteUtil.saveThread.Status == TaskStatus.Running) {
                GameState.cosmosExists = false;
            }
            else {
                GameState.cosmosExists = File.Exists(cosmosName + Constant.FILE_EXTENSION_COSMOS);
            }
        }

        /// <summary>
        /// Returns true once every line is read and false on any exception. In the false case
        /// GameState may hold a partly loaded cosmos, because fields are written as lines are read.
        /// </summary>
        public static bool LoadCosmos(string cosmosName) {
            string version = "n/a";
            GameUtil.ResetPlayer();
            try {
                string[] data = File.ReadAllLines(cosmosName + Constant.FILE_EXTENSION_COSMOS);

                // systemCount starts at -1 so the first system line fills index 0. The increment
                // after the loop turns the last index into a count. At most 128 systems fit.
                GameState.systemCount = -1;
                int entityIndex = -1;
                int captainsLogIndex = 0;
                GameState.systems = new System[128];
                foreach (string line in data) {
                    // Splitting only at the first colon lets values themselves contain colons.
                    string[] split = line.Split(':', 2);
                    if (split.Length == 2) {
                        switch (split[0].Trim()) {
                            case "version":
                                version = split[1];
                                break;
                            case "language":
                                // A language already chosen in newLanguage overrides the one saved
                                // in the file.
                                if(GameState.newLanguage == null) {
                                    InitialisationUtil.SwitchLanguage(split[1]);
                                    GameState.languageSelector = 0;
                                    for (byte i = 0; i < Constant.LANGUAGES.Length; i++) {
                                        if (Constant.LANGUAGES[i].Equals(GameState.language)) {
                                            GameState.languageSelector = i;
                                            break;
                                        }
                                    }
                                } else {
                                    InitialisationUtil.SwitchLanguage(GameState.newLanguage);
                                }
                                break;
                            case "system":
                                GameState.systemCount++;
                                GameState.systems[GameState.systemCount] = new System(split[1]);
                                // Entity lines index the entities of the latest system, so the
                                // index restarts at each system line.
                                entityIndex = -1;
                                break;
                            case "entity":
                                entityIndex++;
                                // The literal null keeps an empty slot, so later entities keep
                                // their positions.
                                if (split[1] == "null") {
                                    GameState.systems[GameState.systemCount].entities[entityIndex] = null;
                                }
                                else {
                                    GameState.systems[GameState.systemCount].entities[entityIndex] = new Entity(split[1]);
                                }
                                break;
                            case "entityMap":
                                // Map and inventory lines apply to the most recent entity, so they
                                // must follow its entity line.
                                GameState.systems[GameState.systemCount].entities[entityIndex].SetMap(split[1]);
                                break;
                            case "entityInventory":
                                GameState.systems[GameState.systemCount].entities[entityIndex].SetInventory(split[1]);
                                break;
                            case "location":
                                GameState.location = byte.Parse(split[1]);
                                break;
                            case "perspective":
                                GameState.perspective = byte.Parse(split[1]);
                                break;
                            case "flipSide":
                                GameState.flipSide = byte.Parse(split[1]) == 1;
                                break;
                            case "inventory":
                                string[] rowStrings = split[1].Split(';');
                                // Rows end with a semicolon, so the final empty piece is skipped:
                                // 3,5,0,0;7,2,0,0; fills rows 0 and 1. The crew, addon, damage and
                                // collectible lists follow the same trailing-semicolon rule.
                                for (int row = 0; row < rowStrings.Length - 1; row++) {
                                    string[] columnStrings = rowStrings[row].Split(',');
                                    for (int column = 0; column < columnStrings.Length; column++) {
                                        GameState.inventory[row, column] = short.Parse(columnStrings[column]);
                                    }
                                }
                                break;
                            case "crew":
                                string[] crewStrings = split[1].Split(';');
                                for (int i = 0; i < crewStrings.Length - 1; i++) {
                                    string[] data2 = crewStrings[i].Split(',');
                                    for (int j = 0; j < data2.Length; j++) {
                                        GameState.crew[i, j] = byte.Parse(data2[j]);
                                    }
                                }
                                break;
                            case "addons":
                                string[] addonStrings = split[1].Split(';');
                                for (int i = 0; i < addonStrings.Length - 1; i++) {
                                    GameState.addons[i] = byte.Parse(addonStrings[i]);
                                }
                                break;
                            case "damages":
                                string[] damageStrings = split[1].Split(';');
                                for (int i = 0; i < damageStrings.Length - 1; i++) {
                                    GameState.damages[i] = byte.Parse(damageStrings[i]);
                                }
                                break;
                            case "collectibles":
                                string[] collectibleStrings = split[1].Split(';');
                                for (int i = 0; i < collectibleStrings.Length - 1; i++) {
                                    GameState.collectibles[i] = byte.Parse(collectibleStrings[i]);
                                }
                                break;
                            case "cosmosX":
                                GameState.cosmosPosX = int.Parse(split[1]);
                                break;
                            case "cosmosY":
                                GameState.cosmosPosY = int.Parse(split[1]);
                                break;
                            case "systemX":
                                GameState.systemPosX = int.Parse(split[1]);
                                break;
                            case "systemY":
                                GameState.systemPosY = int.Parse(split[1]);
                                break;
                            case "bodyX":
                                GameState.bodyPosX = int.Parse(split[1]);
                                break;
                            case "bodyY":
                                GameState.bodyPosY = int.Parse(split[1]);
                                break;
                            case "inSystem":
                                GameState.inSystem = int.Parse(split[1]);
                                break;
                            case "inEntity":
                                // The target entity starts equal to the entity the player is
                                // inside.
                                GameState.inEntity = GameState.targetEntity = int.Parse(split[1]);
                                break;
                            case "chits":
                                GameState.chits = int.Parse(split[1]);
                                break;
                            case "rockBlasterHighScore":
                                GameState.rockBlasterHighScore = int.Parse(split[1]);
                                break;
                            case "cosmosClock":
                                GameState.cosmosClock = long.Parse(split[1]);
                                break;
                            case "storyPoint":
                                GameState.storyPoint = byte.Parse(split[1]);
                                break;
                            case "engineColour":
                                GameState.engineColour = short.Parse(split[1]);
                                break;
                            case "captainsLog":
                                // Log lines fill captainsLog in file order, starting at index 0.
                                GameState.captainsLog[captainsLogIndex] = split[1];
                                captainsLogIndex++;
                                break;
                            case "transmission":
                                GameState.transmissions.Add(new Transmission(split[1]));
                                break;
                        }
                    }
                }
                // The latest transmission is selected, or index 0 when none were loaded.
                if (GameState.transmissions.Count > 0) {
                    GameState.viewingTransmission = GameState.transmissions.Count - 1;
                }
                else {
                    GameState.viewingTransmission = 0;
                }
                GameState.systemCount++;
                // An entity index beyond the current system's entity array is replaced by -1 in
                // both inEntity and targetEntity.
                if (GameState.inEntity > GameState.systems[GameState.inSystem].entities.Length - 1) {
                    GameState.inEntity = GameState.targetEntity = -1;
                }
                // A save with another version string, or with no version line, still loads but
                // shows an oldCosmos notice.
                if (!version.Equals("v0.60")) {
                    GameUtil.SetMessage(GameState.text.GetText("oldCosmos"));
                }
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Returns the raw lines of the scene file, or null if it cannot be read.
        /// </summary>
        public static string[] LoadScene(string sceneName) {
            try {
                return File.ReadAllLines(Constant.RESOURCE_PATH + sceneName + Constant.FILE_EXTENSION_SCENE);
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Each line becomes one row of the result, indexed [x, row]. The piece after the final
        /// comma is dropped, and the width comes from the first line, so 1,2,3, gives width 3. A
        /// longer later line throws and the method returns null. An empty file also returns null.
        /// </summary>
        public static short[,] LoadImage(string imageName) {
            try {
                short[,] image = null;
                string[] data = File.ReadAllLines(Constant.RESOURCE_PATH + imageName + Constant.FILE_EXTENSION_IMAGE);
                int row = 0;
                foreach (string line in data) {
                    string[] arr = line.Split(',');
                    if (image == null) {
                        image = new short[arr.Length - 1, data.Length];
                    }
                    for (int i = 0; i < arr.Length - 1; i++) {
                        image[i, row] = short.Parse(arr[i]);
                    }
                    row++;
                }
                return image;
            }
            catch (Exception) {
                return null;
            }
        }
    }
}
