/*
 * Sets up a new player and provides small shared game actions, all working on the static
 * GameState. ResetPlayer rebuilds every per-player field. It then seeds the inventory and crew
 * through InventoryUtil.Give and AddCrew, so those arrays must be allocated before the seeding
 * calls. GetCrewName and GetRandomFrame only read their arguments and the text table.
 * CheckForDamage, the SendTransmission overloads and the message setters write into GameState.
 * SetMessage and SetWarning share one display slot: each clears the other and restarts the same
 * countdown.
 */
using System;
using System.Collections.Generic;

namespace Startron {
    internal class GameUtil {

        /// <summary>
        /// One generator shared by the frame and damage rolls; being static, it is created once for
        /// the class.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// Must run before any code reads the arrays it replaces. LoadCosmos calls it first, so
        /// keys missing from a save keep these starting values.
        /// </summary>
        public static void ResetPlayer() {
            GameState.perspective = Constant.PERS_OVERVIEW;
            GameState.location = Constant.LOC_BODY;
            GameState.storyPoint = 0;
            GameState.addons = new byte[Constant.ADDONS_SIZE];
            GameState.damages = new byte[Constant.DAMAGES_SIZE];
            GameState.collectibles = new byte[Constant.COLLECTIBLES_SIZE];
            // Each crew row holds species in column 0 and position in column 1. A row with both
            // columns zero counts as free for AddCrew.
            GameState.crew = new byte[Constant.CREW_SIZE, 2];
            GameState.engineColour = 9;
            GameState.inventory = new short[Constant.INVENTORY_SIZE, 4];
            GameState.cosmosPosX = 0;
            GameState.cosmosPosY = 0;
            GameState.systemPosX = 0;
            GameState.systemPosY = 0;
            GameState.bodyPosX = 0;
            GameState.bodyPosY = 0;
            GameState.inSystem = 0;
            GameState.inEntity = 0;
            GameState.chits = 1000;
            GameState.rockBlasterHighScore = 1337;
            GameState.cosmosClock = 0L;
            GameState.captainsLog = new string[Constant.CAPTAINS_LOG_LINE_COUNT];
            GameState.transmissions = new List<Transmission>();
            GameState.flipSide = false;
            GameState.room = Constant.ROOM_MAIN;
            GameState.currentMenu = null;
            GameState.menuChoice = 0;
            GameState.conversation = null;

            // New string arrays start with null entries, so each log line is set to an empty
            // string to give readers a non-null value.
            for (int h = 0; h < Constant.CAPTAINS_LOG_LINE_COUNT; h++) {
                GameState.captainsLog[h] = "";
            }

            // Seeding happens after the inventory is allocated above. Give merges into the first
            // slot with a matching resource, or else takes the first empty slot.
            InventoryUtil.Give(GameState.inventory, Constant.RES_SOFT_METAL, 5);
            InventoryUtil.Give(GameState.inventory, Constant.RES_CONDUCTOR, 5);
            InventoryUtil.Give(GameState.inventory, Constant.RES_METAL_PLATING, 15);
            InventoryUtil.Give(GameState.inventory, Constant.RES_METAL, 15);
            InventoryUtil.Give(GameState.inventory, Constant.RES_GLASS, 5);
            InventoryUtil.Give(GameState.inventory, Constant.RES_LIFE_FORMS, 25);
            AddCrew(Constant.CATTO, Constant.COMMANDER);
            AddCrew(Constant.BEEBOOP, Constant.ENGINEER);
        }

        /// <summary>
        /// Places the pair in the first row whose two columns are both zero, and stops scanning
        /// once a row is filled. If every row is occupied, nothing changes and a crewFull warning
        /// replaces any current message.
        /// </summary>
        public static void AddCrew(byte species, byte type) {
            bool found = false;
            for (byte i = 0; i < Constant.CREW_SIZE && !found; i++) {
                if (GameState.crew[i, 0] == 0 && GameState.crew[i, 1] == 0) {
                    GameState.crew[i, 0] = species;
                    GameState.crew[i, 1] = type;
                    found = true;
                }
            }
            if (!found) {
                SetWarning(GameState.text.GetText("crewFull"));
            }
        }

        /// <summary>
        /// Returns one of four consecutive frame numbers starting at the species' _RIGHT constant,
        /// because random.Next(4) gives 0 to 3. Species not listed give 0.
        /// </summary>
        public static byte GetRandomFrame(byte species) {
            switch (species) {
                case Constant.CATTO: return (byte) (Constant.CATTO_RIGHT + random.Next(4));
                case Constant.BEEBOOP: return (byte) (Constant.BEEBOOP_RIGHT + random.Next(4));
                case Constant.VECTRON: return (byte) (Constant.VECTRON_RIGHT + random.Next(4));
                case Constant.LINTORIAN: return (byte) (Constant.LINTORIAN_RIGHT + random.Next(4));
                case Constant.GROG_A: return (byte) (Constant.GROG_A_RIGHT + random.Next(4));
                case Constant.GROG_B: return (byte) (Constant.GROG_B_RIGHT + random.Next(4));
                default: return 0;
            }
        }

