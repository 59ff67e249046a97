/*
 * Drives the Car Selection scene through text commands and checks what is shown, saved in
 * PlayerPrefs and printed. The tests cover owning and unlocking buses, browsing them with their
 * status picture, selecting one, the level menu's locks and pages, and choosing a level, which
 * ends in Level1. Each test sets any progress with PlayerPrefs.SetInt before Begin, so the scene
 * reads it when it starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarSelectionTests : Play
{
    /// <summary>
    /// Lock1 to Lock30, matching the names Scenes gives the level menu's locks.
    /// </summary>
    static readonly string[] Locks = Enumerable.Range(1, 30).Select(i => "Lock" + i).ToArray();

    /// <summary>
    /// Runs the command three times and after each one records, space-joined, the shown buses, the
    /// BusStatus sprite name and SelectButton if it is shown. For example, "Bus2 status2" means
    /// Bus2 is up with the status2 picture and no select button. ToArray runs all three steps even
    /// when a caller keeps fewer.
    /// </summary>
    string[] Browse(string command)
    {
        return Enumerable.Range(0, 3).Select(_ =>
        {
            Do(command);
            return string.Join(" ", ShownOf("Bus1", "Bus2", "Bus3").Append(SpriteOf("BusStatus")).Concat(ShownOf("SelectButton")));
        }).ToArray();
    }

    [Fact]
    public void StartPlaysTheMusicAndOwnsBusOneOnly()
    {
        // Zero is set first so the assert proves the scene puts the time scale back to 1.
        Time.timeScale = 0;
        Begin("Car Selection");
        Assert.True(MusicPlays);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { 1, 0, 0 }, new[] { Pref("Bus1Status"), Pref("Bus2Status"), Pref("Bus3Status") });
    }

    [Theory]
    [InlineData(6, "Bus2 status1 SelectButton", "Bus3 status3")]
    [InlineData(11, "Bus2 status1 SelectButton", "Bus3 status1 SelectButton")]
    public void ProgressUnlocksBusesThatShowAsOwned(int level, string bus2, string bus3)
    {
        // From level 6 Bus2 shows as owned while Bus3 keeps its status3 picture, and from level 11
        // both are owned. Take(2) keeps the Bus2 and Bus3 steps, but Browse's third step has
        // already wrapped to Bus1. One more right press then lands on Bus2, and selecting it saves
        // 2.
        PlayerPrefs.SetInt("CurrentLevel", level);
        Begin("Car Selection");
        Assert.Equal(new[] { bus2, bus3 }, Browse("Selection rightButtonClicked").Take(2));
        Do("Selection rightButtonClicked", "Selection SelectButtonClicked");
        Assert.Equal(2, Pref("SelectedBus"));
    }

    [Fact]
    public void ArrowsBrowseTheBusesWithTheirStatus()
    {
        Begin("Car Selection");
        // Right cycles 2, 3, 1, and left from Bus1 wraps to 3, then 2, 1. A locked bus shows its
        // own status picture and no select button.
        Assert.Equal(new[] { "Bus2 status2", "Bus3 status3", "Bus1 status1 SelectButton" }, Browse("Selection rightButtonClicked"));
        Assert.Equal(new[] { "Bus3 status3", "Bus2 status2", "Bus1 status1 SelectButton" }, Browse("Selection leftButtonClicked"));
    }

    [Fact]
    public void SelectSavesOnlyAnOwnedBusAndBackReturnsToTheMenu()
    {
        Begin("Car Selection");
        Do("Selection rightButtonClicked", "Selection SelectButtonClicked");
        // Bus2 is not owned, so SelectedBus still reads 0 and the level menu stays hidden.
        Assert.Equal(0, Pref("SelectedBus"));
        Assert.False(Shown("LevelMenu"));
        Do("Selection leftButtonClicked", "Selection SelectButtonClicked");
        Assert.Equal(1, Pref("SelectedBus"));
        Assert.True(Shown("LevelMenu"));
        Assert.Contains("MainMenu loaded", Do("Selection BackButtoClicked"));
    }

    [Fact]
    public void LevelMenuUnlocksReachedLevelsAndSwapsPages()
    {
        // With no pref Lock1 is hidden, total3Levels 1 hides Lock3, and total4Levels 2 leaves
        // Lock4 shown. At first the menu shows Page1 with only the right arrow.
        PlayerPrefs.SetInt("total3Levels", 1);
        PlayerPrefs.SetInt("total4Levels", 2);
        Begin("Car Selection");
        Do("Selection SelectButtonClicked");
        Assert.Equal(Locks.Except(new[] { "Lock1", "Lock3" }), ShownOf(Locks));
        Assert.Equal(new[] { "Page1", "RightButton" }, ShownOf("Page1", "Page2", "LeftButton", "RightButton"));
        Do("LevelMenu rightbuttonCLicked");
        Assert.Equal(new[] { "Page2", "LeftButton" }, ShownOf("Page1", "Page2", "LeftButton", "RightButton"));
        Do("LevelMenu leftbuttonCLicked");
        Assert.Equal(new[] { "Page1", "RightButton" }, ShownOf("Page1", "Page2", "LeftButton", "RightButton"));
        Do("LevelMenu backButtonClicked");
        Assert.False(Shown("LevelMenu"));
    }

    [Fact]
    public void ChoosingALevelSavesItShowsAnAdAndLoadingThenLoadsLevel1()
    {
        Begin("Car Selection");
        Do("Selection SelectButtonClicked");
        // The argument is the level: it is saved as CurrentLevel, and Level1, index 2 in the build
        // order, spawns the "Level 5" prefab.
        string printed = Do("LevelMenu levelButtonClicked 5");
        Assert.Equal(5, Pref("CurrentLevel"));
        Assert.Contains("interstitial ad", printed);
        Assert.Contains("Loading image shown", printed);
        Assert.Contains("Level 5(Clone) shown", printed);
        Assert.Equal(2, Application.loadedLevel);
    }
}
