/*
 * Drives the GamePlay scene through the Game helpers and Host. Each test starts a level from saved
 * preferences, then clicks buttons, moves the player, or sends ObjectiveStatus straight to the
 * GameController. It then checks texts, shown objects, preferences and the current scene. Every
 * test begins with Game.Start or Game.Play, which clears PlayerPrefs and loads the scene afresh,
 * because engine state lives in the process. Waits are in game seconds through Host.Wait, so timed
 * effects such as the slow-motion shot and the level timer are checked on both sides of their end.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>GamePlay: a level's setup, its objectives, the hunt, its end, pause and the map.</summary>
public class GamePlayTests
{
    /// <summary>Each animal's target icon and its points by category.</summary>
    static readonly Dictionary<string, (string icon, int points)> Animals = new Dictionary<string, (string, int)>
    {
        // Points follow three categories: 130 for the large animals, 80 for the middle ones, 50
        // for the farm ones. The icon name is the prefix of the Target and Killed texts that the
        // tests read.
        ["HIPPOPOTAMUS"] = ("HippoIcon", 130), ["CROCODILE"] = ("CrocodileIcon", 130), ["STANDARD_WOLF"] = ("WolfIcon", 130),
        ["Comp"] = ("CompIcon", 130), ["BEAR"] = ("BearIcon", 130), ["FOX"] = ("FoxIcon", 80), ["STAG"] = ("StagIcon", 80),
        ["ZEBRA"] = ("ZebraIcon", 80), ["SHEEP"] = ("SheepIcon", 50), ["GOAT"] = ("GoatIcon", 50), ["COW"] = ("CowIcon", 50),
    };

    /// <summary>
    /// Counts a hit as a touch would, without moving the player or running the physics, so a test
    /// can score many times in one frame.
    /// </summary>
    static void Hit(string name) => Game.Get("GameController").SendMessage("ObjectiveStatus", name);

    /// <summary>
    /// Reads the kill counter shown beside the animal's icon. It is text, so tests compare it with
    /// strings such as "3".
    /// </summary>
    static string Killed(string name) => Game.Text(Animals[name].icon + "Killed");

    /// <summary>
    /// Stands for whether the player has control. The tests expect it off before OK, during pause
    /// and during the slow-motion shot.
    /// </summary>
    static bool Controlled => Game.Get("Player").GetComponent<PlayerScript>().enabled;

    [Fact]
    public void ALevelSetsUpItsTargetsObjectsPointerSkyAndArt()
    {
        // Clears the skybox before loading, so the check below proves the level set it, not a test
        // run earlier in the same process.
        RenderSettings.skybox = null;
        Game.Start("GamePlay", ("Level", 4));
        Assert.Equal("Hunt 3 Bear, 3 Stag and\n3 Cow by following the map!", Game.Text("Objective"));
        string[] icons = { "BearIcon", "StagIcon", "CowIcon" };
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal("3", Game.Text(icons[i] + "Target"));
            // The icon of the i-th target sits on Placement i+1, for example BearIcon on
            // Placement1.
            Assert.Equal(Game.Get("Placement" + (i + 1)).transform.position, Game.Get(icons[i]).transform.position);
        }
        Transform target = Game.Get("Target").transform;
        // Both sides are sorted, so the order of children under Target does not matter; inactive
        // icons are left out.
        Assert.Equal(icons.OrderBy(n => n), Enumerable.Range(0, target.childCount).Select(target.GetChild)
            .Where(t => t.name.EndsWith("Icon") && t.gameObject.activeSelf).Select(t => t.name).OrderBy(n => n));
        Assert.True(Game.Shows("Level4"));
        Assert.False(Game.Get("Level9").activeSelf);
        Assert.Equal("NightSky", RenderSettings.skybox.name);
        Assert.NotNull(Game.Get("Ground").GetComponent<Renderer>().material);
        Assert.Equal(5, Game.Get("Sign").GetComponent<Renderer>().sortingOrder);
    }

    [Theory]
    [InlineData(1, "Rabit_Pointer")]
    [InlineData(2, "Chicken_Pointer")]
    [InlineData(3, "Stag_Pointer")]
    [InlineData(4, "Sheep_Pointer")]
    [InlineData(5, "Goat_Pointer")]
    [InlineData(6, "Zebra_Pointer")]
    [InlineData(7, "Cow_Pointer")]
    [InlineData(8, "Chicken_Pointer")]
    [InlineData(9, "Rabit_Pointer")]
    [InlineData(10, "Stag_Pointer")]
    public void EachLevelShowsItsOwnMapPointer(int level, string pointer)
    {
        Game.Start("GamePlay", ("Level", level));
        Transform pointers = Game.Get("MapPointers").transform;
        // Exactly one pointer may be active. Levels 1 and 9, 2 and 8, and 3 and 10 share a
        // pointer.
        Assert.Equal(new[] { pointer }, Enumerable.Range(0, pointers.childCount).Select(pointers.GetChild)
            .Where(t => t.gameObject.activeSelf).Select(t => t.name));
    }

    [Fact]
    public void OkShowsTheHudAndHandsOverControl()
    {
        Game.Start("GamePlay", ("Level", 1));
        Assert.False(Game.Shows("Timer"));
        Assert.False(Game.Shows("Pause"));
        Assert.False(Controlled);
        Host.Click("OK");
        foreach (string shown in new[] { "Timer", "Score", "Pause", "JoyStick", "Target" })
            Assert.True(Game.Shows(shown), shown);
        Assert.False(Game.Shows("ObjectiveDialog"));
        Assert.True(Controlled);
    }

    /// <summary>
    /// Levels 6 to 10 repeat the targets and counts of levels 1 to 5. Level 2 then scores 3·130 +
    /// 3·80 + 3·50 = 780.
    /// </summary>
    [Theory]
    [InlineData(1, "STAG", "CROCODILE", "ZEBRA", 1)]
    [InlineData(2, "HIPPOPOTAMUS", "FOX", "SHEEP", 3)]
    [InlineData(3, "GOAT", "STANDARD_WOLF", "Comp", 3)]
    [InlineData(4, "BEAR", "STAG", "COW", 3)]
    [InlineData(5, "ZEBRA", "CROCODILE", "FOX", 3)]
    [InlineData(6, "STAG", "CROCODILE", "ZEBRA", 1)]
    [InlineData(7, "HIPPOPOTAMUS", "FOX", "SHEEP", 3)]
    [InlineData(8, "GOAT", "STANDARD_WOLF", "Comp", 3)]
    [InlineData(9, "BEAR", "STAG", "COW", 3)]
    [InlineData(10, "ZEBRA", "CROCODILE", "FOX", 3)]
    public void EachLevelsTargetsScoreByCategoryAndCompleteOnlyWhenAllAreMet(int level, string a, string b, string c, int target)
    {
        Game.Play(level);
        int score = 0;
        foreach (string name in new[] { a, b, c })
        {
            Assert.True(Game.Get(Animals[name].icon).activeSelf);
            Assert.Equal(target.ToString(), Game.Text(Animals[name].icon + "Target"));
            for (int i = 0; i < target; i++)
            {
                // Checked before every hit, so the completion dialog must stay hidden until the
                // very last target is met.
                Assert.False(Game.Get("LevelCompletionDialog").activeSelf);
                Hit(name);
                score += Animals[name].points;
                // The flash text is the animal's name, a plus sign and its points, as in
                // HIPPOPOTAMUS+130.
                Assert.Equal(name + "+" + Animals[name].points, Game.Text("Flash"));
            }
            Assert.Equal(target.ToString(), Killed(name));
        }
        Assert.Equal(score.ToString(), Game.Text("Score"));
        // The score is also saved under ScoreValue, which the end scene reads back.
        Assert.Equal(score, PlayerPrefs.GetInt("ScoreValue"));
        Assert.True(Game.Get("LevelCompletionDialog").activeSelf);
    }

    [Fact]
    public void KillsStopAtTheTargetWhileScoreGoesOnAndOtherAnimalsCountNothing()
    {
        Game.Play(2);
        // A fourth hit on a target already met still adds 130: 4·130 = 520. The Killed counter
        // stops at 3.
        for (int i = 0; i < 4; i++)
            Hit("HIPPOPOTAMUS");
        Assert.Equal("3", Killed("HIPPOPOTAMUS"));
        Assert.Equal("520", Game.Text("Score"));
        // STAG is not a level 2 target, so it adds no points and no kill.
        Hit("STAG");
        Assert.Equal("520", Game.Text("Score"));
        Assert.Equal("0", Killed("STAG"));
        Assert.False(Game.Get("LevelCompletionDialog").activeSelf);
    }

    [Fact]
    public void TouchingATargetCountsItAndRunsTheSlowMotionShot()
    {
        Game.Play(1);
        GameObject stag = Game.Animal("STAG");
        // The player ends 2 units behind the stag and touches it in the next frame.
        Game.Reach(stag);
        Assert.Equal("1", Killed("STAG"));
        Assert.Equal("80", Game.Text("Score"));
        Assert.Equal("STAG+80", Game.Text("Flash"));
        Assert.Equal("Untagged", stag.tag);
        Assert.False(stag.GetComponent<WayPath>().enabled);
        Assert.False(stag.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("death", Game.Clip(stag));
        Assert.Contains("sound: stag", Game.Output.ToString());
        Assert.True(Game.Shows("SecondCam"));
        Assert.False(Game.Shows("Timer"));
        Assert.False(Controlled);

        // The shot lasts between 6.3 and 6.6 seconds: the timer is still hidden after 6.3 and back
        // after another 0.3.
        Host.Wait(6.3f);
        Assert.False(Game.Shows("Timer"));
        Host.Wait(0.3f);
        Assert.True(Game.Shows("Timer"));
        Assert.False(Game.Shows("SecondCam"));
        Assert.True(Controlled);
        // The flash text is empty by 2 seconds after control returns.
        Host.Wait(2f);
        Assert.Equal("", Game.Text("Flash"));

        // Moving the player away for one frame ends the touch. The next Reach is then a new
        // OnCollisionEnter, not a touch that goes on.
        Game.Player.position = Vector3.zero;
        Host.Wait(Host.FrameSeconds);
        Game.Reach(stag);
        // The stag was untagged on the first touch, and the second touch leaves the score at 80.
        Assert.Equal("80", Game.Text("Score"));
    }

    [Fact]
    public void MeetingEveryTargetCompletesTheLevelAndTheEndSceneShowsTheScore()
    {
        Game.Play(1);
        Game.Reach(Game.Animal("STAG"));
        // 7 seconds covers the slow-motion shot, so control is back before the next animal is
        // reached.
        Host.Wait(7f);
        Game.Reach(Game.Animal("CROCODILE"));
        Host.Wait(7f);
        Game.Reach(Game.Animal("ZEBRA"));
        Assert.True(Game.Shows("LevelCompletionDialog"));
        foreach (string hidden in new[] { "MainCanvas", "Map", "MapPointers", "JoyStick" })
            Assert.False(Game.Shows(hidden), hidden);
        // LevelEnd stays empty while the completion dialog shows. It is set when the end scene
        // loads, 11 seconds later here.
        Assert.Equal("empty", PlayerPrefs.GetString("LevelEnd"));
        Host.Wait(11f);
        Assert.Equal("LEvelEnd", Scenes.current);
        Assert.Equal("complete", PlayerPrefs.GetString("LevelEnd"));
        // 290 is STAG 80 + CROCODILE 130 + ZEBRA 80, the level 1 targets met once each.
        Assert.Equal("290", Game.Text("Score"));
    }

    [Theory]
    [InlineData(9, "7 : 59")]
    [InlineData(10, "9 : 59")]
    public void TheTimerCountsDownFromTheLevelsMinutes(int level, string first)
    {
        Game.Play(level);
        // One frame after OK, the timer reads one second under its whole minutes: 7 : 59 starts
        // from 8 minutes and 9 : 59 from 10.
        Host.Wait(Host.FrameSeconds);
        Assert.Equal(first, Game.Text("Timer"));
        Assert.Equal("empty", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void AtZeroTimeIsUpAndTheEndSceneLoads()
    {
        Game.Play(1);
        Host.Wait(478f);
        // At 478 seconds the level still runs; time runs out within the next 2 seconds.
        Assert.Equal("GamePlay", Scenes.current);
        Host.Wait(2f);
        Assert.Equal("LEvelEnd", Scenes.current);
        Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void PauseStopsThePlayerAndResumeBringsTheHudBack()
    {
        Game.Play(1);
        Host.Click("Pause");
        Assert.True(Game.Shows("PauseDialog"));
        Assert.False(Controlled);
        foreach (string hidden in new[] { "Timer", "JoyStick", "Target" })
            Assert.False(Game.Shows(hidden), hidden);
        // Pausing writes this line to the error stream that Game.Start captured in Game.Log.
        Assert.Contains("Interstitial failed to load", Game.Log.ToString());
        Host.Click("Resume");
        Assert.False(Game.Shows("PauseDialog"));
        Assert.True(Controlled);
        foreach (string shown in new[] { "Timer", "JoyStick", "Target" })
            Assert.True(Game.Shows(shown), shown);
    }

    [Theory]
    [InlineData(7, true)]
    [InlineData(8, false)]
    [InlineData(10, false)]
    public void ResumeKeepsTheTargetHiddenOnLevelsEightToTen(int level, bool shown)
    {
        Game.Play(level);
        Host.Click("Pause");
        Host.Click("Resume");
        // Level 7 shows the target again after resume, while levels 8 and 10 keep it hidden.
        Assert.Equal(shown, Game.Shows("Target"));
    }

    [Fact]
    public void RestartReloadsTheLevelAndHomeGoesHome()
    {
        Game.Play(1);
        Host.Click("Pause");
        Host.Click("Restart");
        // Each scene load prints one "scene: GamePlay" line. Two of them mean Restart loaded the
        // level a second time.
        Assert.Equal(2, Game.Output.ToString().Split("scene: GamePlay").Length - 1);
        // The reloaded level shows its objective dialog again, so OK must be clicked before Pause
        // can be used.
        Assert.True(Game.Shows("ObjectiveDialog"));
        Host.Click("OK");
        Host.Click("Pause");
        Host.Click("Home");
        Assert.Equal("Home", Scenes.current);
    }

    [Fact]
    public void TheMapFollowsThePlayer()
    {
        Game.Play(1);
        Game.Player.position = new Vector3(3f, 0f, 5f);
        Host.Wait(Host.FrameSeconds);
        // The map keeps the player's x and z and stays at height 50: the player at (3, 0, 5) puts
        // it at (3, 50, 5).
        Assert.Equal(new Vector3(3f, 50f, 5f), Game.Get("Map").transform.localPosition);
    }
}
