/*
 * Exercises the main menu through the Session helpers. Each test starts the game from a fresh set
 * of saved values and drives it with text commands such as clicks, key presses, touches and waits.
 * It then checks saved values, active panels, animator states, sprites and which musicController
 * sounds are playing. Values passed to Start are written before the game starts, so the menu reads
 * them on its first frame.
 */
using Host;
using UnityEngine;
using Xunit;
using static Session;

public class MenuTests
{
    /// <summary>
    /// Evaluated on every access, so each test reads the menu instance of the game it has just
    /// started rather than one kept from an earlier test.
    /// </summary>
    static menuController Menu => menuController.instance;

    [Fact]
    public void Job1_the_menu_folds_the_last_earnings_into_the_total()
    {
        // LevelSettings18 is present here, so the saved values survive; the next test shows they
        // are cleared without it. The menu then shows last earnings 50 and a total of 100 + 50 =
        // 150.
        Start(("LevelSettings18", 1), ("Total_Earn_Dollar", 100), ("Last_Earn_Dollar", 50), ("Total_Headshots", 3), ("Total_Remain_arrows_Earn", 7));
        Assert.Equal(new[] { "$ 50", "$ 150", "3", "7" }, new[] { Text("Last_Earn_Dollar"), Text("Total_Earn_Dollar"), Text("Total_Headshots"), Text("Total_Remain_arrows_Earn") });
        // Once shown, the total is saved as 150 and the last earnings are reset to 0, so a later
        // visit adds nothing more.
        Assert.Equal((150, 0), (PlayerPrefs.GetInt("Total_Earn_Dollar"), PlayerPrefs.GetInt("Last_Earn_Dollar")));
    }

    [Fact]
    public void Job1_the_first_run_clears_the_saved_values()
    {
        // Without LevelSettings18 the start counts as the first run: LevelNumber is deleted, yet
        // the total earnings are still shown as $ 100.
        Start(("Total_Earn_Dollar", 100), ("LevelNumber", 9));
        Assert.Equal("$ 100", Text("Total_Earn_Dollar"));
        Assert.False(PlayerPrefs.HasKey("LevelNumber"));
        // The first run unlocks Level1, leaves Level50 at 0 and sets LevelSettings18, so the next
        // start is no longer treated as the first.
        Assert.Equal((1, 0, 1), (PlayerPrefs.GetInt("Level1"), PlayerPrefs.GetInt("Level50"), PlayerPrefs.GetInt("LevelSettings18")));
    }

    [Fact]
    public void Job2_settings_music_and_sound()
    {
        Start();
        // The first setting click plays setting_Anim and shows the blur panel; a second click
        // hides the blur again.
        Do("click setting");
        Assert.True(Menu.blur_panel.activeSelf);
        Assert.True(Menu.setting.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("setting_Anim"));
        Do("click setting");
        Assert.False(Menu.blur_panel.activeSelf);

        // Choosing music also closes the settings panel, returning the menu to Main_menu_anim. It
        // mutes list[0] and saves isMusicMuted as 1.
        Do("click setting", "click music");
        Assert.False(Menu.blur_panel.activeSelf);
        Assert.True(Menu.anim.GetCurrentAnimatorStateInfo(0).IsName("Main_menu_anim"));
        Assert.Equal((1, Menu.music_off), (PlayerPrefs.GetInt("isMusicMuted"), Menu.music.sprite));
        Assert.True(musicController.instance.list[0].mute);
        // Unmuting must restart track 0 as well as clear its mute flag.
        Do("click music");
        Assert.Equal(Menu.music_on, Menu.music.sprite);
        Assert.True(!musicController.instance.list[0].mute && Playing(0));

        // Sound muting is checked on effect 1: a direct button_click while isMuted is 1 must not
        // play it, and the unmuting click plays it again.
        Do("click sound");
        Assert.Equal((1, Menu.sound_off), (PlayerPrefs.GetInt("isMuted"), Menu.sound.sprite));
        Assert.False(Playing(1));
        musicController.instance.button_click();
        Assert.False(Playing(1));
        Do("click sound");
        Assert.Equal(Menu.sound_on, Menu.sound.sprite);
        Assert.True(Playing(1));
    }

    [Fact]
    public void Job3_panels_open_and_escape_closes_them_in_order()
    {
        Start();
        Do("click achievement");
        Assert.True(Menu.achievement_Panel.activeSelf);
        // The 0.6 s wait lets the panel's closing finish before its state is read.
        Do("key escape", "wait 0.6");
        Assert.False(Menu.achievement_Panel.activeSelf);
        Do("click instruction", "click back", "wait 0.6");
        Assert.False(Menu.game_Instruction_Panel.activeSelf);

        // With settings open, the first escape only plays setting_Anim_Return; the exit panel
        // opens only on the next escape.
        Do("click setting", "key escape");
        Assert.True(Menu.setting.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("setting_Anim_Return"));
        Assert.False(Menu.exit_panel.activeSelf);
        Do("key escape");
        Assert.True(Menu.exit_panel.activeSelf);

        Do("key escape", "wait 0.6");
        // The rate-us dialog is opened directly on the play button; escape must then close it
        // without opening the exit panel.
        Find("play").GetComponent<ButtonFor3d>().OpenRateUsDialog();
        Do("key escape");
        Assert.False(Menu.exit_panel.activeSelf);
    }

