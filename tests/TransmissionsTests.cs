/*
 * Tests for the transmissions window and story hints, run through Play on a fresh game. The first
 * waits for a story transmission, adds a static one, then pages, damages communications and
 * closes. The second checks that a mine tile triggers one hint.
 */
using System.Linq;
using Xunit;

namespace Startron.Tests
{
    public class TransmissionsTests
    {
        [Fact]
        public void TheWindowShowsTheWholeTransmissionAndBrowsesRoundThemAll()
        {
            Play.NewGame();
            GameState.cosmosClock = 9;
            Play.Until(() => GameState.transmissions.Count == 1);
            // Adds a second transmission so the window has two pages.
            GameUtil.SendTransmission(Constant.STATIC_LEFT, GameState.text.GetText("static"));
            Play.Press(i => i.rKey = true);
            Assert.True(GameState.transmissionsOpen);

            Play.Press(i => i.minusKey = true);
            var screen = Play.Screen();
            Assert.Contains("( °ω°)", screen);
            // Blank pieces between consecutive <br/> tags are skipped because they appear as no
            // visible text.
            foreach (var line in GameState.text.GetText("story1").Split("<br/>").Where(line => line != ""))
                Assert.Contains(line, screen);
            Assert.Contains("Page 1 of 2", screen);

            Play.Press(i => i.minusKey = true);
            Assert.Contains("Page 2 of 2", Play.Screen());
            Assert.Contains("░▒▓▓░▓", Play.Screen());
            Play.Press(i => i.plusKey = true);
            Assert.Equal(0, GameState.viewingTransmission);

            // With communications damaged, the face is gone and one of two static patterns shows
            // instead.
            AttributeUtil.Add(GameState.damages, Constant.DAMAGE_COMMUNICATIONS);
            Play.Frame(new Input());
            Assert.DoesNotContain("( °ω°)", Play.Screen());
            Assert.True(Play.Screen().Contains("░▒▓▓░▓") || Play.Screen().Contains("▓░▓▒▓░"));

            Play.Press(i => i.rKey = true);
            Assert.False(GameState.transmissionsOpen);
        }

        [Fact]
        public void AMineOffOreSendsItsHintOnce()
        {
            Play.NewGame();
            GameState.cosmosClock = 9;
            Play.Until(() => GameState.transmissions.Count == 1);
            // Puts a mine tile and a soil tile into the current body's map.
            GameState.storyPoint = 2;
            var body = GameState.systems[GameState.inSystem].entities[GameState.inEntity];
            body.map[0, body.height / 2] = Constant.TIL_MINE;
            body.map[0, 0] = Constant.TIL_SOIL;

            // Twenty frames give the hint time to repeat; a count of exactly 2 shows it was sent
            // once.
            for (int i = 0; i < 20; i++)
                Play.Frame(new Input());

            Assert.Equal(2, GameState.transmissions.Count);
            Assert.Equal(GameState.text.GetText("story4N"), GameState.GetLastTransmission().text);
        }
    }
}
