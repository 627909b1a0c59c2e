/*
 * Drives the level-end scene through Game.Start with seeded player prefs, then checks what it
 * shows and what it writes back. Each test sets a level, the unlock counter, the result text and
 * the rating flag. It then clicks buttons through Host and reads PlayerPrefs, Game.Output and
 * Scenes.current. Together the tests fix three rules: only a win on the newest unlocked level
 * raises the counter, the rating dialog stands in front of the result until it is answered, and
 * each button leads to a set place.
 */
using UnityEngine;
using Xunit;

/// <summary>LEvelEnd (LevelCompleteScript): the result, the unlock rule, rating and where to go next.</summary>
public class LevelEndTests
{
    /// <summary>
    /// Score is fixed at 290 so each case can match the label text. Rate defaults to 0, the unrated
    /// state that puts the rating dialog up first.
    /// </summary>
    static void End(int level, int unlocked, string result, int rate = 0)
    {
        Game.Start("LEvelEnd", ("Level", level), ("unlocking_no_pref", unlocked), ("LevelEnd", result), ("ScoreValue", 290), ("rate", rate));
    }

    [Fact]
    public void AWinShowsTheScoreAndNextAndOpensTheNextLevel()
    {
        End(2, 2, "complete");
        Assert.Equal("290", Game.Text("Score"));
        Assert.True(Game.Get("CompleteText").activeSelf);
        Assert.False(Game.Get("OverText").activeSelf);
        Assert.True(Game.Get("Next").activeSelf);
        // Level 2 equals the counter 2, so winning it opens level 3.
        Assert.Equal(3, PlayerPrefs.GetInt("unlocking_no_pref"));
        Assert.True(Game.Shows("RateDialog"));
        Assert.False(Game.Shows("ResultDialog"));
    }

    [Fact]
    public void GameOverShowsTheOverTextWithoutNextAndOnceRatedTheResultAtOnce()
    {
        End(2, 2, "GameOver", rate: 1);
        Assert.True(Game.Shows("OverText"));
        Assert.False(Game.Shows("CompleteText"));
        Assert.False(Game.Shows("Next"));
        Assert.False(Game.Shows("RateDialog"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlocking_no_pref"));
    }

    [Theory]
    [InlineData(1, 3, 3)]
    [InlineData(10, 10, 10)]
    public void AReplayUnlocksNothingAndTheCounterHoldsAtTen(int level, int unlocked, int after)
    {
        // Level 1 below counter 3 changes nothing. Level 10 at counter 10 would give 11, but the
        // counter stays at 10.
        End(level, unlocked, "complete");
        Assert.Equal(after, PlayerPrefs.GetInt("unlocking_no_pref"));
    }

    [Fact]
    public void RatingYesOpensTheStoreOnceAndForAll()
    {
        End(2, 2, "complete");
        Host.Click("RateYes");
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.jungle.run", Game.Output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("rate"));
        Assert.True(Game.Shows("ResultDialog"));
        Assert.False(Game.Shows("RateDialog"));
    }

    [Fact]
    public void RatingNoShowsTheResultAndPopUpOpensTheStore()
    {
        End(2, 2, "complete");
        Host.Click("RateNo");
        Assert.True(Game.Shows("ResultDialog"));
        Assert.False(Game.Shows("RateDialog"));
        // Declining leaves the flag at 0, the same state that makes the first case show the rating
        // dialog.
        Assert.Equal(0, PlayerPrefs.GetInt("rate"));
        Assert.DoesNotContain("open URL", Game.Output.ToString());
        Host.Click("PopUp");
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.jungle.run", Game.Output.ToString());
    }

    [Theory]
    [InlineData(3, "Next", 4, "GamePlay")]
    [InlineData(10, "Next", 1, "Levels")]
    [InlineData(3, "Refresh", 3, "GamePlay")]
    [InlineData(3, "Home", 3, "Home")]
    public void EachButtonShowsLoadingAndGoesOn(int level, string button, int next, string scene)
    {
        // Counter 10 and rate 1 keep the unlock and rating steps out of the way. Next from level
        // 10 wraps to level 1 and goes to the level list instead of GamePlay.
        End(level, 10, "complete", rate: 1);
        // The object is taken before the click, because the click changes Scenes.current.
        GameObject loading = Game.Get("Loading");
        Host.Click(button);
        Assert.True(loading.activeSelf);
        Assert.Contains("sound: click", Game.Output.ToString());
        Assert.Equal(next, PlayerPrefs.GetInt("Level"));
        Assert.Equal(scene, Scenes.current);
    }
}
