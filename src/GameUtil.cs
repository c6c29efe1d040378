using System;
using System.Collections.Generic;

namespace Startron {
    internal class GameUtil {

        private static readonly Random random = new Random();

        public static void ResetPlayer() {
            GameState.perspective = Constant.PERS_OVERVIEW;
            GameState.location = Constant.LOC_BODY;
            GameState.storyPoint = 0;
            GameState.addons = new byte[4];
            GameState.damages = new byte[4];
            GameState.collectibles = new byte[16];
            GameState.crew = new byte[12, 2];
            GameState.engineColour = 9;
            GameState.inventory = new short[32, 4];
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
            GameState.captainsLog = new string[16];
            GameState.transmissions = new List<Transmission>();
            GameState.flipSide = false;
            GameState.room = Constant.ROOM_MAIN;
            GameState.currentMenu = null;
            GameState.menuChoice = 0;
            GameState.conversation = null;

            for (int h = 0; h < 16; h++) {
                GameState.captainsLog[h] = "";
            }

            InventoryUtil.Give(GameState.inventory, 141, 5);
            InventoryUtil.Give(GameState.inventory, 135, 5);
            InventoryUtil.Give(GameState.inventory, 134, 15);
            InventoryUtil.Give(GameState.inventory, 132, 15);
            InventoryUtil.Give(GameState.inventory, 139, 5);
            InventoryUtil.Give(GameState.inventory, 97, 25);
            AddCrew(1, 1);
            AddCrew(2, 7);
        }

        public static void AddCrew(byte species, byte type) {
            bool found = false;
            for (byte i = 0; i < 12 && !found; i++) {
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

        public static byte GetRandomFrame(byte species) {
            switch (species) {
                case 1: return (byte) random.Next(4);
                case 2: return (byte) (4 + random.Next(4));
                case 3: return (byte) (8 + random.Next(4));
                case 4: return (byte) (12 + random.Next(4));
                case 5: return (byte) (16 + random.Next(4));
                case 6: return (byte) (20 + random.Next(4));
                default: return 0;
            }
        }

        public static string GetCrewName(byte species, byte position) {
            string message = "";
            switch (position) {
                case 1: message += GameState.text.GetText("commander"); break;
                case 2: message += GameState.text.GetText("lieutenantCommander"); break;
                case 3: message += GameState.text.GetText("lieutenant"); break;
                case 4: message += GameState.text.GetText("crewman"); break;
                case 5: message += GameState.text.GetText("ensign"); break;
                case 10: message += GameState.text.GetText("pirateLord"); break;
                case 11: message += GameState.text.GetText("pirate"); break;
                case 12: message += GameState.text.GetText("unknown"); break;
            }
            switch (species) {
                case 1: message += GameState.text.GetText("catto"); break;
                case 2: message += GameState.text.GetText("beeboop"); break;
                case 3: message += GameState.text.GetText("vectron"); break;
                case 4: message += GameState.text.GetText("lintorian"); break;
                case 5: message += GameState.text.GetText("grogA"); break;
                case 6: message += GameState.text.GetText("grogB"); break;
            }
            switch (position) {
                case 6: message += GameState.text.GetText("passenger"); break;
                case 7: message += GameState.text.GetText("engineer"); break;
                case 8: message += GameState.text.GetText("doctor"); break;
                case 9: message += GameState.text.GetText("waster"); break;
            }
            return message;
        }

        public static void CheckForDamage() {
            if (GameState.cosmosClock > 0L && GameState.cosmosClock % 5000L == 0L) {
                switch (1 + random.Next(4)) {
                    case 1:
                        if (!AttributeUtil.Contains(GameState.damages, 1)) {
                            AttributeUtil.Add(GameState.damages, 1);
                            SetWarning(GameState.text.GetText("damagedCosmosDrive"));
                            break;
                        }
                        break;
                    case 2:
                        if (!AttributeUtil.Contains(GameState.damages, 2)) {
                            AttributeUtil.Add(GameState.damages, 2);
                            SetWarning(GameState.text.GetText("damagedSystemDrive"));
                            break;
                        }
                        break;
                    case 3:
                        if (!AttributeUtil.Contains(GameState.damages, 3)) {
                            AttributeUtil.Add(GameState.damages, 3);
                            SetWarning(GameState.text.GetText("damagedCommunications"));
                            break;
                        }
                        break;
                    case 4:
                        if (!AttributeUtil.Contains(GameState.damages, 4)) {
                            AttributeUtil.Add(GameState.damages, 4);
                            SetWarning(GameState.text.GetText("damagedTelepopper"));
                            break;
                        }
                        break;
                }
            }
        }

        public static void SendTransmission(byte frame, string text) {
            SendTransmission(frame, -1, -1, -1, -1, text);
        }

        public static void SendTransmission(byte frame, int systemIndex, string text) {
            SendTransmission(frame, systemIndex, -1, -1, -1, text);
        }

        public static void SendTransmission(byte frame, int systemIndex, int entityIndex, string text) {
            SendTransmission(frame, systemIndex, entityIndex, -1, -1, text);
        }

        public static void SendTransmission(byte frame, int systemIndex, int entityIndex, int bodyX, int bodyY, string text) {
            GameState.transmissions.Add(new Transmission(frame, systemIndex, entityIndex, bodyX, bodyY, text));
            GameState.viewingTransmission = GameState.transmissions.Count - 1;
        }

        public static void SetMessage(string message) {
            GameState.message = message;
            GameState.warning = null;
            GameState.messageTick = 40;
        }

        public static void SetWarning(string warning) {
            GameState.message = null;
            GameState.warning = warning;
            GameState.messageTick = 40;
        }
    }
}