    [Fact]
    public void Job4_exit_prompt_no_opens_the_store_and_yes_quits()
    {
        Start();
        // A touch, release and two-second wait at this screen point must end with the exit prompt
        // open.
        Do("touch 889 173", "release", "wait 2");
        Assert.True(Menu.exit_panel.activeSelf);
        // No closes the prompt and prints a store url line for the game.
        Do("click no", "wait 0.6");
        Assert.False(Menu.exit_panel.activeSelf);
        Assert.Contains("url: market://details?id=com.example.birdhunting", Printed);
        Do("key escape");
        // Game.Run returns false for the yes click, and quit is the last printed line.
        Assert.False(Game.Run("click yes"));
        Assert.Equal("quit", Printed[^1]);
    }

    [Fact]
    public void Job5_every_fourth_play_asks_for_a_rating_until_rated()
    {
        // Playing from the menu reaches level_Screen with an interstitial each time. The fourth
        // press stays on the menu and opens the rate panel instead.
        Start(("LevelSettings18", 1));
        void PlayFromMenu(string expectedScene)
        {
            // The press at this point plays; on level_Screen the back click returns to the menu
            // for the next round.
            Do("touch 640 360", "release", "wait 2");
            Assert.Equal(expectedScene, Engine.CurrentScene);
            if (expectedScene == "level_Screen") Do("click back", "wait 0.1");
        }
        for (int i = 0; i < 3; i++) PlayFromMenu("level_Screen");
        Assert.Equal(3, Printed.FindAll(l => l == "ad: interstitial").Count);

        PlayFromMenu("menu");
        Assert.True(Menu.isRatePanelOpen);
        // Closing the rate panel still moves on to level_Screen and shows the fourth interstitial.
        Do("click close", "wait 0.1");
        Assert.Equal("level_Screen", Engine.CurrentScene);
        Assert.Equal(4, Printed.FindAll(l => l == "ad: interstitial").Count);
        Do("click back", "wait 0.1");

        for (int i = 0; i < 2; i++) PlayFromMenu("level_Screen");
        PlayFromMenu("menu");
        // Rating saves Rate as 1 and prints a store url; the four plays after it all reach
        // level_Screen, so the prompt is not shown again.
        Do("click rate", "wait 0.1");
        Assert.Equal("level_Screen", Engine.CurrentScene);
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
        Assert.StartsWith("url: market://details?id=", Printed.Find(l => l.StartsWith("url:")));
        Do("click back", "wait 0.1");
        for (int i = 0; i < 4; i++) PlayFromMenu("level_Screen");
    }

    [Fact]
    public void Job5_the_press_lights_the_button_and_sliding_off_restores_it()
    {
        Start();
        // The material is kept so its color can be read after each step.
        var play = Find("play").GetComponent<Renderer>().material;
        // Pressing colors the button red; moving the touch away restores white, and the release
        // afterwards plays main_menu_butten_press.
        Do("touch 640 360");
        Assert.Equal(Color.red, play.color);
        Do("move 100 100");
        Assert.Equal(Color.white, play.color);
        Do("release");
        Assert.True(Menu.anim.GetCurrentAnimatorStateInfo(0).IsName("main_menu_butten_press"));
    }

    [Fact]
    public void Job6_share_sends_the_game_text_and_link()
    {
        Start();
        // Share prints one share line holding the game text and a store link, and the game stays
        // in the menu scene.
        Do("touch 391 173", "release");
        Assert.StartsWith("share: Are You best at hunting! Try it Now! https://play.google.com/store/apps/details?id=", Printed[^1]);
        Assert.Equal("menu", Engine.CurrentScene);
    }

    [Fact]
    public void Job7_the_intro_flies_and_kills_the_bird_with_sound_and_blood()
    {
        Start();
        // At 1.55 s bird 0 flies with effects 4 and 14 playing. After 0.2 s more, bird 2 flies and
        // the blood projector and particles are active, and effect 17 plays one second later.
        Do("wait 1.55");
        Assert.True(Bird_Anim.instance.bird_Anim_Collection[0].IsPlaying("Fly"));
        Assert.True(Playing(4) && Playing(14));
        Do("wait 0.2");
        Assert.True(Bird_Anim.instance.bird_Anim_Collection[2].IsPlaying("Flying"));
        Assert.True(Menu.blood_projector.activeSelf && Menu.bird_blood_partical.activeSelf);
        Do("wait 1");
        Assert.True(Playing(17));
    }
}
