using System.Collections.Generic;

namespace Startron
{
    /// <summary>
    /// Global mutable game state, shared by every processing and rendering class and by Input.
    /// </summary>
    class GameState
    {
        public static bool devMode = false;
        public static bool itemMode = false;
        public static bool buildMenuOpen = false;
        /// <summary>
        /// Opening the log in Game clears transmissionsOpen. Input also reads this flag to stop
        /// WASD moving while typing.
        /// </summary>
        public static bool captainsLogOpen = false;
        public static bool buildUnlimited = false;
        public static bool squished = false;
        public static bool refreshLinuxTerminalOnDraw = false;
        public static bool transmissionsOpen = false;
        public static bool flashTransmission = false;
        public static bool selectingLanguage = false;
        public static bool cosmosExists = false;
        /// <summary>
        /// True when the previous frame had any key flag set. Set by Game.Process from
        /// Input.GetKeyLock.
        /// </summary>
        public static bool keyLock = false;
        /// <summary>
        /// The music state last applied to the player. It differs from playMusic only until
        /// ProcessMusic acts on the change.
        /// </summary>
        public static bool lastPlayMusic = false;
        public static bool playMusic = false;
        public static bool systemAvailable = false;
        public static bool bodyAvailable = false;
        public static bool poweredMineFlag = false;
        public static bool poweredRefineryFlag = false;
        public static bool poweredYardFlag = false;
        public static bool flipSide = false;
        public static bool flash = false;
        public static byte buildChoice = 0;
        public static byte room = Constant.ROOM_MAIN;
        public static byte page = 0;
        /// <summary>
        /// Index into captainsLog and must stay below its length of 16.
        /// </summary>
        public static byte captainsLogLine = 0;
        public static byte supplyTicks = 0;
        public static byte languageSelector = 0;
        /// <summary>
        /// Play starts in credits mode.
        /// </summary>
        public static byte mode = Constant.MODE_CREDITS;
        public static byte perspective = Constant.PERS_OVERVIEW;
        public static byte location = Constant.LOC_COSMOS;
        public static byte storyPoint = 0;
        public static byte menuChoice = 0;
        public static byte cargoChoice = 0;
        public static byte damageChoice = 0;
        public static byte shipDirection = 0;
        public static byte levelGround = 0;
        public static byte levelAir = 0;
        public static byte introSlide = 0;
        public static byte deltaTicks = 0;
        public static byte lookingAtCollectible = 0;
        public static byte messageQuantity = 0;
        public static byte lastMessageResource = 0;
        public static short mineTick = 0;
        public static short cosmosTick = 0;
        /// <summary>
        /// Counted down once per MESSAGE_TICK. The message clears the tick after it reaches 0.
        /// </summary>
        public static short messageTick = 0;
        public static short savingTick = 0;
        public static short drawColour = 0;
        /// <summary>
        /// Set only by the Game constructor, together with the mid and halfMid values derived from
        /// it.
        /// </summary>
        public static short screenWidth = 0;
        public static short screenHeight = 0;
        public static short midScreenX = 0;
        public static short midScreenY = 0;
        public static short halfMidScreenX = 0;
        public static short halfMidScreenY = 0;
        public static short creditsPosition1 = 150;
        public static short creditsPosition2 = 0;
        public static short introFrame = 0;
        public static short engineColour = 0;
        public static short litGroundColour = 12;
        public static short darkGroundColour = 4;
        public static short[,] picture = new short[16, 12];
        public static int menuStarsX = 0;
        public static int gasGiantAngle = 0;
        public static int cosmosPosX = 0;
        public static int cosmosPosY = 0;
        public static int systemPosX = 0;
        public static int systemPosY = 0;
        public static int systemCount = 0;
        public static int cursorX = 0;
        public static int cursorY = 0;
        public static int bodyPosX = 0;
        public static int bodyPosY = 0;
        public static int inSystem = 0;
        public static int inEntity = 0;
        public static int chits = 0;
        public static int rockBlasterHighScore = 0;
        public static int lastSystem = 0;
        public static int lastEntity = 0;
        public static int viewingTransmission = 0;
        public static long cosmosClock = 0;
        public static int lastParticle = 0;
        public static int lastBlackHoleParticle = 0;
        /// <summary>
        /// In milliseconds. Autosave runs only when this is above MINIMUM_AUTOSAVE_TICK.
        /// </summary>
        public static int autosaveInterval = 0;
        public static string cosmosName;
        /// <summary>
        /// The log line being edited, capped at 48 characters by Input.
        /// </summary>
        public static string typedString;
        public static string language;
        public static string newLanguage;
        public static string message;
        public static string warning;
        public static Text text;
        public static List<Transmission> transmissions;
        public static Transmission conversation;
        public static System[] systems;
        public static byte[] addons = new byte[4];
        public static byte[] damages = new byte[4];
        public static byte[] collectibles = new byte[16];
        public static byte[,] currentMenu;
        public static byte[,] crew = new byte[12, 2];
        public static short[,] inventory = new short[32, 4];
        /// <summary>
        /// Sixteen log lines, indexed by captainsLogLine.
        /// </summary>
        public static string[] captainsLog = new string[16];
        public static int targetEntity;
        public static int lastSystemPosX;
        public static int lastSystemPosY;
        public static int lastBodyPosX;
        public static int lastBodyPosY;
        public static int[] cloudLimits;
        public static Particle[] particles = new Particle[64];
        public static DustParticle[] dustParticles = new DustParticle[64];
        public static Cloud[] clouds = new Cloud[512];

        /// <summary>
        /// Returns null when the list is missing or empty, otherwise its final element.
        /// </summary>
        public static Transmission GetLastTransmission()
        {
            if (transmissions == null || transmissions.Count < 1)
            {
                return null;
            }

            return transmissions[transmissions.Count - 1];
        }
    }
}
