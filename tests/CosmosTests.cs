/*
 * Leaves the home body for the cosmos map, flies one system east, enters it and checks that f
 * raises the system's flag by one in its serialised first line.
 */
using Xunit;

namespace Startron.Tests
{
    public class CosmosTests
    {
        [Fact]
        public void FromABodyTheCosmosMapFliesToANeighbourThatIsEnteredAndFlagged()
        {
            Play.NewGame();
            // Each o press leaves one level, so two presses go from the body to the cosmos map.
            Play.Press(i => i.oKey = true);
            Play.Press(i => i.oKey = true);
            Assert.Equal(Constant.LOC_COSMOS, GameState.location);
            Play.Until(() => GameState.systemAvailable);

            var neighbour = GameState.systems[GameState.inSystem].e;
            Play.Press(i => i.rightKey = true);
            Assert.Equal(neighbour, GameState.inSystem);
            var system = GameState.systems[neighbour];
            // The jump sets inSystem at once, but the ship's cosmos position catches up over
            // frames. i only works once it matches the system's coordinates and the system is
            // available.
            Play.Until(() => (GameState.cosmosPosX, GameState.cosmosPosY) == (system.x, system.y) && GameState.systemAvailable);

            Play.Press(i => i.iKey = true);
            Assert.Equal(Constant.LOC_SYSTEM, GameState.location);
            // The expected flag is read before f is pressed. For example, a flag of 0 must
            // serialise as a first line ending in ",1".
            var flag = system.flag + 1;
            Play.Press(i => i.fKey = true);
            Assert.EndsWith("," + flag, system.Serialise().Split('\n')[0]);
        }
    }
}
