// Playing a riddle scene; every riddle scene takes letters back, clears a full wrong
// answer, is solved by its answer and, as a level's tenth, opens the level's bonus scene.
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class RiddleTests
{
    /// <summary>
    /// Builds a profile with the given remaining coins, inside level 1's riddle 1 with the given
    /// seconds on its clock.
    /// </summary>
    static Game Riddle(int coins = 0, int time = 300)
    {
        Game game = new Game().Profile("Maria");
        game.Sql("update player_profile set profile_remain_points = $0", coins);
        Riddles.Enter(game, 1, 1, time: time);
        return game;
    }

    static object Points(Game game)
    {
        return game.Value("select profile_remain_points from player_profile");
    }

    [Fact]
    public void TheRightAnswerPaysFiveCoinsAndMarksTheRiddleSolved()
    {
        using (Game game = Riddle(coins: 3))
        {
            Assert.Contains("sound: correct", Riddles.Solve(game, 1, 1));
            // Starting from 0 total and 3 remaining, a solve adds 5 to each: 0 + 5 = 5 and 3 + 5 =
            // 8.
            Assert.Equal(new object[] { 5L, 8L }, game.Rows("select profile_total_points, profile_remain_points from player_profile")[0]);
            Assert.Equal("Deactive", game.Value("select score1_status from level1_score where bugtong1_id = 1"));
            // Exactly one riddle of level 1 is Active after the solve, and it is not the one just
            // solved.
            object next = Assert.Single(game.Rows("select bugtong1_id from level1_score where score1_status = 'Active'"))[0];
            Assert.NotEqual(1L, next);
            game.Do("wait 4");
            // After the 4 second wait the coin counter reads 8.
            Assert.Contains("text=\"8\"", game.Shown("txtCoins"));
        }
    }

    [Fact]
    public void HintRevealsALetterForFourCoins()
    {
        using (Game game = Riddle(coins: 3))
        {
            // With 3 coins, a hint costing 4 does nothing: the first box stays empty and no coin
            // is taken.
            game.Do("click hint_add");
            Assert.Contains("material=empty_box", game.Shown("ltr1"));
            Assert.Equal(3L, Points(game));
            game.Sql("update player_profile set profile_remain_points = 10");
            // With 10 coins and the riddle reopened from the map, the hint fills the first box
            // with the answer's first letter, locks it and takes 4 coins: 10 - 4 = 6.
            game.Do("key escape", "click btnMaglaro", "click btnLvl1", "wait 0.5", "click hint_add");
            Assert.Contains("material=" + Riddles.Answer(game, 1, 1)[0] + " (Instance)", game.Shown("ltr1"));
            Assert.Contains("not clickable", game.Shown("ltr1"));
            Assert.Equal(6L, Points(game));
        }
    }

    [Fact]
    public void HintRemovesAWrongLetterForFourCoins()
    {
        using (Game game = Riddle(coins: 3))
        {
            string answer = Riddles.Answer(game, 1, 1);
            game.Do("click hint_remove");
            // With too few coins no tile is hidden.
            Assert.DoesNotContain(" hidden not clickable", game.Do("show"));
            Assert.Equal(3L, Points(game));
            game.Sql("update player_profile set profile_remain_points = 10");
            game.Do("key escape", "click btnMaglaro", "click btnLvl1", "wait 0.5", "click hint_remove");
            string[] hidden = game.Do("show").Split('\n').Where(l => l.Contains(" hidden not clickable")).ToArray();
            string removed = Assert.Single(hidden);
            // The hidden tile's line starts with its name, and the first character of that name
            // must not occur in the answer.
            Assert.DoesNotContain(removed[0], answer);
            Assert.Equal(6L, Points(game));
            List<string> tiles = Riddles.Tiles(answer);
            // Clicking the answer's tiles rotated by one, as B, C, A for A, B, C, fills every box
            // in a wrong order. The tile the hint hid must stay hidden after the boxes are
            // cleared.
            Assert.Contains("sound: wrong", game.Do(tiles.Skip(1).Concat(tiles.Take(1)).Select(t => "click " + t).ToArray()));
            Assert.Contains(" hidden not clickable", game.Shown(removed.Split(' ')[0]));
        }
    }

    [Fact]
    public void SkipLoadsAnotherUnsolvedRiddle()
    {
        using (Game game = Riddle())
        {
            // Riddle 2 is marked solved, so skip must choose neither it nor the current riddle 1.
            game.Sql("insert into level1_score(profile_id, bugtong1_id, score1_time, score1_status) values (1, 2, 0, 'Deactive')");
            string printed = game.Do("click skip", "wait 0.5");
            object[] active = Assert.Single(game.Rows("select bugtong1_id from level1_score where score1_status = 'Active'"));
            Assert.DoesNotContain(active[0], new object[] { 1L, 2L });
            Assert.Contains("scene: lvl1_bugtong" + active[0], printed);
        }
    }

    [Fact]
    public void NextLoadsTheRiddlePreparedAfterASolve()
    {
        using (Game game = Riddle())
        {
            Riddles.Solve(game, 1, 1);
            object next = game.Value("select bugtong1_id from level1_score where score1_status = 'Active'");
            // The newline after the id keeps a shorter id from matching a longer one.
            Assert.Contains("scene: lvl1_bugtong" + next + "\n", game.Do("click susunod", "wait 0.5"));
        }
    }

    [Fact]
    public void WhenTimeRunsOutThePointsAreLostAndTheButtonGoesToTheMap()
    {
        using (Game game = Riddle(coins: 12, time: 3))
        {
            // With 3 seconds on the clock, 4 seconds of waiting reach the time-up scene. The 12
            // coins are lost and the riddle's time is stored as 350.
            Assert.Contains("scene: timesup", game.Do("wait 4"));
            Assert.Equal(0L, Points(game));
            Assert.Equal(350L, game.Value("select score1_time from level1_score where bugtong1_id = 1"));
            Assert.Contains("scene: map", game.Do("click btnEnd"));
        }
        // Levels 2 to 5 are checked the same way, on riddle 3 with 2 seconds.
        for (int level = 2; level <= 5; level++)
            using (Game game = new Game().Profile("Maria"))
            {
                game.Sql("update player_profile set profile_remain_points = 12");
                Riddles.Enter(game, level, 3, time: 2);
                Assert.Contains("scene: timesup", game.Do("wait 3"));
                Assert.Equal(0L, Points(game));
            }
    }

    [Fact]
    public void PauseAndQuitKeepTheTimeLeftAndTheCoins()
    {
        using (Game game = Riddle(coins: 7, time: 100))
        {
            string folder = game.Folder;
            game.Do("wait 10", "pause");
            // 10 of 100 seconds used leaves 90; the range allows one second of rounding.
            Assert.InRange((long)game.Value("select score1_time from level1_score where bugtong1_id = 1"), 89L, 90L);
            game.Sql("update player_profile set profile_remain_points = 0");
            // The coins were zeroed in the database behind the game's back, yet quitting writes
            // back 7, so the game saves its own count rather than the zeroed one.
            game.Do("wait 20", "quit");
            long left = (long)game.Value("select score1_time from level1_score where bugtong1_id = 1");
            Assert.InRange(left, 69L, 70L);
            Assert.Equal(7L, Points(game));
            // A new player in the same folder reopens riddle 1 with the saved seconds left on its
            // clock.
            using (Game again = new Game(folder))
            {
                Assert.Contains("scene: lvl1_bugtong1", again.Do("click btnMaglaro", "click btnLvl1"));
                Assert.Contains("text=\"" + left + "\"", again.Shown("txtSeconds"));
            }
        }
    }

    /// <summary>
    /// Gives 150 cases: riddles 1 to 30 in each of levels 1 to 5.
    /// </summary>
    public static IEnumerable<object[]> All()
    {
        for (int level = 1; level <= 5; level++)
            for (int n = 1; n <= 30; n++) yield return new object[] { level, n };
    }

    [Theory]
    [MemberData(nameof(All))]
    public void EveryRiddleKeepsTheLetterAHintRemovedOffAfterAWrongAnswer(int level, int n)
    {
        using (Game game = new Game().Profile("Maria"))
        {
            // Exactly 4 coins, the price of one hint.
            game.Sql("update player_profile set profile_remain_points = 4");
            Riddles.Enter(game, level, n);
            game.Do("click hint_remove");
            string removed = game.Do("show").Split('\n').FirstOrDefault(l => l.Contains(" hidden not clickable"));
            if (removed == null) return; // the answer uses every tile
            List<string> tiles = Riddles.Tiles(Riddles.Answer(game, level, n));
            Assert.Contains("sound: wrong", game.Do(tiles.Skip(1).Concat(tiles.Take(1)).Select(t => "click " + t).ToArray()));
            Assert.Contains(" hidden not clickable", game.Shown(removed.Split(' ')[0]));
        }
    }

    /// <summary>
    /// The bonus scene for each level, indexed by level - 1.
    /// </summary>
    static readonly string[] bonus = { "BatoPik", "FindTheDiff", "ClickTimes", "ChooseOne", "Finish" };

    [Theory]
    [MemberData(nameof(All))]
    public void EveryRiddleTakesBackAndClearsLettersAndIsSolvedByItsAnswer(int level, int n)
    {
        using (Game game = new Game().Profile("Maria"))
        {
            // solved: 9 makes this solve the level's tenth, which must lead to the bonus scene.
            string printed = Riddles.Enter(game, level, n, solved: 9);
            List<string> tiles = Riddles.Tiles(Riddles.Answer(game, level, n));
            printed += game.Do(tiles.Skip(1).Select(t => "click " + t).ToArray());
            // All tiles but the first are placed, then boxes 1 to n - 1 are clicked to take their
            // letters back, after which every tile must be clickable again.
            printed += game.Do(Enumerable.Range(1, tiles.Count - 1).Select(i => "click ltr" + i).ToArray());
            foreach (string tile in tiles) Assert.Contains("shown clickable", game.Shown(tile));
            // The rotated order fills every box wrongly; each box must then be empty and each tile
            // clickable.
            string wrong = game.Do(tiles.Skip(1).Concat(tiles.Take(1)).Select(t => "click " + t).ToArray());
            Assert.Contains("sound: wrong", wrong);
            for (int i = 1; i <= tiles.Count; i++) Assert.Contains("material=empty_box", game.Shown("ltr" + i));
            foreach (string tile in tiles) Assert.Contains("shown clickable", game.Shown(tile));
            printed += wrong + Riddles.Solve(game, level, n);
            Assert.Contains("sound: correct", printed);
            Assert.Contains("scene: " + bonus[level - 1], printed);
            Assert.DoesNotContain("Exception", printed);
            // The profile began with 0 remaining coins, so the one solve paid 5.
            Assert.Equal(5L, Points(game));
            // The status column and the table names carry the level number, as in score3_status in
            // level3_score.
            Assert.Equal("Deactive", game.Value("select score" + level + "_status from level" + level + "_score where bugtong" + level + "_id = $0", n));
        }
    }
}
