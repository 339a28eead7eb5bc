// The tenth solved riddle of a level opens its bonus game, which pays into the
// Active profile and returns to the map; level 5 ends on the finish screen.
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class BonusTests
{
    /// <summary>
    /// Enters riddle 12 of the level with solved: 9 and solves it, asserting that the printed scene
    /// is the given bonus scene. Both point columns are then zeroed, so Points counts only what the
    /// bonus game pays and not the riddle's coins.
    /// </summary>
    static Game Finished(int level, string scene)
    {
        Game game = new Game().Profile("Maria");
        Riddles.Enter(game, level, 12, solved: 9);
        Assert.Contains("scene: " + scene, Riddles.Solve(game, level, 12));
        game.Sql("update player_profile set profile_remain_points = 0, profile_total_points = 0");
        return game;
    }

    static long Points(Game game)
    {
        // The cast needs a row: with no profile, Value gives null and the unboxing throws.
        return (long)game.Value("select profile_remain_points from player_profile");
    }

    [Fact]
    public void RockPaperScissorsPaysTwentyForAWinAndTenForADraw()
    {
        HashSet<long> seen = new HashSet<long>();
        // The computer's pick is random, so rounds repeat, each in a fresh game, until the payouts
        // 0, 10 and 20 have all been seen. After 40 rounds the count assertion after the loop
        // fails.
        for (int round = 0; round < 40 && seen.Count < 3; round++)
            using (Game game = Finished(1, "BatoPik"))
            {
                game.Do("click bg", "wait 3", "click batoplayer");
                Assert.Contains("material=BatoPik2", game.Shown("batoplayer"));
                string played = game.Do("click batomaglaro", "wait 3");
                string comp = game.Shown("comp");
                // The player always holds BatoPik2, so a computer showing BatoPik2 is taken as a
                // draw paying 10 and BatoPik3 as a win paying 20; any other material is a loss
                // paying 0.
                long expected = comp.Contains("BatoPik2") ? 10 : comp.Contains("BatoPik3") ? 20 : 0;
                Assert.Equal(expected, Points(game));
                // A loss must play the fail sound, and any payout the success one.
                Assert.Contains(expected == 0 ? "sound: fail" : "sound: success", played);
                Assert.DoesNotContain("off-screen", game.Shown("result_bg"));
                Assert.Contains("scene: map", game.Do("click result_bg", "wait 3"));
                seen.Add(expected);
            }
        Assert.Equal(3, seen.Count);
    }

    /// <summary>
    /// Picks box3 twice, then the others: only the first pick counts, and it pays 20 if it was
    /// the right box. Rounds go on until both a win and a loss are seen.
    /// </summary>
    static void PickOneBox(int level, string scene)
    {
        HashSet<long> seen = new HashSet<long>();
        for (int round = 0; round < 40 && seen.Count < 2; round++)
            using (Game game = Finished(level, scene))
            {
                // Only the first click on box3 should count; the later clicks on box3, box1 and
                // box2 must neither pay nor play a sound.
                string played = game.Do("click bg", "wait 3", "click box3", "click box3", "click box1", "click box2", "wait 2");
                long expected = game.Shown("box3").Contains("material=coin") ? 20 : 0;
                Assert.Equal(expected, Points(game));
                // A win shows exactly one coin and a loss none: 20 / 20 = 1 and 0 / 20 = 0.
                Assert.Equal(expected / 20, game.Do("show").Split('\n').Count(l => l.Contains("material=coin")));
                // Exactly one sound line is printed for the whole round, whatever the number of
                // clicks.
                Assert.Single(played.Split('\n'), l => l.StartsWith("sound:"));
                Assert.Contains("scene: map", game.Do("click result_bg", "wait 3"));
                seen.Add(expected);
            }
        Assert.Equal(2, seen.Count);
    }

    [Fact]
    public void PickABoxAfterLevelTwoPaysTwentyForTheRightBox()
    {
        PickOneBox(2, "FindTheDiff");
    }

    [Fact]
    public void TapFastPaysAPointPerTapInFiveSeconds()
    {
        using (Game game = Finished(3, "ClickTimes"))
        {
            game.Do("click bg", "wait 2.5");
            // Seven taps come after the 2.5 second wait, and the 6 second wait then runs past the
            // five-second window, so the payout is 7, one point per tap.
            game.Do(Enumerable.Repeat("click click", 7).ToArray());
            game.Do("wait 6");
            Assert.Equal(7L, Points(game));
            Assert.Contains("kang 7 na", game.Shown("txtResult"));
            Assert.Contains("scene: map", game.Do("click result_bg", "wait 3"));
        }
    }

    [Fact]
    public void PickABoxAfterLevelFourPaysTwentyForTheRightBox()
    {
        PickOneBox(4, "ChooseOne");
    }

    [Fact]
    public void LevelFiveEndsOnTheFinishScreenWhichGoesBackToTheMenu()
    {
        using (Game game = Finished(5, "Finish"))
        {
            Assert.Contains("MABUHAY!", game.Shown("txtLvl"));
            Assert.Contains("scene: main", game.Do("click finish", "wait 3"));
        }
    }
}
