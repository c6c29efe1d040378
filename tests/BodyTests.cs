/*
 * Plays a new game, lands on a moon and drives building, mining, beaming and collecting on it
 * through key presses. The helpers reach each tile by setting the ship position directly, then
 * press keys one frame at a time through Play. Each test writes tiles into the moon's map around
 * X,Y and then checks the map or the inventory. Tiles that the moon's generation put there are
 * overwritten first.
 */
using System.Linq;
using Xunit;

namespace Startron.Tests
{
    public class BodyTests
    {
        const int X = 32, Y = 16;

        // fly to the first moon off the home body and land, as the player does
        static Entity LandOnAMoon()
        {
            Play.NewGame();
            // The scan goes through systems in order, then through entities, and takes the first
            // moon found. ?. skips empty entity slots.
            var (system, moon) = Enumerable.Range(0, GameState.systemCount)
                .SelectMany(s => Enumerable.Range(0, GameState.systems[s].entities.Length).Select(e => (s, e)))
                .First(p => GameState.systems[p.s].entities[p.e]?.type == Constant.ENT_MOON);
            // FlyTo leaves the ship within reach of the moon, and i lands on it.
            Play.FlyTo(system, moon);
            Play.Press(i => i.iKey = true);
            Assert.Equal(Constant.LOC_BODY, GameState.location);
            return GameState.systems[system].entities[moon];
        }

        // the ship over a tile of the moon's near side (the walk there skipped)
        static void MoveTo(int x, int y)
        {
            // The offsets put the ship over tile (x, y). For example, X = 32, Y = 16 gives
            // bodyPosX -32 and bodyPosY 0.
            GameState.bodyPosX = x - 64;
            GameState.bodyPosY = y - 16;
        }

        // the u menu's keys: open it, step to the building, build, close it
        static void Build(int x, int y, byte tile)
        {
            MoveTo(x, y);
            Play.Press(i => i.uKey = true);
            // Each plus press moves buildChoice one entry down BUILD_MENU, until it reaches the
            // entry for the wanted tile.
            while (Constant.BUILD_MENU[GameState.buildChoice].tile != tile)
                Play.Press(i => i.plusKey = true);
            Play.Press(i => i.enterKey = true);
            Play.Press(i => i.uKey = true);
        }

        // the cargo bay's keys: step to the resource and beam it down
        static void Beam(byte resource)
        {
            Play.Press(i => i.cKey = true);
            // Each down press moves cargoChoice one row. The loop stops on the first row whose
            // resource type matches, and enter then beams one unit down.
            while (GameState.inventory[GameState.cargoChoice, Constant.RESOURCE_TYPE] != resource)
                Play.Press(i => i.downKey = true);
            Play.Press(i => i.enterKey = true);
        }

        [Fact]
        public void OnABodyTheShipBuildsWithItsResourcesMinesDeconstructsAndCollects()
        {
            var moon = LandOnAMoon();
            // Both target tiles are made rock, so building does not depend on what the moon
            // generated there.
            moon.map[X, Y] = moon.map[X + 1, Y] = Constant.TIL_ROCK;
            // A fresh empty inventory holding exactly two soft metal pays for one road and leaves
            // too little for a second.
            GameState.inventory = new short[Constant.INVENTORY_SIZE, 4];
            InventoryUtil.Give(GameState.inventory, Constant.TIL_SOFT_METAL, 2);

            Build(X, Y, Constant.TIL_ROAD);
            Assert.Equal(Constant.TIL_ROAD, moon.map[X, Y]);
            Assert.False(InventoryUtil.Contains(GameState.inventory, Constant.TIL_SOFT_METAL));
            // The second road cannot be paid for, so the tile stays rock and the
            // insufficient-resources warning is set.
            Build(X + 1, Y, Constant.TIL_ROAD);
            Assert.Equal(Constant.TIL_ROCK, moon.map[X + 1, Y]);
            Assert.Equal(GameState.text.GetText("buildWarningInsufficient"), GameState.warning);

            MoveTo(X, Y);
            // t over the road takes it down again and leaves the rock it replaced.
            Play.Press(i => i.tKey = true);
            Assert.Equal(Constant.TIL_ROCK, moon.map[X, Y]);

            moon.map[X, Y] = Constant.TIL_IRD;
            // n starts mining the ore tile, and the ore reaches the inventory over later frames,
            // so the check waits.
            Play.Press(i => i.nKey = true);
            Play.Until(() => InventoryUtil.Contains(GameState.inventory, Constant.RES_IRD));

            // l collects the moon's stored metal. All three move to the ship, and none stay on the
            // moon.
            InventoryUtil.Give(moon.inventory, Constant.TIL_METAL, 3);
            Play.Press(i => i.lKey = true);
            Assert.Equal(3, InventoryUtil.GetAmount(GameState.inventory, Constant.TIL_METAL));
            Assert.False(InventoryUtil.Contains(moon.inventory, Constant.TIL_METAL));
        }

