// The main menu: profiles, settings, credits, exit and high scores, typed into the player as a user would.
using System;
using System.Linq;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstStartShowsTheNewProfilePanelAndCreatesTheProfile()
    {
        using (Game game = new Game())
        {
            // With an empty profile table the first-start panel is up, with a text field for the
            // name and a greeting with no name yet.
            Assert.Contains("gui text field: Manlalaro", game.Do("show"));
            Assert.Contains("text=\"Hi! \"", game.Shown("txtUser"));
            // The panel's position is on screen here, and it is reported off-screen once the
            // profile is made.
            Assert.Contains("(-0.00, -3.24, -0.43)", game.Shown("new_profile_bg"));
            game.Do("type Maria", "click btnGumawa", "wait 1");
            Assert.Contains("text=\"Hi! Maria\"", game.Shown("txtUser"));
            Assert.Contains("off-screen", game.Shown("new_profile_bg"));
            object[] row = Assert.Single(game.Rows("select profile_name, profile_total_points, profile_remain_points, profile_status from player_profile"));
            // A new profile starts with zero total and remaining points and becomes Active.
            Assert.Equal(new object[] { "Maria", 0L, 0L, "Active" }, row);
        }
    }

    [Fact]
    public void AnotherProfileBecomesTheActiveOne()
    {
        using (Game game = new Game())
        {
            // Profile uses the first-start panel for Maria and the new-profile panel for Jose,
            // because the table is no longer empty by then.
            game.Profile("Maria").Profile("Jose");
            Assert.Contains("text=\"Hi! Jose\"", game.Shown("txtUser"));
            Assert.Equal("Jose", game.Value("select profile_name from player_profile where profile_status = 'Active'"));
            Assert.Equal("Deactive", game.Value("select profile_status from player_profile where profile_name = 'Maria'"));
        }
    }

    [Fact]
    public void ANameInUseAndASixthProfileAreRefused()
    {
        using (Game game = new Game())
        {
            game.Profile("Maria").Profile("Jose");
            game.Do("click btnNew", "type Maria", "click btnGumawaNgBago", "wait 1");
            // A name already taken is refused with a message box and no row is added, so the count
            // stays at 2.
            Assert.Contains("gui box: May manlalaro nang nakapangalan / kay 'Maria'", game.Do("show"));
            Assert.Equal(2L, game.Value("select count(*) from player_profile"));
            game.Do("button Naiintindihan", "key escape");
            // Ana, Luz and Ben bring the total to five. Rosa would be a sixth and is refused, and
            // Ben stays the Active profile.
            game.Profile("Ana").Profile("Luz").Profile("Ben");
            game.Do("click btnNew", "type Rosa", "click btnGumawaNgBago", "wait 1");
            Assert.Contains("gui box: Hindi na maaaring gumawa pa", game.Do("show"));
            Assert.Equal(5L, game.Value("select count(*) from player_profile"));
            Assert.Equal("Ben", game.Value("select profile_name from player_profile where profile_status = 'Active'"));
        }
    }

    [Fact]
    public void AProfileChosenFromTheListBecomesActive()
    {
        using (Game game = new Game())
        {
            game.Profile("Maria").Profile("Jose").Profile("Ana");
            game.Do("click btnManlalaro", "button Maria");
            Assert.Contains("gui button: Jose", game.Do("show"));
            // Maria was picked first and Jose last before btnPiliin, and only the last pick, Jose,
            // ends up Active.
            game.Do("button Jose", "click btnPiliin", "wait 1");
            Assert.Equal(new[] { "Jose" }, game.Rows("select profile_name from player_profile where profile_status = 'Active'").Select(r => (string)r[0]));
            Assert.Contains("text=\"Hi! Jose\"", game.Shown("txtUser"));
        }
    }

    [Fact]
    public void AProfileIsDeletedButNotTheActiveOne()
    {
        using (Game game = new Game())
        {
            game.Profile("Maria").Profile("Jose");
            // Jose, the Active profile, is the last one picked, so the delete is refused and both
            // rows remain.
            game.Do("click btnManlalaro", "button Maria", "button Jose", "click btnBurahin", "wait 1");
            Assert.Contains("gui box: Hindi pwedeng burahin ang / kasalukuyang manlalaro", game.Do("show"));
            Assert.Equal(2L, game.Value("select count(*) from player_profile"));
            // Picking Jose and then Maria makes Maria the one deleted, leaving Jose alone.
            game.Do("button Naiintindihan", "click btnManlalaro", "button Jose", "button Maria", "click btnBurahin", "wait 1");
            Assert.Equal(new[] { "Jose" }, game.Rows("select profile_name from player_profile").Select(r => (string)r[0]));
        }
    }

    [Fact]
    public void SettingsTurnNarrationAndSoundOffAndOn()
    {
        using (Game game = new Game().Profile("Maria"))
        {
            game.Do("click btnSettings", "click btnVolume");
            // One click on btnVolume turns sound off, and a riddle then reports the narrator as
            // muted.
            Assert.Contains("material=off", game.Shown("btnVolume"));
            Assert.Contains("sound: narrator (muted)", Riddles.Enter(game, 1, 1));
            // After these clicks sound is on and narration is off, so entering level 1 plays no
            // narrator at all.
            game.Do("key escape", "click btnSettings", "click btnVolume", "click btnVolume", "click btnNarrate");
            Assert.Contains("material=on", game.Shown("btnVolume"));
            Assert.Contains("material=off", game.Shown("btnNarrate"));
            Assert.DoesNotContain("sound: narrator", game.Do("click btnMaglaro", "click btnLvl1", "wait 0.5"));
        }
    }

    [Fact]
    public void CreditsAndExitPanelsOpenAndClose()
    {
        using (Game game = new Game())
        {
            game.Profile("Maria");
            game.Do("click btnLumikha");
            Assert.Contains("gui box:  /  / Mga Lumikha", game.Do("show"));
            game.Do("button Bumalik");
            Assert.DoesNotContain("Mga Lumikha", game.Do("show"));
            game.Do("click btnExit", "wait 1");
            Assert.Contains("(-0.00, -3.24, -0.43)", game.Shown("exit_bg"));
            // btnNo closes the exit panel and reloads the main scene.
            Assert.Contains("scene: main", game.Do("click btnNo", "wait 1"));
            Assert.Contains("off-screen", game.Shown("exit_bg"));
            // With the exit panel open, Escape only closes it; a second Escape on the bare menu
            // quits.
            game.Do("click btnExit", "key escape", "wait 1");
            Assert.False(game.HasQuit);
            Assert.Contains("off-screen", game.Shown("exit_bg"));
            game.Do("key escape");
            Assert.True(game.HasQuit);
        }
        using (Game game = new Game())
        {
            // btnYes quits at once, with no wait.
            game.Profile("Maria").Do("click btnExit", "click btnYes");
            Assert.True(game.HasQuit);
        }
    }

    [Fact]
    public void HighScoresListNamesWithPointsHighestFirst()
    {
        using (Game game = new Game())
        {
            game.Profile("Maria").Profile("Jose").Profile("Ana");
            game.Sql("update player_profile set profile_remain_points = 10 where profile_name = 'Maria'");
            game.Sql("update player_profile set profile_remain_points = 35 where profile_name = 'Jose'");
            Assert.Contains("scene: iskoran", game.Do("click btnIskoran", "wait 1"));
            Assert.Contains("text=\"Jose / Maria / Ana / \"", game.Shown("txtMan"));
            // Ana, left at 0, comes last. Names and points are listed in the same order, by
            // remaining points 35, 10, 0.
            Assert.Contains("text=\"35 / 10 / 0 / \"", game.Shown("txtIsk"));
        }
    }
}
