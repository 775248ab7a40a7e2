/*
 * Shoots arrows in started levels and checks the results: arrow flight and counters, scoring and
 * slow motion, the rules of later level ranges, the headshot streak bonus, misses, game over with
 * paid skipping, level completion and moving paths. Every shot goes through PlayTests.Shoot, aimed
 * at points taken from the bird objects. Each shot is followed by a wait long enough for the arrow
 * and any counting up to settle before Object_Spawner's fields and the saved values are read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static PlayTests;
using static Session;

public class ShootTests
{
    static Object_Spawner Spawner => Object_Spawner.instance;
    /// <summary>
    /// Child 0 is used as the body and child 1 as the head; every test here depends on this order
    /// of a bird's children.
    /// </summary>
    static Vector3 Body(GameObject bird) => bird.transform.GetChild(0).position;
    static Vector3 Head(GameObject bird) => bird.transform.GetChild(1).position;
    /// <summary>
    /// Below level 21 any bird will do; from 21 on only a bird with canHit set, since hitting the
    /// others ends the level.
    /// </summary>
    static GameObject Target(int level) => Birds().First(b => level < 21 || b.GetComponent<Target_Obj>().canHit);

    [Fact]
    public void Job14_an_arrow_flies_at_the_crosshair_and_counts()
    {
        StartLevel(1);
        // A floor shot uses one arrow, so the counter reads 1 / 6 on level 1, which has two birds
        // and two arrows per bird plus two.
        Shoot(new Vector3(30, -11, -60));
        Assert.Equal("1 / 6", Spawner.arrows.text);
        Assert.True(MoveCamera.instance.bow_Anim.IsPlaying("Fire") && Playing(7));
        GameObject arrow = arrowSpawn.instance.GBullet;
        Do("wait 0");
        // Right after release the arrow's velocity points along its forward axis, with a dot
        // product above 0.999.
        Assert.True(Vector3.Dot(arrow.GetComponent<Rigidbody>().velocity.normalized, arrow.transform.forward) > 0.999f);
        Do("wait 1");
        // A missed arrow is destroyed within a second, and a destroyed Unity object compares as
        // false. The view zooms back to 55.
        Assert.False(arrow);
        Assert.Equal(55, Camera.main.fieldOfView, 0);

        // The body shot is made from a new camera position and moves the bird counter to 1 / 2.
        Camera.main.transform.position = new Vector3(10, 0, 0);
        Shoot(Body(Birds()[0]));
        Do("wait 1");
        Assert.Equal("1 / 2", Spawner.birds.text);
    }

    [Fact]
    public void Job14_a_long_hold_on_the_last_bird_runs_slow_motion_and_the_follow_camera()
    {
        StartLevel(1);
        Shoot(Body(Birds()[0]));
        Do("wait 1");
        // On the last bird a 0.8 s hold turns on the action camera and ChildCamEnable with the
        // time scale at 1. The action camera is off again 3.5 s later.
        Shoot(Body(Birds()[0]), 0.8f);
        Assert.True(arrowSpawn.instance.Action_Cam.activeSelf && MoveCamera.instance.ChildCamEnable);
        Assert.Equal(1, Time.timeScale);
        Do("wait 3.5");
        Assert.False(arrowSpawn.instance.Action_Cam.activeSelf);
    }

    [Theory]
    [InlineData(1, false, "10")]
    [InlineData(1, true, "15")]
    [InlineData(21, true, "15")]
    public void Job15_a_body_scores_10_and_a_head_15_counting_up(int level, bool head, string score)
    {
        // Level 1 scores 10 for a body and 15 for a head, and a level 21 headshot also scores 15.
        StartLevel(level);
        GameObject bird = Target(level);
        Shoot(head ? Head(bird) : Body(bird));
        Do("wait 0.3");
        // A headshot drops the time scale to 0.3 within 0.3 s, while a body hit leaves it at 1.
        Assert.Equal(head ? 0.3f : 1, Time.timeScale);
        Assert.True(bird.GetComponent<Animation>().IsPlaying("Death") && !bird.GetComponent<Rigidbody>().isKinematic);
        // The headshot score is still counting up here and only reaches 15 later.
        if (head) Assert.NotEqual(score, Spawner.score_Txt.text);
        float height = bird.transform.position.y;
        Do("wait 0.5");
        // Effect 15 or 16 plays only after a headshot.
        Assert.Equal(head, Playing(15) || Playing(16));
        Do("wait 1.5");
        Assert.Equal(score, Spawner.score_Txt.text);
        // The dead bird falls because its rigidbody is no longer kinematic. It loses Target_Obj,
        // so Birds() stops returning it and Birds()[0] in later shots is a living bird.
        Assert.True(bird.transform.position.y < height);
        Assert.Equal("1 / " + PlayerPrefs.GetInt("TotalBirds"), Spawner.birds.text);
        Assert.Equal(head ? 1 : 0, Spawner.total_Headshot_Counter);
        Assert.Null(bird.GetComponent<Target_Obj>());
    }

    [Theory]
    [InlineData(21, false, "you hited wrong bird!!")]
    [InlineData(51, true, "it was not HeadShot!!")]
    public void Job15_the_range_rules_end_the_level(int level, bool wanted, string message)
    {
        StartLevel(level);
        // Level 21 ends on a bird without canHit, and level 51 ends on a wanted bird hit in the
        // body. The wrong-bird panel shows the message at once and the game-over panel repeats it
        // 2 s later.
        Shoot(Body(Birds().First(b => b.GetComponent<Target_Obj>().canHit == wanted)));
        Do("wait 0.3");
        Assert.True(Find("Wrong_Bird_Panel").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(message, Spawner.gameover_Desc_GameoverPanel.text);
        Do("wait 2");
        Assert.True(Spawner.gameOver_Panel.activeSelf);
        Assert.Equal(message, Spawner.gameover_Desc_GameoverPanel.text);
    }

    [Fact]
    public void Job15_a_bird_off_the_roof_is_the_wrong_one_in_headshot_levels()
    {
        StartLevel(51);
        // On level 51 a same_Bird eagle, one placed on the lower spawn points, gives the roof
        // message even when hit in the head.
        GameObject low = Birds().First(b => b.GetComponent<Target_Obj>().same_Bird);
        Shoot(Head(low));
        Do("wait 0.3");
        Assert.Equal("the bird was not on the Roof or the Electric wire!!", Spawner.wrong_hit_Txt.text);
    }

    [Fact]
    public void Job15_a_hit_scares_the_other_kinds_near_it_in_levels_86_to_90()
    {
        // On level 87, hitting the raven makes the rooster fly upward at speed 20, while the
        // storks still have no followPath.
        StartLevel(87);
        GameObject[] birds = Birds();
        GameObject raven = birds.First(b => b.name == "Raven(Clone)"), rooster = birds.First(b => b.name == "Rooster(Clone)");
        Shoot(Body(raven));
        Do("wait 0.3");
        Assert.True(rooster.GetComponent<followPath>().speed == 20 && rooster.GetComponent<Animation>().IsPlaying("Fly"));
        Assert.True(birds.Where(b => b.name == "Stork(Clone)").All(b => b.GetComponent<followPath>() == null));
        Vector3 from = rooster.transform.position;
        Do("wait 0.5");
        Assert.True(rooster.transform.position.y > from.y);
    }

    [Fact]
    public void Job15_and_23_chasers_walk_toward_the_player_until_hit()
    {
        StartLevel(91);
        GameObject bird = Target(91);
        // The chaser's distance from the world origin shrinks at a constant height. A hit removes
        // both EnemyChase and the NavMeshAgent.
        float distance = bird.transform.position.magnitude, height = bird.transform.position.y;
        Do("wait 0.5");
        Assert.True(bird.transform.position.magnitude < distance);
        Assert.Equal(height, bird.transform.position.y);
        Shoot(Body(bird));
        Do("wait 0.2");
        Assert.Null(bird.GetComponent<EnemyChase>());
        Assert.Null(bird.GetComponent<NavMeshAgent>());
    }

    [Fact]
    public void Job16_three_headshots_in_a_row_earn_one_bonus()
    {
        // Level 6 has four birds. Aiming each time at the one with the largest z gives three
        // headshots in a row worth 15 each, so the score is 45 before any bonus.
        StartLevel(6);
        int score = 0;
        for (int i = 0; i < 3; i++)
        {
            Shoot(Head(Birds().OrderBy(b => b.transform.position.z).Last()));
            Do("wait 2");
            score += 15;
        }
        Assert.True(Spawner.hat_trick_Text.activeSelf);
        Do("wait 1");
        Assert.True(Bonus_Points.instance.bonus_panel.activeSelf);
        Assert.Equal(0, Spawner.hat_Trick_Counter);
        // Exactly one of three bonuses applies: more than 45 dollars, more than 10 arrows, or
        // headshots doubled to 30. The streak counter is back at 0.
        bool dollars = Spawner.score > score, arrows = Spawner.noOfArrows > 10, doubled = Spawner.headShot_Val == 30;
        Assert.Equal(1, new[] { dollars, arrows, doubled }.Count(b => b));
        Do("wait 3");
        Assert.False(Bonus_Points.instance.bonus_panel.activeSelf);
    }

    [Fact]
    public void Job16_a_body_hit_or_a_miss_resets_the_headshot_streak()
    {
        StartLevel(6);
        Shoot(Head(Birds()[0]));
        Do("wait 2");
        Assert.Equal(1, Spawner.hat_Trick_Counter);
        // A body hit sets the streak back to 0, and so does a miss after a new headshot.
        Shoot(Body(Birds()[0]));
        Do("wait 2");
        Assert.Equal(0, Spawner.hat_Trick_Counter);
        Shoot(Head(Birds()[0]));
        Do("wait 2");
        Shoot(new Vector3(0, -11, -25));
        Do("wait 0.5");
        Assert.Equal(0, Spawner.hat_Trick_Counter);
    }

    [Fact]
    public void Job16_double_points_end_after_15_seconds()
    {
        StartLevel(1);
        // Starting the bonus directly doubles headshots to 30 and body hits to 20. It still holds
        // at 14.5 s, and after 15 s both values return to 15 and 10 and the score's marker child
        // is hidden.
        Bonus_Points.instance.Bonus_ProgressBar();
        Bonus_Points.instance.StartCoroutine("bonus_Progress_Bar");
        Assert.Equal((30, 20), (Spawner.headShot_Val, Spawner.bodyShot_Val));
        Do("wait 14.5");
        Assert.Equal(30, Spawner.headShot_Val);
        Do("wait 1");
        Assert.Equal((15, 10), (Spawner.headShot_Val, Spawner.bodyShot_Val));
        Assert.False(Spawner.score_Txt.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void Job17_misses_on_the_floor_the_board_and_a_stand()
    {
        StartLevel(21);
        // On level 21 a floor shot shows missed_img, plays effect 18 and destroys the arrow.
        Shoot(new Vector3(20, -11, -30));
        Do("wait 0.3");
        Assert.True(Spawner.missed_img.activeSelf && Playing(18));
        Assert.False(arrowSpawn.instance.GBullet);
        // A board shot leaves the arrow stuck without a rigidbody under world2, so it moves by
        // exactly the board's own offset.
        Shoot(Find("board").transform.position);
        Do("wait 0.3");
        GameObject stuck = arrowSpawn.instance.GBullet;
        Assert.True(stuck && stuck.GetComponent<Rigidbody>() == null && stuck.transform.root.name == "world2");
        Vector3 board = Find("board").transform.position, arrow = stuck.transform.position;
        Do("wait 0.5");
        Assert.NotEqual(board, Find("board").transform.position);
        Assert.Equal(Find("board").transform.position - board, stuck.transform.position - arrow);

        StartLevel(1);
        // A shot 8 units below stand1 on level 1 emits one wood particle, and the miss panel shows
        // a second later.
        Shoot(Find("stand1").transform.position + new Vector3(0, -8, 0));
        Do("wait 0.2");
        Assert.Equal(1, Find("particle_wood").transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().particleCount);
        Do("wait 1");
        Assert.True(Find("miss_Panel").transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void Job17_and_19_missing_with_the_last_arrow_ends_the_game_and_skip_costs_more_each_time()
    {
        StartLevel(1);
        // Set after StartLevel so the game-over screen reads them: 12000 dollars, and LevelNumber
        // 1 so this level counts as the newest unlocked.
        PlayerPrefs.SetInt("Total_Earn_Dollar", 12000);
        PlayerPrefs.SetInt("LevelNumber", 1);
        for (int shot = 0; shot < 6; shot++) Shoot(new Vector3(0, -11, -25));
        Do("wait 1.2");
        Assert.True(Spawner.gameOver_Panel.activeSelf);
        Assert.Equal("Sorry ! You do not have anymore arrows left.", Spawner.gameover_Desc_GameoverPanel.text);
        Assert.Contains("ad: interstitial", Printed.Skip(Printed.LastIndexOf("scene: play")));

        // Skipping costs 1000 the first time and 2000 the second. Ok pays 2000, leaving 12000 −
        // 2000 = 10000, raises LevelNumber to 2 and returns to level_Screen.
        Do("click skip");
        Assert.Equal("1000", Spawner.skip_Level_rupee_txt.text);
        Do("click cancel", "click skip");
        Assert.Equal("2000", Spawner.skip_Level_rupee_txt.text);
        Assert.True(Spawner.skip_Level_Ok_Btn.interactable);
        Do("click ok", "wait 0");
        Assert.Equal("level_Screen", Engine.CurrentScene);
        Assert.Equal((2, 10000), (PlayerPrefs.GetInt("LevelNumber"), PlayerPrefs.GetInt("Total_Earn_Dollar")));
    }

    [Fact]
    public void Job19_skip_is_locked_without_enough_dollars_and_does_nothing_on_an_older_level()
    {
        StartLevel(1);
        PlayerPrefs.SetInt("Total_Earn_Dollar", 500);
        PlayerPrefs.SetInt("LevelNumber", 1);
        // Calling Gameover directly avoids shooting. With 500 dollars the ok button is locked and
        // the message names the balance.
        Spawner.Gameover();
        Do("click skip");
        Assert.False(Spawner.skip_Level_Ok_Btn.interactable);
        Assert.Equal("ooppsss!! You have only 500$", Spawner.insufficient_Txt.text);
        Do("click balance_ok");
        Assert.True(Spawner.gameOver_Panel.activeSelf && !Spawner.skip_Panel.activeSelf);
        // With LevelNumber at 100, level 1 is an older level, so skip_Level leaves both the scene
        // and LevelNumber unchanged.
        PlayerPrefs.SetInt("LevelNumber", 100);
        Spawner.skip_Level();
        Do("wait 0");
        Assert.Equal(("play", 100), (Engine.CurrentScene, PlayerPrefs.GetInt("LevelNumber")));
    }

    /// <summary>Level 1: a headshot, then the last bird in the body, and time for the level's end.</summary>
    static void HitBothBirds()
    {
        // The headshot removes bird 0's Target_Obj, so the second Birds()[0] is the other bird.
        Shoot(Head(Birds()[0]));
        Do("wait 2");
        Shoot(Body(Birds()[0]));
        Do("wait 4");
    }

    [Fact]
    public void Job18_the_last_bird_completes_the_level()
    {
        StartLevel(1);
        PlayerPrefs.SetInt("LevelNumber", 1);
        PlayerPrefs.SetInt("Last_Earn_Dollar", 50);
        HitBothBirds();
        Assert.True(Spawner.levelComplete_Panel.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
        // Four arrows are left at 10 each, making 40. The level score of 25 is a 15 headshot plus
        // a 10 body hit. Earnings of 25 + 40 = 65 are added to the 50 already saved, giving 115.
        Assert.Equal(("4 x 10\t\t40", "25", "$ 65"), (Spawner.Remaining_Arrows_Point.text, Spawner.level_Complete_Score.text, Spawner.HighScore.text));
        Assert.Equal((115, 65, 1), (PlayerPrefs.GetInt("Last_Earn_Dollar"), PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("Total_Headshots")));
        int ads = Printed.Count(l => l == "ad: interstitial");
        Do("wait 2");
        // Two seconds later the remaining arrows are saved and a further interstitial is shown.
        Assert.Equal(4, PlayerPrefs.GetInt("Total_Remain_arrows_Earn"));
        Assert.Equal(ads + 1, Printed.Count(l => l == "ad: interstitial"));
        Do("click next", "wait 0");
        Assert.Equal("level_Screen", Engine.CurrentScene);
    }

    [Fact]
    public void Job18_the_last_arrow_on_the_last_bird_completes_the_level_without_game_over()
    {
        StartLevel(1);
        Shoot(Head(Birds()[0]));
        Do("wait 2");
        // One headshot and four floor misses leave one of six arrows. Hitting the last bird with
        // it must complete the level rather than end the game.
        for (int shot = 0; shot < 4; shot++) Shoot(new Vector3(0, -11, -25));
        Do("wait 1");
        Shoot(Body(Birds()[0]));
        Do("wait 4");
        Assert.True(Spawner.levelComplete_Panel.activeSelf && !Spawner.gameOver_Panel.activeSelf);
    }

    [Fact]
    public void Job18_replaying_an_older_level_keeps_the_unlocked_one()
    {
        StartLevel(1);
        // With LevelNumber at 5, level 1 is a replay, so completing it keeps LevelNumber at 5.
        PlayerPrefs.SetInt("LevelNumber", 5);
        HitBothBirds();
        Assert.True(Spawner.levelComplete_Panel.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("LevelNumber"));
    }

    [Fact]
    public void Job23_paths_loop_animals_rest_and_models_turn()
    {
        StartLevel(16);
        followPath flyer = Birds()[0].GetComponent<followPath>();
        var points = new System.Collections.Generic.List<int>();
        for (int frame = 0; frame < 600; frame++)
        {
            Do("wait 0");
            // Only changes of currentPoint are recorded across 600 frames, so the flyer's first
            // visits read 1, 0, 1: it heads back and forth around its path.
            if (points.Count == 0 || points[^1] != flyer.currentPoint) points.Add(flyer.currentPoint);
        }
        Assert.Equal(new[] { 1, 0, 1 }, points.Take(3));

        StartLevel(1);
        // The animal rests at speed 0 playing Idle or Eat, then walks at a positive speed after
        // about 3.1 s.
        followPath animal = Find("animal").GetComponent<followPath>();
        Assert.Equal(0, animal.speed);
        Assert.Equal(0, animal.speed);
        Assert.True(animal.GetComponent<Animation>().IsPlaying("Idle") || animal.GetComponent<Animation>().IsPlaying("Eat"));
        Do("wait 3.1");
        Assert.True(animal.speed > 0 && animal.GetComponent<Animation>().IsPlaying("Walk"));

        StartLevel(66);
        // On level 66 the pipe child turns by 2 degrees in one step. DeltaAngle keeps the check
        // right even when the angle wraps past 360.
        Transform pipe = Spawner.Animation_61_To_75[2].transform.GetChild(0);
        float turned = pipe.localEulerAngles.z;
        Do("wait 0");
        Assert.Equal(2, Mathf.DeltaAngle(turned, pipe.localEulerAngles.z), 3);
    }
}
