/*
 * Covers the main menu and the level list: button sounds, the loading overlay, the link buttons,
 * the exit confirmation, and how the saved unlock counter decides which level buttons are open.
 * Play is the one timed path. There the scene change waits for an interstitial ad request, which
 * fails in the test host.
 */
using UnityEngine;
using Xunit;

/// <summary>Home (MainMenu) and Levels (MissionSelection).</summary>
public class MenuTests
{
    [Fact]
    public void PlayShowsLoadingAndAfterAnAdRequestLoadsLevels()
    {
        Game.Start("Home");
        Host.Click("Play");
        Assert.Contains("sound: click", Game.Output.ToString());
        Assert.True(Game.Shows("Loading"));
        // At 0.3 s neither the ad request nor the scene change has happened. By 0.45 s both have.
        Host.Wait(0.3f);
        Assert.Equal("Home", Scenes.current);
        Assert.DoesNotContain("Interstitial", Game.Log.ToString());
        Host.Wait(0.15f);
        Assert.Contains("Interstitial failed to load: No ad service is reachable.", Game.Log.ToString());
        Assert.Equal("Levels", Scenes.current);
    }

    [Theory]
    [InlineData("More", "open URL: http://studio.example/")]
    [InlineData("Feedback", "open URL: mailto:feedback@studio.example?subject=Feedback")]
    [InlineData("Privacy", "open URL: http://studio.example/privacy.html")]
    public void LinkButtonsOpenTheirPages(string button, string opened)
    {
        Game.Start("Home");
        Host.Click(button);
        // Splitting on newlines makes Contains match a whole output line rather than a substring.
        Assert.Contains(opened, Game.Output.ToString().Split('\n'));
    }

    [Fact]
    public void ExitAsksFirstAndYesQuits()
    {
        Game.Start("Home");
        // Before Exit is pressed, the confirm button cannot be clicked, so Host.Click reports
        // false.
        Assert.False(Host.Click("ExitYes"));
        Host.Click("Exit");
        Assert.True(Game.Shows("ExitDialog"));
        Host.Click("ExitNo");
        Assert.False(Game.Shows("ExitDialog"));
        Assert.DoesNotContain("quit", Game.Output.ToString());
        Host.Click("Exit");
        Host.Click("ExitYes");
        Assert.Contains("quit", Game.Output.ToString());
    }

    /// <summary>
    /// A level counts as locked while its button's first child is active.
    /// </summary>
    static bool Locked(int level) => Game.Get("Level" + level).transform.GetChild(0).gameObject.activeSelf;

    [Fact]
    public void OnlyLevelOneIsOpenOnFirstLaunchThenUpToTheCounter()
    {
        Game.Start("Levels");
        Assert.False(Locked(1));
        Assert.True(Locked(2));
        // On first launch the counter is written back as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("unlocking_no_pref"));

        Game.Start("Levels", ("unlocking_no_pref", 4));
        Assert.False(Locked(4));
        Assert.True(Locked(5));
    }

    [Fact]
    public void AnOpenLevelLoadsGamePlayAndALockedOneDoesNothing()
    {
        Game.Start("Levels", ("unlocking_no_pref", 2));
        Host.Click("Level3");
        Assert.Equal("Levels", Scenes.current);
        Assert.False(Game.Shows("Loading"));
        // Level stays at the unset 0, which shows the locked click stored nothing.
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));

        GameObject loading = Game.Get("Loading");
        Host.Click("Level2");
        Assert.True(loading.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal("GamePlay", Scenes.current);
    }

    [Fact]
    public void BackGoesHome()
    {
        Game.Start("Levels");
        Host.Click("Back");
        Assert.Equal("Home", Scenes.current);
    }
}
