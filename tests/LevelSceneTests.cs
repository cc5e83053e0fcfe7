/*
 * Tests for the Level Scene: each drives held inputs ("down X" and "up X") and frame counts, then
 * checks the bike's position, tilt and progress slider, the saved points and unlocks, the popups
 * and panels, and scene loads counted from console output. By the comment on the accelerate test,
 * 200 frames make four seconds, so each frame advances 0.02 s. Progress readings show a stage 40
 * units long: x 30 gives 75 and x 20 gives 50.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSceneTests : SceneTest
{
    /// <summary>
    /// Whichever bike was spawned carries the "Current" tag, so the lookup does not depend on its
    /// colour.
    /// </summary>
    static GameObject Bike()
    {
        return GameObject.FindGameObjectWithTag("Current");
    }

    // Anticlockwise, from -180 to 180 degrees.
    static float Tilt()
    {
        // eulerAngles.z lies in 0 to 360; shifting by 180, wrapping and shifting back maps 306 to
        // -54 and leaves 54 as 54.
        return Mathf.Repeat(Bike().transform.eulerAngles.z + 180, 360) - 180;
    }

    static float Progress()
    {
        return Get<Slider>("Progress Bar").value;
    }

    [Fact]
    public void SpawnsTheSavedBikeAndStage()
    {
        // With PlayerPrefs cleared the defaults are the Yellow bike and stage 1.
        Play("Level Scene");
        Assert.Equal("Yellow Bike", Bike().name);
        Assert.NotNull(Find("Stage 1"));
        PlayerPrefs.SetString("Current Bike", "Brown");
        PlayerPrefs.SetInt("Current Level", 3);
        Play("Level Scene");
        Assert.Equal("Brown Bike", Bike().name);
        Assert.NotNull(Find("Stage 3"));
        Assert.Null(Find("Stage 1"));
    }

    [Fact]
    public void AccelerateMovesTheBikeUpToTopSpeedAndBrakeStopsIt()
    {
        Play("Level Scene", "down Accelerate", "frames 200");
        // Two seconds to reach the top speed of 10, then two at it.
        Assert.Equal(30, Bike().transform.position.x, 0);
        // Progress is x / 40 * 100, so 30 gives 75.
        Assert.Equal(75, Progress(), 0);
        Run("up Accelerate", "down Brake", "frames 100");
        float stopped = Bike().transform.position.x;
        Run("frames 10");
        // Ten more frames after braking leave x unchanged, so the bike has fully stopped.
        Assert.Equal(stopped, Bike().transform.position.x);
        Assert.Equal(stopped / 40 * 100, Progress(), 1);
    }

    [Fact]
    public void LeftTiltsBackRightForwardAndReleasedSettlesLevel()
    {
        Play("Level Scene", "down Left", "frames 30");
        // 30 frames are 0.6 s, so 54 degrees means 90 degrees a second.
        Assert.Equal(54, Tilt(), 1);
        Run("up Left", "frames 60");
        Assert.Equal(0, Tilt(), 1);
        Run("down Right", "frames 30");
        Assert.Equal(-54, Tilt(), 1);
    }

    [Fact]
    public void FinishBanksPointsUnlocksNextStageAndNextOpensIt()
    {
        PlayerPrefs.SetInt("Total Points", 10);
        Play("Level Scene", "down Accelerate", "frames 300");
        Assert.NotNull(Find("Level Complete"));
        // Finishing stage 1 adds 40 to the stored 10.
        Assert.Equal(50, PlayerPrefs.GetInt("Total Points"));
        Assert.Equal(2, PlayerPrefs.GetInt("Unlocked Levels"));
        Run("Next", "frames 1");
        Assert.Equal(1, Loads("Level Selection"));
        // Button (n) opens stage n + 1, so with 2 unlocked Button (1) works and Button (2) stays
        // locked.
        Assert.True(Get<Button>("Button (1)").interactable);
        Assert.False(Get<Button>("Button (2)").interactable);
    }

    [Fact]
    public void FinishKeepsHigherUnlocksAndReplayReloadsTheStage()
    {
        PlayerPrefs.SetInt("Current Level", 2);
        PlayerPrefs.SetInt("Unlocked Levels", 5);
        Play("Level Scene", "down Accelerate", "frames 400");
        Assert.Equal(60, PlayerPrefs.GetInt("Total Points"));
        // A stored unlock above the finished stage is kept rather than lowered.
        Assert.Equal(5, PlayerPrefs.GetInt("Unlocked Levels"));
        Run("Replay", "frames 1");
        Assert.NotNull(Find("Stage 2"));
        Assert.Null(Find("Level Complete"));
        Assert.Equal(0, Bike().transform.position.x);
        // Replay also resets the static points counter to 0.
        Assert.Equal(0, Motorcycle_Controller.points);
    }

    [Fact]
    public void ResumeWithoutCheckpointRestartsTheLevel()
    {
        Play("Level Scene", "down Left", "frames 60");
        Assert.NotNull(Find("Resume Popup"));
        Run("Resume", "frames 1");
        // Play's first start already counts as one load, so 2 means Resume reloaded the scene.
        Assert.Equal(2, Loads("Level Scene"));
        Assert.Null(Find("Resume Popup"));
    }

    [Fact]
    public void ResumeAfterCheckpointRespawnsTheBikeThere()
    {
        // The run passes the checkpoint at x 20, stops, then holds Right until the bike crashes.
        Play("Level Scene", "down Accelerate", "frames 160", "up Accelerate", "down Brake", "frames 60", "up Brake", "down Right", "frames 60");
        Assert.NotNull(Find("Resume Popup"));
        GameObject crashed = Bike();
        Run("Resume", "frames 1");
        Assert.Null(Find("Resume Popup"));
        // A destroyed Unity object compares false, so this checks the crashed bike was removed.
        Assert.False(crashed);
        Assert.Equal(20, Bike().transform.position.x);
        Assert.Equal(50, Progress());
        Run("down Accelerate", "frames 10");
        Assert.True(Bike().transform.position.x > 20);
        // Only the starting load is counted, so resuming at a checkpoint respawns without
        // reloading.
        Assert.Equal(1, Loads("Level Scene"));
    }

    [Fact]
    public void NoShowsTheInterstitialAndTheFailedPanelWhoseButtonsWork()
    {
        Play("Level Scene", "down Left", "frames 60", "No");
        Assert.Contains("Interstitial ad shown", output.ToString());
        Assert.Null(Find("Resume Popup"));
        Assert.NotNull(Find("Level Failed"));
        Run("Retry", "frames 1");
        Assert.Equal(2, Loads("Level Scene"));
        Assert.Null(Find("Level Failed"));
        Run("down Left", "frames 60", "No", "Menu");
        Assert.Equal(1, Loads("Main Menu"));
    }

    [Fact]
    public void WindmillTurnsAndWaterOffsetWraps()
    {
        // Start plus 299 frames gives 300 frames, or 6 s, which at 30 degrees a second is 180
        // degrees.
        Play("Level Scene", "frames 299");
        // 300 frames at 30 degrees a second clockwise.
        Assert.Equal(180, Find("Windmill").transform.eulerAngles.z, 1);
        Vector4 offset = Get<Renderer>("Water").sharedMaterial.GetVector("_WaveOffset");
        // The expected offset uses the time one frame back, wrapped into 0 to 1 by Mathf.Repeat.
        Assert.Equal(Mathf.Repeat(9 * (Time.time - Time.deltaTime) / 40, 1), offset.x, 3);
        foreach (float value in new[] { offset.x, offset.y, offset.z, offset.w })
        {
            Assert.InRange(value, 0, 0.9999f);
        }
    }
}
