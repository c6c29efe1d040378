/*
 * Tests for in-system play: each test starts a fresh game with Play.NewGame, edits the static
 * GameState directly to set up the case, and then drives it with key presses and frames. Asserts
 * read GameState, an entity slot or a character of the rendered screen. Calling NewGame first
 * matters because GameState is static, so setup from an earlier test would otherwise carry over.
 */
using System;
using System.Linq;
using Xunit;

namespace Startron.Tests
{
    public class SystemTests
    {
        [Fact]
        public void TheGrabberTakesOnlyTheDebrisTheShipIsAt()
        {
            Play.NewGame();
            // Finds the first material entity whose system also holds a body, meaning any entity
            // that is neither material nor ship. For example, entities [ship, planet, material] in
            // system 0 yield (0, 2, 1). First throws if no system fits.
            var (system, debris, body) = Enumerable.Range(0, GameState.systemCount)
                .SelectMany(s => Enumerable.Range(0, GameState.systems[s].entities.Length).Select(e => (s, e)))
                .Where(p => GameState.systems[p.s].entities[p.e].type == Constant.ENT_MATERIAL)
                .Select(p => (p.s, p.e, Array.FindIndex(GameState.systems[p.s].entities, e => e.type is not (Constant.ENT_MATERIAL or Constant.ENT_SHIP))))
                .First(p => p.Item3 > -1);
            // Keeps the array itself so the later asserts see the debris slot set to null.
            var entities = GameState.systems[system].entities;
            AttributeUtil.Add(GameState.addons, Constant.ADDON_GRABBER);

            // From the body, targeting the debris and grabbing must leave it in place.
            Play.FlyTo(system, body);
            GameState.targetEntity = debris;
            Play.Press(i => i.gKey = true);
            Assert.NotNull(entities[debris]);

            // At the debris itself, the same grab removes it from its slot.
            Play.FlyTo(system, debris);
            Play.Press(i => i.gKey = true);
            Assert.Null(entities[debris]);
            Play.Press(i => i.iKey = true);

            // Targets the now-null slot again; grabbing and pressing i must still end with the
            // location at LOC_SYSTEM.
            Play.FlyTo(system, body);
            GameState.targetEntity = debris;
            Play.Press(i => i.gKey = true);
            Play.Press(i => i.iKey = true);
            Assert.Equal(Constant.LOC_SYSTEM, GameState.location);
        }

        [Fact]
        public void TheWormHoleDriveWarpsToTheNextWormHoleWithNoBodyChosen()
        {
            Play.NewGame();
            // Searches from index 1 for a system with entities; `?.` makes a null system compare
            // false and be skipped.
            int from = Array.FindIndex(GameState.systems, 1, s => s?.entities.Length > 0);
            // The next system must exist and also be a worm hole for the drive to have a
            // destination.
            GameState.systems[from].type = GameState.systems[from + 1].type = Constant.SYS_WORM_HOLE;
            AttributeUtil.Add(GameState.addons, Constant.ADDON_WORM_HOLE);
            Play.FlyTo(from, GameState.systems[from].entities.Length - 1);

            Play.Press(i => i.hKey = true);
            Assert.Equal(from + 1, GameState.inSystem);
            Assert.Equal(-1, GameState.inEntity);
            Assert.Equal(-1, GameState.targetEntity);
            // Runs one frame after the warp, with no body or target set.
            Play.Frame(new Input());
        }

        [Fact]
        public void TheStoryWaitsInASystemWithNoBodies()
        {
            Play.NewGame();
            GameState.storyPoint = 2;
            GameState.systems[1].entities = new Entity[0];
            Play.Press(i => i.oKey = true);
            Play.Until(() => GameState.bodyAvailable);
            Play.Press(i => i.oKey = true);
            // Moves the ship onto empty system 1 by hand.
            GameState.inSystem = 1;
            GameState.cosmosPosX = GameState.systems[1].x;
            GameState.cosmosPosY = GameState.systems[1].y;
            Play.Until(() => GameState.systemAvailable);
            Play.Press(i => i.iKey = true);
            Assert.Equal(Constant.LOC_SYSTEM, GameState.location);

            // These presses in a system with no bodies must leave the story point at 2.
            Play.Press(i => i.iKey = true);
            Play.Press(i => i.downKey = true);
            Play.Press(i => i.gKey = true);
            Play.Frame(new Input());
            Assert.Equal(2, GameState.storyPoint);
        }

        [Fact]
        public void TheShipPointsToTheNearestOfUpRightDownAndLeft()
        {
            Play.NewGame();
            Play.FlyTo(0, 0);
            var entity = GameState.systems[0].entities[0];
            // Offsets place the ship around the body. At (-34, -20) the ship is left of it and |x|
            // > |y|, so the arrow points right, ►.
            foreach (var (x, y, arrow) in new[] { (-34, -20, '►'), (-20, -34, '▼'), (34, -20, '◄'), (20, 34, '▲') })
            {
                GameState.systemPosX = entity.x + x;
                GameState.systemPosY = entity.y + y;
                // 255 serves as a marker, so Until waits for the direction to be recomputed.
                GameState.shipDirection = 255;
                Play.Until(() => GameState.shipDirection != 255);
                // The arrow is read from the character at the middle of the screen.
                Assert.Equal(arrow, Play.Screen().Split('\n')[GameState.midScreenY][GameState.midScreenX]);
            }
        }
    }
}