        [Fact]
        public void AMineOnOreWithAPopulatedRoadAndAPoweredConduitPutsOreAboveIt()
        {
            var moon = LandOnAMoon();
            // The building tiles checked here lie height / 2 rows below the ground tile they were
            // built on. For example, a tile built at row Y is checked at Y + air.
            int air = moon.height / 2;
            // buildUnlimited is turned on and no resources are given, so all five buildings go up.
            GameState.buildUnlimited = true;
            for (int x = X - 2; x <= X + 2; x++)
                moon.map[x, Y] = Constant.TIL_ROCK;
            moon.map[X, Y] = Constant.TIL_IRD;
            moon.map[X, Y - 1] = Constant.TIL_ROCK;

            // Five tiles in a row: dwelling, road, mine over the ore, conduit, explosion chamber.
            Build(X - 2, Y, Constant.TIL_DWELLING);
            Build(X - 1, Y, Constant.TIL_ROAD);
            Build(X, Y, Constant.TIL_MINE);
            Build(X + 1, Y, Constant.TIL_CONDUIT);
            Build(X + 2, Y, Constant.TIL_EXPLOSION_CHAMBER);
            MoveTo(X - 2, Y);
            // Beaming life forms onto the dwelling turns it occupied, which is the populated road
            // end that the mine needs.
            Beam(Constant.RES_LIFE_FORMS);
            Assert.Equal(Constant.TIL_OCCUPIED_DWELLING, moon.map[X - 2, Y + air]);

            // The mined ore appears over later frames in the row above the mine, on the building
            // side.
            Play.Until(() => moon.map[X, Y - 1 + air] == Constant.TIL_IRD);
        }

        [Fact]
        public void AnExtractorBuiltOverLithrogenPutsACanisterAboveIt()
        {
            var moon = LandOnAMoon();
            int air = moon.height / 2;
            GameState.buildUnlimited = true;
            moon.map[X, Y] = Constant.TIL_LITHROGEN;
            moon.map[X, Y - 1] = Constant.TIL_ROCK;

            Build(X, Y, Constant.TIL_EXTRACTOR);
            Assert.Equal(Constant.TIL_EXTRACTOR, moon.map[X, Y + air]);
            // The road and conduit next to the extractor are set as connected and illuminated
            // tiles directly, rather than being built.
            moon.map[X - 1, Y] = Constant.TIL_CONNECTED_ROAD_3;
            moon.map[X + 1, Y] = Constant.TIL_ILLUMINATED_CONDUIT_7;

            Play.Until(() => moon.map[X, Y - 1 + air] == Constant.TIL_LITHROGEN_CANISTER);
        }

        [Fact]
        public void AHiveBreedsATytopopThatStaysWhereItCannotMove()
        {
            var moon = LandOnAMoon();
            int air = moon.height / 2;
            // Columns X - 1 to X + 59: even columns get a hive with an empty cell on the building
            // side, and odd columns get rock with a wall. Walls above and below every cell leave
            // each empty cell walled in on all four sides.
            for (int x = X - 1; x <= X + 59; x++)
            {
                moon.map[x, Y] = x % 2 == 0 ? Constant.TIL_HIVE : Constant.TIL_ROCK;
                moon.map[x, Y + air] = x % 2 == 0 ? Constant.NOTHING : Constant.TIL_WALL;
                moon.map[x, Y + air - 1] = moon.map[x, Y + air + 1] = Constant.TIL_WALL;
            }

            // Range(X, 59) covers columns X to X + 58. It passes once any hive's cell holds a
            // tytopop, which cannot move out because every side is a wall.
            Play.Until(() => Enumerable.Range(X, 59).Any(x => moon.map[x, Y + air] == Constant.TIL_TYTOPOP));
        }

        [Fact]
        public void TheCargoBayBeamsOntoAnEmptySpotAboveGroundButNotOffTheMap()
        {
            var moon = LandOnAMoon();
            MoveTo(X, Y);
            // The spot on the building side above tile (X, Y) is cleared, so the beam has an empty
            // place to land.
            moon.map[X, Y + moon.height / 2] = Constant.NOTHING;
            InventoryUtil.Give(GameState.inventory, Constant.RES_LITHROGEN, 2);
            int amount = InventoryUtil.GetAmount(GameState.inventory, Constant.RES_LITHROGEN);

            Beam(Constant.RES_LITHROGEN);
            Assert.Equal(Constant.TIL_LITHROGEN, moon.map[X, Y + moon.height / 2]);
            Assert.Equal(amount - 1, InventoryUtil.GetAmount(GameState.inventory, Constant.RES_LITHROGEN));

            // Moving the ship here puts the beam spot off the map. The cargo bay is still open, so
            // enter tries to beam again and gets the noBeamSite warning instead.
            GameState.bodyPosY = moon.height / 2;
            Play.Press(i => i.enterKey = true);
            Assert.Equal(GameState.text.GetText("noBeamSite"), GameState.warning);
        }
    }
}
