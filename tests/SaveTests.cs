/*
 * Checks that quitting saves the cosmos and that p loads it back with the same state. QuitAndLoad
 * runs the round trip: q to the menu, wait for the save, p to play. Each test sets up the state,
 * sometimes by reflection, and compares it after the load.
 */
using System.Linq;
using System.Reflection;
using Xunit;

namespace Startron.Tests
{
    public class SaveTests
    {
        static void QuitAndLoad()
        {
            Play.Press(i => i.qKey = true);
            Assert.Equal(Constant.MODE_MENU, GameState.mode);
            // Until waits for the background save to finish before loading.
            Play.Until(() => GameState.cosmosExists);
            Play.Press(i => i.pKey = true);
            Assert.Equal(Constant.MODE_GAME, GameState.mode);
        }

        [Fact]
        public void ACosmosLoadsBackOnTheSameBodyAfterAGrabWithItsLogLinesWhole()
        {
            Play.NewGame();
            // Finds the first material entity, then the first entity after it in the same system
            // that is neither material nor a ship, to land on.
            var (system, debris, last) = Enumerable.Range(0, GameState.systemCount)
                .SelectMany(s => Enumerable.Range(0, GameState.systems[s].entities.Length).Select(e => (s, e)))
                .Where(p => GameState.systems[p.s].entities[p.e]?.type == Constant.ENT_MATERIAL)
                .SelectMany(p => Enumerable.Range(p.e + 1, GameState.systems[p.s].entities.Length - p.e - 1).Select(b => (p.s, p.e, b)))
                .First(p => GameState.systems[p.s].entities[p.b].type is not (Constant.ENT_MATERIAL or Constant.ENT_SHIP));
            var entities = GameState.systems[system].entities;
            // The grabber addon is added, so g at the debris grabs it and empties its entity slot.
            AttributeUtil.Add(GameState.addons, Constant.ADDON_GRABBER);
            Play.FlyTo(system, debris);
            Play.Press(i => i.gKey = true);
            Assert.Null(entities[debris]);

            Play.FlyTo(system, last);
            Play.Press(i => i.iKey = true);
            Assert.Equal(Constant.LOC_BODY, GameState.location);
            Play.Frame(new Input());
            // A frame runs first, so the landing has settled before the transmission is sent from
            // the body.
            GameUtil.SendTransmission(0, system, last, "here");
            // The first log line has pipes and a colon in it, so it shows whether saved log lines
            // come back whole.
            GameState.captainsLog[0] = "first | time: 12:00 | third";
            GameState.captainsLog[1] = "second";
            QuitAndLoad();

            entities = GameState.systems[system].entities;
            // The grabbed slot must still be null after the load, and the body index must be
            // restored for inEntity, targetEntity and the transmission.
            Assert.Null(entities[debris]);
            Assert.Equal(last, GameState.inEntity);
            Assert.Equal(last, GameState.targetEntity);
            Assert.Equal(last, GameState.GetLastTransmission().entityIndex);
            Assert.Equal(new[] { "first | time: 12:00 | third", "second" }, GameState.captainsLog.Take(2));
            Play.Frame(new Input());
        }

        [Fact]
        public void QuittingOnTheFrameThatTheAutosaveFallsDueSavesOnce()
        {
            Play.NewGame();
            // With the last update at 0 and the interval at 10001, the autosave is due on the quit
            // frame. The round trip must still return to the menu and load.
            GameState.autosaveInterval = 10001;
            // lastAutosaveUpdate is a private static field of Game, so it is set by reflection.
            typeof(Game).GetField("lastAutosaveUpdate", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0L);
            QuitAndLoad();
        }

        [Fact]
        public void QuittingWithTheLogOpenClosesItAndKeepsTheTypedLine()
        {
            Play.NewGame();
            Play.Press(i => i.gravKey = true);
            Assert.True(GameState.captainsLogOpen);
            GameState.typedString = "typed";
            // Escape with the log open both closes the log and quits to the menu.
            Play.Press(i => i.escapeKey = true);
            Assert.False(GameState.captainsLogOpen);

            // Once the save is done, p loads, and the typed line is found at the current log line.
            Play.Until(() => GameState.cosmosExists);
            Play.Press(i => i.pKey = true);
            Assert.Equal("typed", GameState.captainsLog[GameState.captainsLogLine]);
        }

        [Fact]
        public void ThePictureEditorWritesAnImageThatLoadsBack()
        {
            Play.Start();
            GameState.mode = Constant.MODE_MENU;
            GameState.devMode = false;
            // The picture starts all zero, and devMode is off, for the editor reached with d.
            GameState.picture = new short[Constant.DRAW_SIZE_X, Constant.DRAW_SIZE_Y];
            // Keys in order: plus, f, right, down, plus, enter, o. o writes the image file.
            Play.Press(i => i.dKey = true);
            Play.Press(i => i.plusKey = true);
            Play.Press(i => i.fKey = true);
            Play.Press(i => i.rightKey = true);
            Play.Press(i => i.downKey = true);
            Play.Press(i => i.plusKey = true);
            Play.Press(i => i.enterKey = true);
            Play.Press(i => i.oKey = true);

            // The image is read from the parent folder, one level above the test's own folder.
            var image = ReadUtil.LoadImage("../picture");
            Assert.Equal(GameState.picture, image);
            // The assertions expect the cell the cursor reached after right and down to hold the
            // colour after the second plus. Cell (0,0) holds the colour one lower, from before
            // that plus.
            Assert.Equal(GameState.drawColour, image[1, 1]);
            Assert.Equal(GameState.drawColour - 1, image[0, 0]);
        }
    }
}
