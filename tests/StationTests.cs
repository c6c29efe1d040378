using System.Collections.Generic;
using System.Linq;
using Startron.RockBlaster;
using Xunit;

namespace Startron.Tests
{
    public class StationTests
    {
        // fly to a station, zoom in and dock, as the player does (the walk to a dock skipped)
        static void Dock(int system, int station)
        {
            Play.FlyTo(system, station);
            Play.Press(i => i.iKey = true);
            var entity = GameState.systems[system].entities[station];
            // The map is scanned row by row: t maps to x = t % width, y = t / width; with width
            // 10, t = 23 is (3, 2).
            var dock = Enumerable.Range(0, entity.width * entity.height).First(t => entity.map[t % entity.width, t / entity.width] == Constant.TIL_DOCK);
            // Body positions count from the map centre, so the half sizes are subtracted; tile x 3
            // with half width h gives 3 - h.
            GameState.bodyPosX = dock % entity.width - Constant.HALF_MAP_STATION_WIDTH;
            GameState.bodyPosY = dock / entity.width - Constant.HALF_MAP_STATION_HEIGHT;
            Play.Frame(new Input());
            Play.Press(i => i.gKey = true);
            Assert.Equal(Constant.PERS_STATION, GameState.perspective);
        }

        // the first station whose index in its system divides by n: each second has an addons shop, each third an arcade
        static void DockAtAStationWhoseIndexDivides(int n)
        {
            // ?. skips null entity slots.
            var (system, station) = Enumerable.Range(0, GameState.systemCount)
                .SelectMany(s => Enumerable.Range(0, GameState.systems[s].entities.Length).Select(e => (s, e)))
                .First(p => p.e % n == 0 && GameState.systems[p.s].entities[p.e]?.type == Constant.ENT_STATION);
            Dock(system, station);
        }

        static void Press(Input input)
        {
            // Input goes straight to StationProcessing, then an empty frame is drawn so Screen
            // shows the result.
            GameState.keyLock = false;
            StationProcessing.Process(input);
            Play.Frame(new Input());
        }

        [Fact]
        public void AShopSellsForItsBuyPriceAndBuysBackForItsSellPrice()
        {
            Play.NewGame();
            // Assumes entity 1 of system 0 is a station in a new cosmos.
            Dock(0, 1);
            Press(new Input { sKey = true });
            Press(new Input { downKey = true });
            // Columns are buy price, sell price and amount held.
            Assert.Contains("Potanium lattice         ¢20       ¢16       x0", Play.Screen());

            Press(new Input { enterKey = true });
            // Start of 1000 less the buy price of 20.
            Assert.Equal(980, GameState.chits);
            Assert.Equal(1, InventoryUtil.GetAmount(GameState.inventory, Constant.TIL_POTANIUM_LATTICE));
            Assert.Contains("Potanium lattice         ¢20       ¢16       x1", Play.Screen());

            Press(new Input { backSpaceKey = true });
            // Selling back adds the sell price of 16: 980 + 16 = 996.
            Assert.Equal(996, GameState.chits);
            Assert.Equal(0, InventoryUtil.GetAmount(GameState.inventory, Constant.TIL_POTANIUM_LATTICE));

            // 19 is one short of the price, so nothing is bought or spent.
            GameState.chits = 19;
            Press(new Input { enterKey = true });
            Assert.Equal(19, GameState.chits);
            Assert.Equal(GameState.text.GetText("noFunds"), GameState.warning);
        }

        [Fact]
        public void TheAddonsShopInstallsEachAddonOnce()
        {
            Play.NewGame();
            DockAtAStationWhoseIndexDivides(2);
            Assert.Contains(GameState.text.GetText("addonsShop"), Play.Screen());
            Press(new Input { oKey = true });
            Assert.Equal(Constant.ROOM_ADDONS, GameState.room);
            GameState.chits = 9000;

            Press(new Input { enterKey = true });
            // The grabber costs 5000: 9000 - 5000 = 4000.
            Assert.Equal(4000, GameState.chits);
            Assert.True(AttributeUtil.Contains(GameState.addons, Constant.ADDON_GRABBER));
            Assert.Contains("Exterior manipulator     ¢5000               x1", Play.Screen());

            Press(new Input { enterKey = true });
            Assert.Equal(4000, GameState.chits);
            Assert.Equal(GameState.text.GetText("alreadyPurchased"), GameState.warning);

            Press(new Input { upKey = true });
            Press(new Input { enterKey = true });
            // This entry sets colour 9 with no charge.
            Assert.Equal(9, GameState.engineColour);
            Assert.Equal(4000, GameState.chits);
            Press(new Input { upKey = true });
            Press(new Input { enterKey = true });
            Assert.Equal(10, GameState.engineColour);
            // The next entry sets colour 10 for 2000: 4000 - 2000.
            Assert.Equal(2000, GameState.chits);
            Assert.Contains("Mint thruster trails     ¢2000               x1", Play.Screen());
        }

