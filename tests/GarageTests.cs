/*
 * Tests for the Bike Selection scene: each presses named buttons through the shared scene runner,
 * then checks which bike and specs objects are active, the points stored in PlayerPrefs and the
 * shop's UI state. Every test begins with PlayerPrefs cleared, so only the default Yellow bike is
 * owned unless a test unlocks another.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : SceneTest
{
    /// <summary>
    /// Single throws when no active name, or more than one, ends with the suffix, so this also
    /// checks that exactly one bike and one specs object are visible at a time.
    /// </summary>
    static void AssertShows(string bike)
    {
        Assert.Equal(bike + " Bike", Engine.objects.Single(o => o.activeInHierarchy && o.name.EndsWith(" Bike")).name);
        Assert.Equal(bike + " Specs", Engine.objects.Single(o => o.activeInHierarchy && o.name.EndsWith(" Specs")).name);
    }

    [Fact]
    public void NextAndBackWrapThroughTheBikesInOrder()
    {
        Play("Bike Selection");
        AssertShows("Yellow");
        // From Yellow, five Next presses visit Black, Red, Green and Brown and land on Yellow
        // again, so the list wraps; Back from Yellow then wraps the other way to Brown.
        foreach (string bike in new[] { "Black", "Red", "Green", "Brown", "Yellow" })
        {
            Run("Next");
            AssertShows(bike);
        }
        Run("Back");
        AssertShows("Brown");
    }

    [Fact]
    public void BuyingWithEnoughPointsSpendsThePrice()
    {
        PlayerPrefs.SetInt("Total Points", 50);
        Play("Bike Selection", "Next", "Buy", "frames 1");
        // The stored 50 drops to 10, so the Black bike costs 40 here.
        Assert.Equal(10, PlayerPrefs.GetInt("Total Points"));
        Assert.Equal("Owned", Get<Text>("Price Tag").text);
        Assert.Equal("Wallet: 10", Get<Text>("Wallet").text);
        Assert.True(Get<Button>("Select").interactable);
    }

    [Fact]
    public void BuyingWithoutPointsHidesTheBikeUntilTheStoreCloses()
    {
        // One point below the 40 that Black costs.
        PlayerPrefs.SetInt("Total Points", 39);
        Play("Bike Selection", "Next", "Buy");
        Assert.NotNull(Find("Buy Panel"));
        // GameObject.Find skips inactive objects, so null means the bike is hidden while the buy
        // panel is open.
        Assert.Null(Find("Black Bike"));
        Run("Get Points", "Close Store");
        Assert.Null(Find("Buy Panel"));
        AssertShows("Black");
        Assert.Equal(39, PlayerPrefs.GetInt("Total Points"));
    }

    [Fact]
    public void SelectSavesAnOwnedBikeAndLoadsLevelSelection()
    {
        PlayerPrefs.SetString("Black Bike", "Unlocked");
        // Two Next presses land on Red, which is not owned, so Select is disabled; Back returns to
        // the unlocked Black.
        Play("Bike Selection", "Next", "Next");
        Assert.False(Get<Button>("Select").interactable);
        Run("Back", "Select");
        Assert.Equal("Black", PlayerPrefs.GetString("Current Bike"));
        Assert.Equal(1, Loads("Level Selection"));
    }
}
