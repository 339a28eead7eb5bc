// The map opens levels in order and starts or resumes a riddle; Escape goes back
// to the menu from the map, a riddle and the high scores.
using Xunit;

public class MapTests
{
    [Fact]
    public void LevelsOpenInOrderAndALevelButtonStartsOrResumesItsRiddle()
    {
        using (Game game = new Game().Profile("Maria"))
        {
            Assert.Contains("scene: map", game.Do("click btnMaglaro", "wait 0.5"));
            // A new profile has only level 1 open; level 2's button is hidden and cannot be
            // clicked.
            Assert.Contains("shown clickable", game.Shown("btnLvl1"));
            Assert.Contains("hidden not clickable", game.Shown("btnLvl2"));
            string started = game.Do("click btnLvl1", "wait 0.5");
            object id = game.Value("select bugtong1_id from level1_score where score1_status = 'Active'");
            // The newline after the id keeps, for example, lvl1_bugtong1 from matching
            // lvl1_bugtong12.
            Assert.Contains("scene: lvl1_bugtong" + id + "\n", started);
            // Leaving with Escape and coming back resumes the same riddle, and the count below
            // shows that no second riddle row was made.
            Assert.Contains("scene: lvl1_bugtong" + id + "\n", game.Do("key escape", "click btnMaglaro", "click btnLvl1"));
            Assert.Equal(1L, game.Value("select count(*) from level1_score"));
        }
        using (Game game = new Game().Profile("Maria"))
        {
            // After Riddles.Prepare(game, 3, 1), levels 1 and 2 are closed and level 3 is the open
            // one, starting at riddle 1.
            Riddles.Prepare(game, 3, 1);
            game.Do("click btnMaglaro", "wait 0.5");
            Assert.Contains("not clickable", game.Shown("btnLvl1"));
            Assert.Contains("not clickable", game.Shown("btnLvl2"));
            Assert.Contains("shown clickable", game.Shown("btnLvl3"));
            Assert.Contains("hidden not clickable", game.Shown("btnLvl4"));
            Assert.Contains("scene: lvl3_bugtong1", game.Do("click btnLvl3"));
        }
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        using (Game game = new Game().Profile("Maria"))
        {
            Assert.Contains("scene: main", game.Do("click btnMaglaro", "wait 0.5", "key escape"));
            Assert.Contains("scene: main", game.Do("click btnIskoran", "wait 0.5", "key escape"));
            Riddles.Enter(game, 2, 5);
            Assert.Contains("scene: main", game.Do("key escape"));
            // Escape from the map, the high scores and a riddle returns to the menu without
            // quitting.
            Assert.False(game.HasQuit);
        }
    }
}