        [Fact]
        public void APatronAtTheBarTellsAnyOfTheConversationsUntilLeft()
        {
            Play.NewGame();
            Dock(0, 1);
            Press(new Input { aKey = true });
            Press(new Input { tKey = true });
            Assert.Contains(GameState.text.GetText("randomPatron"), Play.Screen());
            // Conversation texts split into screen lines at <br/>.
            foreach (var line in GameState.conversation.text.Split("<br/>"))
                Assert.Contains(line, Play.Screen());

            var told = new HashSet<string>();
            // Each round leaves with l and talks with t again; over 1000 rounds every one of
            // MAX_PATRON_CONVERSATION texts must turn up.
            for (int i = 0; i < 1000; i++)
            {
                Press(new Input { lKey = true });
                Assert.Null(GameState.conversation);
                Press(new Input { tKey = true });
                told.Add(GameState.conversation.text);
            }
            Assert.Equal(Constant.MAX_PATRON_CONVERSATION, told.Count);
        }

        [Fact]
        public void TheDatabaseTurnsItsPagesWithinItsLength()
        {
            Play.NewGame();
            Dock(0, 1);
            GameState.page = 0;
            Press(new Input { dKey = true });
            // Left on the first page must stay on page 0.
            Press(new Input { leftKey = true });
            Assert.Equal(0, GameState.page);
            Press(new Input { rightKey = true });
            // page is 0-based while the screen counts from 1, so page 1 shows "Page 2 of 15".
            Assert.Contains("Page 2 of 15", Play.Screen());
            Assert.Contains(GameState.text.database[1, 0].Trim(), Play.Screen());

            for (int i = 0; i < 20; i++)
                Press(new Input { rightKey = true });
            // Twenty right presses must stop on the last page, index 14 of 15.
            Assert.Equal(14, GameState.page);
        }

        [Fact]
        public void RockBlasterInAnArcadeBarScoresAShotRockAndKeepsTheBestScore()
        {
            Play.NewGame();
            DockAtAStationWhoseIndexDivides(3);
            // A best of 5 is below one rock's 10 points, so it must rise to 10.
            GameState.rockBlasterHighScore = 5;
            Press(new Input { aKey = true });
            Press(new Input { aKey = true });
            Assert.Equal(Constant.ROOM_ROCK_BLASTER, GameState.room);
            Press(new Input { spaceKey = true });
            Press(new Input { upKey = true });

            // A still rock 8 rows above the ship is in the shot's path; one hit gives 10 points.
            RockBlasterGameState.rocks[0] = new Rock(RockBlasterGameState.shipX, RockBlasterGameState.shipY - 8, 0, 0, 0, 0, 1);
            Press(new Input { spaceKey = true });
            Play.Until(() => RockBlasterGameState.points == 10);
            // A rock on the ship ends the game.
            RockBlasterGameState.rocks[1] = new Rock(RockBlasterGameState.shipX, RockBlasterGameState.shipY, 0, 0, 0, 0, 1);
            Play.Until(() => !RockBlasterGameState.alive);
            Assert.Equal(10, GameState.rockBlasterHighScore);

            Press(new Input { spaceKey = true });
            RockBlasterGameState.rocks[0] = new Rock(RockBlasterGameState.shipX, RockBlasterGameState.shipY, 0, 0, 0, 0, 1);
            Play.Until(() => !RockBlasterGameState.alive);
            // A second game ending below 10 must keep the best at 10.
            Assert.Equal(10, GameState.rockBlasterHighScore);
            Assert.Contains(GameState.text.GetText("highScore") + "10", Play.Screen());
        }

        [Fact]
        public void ALaterVisitStartsInTheMainHallWithNoMenu()
        {
            Play.NewGame();
            Dock(0, 1);
            Press(new Input { sKey = true });
            Press(new Input { upKey = true });
            Press(new Input { lKey = true });
            Assert.Equal(Constant.ROOM_MAIN, GameState.room);
            Assert.Null(GameState.currentMenu);
            // With no menu open, enter must buy nothing, so chits stay 1000.
            Press(new Input { enterKey = true });
            Assert.Equal(1000, GameState.chits);

            Press(new Input { sKey = true });
            Press(new Input { upKey = true });
            // A shop menu and a conversation are left open across quit and load; both must be gone
            // after it.
            GameState.conversation = new Transmission(0, "");
            Play.Press(i => i.qKey = true);
            Play.Until(() => GameState.cosmosExists);
            Play.Press(i => i.pKey = true);
            Assert.Equal(Constant.ROOM_MAIN, GameState.room);
            Assert.Null(GameState.currentMenu);
            Assert.Null(GameState.conversation);
            Assert.Equal(0, GameState.menuChoice);

            // Docking again must also reset a room, menu and choice left from before.
            GameState.room = Constant.ROOM_SCRAP;
            GameState.currentMenu = Constant.SCRAP_MENU;
            GameState.menuChoice = 15;
            GameState.conversation = new Transmission(0, "");
            Dock(0, 1);
            Assert.Equal(Constant.ROOM_MAIN, GameState.room);
            Assert.Null(GameState.currentMenu);
            Assert.Null(GameState.conversation);
            Assert.Equal(0, GameState.menuChoice);
        }
    }
}
