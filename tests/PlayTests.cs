/*
 * Checks the play scene reached through StartLevel: pulling the bow, turning the view within its
 * limits, the close-up minimap above level 20, pause, the help briefing, ads and loss of focus.
 * Shoot is shared with ShootTests. It aims the main camera at a world point and then presses and
 * releases at the same screen point used across these tests, so every shot follows the direction
 * the view faces.
 */
using Host;
using UnityEngine;
using Xunit;
using static Session;

public class PlayTests
{
    /// <summary>
    /// Both are evaluated on each use, so they follow the scene of the current test.
    /// </summary>
    static Object_Spawner Spawner => Object_Spawner.instance;
    static Transform View => Camera.main.transform;

    /// <summary>Turns the view as a steady hand would, then touches and releases (held for the given time).</summary>
    internal static void Shoot(Vector3 at, float hold = 0.1f)
    {
        // Only the rotation changes, so the shot runs along the line from the current camera
        // position to the point.
        View.rotation = Quaternion.LookRotation(at - View.position);
        Do("touch 640 360", "wait " + hold, "release");
    }

    [Fact]
    public void Job13_holding_pulls_the_bow_turns_the_view_within_limits_and_zooms()
    {
        StartLevel(1);
        // Holding plays the bow's Pull animation and effect 6. A 100-pixel drag held for 0.5 s
        // turns the yaw into 185–219 and narrows the field of view to 45–46.
        Do("touch 640 360");
        Assert.True(MoveCamera.instance.bow_Anim.IsPlaying("Pull") && Playing(6));
        Do("move 740 360", "wait 0.5");
        float yaw = View.eulerAngles.y;
        Assert.InRange(yaw, 185, 219);
        Assert.InRange(Camera.main.fieldOfView, 45, 46);
        // A far drag held for 5 s reaches the limits: yaw 220 and pitch 340, that is 20 degrees
        // up, each checked to one decimal.
        Do("move 1280 0", "wait 5", "release", "wait 0");
        Assert.Equal(220, View.eulerAngles.y, 1);
        Assert.Equal(340, View.eulerAngles.x, 1);
    }

    [Fact]
    public void Job13_above_level_20_the_close_up_opens_on_a_bird()
    {
        StartLevel(21);
        // Child 0 is the bird's body point, the same point ShootTests aims at.
        Vector3 bird = Birds()[0].transform.GetChild(0).position;
        View.rotation = Quaternion.LookRotation(bird - View.position);
        // Looking at a bird while holding shows the minimap; turning to an empty point hides it on
        // the next frame.
        Do("touch 640 360", "wait 0");
        Assert.True(arrowSpawn.instance.minimap.activeSelf);
        View.rotation = Quaternion.LookRotation(new Vector3(0, 10, -100) - View.position);
        Do("wait 0");
        Assert.False(arrowSpawn.instance.minimap.activeSelf);

        // From a closer position the minimap camera sits 10 units from the hit point, compared to
        // three decimals.
        View.position = new Vector3(0, 0, -20);
        View.rotation = Quaternion.LookRotation(bird - View.position);
        Do("wait 0");
        Assert.Equal(10, Vector3.Distance(arrowSpawn.instance.miniMap_Cam.transform.position, MoveCamera.instance.hit.point), 3);
    }

    [Fact]
    public void Job20_pause_stops_time_and_the_panel_leads_on()
    {
        StartLevel(1);
        // Pause sets the time scale to 0 and swaps the pause button for the panel; escape resumes
        // at 1.
        Do("click pause");
        Assert.True(Time.timeScale == 0 && Spawner.pause_Panel.activeSelf && !Spawner.pause_Btn.activeSelf);
        Do("key escape");
        Assert.True(Time.timeScale == 1 && !Spawner.pause_Panel.activeSelf);
        // Restart loads play a second time and leaves the time scale at 1.
        Do("key escape", "click restart", "wait 0");
        Assert.Equal(2, Printed.FindAll(l => l == "scene: play").Count);
        Assert.Equal(1, Time.timeScale);
        // Leaving through the menu button reaches level_Screen with music at half volume; going
        // back to the menu plays it again.
        Do("click pause", "click menu", "wait 0");
        Assert.Equal("level_Screen", Engine.CurrentScene);
        Assert.Equal(0.5f, musicController.instance.list[0].volume);
        Do("click back", "wait 0");
        Assert.True(musicController.instance.list[0].isPlaying);
    }