        /// <summary>
        /// Builds the label by appending up to three text pieces in a fixed order: a rank prefix
        /// chosen by position, the species name, then a role suffix chosen by position. No
        /// separator is inserted here. Unlisted values add nothing, so an unlisted species with an
        /// unlisted position returns an empty string.
        /// </summary>
        public static string GetCrewName(byte species, byte position) {
            string message = "";
            switch (position) {
                case Constant.COMMANDER: message += GameState.text.GetText("commander"); break;
                case Constant.LIEUTENANT_COMMANDER: message += GameState.text.GetText("lieutenantCommander"); break;
                case Constant.LIEUTENANT: message += GameState.text.GetText("lieutenant"); break;
                case Constant.CREWMAN: message += GameState.text.GetText("crewman"); break;
                case Constant.ENSIGN: message += GameState.text.GetText("ensign"); break;
                case Constant.PIRATE_LORD: message += GameState.text.GetText("pirateLord"); break;
                case Constant.PIRATE: message += GameState.text.GetText("pirate"); break;
                case Constant.UNKNOWN: message += GameState.text.GetText("unknown"); break;
            }
            switch (species) {
                case Constant.CATTO: message += GameState.text.GetText("catto"); break;
                case Constant.BEEBOOP: message += GameState.text.GetText("beeboop"); break;
                case Constant.VECTRON: message += GameState.text.GetText("vectron"); break;
                case Constant.LINTORIAN: message += GameState.text.GetText("lintorian"); break;
                case Constant.GROG_A: message += GameState.text.GetText("grogA"); break;
                case Constant.GROG_B: message += GameState.text.GetText("grogB"); break;
            }
            switch (position) {
                case Constant.PASSENGER: message += GameState.text.GetText("passenger"); break;
                case Constant.ENGINEER: message += GameState.text.GetText("engineer"); break;
                case Constant.DOCTOR: message += GameState.text.GetText("doctor"); break;
                case Constant.WASTER: message += GameState.text.GetText("waster"); break;
            }
            return message;
        }

        /// <summary>
        /// Rolls only when the clock is positive and an exact multiple of DAMAGE_FREQUENCY, so a
        /// clock of 0 never causes damage. The roll 1 + Next(4) gives 1 to 4 and is matched against
        /// the four damage constants. A damage already present in GameState.damages is not added
        /// again and raises no warning.
        /// </summary>
        public static void CheckForDamage() {
            if (GameState.cosmosClock > 0L && GameState.cosmosClock % Constant.DAMAGE_FREQUENCY == 0L) {
                switch (1 + random.Next(4)) {
                    case Constant.DAMAGE_COSMOS_DRIVE:
                        if (!AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_COSMOS_DRIVE)) {
                            AttributeUtil.Add(GameState.damages, Constant.DAMAGE_COSMOS_DRIVE);
                            SetWarning(GameState.text.GetText("damagedCosmosDrive"));
                        }
                        break;
                    case Constant.DAMAGE_SYSTEM_DRIVE:
                        if (!AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_SYSTEM_DRIVE)) {
                            AttributeUtil.Add(GameState.damages, Constant.DAMAGE_SYSTEM_DRIVE);
                            SetWarning(GameState.text.GetText("damagedSystemDrive"));
                        }
                        break;
                    case Constant.DAMAGE_COMMUNICATIONS:
                        if (!AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_COMMUNICATIONS)) {
                            AttributeUtil.Add(GameState.damages, Constant.DAMAGE_COMMUNICATIONS);
                            SetWarning(GameState.text.GetText("damagedCommunications"));
                        }
                        break;
                    case Constant.DAMAGE_TELEPOPPER:
                        if (!AttributeUtil.Contains(GameState.damages, Constant.DAMAGE_TELEPOPPER)) {
                            AttributeUtil.Add(GameState.damages, Constant.DAMAGE_TELEPOPPER);
                            SetWarning(GameState.text.GetText("damagedTelepopper"));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The shorter overloads pass -1 for every location value they omit, and all of them end in
        /// the six-argument form.
        /// </summary>
        public static void SendTransmission(byte frame, string text) {
            SendTransmission(frame, -1, -1, -1, -1, text);
        }

        public static void SendTransmission(byte frame, int systemIndex, string text) {
            SendTransmission(frame, systemIndex, -1, -1, -1, text);
        }

        public static void SendTransmission(byte frame, int systemIndex, int entityIndex, string text) {
            SendTransmission(frame, systemIndex, entityIndex, -1, -1, text);
        }

        /// <summary>
        /// The newly added transmission becomes the one being viewed, since its index is the last
        /// in the list.
        /// </summary>
        public static void SendTransmission(byte frame, int systemIndex, int entityIndex, int bodyX, int bodyY, string text) {
            GameState.transmissions.Add(new Transmission(frame, systemIndex, entityIndex, bodyX, bodyY, text));
            GameState.viewingTransmission = GameState.transmissions.Count - 1;
        }

        /// <summary>
        /// Sets an ordinary message, clears any warning and restarts the shared display countdown
        /// at MESSAGE_TICKS.
        /// </summary>
        public static void SetMessage(string message) {
            GameState.message = message;
            GameState.warning = null;
            GameState.messageTick = Constant.MESSAGE_TICKS;
        }

        /// <summary>
        /// Mirror of SetMessage: a warning clears the ordinary message and restarts the same
        /// countdown.
        /// </summary>
        public static void SetWarning(string warning) {
            GameState.message = null;
            GameState.warning = warning;
            GameState.messageTick = Constant.MESSAGE_TICKS;
        }
    }
}
