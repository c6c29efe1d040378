/*
 * Runs the game loop for the tests: Start resets the shared static state and the working folder,
 * and Press, Frame and Until advance frames. Because the game, GameState and the current directory
 * are process-wide, test parallelisation is turned off for the whole assembly. Screen reads back
 * the drawn characters for text checks.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Startron.Tests
{
    // Runs the game as Program.Main does, one frame at a time, in an empty folder of its own.
    static class Play
    {
        /// <summary>
        /// The game is created once and shared by all tests. Start resets GameState rather than
        /// building a new Game.
        /// </summary>
        static Game game;

        public static void Start()
        {
            // The folder is deleted and made again, so no cosmos file from an earlier test is
            // found.
            var folder = Path.Combine(Path.GetTempPath(), "startron-tests");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            // The settings reset comes before the cosmos check, so the check runs with the default
            // cosmos name in the empty folder.
            InitialisationUtil.ResetSettings();
            GameState.keyLock = false;
            GameState.savingTick = 0;
            ReadUtil.CheckForCosmos(GameState.cosmosName);
            GameState.captainsLogOpen = GameState.transmissionsOpen = false;
            GameState.newLanguage = null;
            // The screen buffer is created once, at 120 by 60, together with the game.
            if (game == null)
            {
                game = new Game(120, 60);
                DrawUtil.CreateScreen(GameState.screenWidth, GameState.screenHeight);
            }
        }

        public static void NewGame()
        {
            Start();
            GameState.mode = Constant.MODE_MENU;
            GenerateAndPlay();
        }

        // a new cosmos from the menu (g), loaded into play (p)
        public static void GenerateAndPlay()
        {
            // The second lambda builds the failure text from both thread statuses, for when the
            // save task never returns to Created.
            Until(() => WriteUtil.saveThread.Status == TaskStatus.Created, () => WriteUtil.saveThread.Status + " " + WriteUtil.generationThread.Status);
            Press(i => i.gKey = true);
            Until(() => GameState.cosmosExists);
            Press(i => i.pKey = true);
            Assert.True(Constant.MODE_GAME == GameState.mode, GameState.warning + Directory.GetCurrentDirectory() + string.Join(",", Directory.GetFiles(".")));
        }

        // head for a body of the system from its overview, as the player does (the flight itself skipped)
        public static void FlyTo(int system, int entity)
        {
            GameState.inSystem = system;
            GameState.location = Constant.LOC_SYSTEM;
            GameState.perspective = Constant.PERS_OVERVIEW;
            GameState.targetEntity = entity;
            GameState.bodyAvailable = false;
            // g with targetEntity set heads for the body. The position is then set straight onto
            // it, so the flight is skipped.
            Press(i => i.gKey = true);
            GameState.systemPosX = GameState.systems[system].entities[entity].x;
            GameState.systemPosY = GameState.systems[system].entities[entity].y;
            Until(() => GameState.bodyAvailable);
        }

        public static void Press(Action<Input> keys)
        {
            var input = new Input();
            keys(input);
            // keyLock is cleared before each press, so a key is taken even if the previous frame
            // locked keys.
            GameState.keyLock = false;
            Frame(input);
        }

        public static void Frame(Input input)
        {
            game.Process(input);
            // The buffer is cleared between Process and Draw, so Screen shows only this frame's
            // drawing.
            DrawUtil.ClearScreenBuffer();
            game.Draw();
        }

        public static void Until(Func<bool> done, Func<string> state = null)
        {
            // This runs at most 3000 frames with a 10 ms sleep before each, about 30 seconds of
            // sleeping. Each frame gets an empty Input, so background work goes on.
            for (int i = 0; i < 3000 && !done(); i++)
            {
                Thread.Sleep(10);
                Frame(new Input());
            }
            // done is checked once more after the loop, so the assertion passes when the last
            // frame met the condition.
            Assert.True(done(), state?.Invoke());
        }

        public static string Screen()
        {
            // The private static screen array is read by reflection. It is indexed [x, y], so the
            // outer loop runs over rows and the inner over columns, giving one text line per
            // screen row.
            var screen = (ConsoleUtil.ColouredChar[,])typeof(DrawUtil).GetField("screen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var text = new StringBuilder();
            for (int y = 0; y < screen.GetLength(1); y++)
            {
                for (int x = 0; x < screen.GetLength(0); x++)
                    text.Append(screen[x, y].Character);
                text.Append('\n');
            }
            return text.ToString();
        }
    }
}
