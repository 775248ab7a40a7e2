/*
 * Plays the game's menus through the Session helpers. Start opens a session from name and number
 * pairs that the tests later read back through PlayerPrefs. Do runs commands such as "click
 * start", "wait 0.1" and "key escape". Find and Printed expose objects and output lines. The tests
 * cover level select, the briefing screen, the ad on the way in and the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Session;

public class LevelTests
{
    /// <summary>
    /// Levels count from one while LevelButtons is indexed from zero, so level 4 is element 3.
    /// </summary>
    static GameObject Button(int level) => LevelManager.instance.LevelButtons[level - 1];

    [Fact]
    public void Job8_level_select_opens_levels_below_the_reached_one_and_goes_back()
    {
        Start(("LevelSettings18", 1), ("LevelNumber", 4));
        Do("click start", "wait 0.1");
        // With LevelNumber 4, button 4 alone is animated, buttons 1 to 4 are open with their
        // labels shown, and button 5 is locked.
        Assert.True(Button(4).GetComponent<Animator>().enabled);
        Assert.False(Button(1).GetComponent<Animator>().enabled);
        Assert.All(new[] { 1, 2, 3, 4 }, n => Assert.True(Button(n).GetComponent<Button>().interactable && Button(n).GetComponentInChildren<Text>().enabled));
        Assert.False(Button(5).GetComponent<Button>().interactable);
        Do("click level5", "wait 0.1");
        Assert.Equal("level_Screen", Engine.CurrentScene);
        Do("key escape", "wait 0.1");
        Assert.Equal("menu", Engine.CurrentScene);
        // Leaving level select through its back button lands on the menu, as escape does from the
        // level screen.
        Do("click start", "wait 0.1", "click back", "wait 0.1");
        Assert.Equal("menu", Engine.CurrentScene);
    }

    [Fact]
    public void Job8_after_level_100_every_level_is_open_and_the_last_highlighted()
    {
        // A reached level past the last button still leaves level 100 open and highlighted.
        Start(("LevelSettings18", 1), ("LevelNumber", 101));
        Do("click start", "wait 0.1");
        Assert.True(Button(100).GetComponent<Animator>().enabled && Button(100).GetComponent<Button>().interactable);
    }

    [Fact]
    public void Job8_a_new_player_sees_level_one_highlighted()
    {
        Start(("LevelSettings18", 1));
        Do("click start", "wait 0.1");
        Assert.True(Button(1).GetComponent<Animator>().enabled);
        Assert.False(Button(2).GetComponent<Button>().interactable);
    }

    [Theory]
    [InlineData(1, "loading_Screen", 2, 6)]
    [InlineData(21, "instruction", 2, 6)]
    public void Job9_choosing_a_level_saves_its_setup_and_goes_on_through_the_ad(int level, string scene, int birds, int arrows)
    {
        // With level 30 reached, level 1 goes straight to loading while level 21 first shows the
        // briefing. Both store the level and its counts of 2 birds and 6 arrows.
        Start(("LevelSettings18", 1), ("LevelNumber", 30));
        Do("click start", "wait 0.1", "click level" + level);
        Assert.Equal(scene, Engine.CurrentScene);
        Assert.Equal((level, birds, arrows), (PlayerPrefs.GetInt("LoadedLevelNumber"), PlayerPrefs.GetInt("TotalBirds"), PlayerPrefs.GetInt("TotalArrows")));
        Assert.Contains("ad: interstitial", Printed);
    }

    [Theory]
    [InlineData(21, "Hit 2 Eagle", "", "")]
    [InlineData(31, "Hit 1 Raven", "Hit 1 Rooster", "Hit 1 stork")]
    [InlineData(41, "Hit 1 Walking Eagle", "Hit 1 Walking Rooster", "")]
    [InlineData(51, "", "", "Hit 1 Eagle birds HeadShot Which are on the roof or the electric wire.")]
    [InlineData(56, "", "", "Hit birds which are on the barrel.")]
    [InlineData(61, "", "", "Hit birds in given Arrows.")]
    public void Job10_the_briefing_names_the_targets(int level, string row0, string row1, string single)
    {
        Start(("LevelSettings18", 1), ("LevelNumber", 100));
        Do("click start", "wait 0.1", "click level" + level, "wait 0.1");
        var briefing = Object.FindObjectsOfType<instruction_Controller>()[0];
        // A row that is switched off reads as "", so a level with fewer targets compares equal to
        // empty strings.
        string Row(int i) => briefing.content.GetChild(i).gameObject.activeSelf ? briefing.content.GetChild(i).GetChild(0).GetComponent<Text>().text : "";
        Assert.Equal((row0, row1), (Row(0), Row(1)));
        // Level 31 lists its third target as a row of the content, while other levels put their
        // single line in singleLineInstruction.
        Assert.Equal(single, level == 31 ? Row(2) : briefing.singleLineInstruction.text);
        if (row0 != "")
        {
            Transform model = briefing.content.GetChild(0).GetChild(1).GetChild(0);
            // After one "wait 0" step the model must have turned by -50/60 ≈ -0.83 degrees, to two
            // places. DeltaAngle keeps a turn across 0/360 from reading as about 359 degrees.
            float yaw = model.eulerAngles.y;
            Do("wait 0");
            Assert.Equal(-50 / 60f, Mathf.DeltaAngle(yaw, model.eulerAngles.y), 2);
        }
        Do("click cancel", "wait 0.1");
        Assert.Equal("level_Screen", Engine.CurrentScene);
        Do("click level" + level, "wait 0.1", "click play");
        Assert.Equal("loading_Screen", Engine.CurrentScene);
    }

    [Fact]
    public void Job11_loading_shows_the_next_tip_and_the_percentage_then_plays()
    {
        // With Game at 2, loading shows tip2, links to it and saves Game as 3.
        Start(("LevelSettings18", 1), ("Game", 2));
        Do("click start", "wait 0.1", "click level1", "wait 0");
        Assert.Equal("loading_Screen", Engine.CurrentScene);
        Assert.True(Find("tip2").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Game"));
        var seen = new System.Collections.Generic.List<string>();
        Do("click link");
        Assert.Equal("url: https://example.com/tip2", Printed[^1]);
        var percentage = Find("loadVal").GetComponent<Text>();
        // The loop runs at most 10 steps and stops once the scene leaves loading. The readings
        // must include 33%, and the last one seen must be 100%.
        for (int i = 0; i < 10 && Engine.CurrentScene == "loading_Screen"; i++)
        {
            Do("wait 0");
            seen.Add(percentage.text);
        }
        Assert.Equal("play", Engine.CurrentScene);
        Assert.Contains("33%", seen);
        Assert.Equal("100%", seen[^1]);
    }
}
