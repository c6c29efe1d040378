using Xunit;

namespace Startron.Tests
{
    public class BodyTests
    {
        [Fact]
        public void APoweredExtractorOnLithrogenWithARoadOutputsACanister()
        {
            Play.NewGame();
            var body = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
            int x = 10, y = 10, air = body.height / 2;
            body.map[x, y] = Constant.TIL_LITHROGEN;
            body.map[x, y - 1] = Constant.TIL_SOIL;
            body.map[x - 1, y] = Constant.TIL_CONNECTED_ROAD_3;
            body.map[x + 1, y] = Constant.TIL_ILLUMINATED_CONDUIT_7;
            body.map[x, y + air] = Constant.TIL_EXTRACTOR;
            body.map[x, y + air - 1] = Constant.NOTHING;

            Play.Until(() => body.map[x, y + air - 1] == Constant.TIL_LITHROGEN_CANISTER);
        }

        [Fact]
        public void BeamingOffTheEdgeOfTheMapFindsNoBeamSite()
        {
            Play.NewGame();
            var body = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
            InventoryUtil.Give(GameState.inventory, Constant.RES_LITHROGEN);
            GameState.bodyPosY = body.height / 2;
            Play.Press(i => i.cKey = true);
            Play.Press(i => i.enterKey = true);
            Assert.Equal(GameState.text.GetText("noBeamSite"), GameState.warning);
        }
    }
}
