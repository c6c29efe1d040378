/*
 * Drives the game's mode changes and ship screens through Play and checks the shared GameState
 * afterwards. The tests cover the credits hand-over, cosmos generation, quitting and loading, the
 * language switch, the captain's log, and the damage and repair rules. Some tests set state
 * directly to reach a case quickly, then press keys one frame at a time.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Startron.Tests
{
    public class GameTests
    {
        [Fact]
        public void CreditsHandOverToTheIntroWithoutASaveAndToTheMenuWithOne()
        {
            Play.Start();
            GameState.mode = Constant.MODE_CREDITS;
            // The credits start at position 150, and Until waits for the mode to leave credits.
            GameState.creditsPosition1 = 150;
            Play.Until(() => GameState.mode != Constant.MODE_CREDITS);
            Assert.Equal(Constant.MODE_INTRO, GameState.mode);

            // The save file's contents are not read here. The file under the cosmos name with the
            // cosmos extension is created empty, and the hand-over then goes to the menu instead
            // of the intro.
            File.WriteAllText(GameState.cosmosName + Constant.FILE_EXTENSION_COSMOS, "");
            GameState.mode = Constant.MODE_CREDITS;
            GameState.creditsPosition1 = 150;
            Play.Until(() => GameState.mode != Constant.MODE_CREDITS);
            Assert.Equal(Constant.MODE_MENU, GameState.mode);
        }

        [Fact]
        public void GenerateInTheMenuThenPlayStartsOnTheHomeBody()
        {
            Play.NewGame();
            Assert.Equal(Constant.LOC_BODY, GameState.location);
            // A new cosmos always starts on the body named Cattus Prime, and the name also shows
            // in the drawn screen.
            Assert.Equal("Cattus Prime", GameState.systems[GameState.inSystem].entities[GameState.inEntity].name);
            Assert.Contains("Cattus Prime", Play.Screen());
        }

        [Fact]
        public void EachShipScreenHintsKeysThatLeadToThoseScreens()
        {
            Play.NewGame();
            // Each entry pairs the hint text shown in the right-hand UI box with the key field
            // that opens that screen.
            var screens = new (string hint, char key, byte perspective)[] {
                ("Overview", 'v', Constant.PERS_OVERVIEW), ("Bridge", 'b', Constant.PERS_BRIDGE), ("Cargo bay", 'c', Constant.PERS_CARGO_BAY),
                ("Engineering", 'e', Constant.PERS_ENGINEERING), ("Ready room", 'a', Constant.PERS_READYROOM)};

            foreach (var from in screens)
            {
                var hinted = screens.Where(to => to.perspective != from.perspective).ToList();
                GameState.perspective = from.perspective;
                Play.Frame(new Input());
                // The box is cut out of the screen as the bottom 13 rows and the last 16 columns
                // of each row, the same corner the UI draws its key hints in.
                var box = string.Join("\n", Play.Screen().Split('\n').Skip(GameState.screenHeight - 13).Take(13).Select(line => line.Substring(GameState.screenWidth - 16)));
                // Only the hints found in the box are kept. At least three must remain for each
                // screen, and every one kept must really switch screens.
                hinted.RemoveAll(to => !box.Contains(to.hint));
                Assert.True(hinted.Count >= 3, from.hint + " hints " + box);

                foreach (var to in hinted)
                {
                    GameState.perspective = from.perspective;
                    // The key character plus "Key" names the Input field to set. For example, 'v'
                    // sets vKey.
                    Play.Press(i => typeof(Input).GetField(to.key + "Key").SetValue(i, true));
                    Assert.Equal(to.perspective, GameState.perspective);
                }
            }
        }

        [Fact]
        public void GenerateAgainWhileTheCosmosIsStillGeneratingIsIgnored()
        {
            Play.Start();
            GameState.mode = Constant.MODE_MENU;
            // A Created save task means no save or generation is running yet, so g will be taken.
            Play.Until(() => WriteUtil.saveThread.Status == TaskStatus.Created);
            Play.Press(i => i.gKey = true);
            Play.Until(() => GameState.savingTick > 0);
            GameState.savingTick = 0; // its ticks ran out, as on a slow machine
            // The second g comes while generation is still running and must be ignored. The first
            // generation still has to finish.
            Play.Press(i => i.gKey = true);
            Play.Until(() => GameState.cosmosExists);
        }

        [Fact]
        public void QuitInPlaySavesAndReturnsToTheMenu()
        {
            Play.NewGame();
            // The value is set just before quitting, so only a save made on quit can bring it
            // back.
            GameState.chits = 4321;
            Play.Press(i => i.qKey = true);
            Assert.Equal(Constant.MODE_MENU, GameState.mode);
            Play.Until(() => GameState.cosmosExists);

            GameState.chits = 0;
            // Zeroing chits first shows that the 4321 seen after p came from the saved file.
            Play.Press(i => i.pKey = true);
            Assert.Equal(Constant.MODE_GAME, GameState.mode);
            Assert.Equal(4321, GameState.chits);
        }

        [Fact]
        public void TheMenuSwitchesTheLanguageOfTheTextsAndTheSaveRecordsIt()
        {
            Play.Start();
            GameState.mode = Constant.MODE_MENU;
            // l opens the language choice and down moves to the next language. After that, the
            // crew text reads in English.
            Play.Press(i => i.lKey = true);
            Play.Press(i => i.downKey = true);
            Assert.Equal("Crew roster:", GameState.text.GetText("crew"));

            Play.GenerateAndPlay();
            Assert.Equal("Crew roster:", GameState.text.GetText("crew"));
            // The language survives generating a new cosmos, and the save file holds it as a
            // language:en-us line.
            Assert.Contains("language:en-us", File.ReadAllLines(GameState.cosmosName + Constant.FILE_EXTENSION_COSMOS));
        }

        [Fact]
        public void TheCaptainsLogTakesTypedLinesAndKeepsThemWhenClosed()
        {
            Play.NewGame();
            Play.Press(i => i.gravKey = true);
            Assert.True(GameState.captainsLogOpen);
            // Text is appended to typedString directly, as if typed. enter commits it as a log
            // line.
            GameState.typedString += "first";
            Play.Press(i => i.enterKey = true);
            Assert.Contains("first", Play.Screen());
            GameState.typedString += "second";
            Play.Press(i => i.gravKey = true);

            Assert.False(GameState.captainsLogOpen);
            // Closing with ` commits the second typed line as well. The first two log entries are
            // the two lines in order.
            Assert.Equal(new[] { "first", "second" }, GameState.captainsLog.Take(2));
        }

        [Fact]
        public void TheDamageCheckAddsEachDamageOnceIntoTheEmptySlots()
        {
            Play.Start();
            GameState.damages = new byte[Constant.DAMAGES_SIZE];
            // The clock is set to the damage interval and the slots start all empty. The check is
            // then run 200 times.
            GameState.cosmosClock = Constant.DAMAGE_FREQUENCY;
            for (int i = 0; i < 200; i++)
                GameUtil.CheckForDamage();

            // After sorting, exactly the four damages 1 to 4 must be present, each once. A repeat
            // or a missing damage fails the comparison.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, GameState.damages.OrderBy(d => d).ToArray());
        }

        [Fact]
        public void AnEngineeringRepairEmptiesTheChosenDamageSlotOnly()
        {
            Play.Start();
            GameState.inventory = new short[Constant.INVENTORY_SIZE, 4];
            InventoryUtil.Give(GameState.inventory, Constant.TIL_SUBALT_BAR, 10);
            InventoryUtil.Give(GameState.inventory, Constant.TIL_METAL, 10);
            GameState.damages = new byte[] { Constant.DAMAGE_COMMUNICATIONS, Constant.DAMAGE_COSMOS_DRIVE, 0, 0 };
            // damageChoice indexes the slots, so 1 picks the second slot, which holds the cosmos
            // drive damage.
            GameState.damageChoice = 1;
            // keyLock is cleared by hand here because Process is called directly rather than
            // through Play.Press.
            GameState.keyLock = false;

            EngineeringProcessing.Process(new Input { eKey = true });

            // Only slot 1 is zeroed. The communications damage in slot 0 stays, and all ten subalt
            // bars are used up.
            Assert.Equal(new byte[] { Constant.DAMAGE_COMMUNICATIONS, 0, 0, 0 }, GameState.damages);
            Assert.False(InventoryUtil.Contains(GameState.inventory, Constant.TIL_SUBALT_BAR));
        }
    }
}
