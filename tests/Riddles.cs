// Test helper: brings a profile to a riddle the way the game does (earlier levels finished, the
// riddle's score row Active, the map's level button) and taps its answer's tiles.
using System.Collections.Generic;
using Xunit;

public static class Riddles
{
    /// <summary>Earlier levels finished, the given number of this level's riddles solved.</summary>
    public static void Prepare(Game game, int level, int n, int solved = 0, int time = 300)
    {
        object profile = game.Value("select profile_id from player_profile where profile_status = 'Active'");
        for (int l = 1; l <= level; l++)
            for (int id = 1, done = 0; done < (l < level ? 10 : solved); id++)
                if (l != level || id != n)
                {
                    game.Sql("insert into level" + l + "_score(profile_id, bugtong" + l + "_id, score" + l + "_time, score" + l + "_status) values ($0, $1, 0, 'Deactive')", profile, id);
                    done++;
                }
        game.Sql("insert into level" + level + "_score(profile_id, bugtong" + level + "_id, score" + level + "_time, score" + level + "_status) values ($0, $1, $2, 'Active')", profile, n, time);
    }

    /// <summary>Goes from the menu through the map to the riddle; returns what the game printed.</summary>
    public static string Enter(Game game, int level, int n, int solved = 0, int time = 300)
    {
        Prepare(game, level, n, solved, time);
        string printed = game.Do("click btnMaglaro", "click btnLvl" + level, "wait 0.5");
        Assert.Contains("scene: lvl" + level + "_bugtong" + n, printed);
        return printed;
    }

    public static string Answer(Game game, int level, int n)
    {
        return (string)game.Value("select bugtong" + level + "_answer from level" + level + "_bugtong where bugtong" + level + "_id = $0", n);
    }

    /// <summary>The tiles of the answer in order: a repeated letter's tiles are a, a1, a2.</summary>
    public static List<string> Tiles(string answer)
    {
        List<string> tiles = new List<string>();
        for (int i = 0; i < answer.Length; i++)
        {
            int before = answer.Substring(0, i).Split(answer[i]).Length - 1;
            tiles.Add(answer[i] + (before == 0 ? "" : before.ToString()));
        }
        return tiles;
    }

    public static string Solve(Game game, int level, int n)
    {
        List<string> clicks = new List<string>();
        foreach (string tile in Tiles(Answer(game, level, n))) clicks.Add("click " + tile);
        clicks.Add("wait 0.5");
        return game.Do(clicks.ToArray());
    }
}