    [Fact]
    public void Job21_help_shows_the_briefing_over_the_game_and_close_returns()
    {
        StartLevel(21);
        Do("click help");
        var briefing = instruction_Controller.instance;
        // Help hides the game canvas and sets pauseFlag; the first target line reads Hit 2 Eagle
        // for level 21.
        Assert.True(briefing.canvas.activeSelf && !Spawner.canvas.activeSelf && Spawner.pauseFlag);
        Assert.Equal("Hit 2 Eagle", Text("target0"));
        Do("click close");
        Assert.True(!briefing.canvas.activeSelf && Spawner.canvas.activeSelf && !Spawner.pauseFlag);
        Assert.InRange(Camera.main.fieldOfView, 50, 51);

        // Opening help during a pull and closing it must throw nothing, and the minimap must still
        // work afterwards.
        Do("touch 640 360", "click help", "release", "click close", "wait 0.2");
        Assert.Empty(Thrown);
        View.rotation = Quaternion.LookRotation(Birds()[0].transform.GetChild(0).position - View.position);
        Do("wait 0");
        Assert.True(arrowSpawn.instance.minimap.activeSelf);
    }

    [Fact]
    public void Job21_help_shows_the_briefing_of_the_level_played_after_another()
    {
        StartLevel(31);
        // After NextLevel from level 31 and choosing 21, help must show level 21's briefing from a
        // single instruction_Controller.
        Spawner.NextLevel();
        Do("wait 0.1", "click level21", "wait 0.2", "click play", "wait 0.5", "click help");
        Assert.Equal("Hit 2 Eagle", instruction_Controller.instance.content.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
        Assert.Single(Object.FindObjectsOfType<instruction_Controller>());
    }

    [Fact]
    public void Job21_with_sound_off_help_shows_only_from_level_21()
    {
        // With isMuted set to 1, help is hidden at level 5 but shown at level 21.
        StartLevel(5, ("isMuted", 1));
        Assert.False(Spawner.help_Btn.activeSelf);
        StartLevel(21, ("isMuted", 1));
        Assert.True(Spawner.help_Btn.activeSelf);
    }

    [Fact]
    public void Job22_the_banner_shows_and_the_game_over_ads_continue_where_their_scripts_say()
    {
        StartLevel(1);
        // The banner request is the second printed line after the level starts.
        Assert.Equal("ad: banner", Printed[1]);
        int ads = Printed.FindAll(l => l == "ad: interstitial").Count;
        // Six floor shots spend all six arrows. Game over then shows one interstitial 1.2 s later
        // while the play scene stays, and restart shows another.
        for (int shot = 0; shot < 6; shot++) { Shoot(new Vector3(0, -11, -25)); Do("wait 1.2"); }
        Assert.True(Spawner.gameOver_Panel.activeSelf);
        Do("wait 1.2");
        Assert.Equal(ads + 1, Printed.FindAll(l => l == "ad: interstitial").Count);
        Assert.Equal("play", Engine.CurrentScene);
        Do("click restart", "wait 0");
        Assert.Equal(ads + 2, Printed.FindAll(l => l == "ad: interstitial").Count);
        Assert.Equal("scene: play", Printed[^1]);
    }

    [Fact]
    public void Job25_losing_focus_draws_game_paused_until_it_comes_back()
    {
        StartLevel(1);
        Do("focus off");
        Assert.Contains("Game paused", Engine.GuiLabels);
        Do("focus on");
        Assert.Empty(Engine.GuiLabels);
    }
}
