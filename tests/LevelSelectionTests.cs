/*
 * Tests for the Level Selection and Loading scenes: stage buttons above "Unlocked Levels" are
 * locked, dimmed and marked, a stage button stores its level and loads the Level Scene, the rate
 * popup appears on a later visit, and the loading scene loads the Level Scene once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : SceneTest
{
    [Fact]
    public void StagesAboveUnlockedLevelsAreLockedAndDimmed()
    {
        // With 3 unlocked, Button (2) is stage 3 and stays open at full alpha, Button (3) is stage
        // 4 and is dimmed to 0.5, and Lock n marks stage n.
        PlayerPrefs.SetInt("Unlocked Levels", 3);
        Play("Level Selection");
        Assert.True(Get<Button>("Button (2)").interactable);
        Assert.Equal(1f, Get<Image>("Button (2)").color.a);
        Assert.Null(Find("Lock 3"));
        Assert.False(Get<Button>("Button (3)").interactable);
        Assert.Equal(0.5f, Get<Image>("Button (3)").color.a);
        Assert.NotNull(Find("Lock 4"));
    }

    [Fact]
    public void StageButtonSetsCurrentLevelAndLoadsLevelScene()
    {
        PlayerPrefs.SetInt("Unlocked Levels", 15);
        // Button (14) is stage 15.
        Play("Level Selection", "Button (14)");
        Assert.Equal(15, PlayerPrefs.GetInt("Current Level"));
        Assert.Equal(1, Loads("Level Scene"));
    }

    [Fact]
    public void RatePopupShowsWhenItsCounterIsEvenAndNotZero()
    {
        // PlayerPrefs persist between these Play calls, so the popup appears only on the third
        // visit.
        Play("Level Selection");
        Assert.Null(Find("Rate Popup"));
        Play("Level Selection");
        Assert.Null(Find("Rate Popup"));
        Play("Level Selection");
        Assert.NotNull(Find("Rate Popup"));
        Run("Close Popup");
        Assert.Null(Find("Rate Popup"));
    }

    [Fact]
    public void LoadingSceneLoadsLevelSceneOnce()
    {
        Play("Loading Scene");
        Assert.Equal(1, Loads("Level Scene"));
        Assert.NotNull(Find("Game Controller"));
    }
}
