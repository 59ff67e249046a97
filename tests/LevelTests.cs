/*
 * Plays the Level1 scene through commands. The tests check which level prefab CurrentLevel spawns
 * and which controls the Controllers mode shows. They check how "hit" on Ground or Goal fails or
 * completes the level depending on BusCollider's tag, and the progress prefs that completion
 * saves. They also cover the rate, complete and pause dialogs with their time scale changes.
 * Completing level 30 stores 31, for which no prefab loads.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Names of the shown controls, in the order left, right, wheel.
    /// </summary>
    static string[] Controls() => ShownOf("LeftButton", "RightButton", "SteeringWheel");

    [Fact]
    public void StartSpawnsTheChosenLevelWithTheSteeringControl()
    {
        PlayerPrefs.SetInt("CurrentLevel", 7);
        // Zero is set first, so the assert shows that Level1's start resets the time scale.
        Time.timeScale = 0;
        string printed = Begin("Level1");
        Assert.Contains("Level 7(Clone) shown", printed);
        Assert.True(MusicPlays);
        Assert.False(Shown("PauseDialogue"));
        Assert.Equal(new[] { "SteeringWheel" }, Controls());
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(1, new[] { "LeftButton", "RightButton" })]
    [InlineData(0, new string[0])]
    public void ControlsFollowTheStoredMode(int mode, string[] shown)
    {
        PlayerPrefs.SetInt("Controllers", mode);
        Begin("Level1");
        Assert.Equal(shown, Controls());
    }

    [Fact]
    public void AMissingLevelPrefabPrintsTheEngineErrorAndTheGameGoesOn()
    {
        // Level 31 has no prefab, so Instantiate gets null and throws. Engine prints the error and
        // carries on, and the pause dialog is still hidden and the wheel still shown.
        PlayerPrefs.SetInt("CurrentLevel", 31);
        string printed = Begin("Level1");
        Assert.Contains("ArgumentException: The Object you want to instantiate is null.", printed);
        Assert.False(Shown("PauseDialogue"));
        Assert.Equal(new[] { "SteeringWheel" }, Controls());
    }

    [Fact]
    public void HittingTheGroundFailsOnceAndRestartReloads()
    {
        Begin("Level1");
        Do("hit Ground");
        Assert.True(Shown("GameFail"));
        Assert.Empty(Controls());
        Assert.Equal(0f, Time.timeScale);
        // Hiding the dialog by hand and hitting again shows it stays hidden, so the ground fails
        // the level only once per load.
        Obj("GameFail").SetActive(false);
        Do("hit Ground");
        Assert.False(Shown("GameFail"));
        // Restart shows a reward ad, reloads Level1 and sets the time scale back to 1.
        string printed = Do("Gameplay restartButtonClicked");
        Assert.Contains("reward ad", printed);
        Assert.Contains("Level1 loaded", printed);
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData("Untagged", false)]
    [InlineData("GameController", true)]
    public void OnlyThePlayerReachesTheGoalAndThePlayerOrGameControllerCrashes(string tag, bool fails)
    {
        Begin("Level1");
        // Untagged makes neither trigger react; GameController is ignored by Goal but fails on
        // Ground.
        Obj("BusCollider").tag = tag;
        Do("hit Goal", "hit Ground");
        Assert.True(Shown("Goal"));
        Assert.False(Shown("GameComplete"));
        Assert.Equal(fails, Shown("GameFail"));
    }

    [Fact]
    public void ReachingTheGoalCompletesTheLevelAndUnlocksTheNext()
    {
        PlayerPrefs.SetInt("CurrentLevel", 4);
        Begin("Level1");
        // Completing level 4 makes the bus kinematic and hides Goal and the controls. It saves
        // CurrentLevel 5 and total5Levels 1, the same key pattern the level menu's locks read. The
        // rate dialog stays hidden after level 4.
        string printed = Do("hit Goal");
        Assert.False(Shown("Goal"));
        Assert.True(Obj("Bus").GetComponent<Rigidbody>().isKinematic);
        Assert.Empty(Controls());
        Assert.Equal(5, Pref("CurrentLevel"));
        Assert.Equal(1, Pref("total5Levels"));
        Assert.True(Shown("GameComplete"));
        Assert.False(Shown("RateDialogue"));
        Assert.Contains("interstitial ad", printed);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void AfterLevelThreeTheRatePromptShowsAndCloses()
    {
        PlayerPrefs.SetInt("CurrentLevel", 3);
        Begin("Level1");
        // Completing level 3 brings up the rate dialog. "RateDialogue SetActive 1" later reopens
        // it by hand to check that "not now" hides it too.
        Do("hit Goal");
        Assert.True(Shown("RateDialogue"));
        Assert.Contains("rate prompt", Do("Gameplay ratebuttonClicked"));
        Assert.False(Shown("RateDialogue"));
        Do("RateDialogue SetActive 1", "Gameplay notnowclicked");
        Assert.False(Shown("RateDialogue"));
    }

    [Fact]
    public void ProgressStopsAt31AndNextThenPicksALevelBelow30AndRestartPlays30Again()
    {
        PlayerPrefs.SetInt("CurrentLevel", 30);
        Begin("Level1");
        // Completing 30 stores total31Levels, and a second completion at 31 keeps CurrentLevel at
        // 31. Next then gives a level from 1 to 29. Restart after completing 30 spawns Level 30
        // again, not 31.
        Do("hit Goal");
        Assert.Equal(1, Pref("total31Levels"));
        Begin("Level1");
        Do("hit Goal");
        Assert.Equal(31, Pref("CurrentLevel"));
        Do("GameComplete Next");
        Assert.InRange(Pref("CurrentLevel"), 1, 29);
        PlayerPrefs.SetInt("CurrentLevel", 30);
        Begin("Level1");
        Do("hit Goal");
        Assert.Contains("Level 30(Clone) shown", Do("GameComplete restart"));
    }

    [Fact]
    public void CompleteDialogLeadsToTheNextLevelHomeRestartOrExit()
    {
        Begin("Level1");
        // From the default level, Next spawns Level 2. Completing that and pressing restart spawns
        // Level 3, the newly saved level. Home loads MainMenu, and Escape after completing quits.
        Do("hit Goal");
        Assert.Contains("Level 2(Clone) shown", Do("GameComplete Next"));
        Assert.Equal(1f, Time.timeScale);
        Do("hit Goal");
        Assert.Contains("Level 3(Clone) shown", Do("GameComplete restart"));
        Assert.Equal(1f, Time.timeScale);
        Do("hit Goal");
        Assert.Contains("MainMenu loaded", Do("GameComplete Home"));
        Begin("Level1");
        Do("hit Goal", "key Escape");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void PauseFreezesUntilResumeAndRestartOrHomeLeaves()
    {
        Begin("Level1");
        // Pause shows the dialog, sets the time scale to 0 and shows an interstitial ad. Resume
        // undoes both, and restart and home each load a scene with the time scale at 1.
        string printed = Do("PauseDialogue pauseButtonClicked");
        Assert.True(Shown("PauseDialogue"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("interstitial ad", printed);
        Do("PauseDialogue resumeButonClicked");
        Assert.False(Shown("PauseDialogue"));
        Assert.Equal(1f, Time.timeScale);
        Do("PauseDialogue pauseButtonClicked");
        Assert.Contains("Level1 loaded", Do("PauseDialogue restartButtonClicked"));
        Assert.Equal(1f, Time.timeScale);
        Do("PauseDialogue pauseButtonClicked");
        Assert.Contains("MainMenu loaded", Do("PauseDialogue homebuttonclicked"));
        Assert.Equal(1f, Time.timeScale);
    }
}
