/*
 * Drives the main menu scene through typed commands and checks what each command changes. Each
 * test starts from the empty PlayerPrefs store that the Play base sets up, calls Begin to load the
 * scene, then Do to send commands such as "Menu settingButtonClicked", "key Escape" or "pause".
 * The checks read the sprite names of the four option images, PlayerPrefs integers, the quality
 * level, which objects are active, and the text printed since the last Begin or Do, because Play
 * clears that text each time it is read.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
    /// <summary>
    /// The order is steering, unit, quality and sound, so the expected arrays below compare row by
    /// row; an image with no sprite reads as null.
    /// </summary>
    static string[] Options() => new[] { SpriteOf("Steer"), SpriteOf("metric"), SpriteOf("quality"), SpriteOf("Sound") };

    /// <summary>
    /// ShownOf keeps this order and drops inactive objects, so an expected ["Vehicle2",
    /// "BuyButton"] means only those two are active.
    /// </summary>
    static readonly string[] Buses = { "Vehicle1", "Vehicle2", "Vehicle3", "BuyButton", "NextButton" };

    /// <summary>
    /// Each element sends the command and then reads, so the array holds the state after each
    /// press, not the starting state; ToArray runs the presses in order.
    /// </summary>
    string[] Presses(string command, int times, Func<string> read)
    {
        return Enumerable.Range(0, times).Select(_ => { Do(command); return read(); }).ToArray();
    }

    [Fact]
    public void StartShowsTheDefaultChoicesAndTheSettingsPanelOpensAndCloses()
    {
        string printed = Begin("MainMenu");
        Assert.True(MusicPlays);
        Assert.Equal(new[] { "steeringOption", "kph", "high", "on" }, Options());
        // Level 3 goes with "high"; the quality test shows medium at 2 and low at 1.
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.False(Shown("Settingmeu"));
        Assert.Contains("banner ad", printed);
        Do("Menu settingButtonClicked");
        Assert.True(Shown("Settingmeu"));
        Do("Menu crossButtonClicked");
        Assert.False(Shown("Settingmeu"));
    }

    [Fact]
    public void StartShowsTheStoredChoices()
    {
        // Stored values map as Controllers 1 to buttonoption, Metrics 2 to mph, Quality 3 to low
        // at level 1, and Music 2 to off.
        PlayerPrefs.SetInt("Controllers", 1);
        PlayerPrefs.SetInt("Metrics", 2);
        PlayerPrefs.SetInt("Quality", 3);
        PlayerPrefs.SetInt("Music", 2);
        Begin("MainMenu");
        Assert.Equal(new[] { "buttonoption", "mph", "low", "off" }, Options());
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.False(MusicPlays);
        // The second Begin keeps the first run's store, so Metrics and Music still read mph and
        // off.
        PlayerPrefs.SetInt("Controllers", 0);
        PlayerPrefs.SetInt("Quality", 2);
        Begin("MainMenu");
        Assert.Equal(new[] { "tiltOption", "mph", "medium", "off" }, Options());
    }

    [Fact]
    public void ControlsArrowsCycleTheSteeringMode()
    {
        Func<string> read = () => Pref("Controllers") + " " + SpriteOf("Steer");
        Begin("MainMenu");
        // Right steps the stored value 2, 1, 0 and wraps, and left steps 0, 2, 1. The first right
        // press stores 2 and keeps steeringOption, which the empty store already shows.
        Assert.Equal(new[] { "2 steeringOption", "1 buttonoption", "0 tiltOption", "2 steeringOption" }, Presses("Menu rightButtonSteerOPtion", 4, read));
        Begin("MainMenu");
        Assert.Equal(new[] { "0 tiltOption", "2 steeringOption", "1 buttonoption", "0 tiltOption" }, Presses("Menu leftButtonSteerOPtion", 4, read));
    }

    [Fact]
    public void UnitArrowsToggleMphAndKph()
    {
        Func<string> read = () => Pref("Metrics") + " " + SpriteOf("metric");
        Begin("MainMenu");
        // Both arrows toggle, but they start differently: right's first press moves to 2 mph, and
        // left's first press stores 1 and keeps kph.
        Assert.Equal(new[] { "2 mph", "1 kph", "2 mph" }, Presses("Menu rightButtonMetricsOPtion", 3, read));
        Begin("MainMenu");
        Assert.Equal(new[] { "1 kph", "2 mph", "1 kph" }, Presses("Menu leftButtonMetricsOPtion", 3, read));
    }

    [Fact]
    public void QualityArrowsCycleTheQualityAndItsLevel()
    {
        Func<string> read = () => Pref("Quality") + " " + SpriteOf("quality") + " " + QualitySettings.GetQualityLevel();
        Begin("MainMenu");
        // Right runs 2, 3, 1 and left runs 1, 3, 2, and each value sets a matching quality level.
        Assert.Equal(new[] { "2 medium 2", "3 low 1", "1 high 3", "2 medium 2" }, Presses("Menu rightButtonQualityOPtion", 4, read));
        Begin("MainMenu");
        Assert.Equal(new[] { "1 high 3", "3 low 1", "2 medium 2", "1 high 3" }, Presses("Menu leftButtonQualityOPtion", 4, read));
    }

    [Fact]
    public void MusicArrowsStopAndPlayAndLaterScenesFollow()
    {
        Func<string> read = () => Pref("Music") + " " + SpriteOf("Sound") + " " + MusicPlays;
        Begin("MainMenu");
        Assert.Equal(new[] { "2 off False", "1 on True" }, Presses("Menu rightButtonSoundOPtion", 2, read));
        // No new Begin here, so the left presses start from "on", which the last right press left.
        Assert.Equal(new[] { "2 off False", "1 on True", "2 off False" }, Presses("Menu leftButtonSoundOPtion", 3, read));
        string printed = Do("Menu PlayButtonClicked");
        // Searching only after the load message shows the music stops once Car Selection loads. If
        // the message is missing, IndexOf gives -1 and Substring throws.
        Assert.Contains("BgMusic stopped", printed.Substring(printed.IndexOf("Car Selection loaded")));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Begin("MainMenu");
        string[] links = { "MoreAppsClicked", "rateBUttonClicked", "policeCarParking", "fb", "youtube", "twitter", "googlePLus" };
        string[] opened = links.Select(link => Do("Menu " + link).Trim()).ToArray();
        Assert.All(opened, line => Assert.StartsWith("open https://", line));
        // Trim drops the line break, and a distinct count equal to the link count means each link
        // opens a different address.
        Assert.Equal(links.Length, opened.Distinct().Count());
    }

    [Fact]
    public void EscapeAndTheExitButtonsQuitAndPauseShowsAnAd()
    {
        Begin("MainMenu");
        Do("key Escape");
        Assert.True(Engine.HasQuit);
        foreach (string quit in new[] { "YesButtonClicked", "QuitClicked", "backBauttonClicked" })
        {
            Begin("MainMenu");
            Do("Menu " + quit);
            Assert.True(Engine.HasQuit);
        }
        Begin("MainMenu");
        // ExitMenu is shown first so that noButtonClicked has something to hide.
        Do("ExitMenu SetActive 1", "Menu noButtonClicked");
        Assert.False(Shown("ExitMenu"));
        Assert.Contains("interstitial ad", Do("pause"));
        Assert.False(Engine.HasQuit);
    }

    [Fact]
    public void PlayLoadsCarSelection()
    {
        Begin("MainMenu");
        Assert.Contains("Car Selection loaded", Do("Menu PlayButtonClicked"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BusPanelSelectsOnlyAnOwnedBus()
    {
        Begin("MainMenu");
        Do("Menu SelectButtonClicked");
        Assert.False(Shown("LevelMenu"));
        // Bus 2 has no stored status, so it shows BuyButton and SelectedBus stays at 0.
        Do("Menu busStatus 2", "Menu SelectButtonClicked");
        Assert.Equal(new[] { "Vehicle2", "BuyButton" }, ShownOf(Buses));
        Assert.False(Shown("LevelMenu"));
        Assert.Equal(0, Pref("SelectedBus"));
        Do("Menu busStatus 1", "Menu SelectButtonClicked");
        Assert.Equal(new[] { "Vehicle1", "NextButton" }, ShownOf(Buses));
        Assert.Equal(1, Pref("SelectedBus"));
        Assert.True(Shown("LevelMenu"));
        // BusSelectionMenu is hidden first so the back call can be seen to show it again.
        Do("BusSelectionMenu SetActive 0", "Menu levelBcakButtonCall");
        Assert.False(Shown("LevelMenu"));
        Assert.True(Shown("BusSelectionMenu"));
    }

    [Fact]
    public void AnOwnedBusShowsNextAndItsLevelChoiceLeadsOn()
    {
        // With a stored status of 1, bus 3 counts as owned and gets NextButton.
        PlayerPrefs.SetInt("Bus3Status", 1);
        Begin("MainMenu");
        Do("Menu busStatus 3", "Menu SelectButtonClicked");
        Assert.Equal(new[] { "Vehicle3", "NextButton" }, ShownOf(Buses));
        Assert.Equal(3, Pref("SelectedBus"));
        Assert.Contains("Level1 loaded", Do("LevelMenu levelButtonClicked 2"));
    }

    [Fact]
    public void AnythingElsePrintsTheUsage()
    {
        Begin("MainMenu");
        // Each line fails differently: an unknown word, an unknown method, an unknown object, a
        // non-number argument, and a reversed order.
        foreach (string line in new[] { "dance", "Menu noSuchMethod", "Nobody fb", "Menu busStatus two", "hit Menu" })
        {
            Assert.StartsWith("usage:", Do(line));
        }
    }
}
