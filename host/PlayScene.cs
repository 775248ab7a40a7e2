/*
 * Builds the play scene. It creates an Object_Spawner and fills its fields with the camera rig, UI
 * labels, panels and buttons, the bird, stand and arrow prefabs, and the path and spawn-point
 * objects for each level range. Bird, Stand and Arrow assemble an object with its colliders and
 * scripts and pass it to Engine.MakePrefab. Holder and Points make named markers at fixed
 * positions. Most panels, worlds and range-specific props are created inactive, and buttons are
 * wired straight to spawner methods.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    static partial class Scenes
    {
        /// <summary>
        /// Birds are kinematic, with chasing and the NavMeshAgent both off at build time. Body and
        /// head are separate child colliders at local heights 1 and 2.4, which the uniform scale
        /// multiplies, so at scale 3 the head sits 7.2 units above the root.
        /// </summary>
        static GameObject Bird(string name, float scale, GameObject[] scaryPath)
        {
            var bird = BirdModel(name);
            bird.tag = "bird";
            bird.transform.localScale = V(scale, scale, scale);
            bird.Add<Rigidbody>(r => r.isKinematic = true);
            bird.Add<Target_Obj>(t => t.scaryBirdPath = scaryPath);
            bird.AddComponent<EnemyChase>().enabled = false;
            bird.Add<NavMeshAgent>(n => n.enabled = false);
            var body = Obj("body", bird.transform, V(0, 1, 0));
            body.AddComponent<CapsuleCollider>();
            var head = Obj("head", bird.transform, V(0, 2.4f, 0));
            head.Add<SphereCollider>(s => s.radius = 0.4f);
            // The children carry the same tag as the root, so a hit on either collider reports
            // bird.
            body.tag = head.tag = "bird";
            Obj("hit_effect", bird.transform, active: false);
            return Engine.MakePrefab(bird);
        }

        static GameObject Stand()
        {
            var stand = Obj("stand", null, V(20, 0, -160));
            Obj("base", stand.transform, V(0, -8, 0));
            // Each level (lower at y −4, upper at y 6) gets a walk child with two points 20 units
            // apart. With the stand at x 20, those points sit at world x 15 and 35.
            foreach ((string name, float y) in new[] { ("lower", -4f), ("upper", 6f) })
                Points(Obj("walk", Obj(name, stand.transform, V(0, y, 0)).transform).transform, V(-5, 0, 0), V(15, 0, 0));
            Obj("roof", stand.transform, V(0, 12, 0));
            Obj("marker", stand.transform, active: false);
            // The trigger box is centred on the base at y −8 and spans y −10 to −6, so it covers
            // the base and not the roof.
            stand.Add<BoxCollider>(c =>
            {
                c.isTrigger = true;
                c.center = V(0, -8, 0);
                c.size = V(3, 4, 3);
            });
            stand.AddComponent<stand_obstacle>();
            return Engine.MakePrefab(stand);
        }

        static GameObject Arrow()
        {
            var arrow = Obj("arrow");
            arrow.tag = "target_Obj";
            arrow.Add<Rigidbody>(r => r.mass = 0.01f);
            arrow.Add<CapsuleCollider>(c => c.radius = 0.05f);
            arrow.AddComponent<arrow_Controller>();
            arrow.AddComponent<TrailRenderer>();
            Obj("fire", arrow.transform);
            return Engine.MakePrefab(arrow);
        }

        /// <summary>
        /// Returns the holder itself, not its points, so callers that need the point objects read
        /// its children. An inactive holder leaves all of its points inactive in the hierarchy.
        /// </summary>
        static GameObject Holder(string name, bool active, params Vector3[] points)
        {
            var holder = Obj(name, active: active);
            Points(holder.transform, points);
            return holder;
        }

        static void Play()
        {
            // The canvas is stored on the spawner and is also the parent of every UI element built
            // below.
            var spawner = Obj("Object_Spawner").AddComponent<Object_Spawner>();
            var canvas = Obj("canvas").transform;
            spawner.canvas = canvas.gameObject;

            var camera = Obj("Main Camera");
            camera.tag = "MainCamera";
            camera.transform.rotation = Quaternion.Euler(0, 180, 0);
            var cam = camera.Add<Camera>(c => c.fieldOfView = 55);
            var move = camera.AddComponent<MoveCamera>();
            move.bow_Anim = Obj("bow", camera.transform).AddComponent<Animation>();
            move.cam = cam;
            // −1 sets every bit of the mask, so it includes all layers.
            SetField(move, "touchInputMask", (LayerMask)(-1));
            camera.Add<arrowSpawn>(a =>
            {
                // Arrow() builds the arrow prefab once, and the spawner gets that single object as
                // its bullet.
                a.bullet = Arrow();
                a.spawnPos = Obj("spawnPos", camera.transform, V(0, 0, 1));
                a.target_Img = Obj("crosshair", canvas);
                a.Action_Cam = Obj("Action_Cam", active: false);
                a.Action_Cam.AddComponent<Camera>();
                a.miniMap_Cam = Obj("miniMap_Cam", active: false);
                a.miniMap_Cam.AddComponent<Camera>();
                a.minimap = Obj("minimap", canvas, active: false);
                a.touchInputMask = -1;
            });
            spawner.instruction_Cam = Obj("instruction_Cam", active: false);
            spawner.instruction_Cam.AddComponent<Camera>();

            spawner.arrows = Label("arrows", canvas);
            spawner.birds = Label("birds", canvas);
            spawner.score_Txt = Label("score", canvas);
            Obj("double", spawner.score_Txt.transform, active: false);
            spawner.pause_Btn = Btn("pause", canvas, spawner.Pause_Btn).gameObject;
            spawner.help_Btn = Btn("help", canvas, spawner.Help).gameObject;
            spawner.hat_trick_Text = Label("hat_trick", canvas, "Hat-trick!", false).gameObject;
            spawner.hat_trick_Text.AddComponent<Animator>().Play("hat_trick");
            spawner.HeadShot_Txt = Label("headshot", canvas, "Head Shot!", false).gameObject;
            spawner.missed_img = Label("missed", canvas, "Missed", false).gameObject;
            spawner.title_Bar = Obj("title_bar", canvas).AddComponent<Animator>();

            var pause = spawner.pause_Panel = Obj("pause_panel", canvas, active: false);
            spawner.no_of_Bird_PausePanel = Label("total_birds", pause.transform);
            spawner.no_of_Arrow_PausePanel = Label("total_arrows", pause.transform);
            Btn("resume", pause.transform, spawner.Resume);
            Btn("menu", pause.transform, spawner.menu);
            Btn("restart", pause.transform, spawner.restart);

            spawner.gameOver_Panel = Obj("gameOver_panel", canvas, active: false);
            var dialog = Obj("dialog", spawner.gameOver_Panel.transform).transform;
            spawner.gameover_Desc_GameoverPanel = Label("gameover_desc", dialog);
            // Restart on the game-over dialog goes through InterstitialAdForRestart.instance,
            // which is read when clicked rather than when the scene is built, instead of calling
            // spawner.restart as the other panels do.
            Btn("restart", dialog, () => InterstitialAdForRestart.instance.ShowInterstitial(0));
            Btn("menu", dialog, spawner.menu);
            Btn("skip", dialog, spawner._skip_Panel);

            // The assignment stores the panel on the spawner, and its transform becomes the parent
            // for the skip controls.
            var skip = (spawner.skip_Panel = Obj("skip_panel", canvas, active: false)).transform;
            spawner.skip_Level_rupee_txt = Label("skip_price", skip);
            spawner.insufficient_Txt = Label("insufficient", skip);
            spawner.skip_Level_Ok_Btn = Btn("ok", skip, spawner.skip_Level);
            Btn("cancel", skip, spawner.skip_Cancel);
            Btn("balance_ok", skip, spawner._sufficient_Balance_Panel);

            var complete = (spawner.levelComplete_Panel = Obj("levelComplete_panel", canvas, active: false)).transform;
            complete.gameObject.AddComponent<Animator>();
            spawner.level_Complete_Score = Label("level_score", complete);
            spawner.Remaining_Arrows_Point = Label("arrows_bonus", complete);
            spawner.HighScore = Label("total", complete);
            Btn("next", complete, spawner.NextLevel);
            Btn("menu", complete, spawner.menu);
            Btn("restart", complete, spawner.restart);

            spawner.wrong_hit_Txt = Label("wrong_hit", Obj("panel", Obj("Wrong_Bird_Panel").transform, active: false).transform);
            Obj("panel", Obj("miss_Panel").transform, active: false);
            var wood = Obj("particle_wood").transform;
            for (int i = 0; i < 2; i++) Obj("splinters" + i, wood).AddComponent<EllipsoidParticleEmitter>();

            var bonus = Obj("Bonus_Points").AddComponent<Bonus_Points>();
            bonus.bonus_panel = Obj("bonus_panel", canvas, active: false);
            var bonusAnim = Obj("bonus_anim", bonus.bonus_panel.transform);
            // Both bonus states fire bonus_Sound at 0.3 s and btn_PopUp at 0.6 s.
            Anim(bonusAnim, ("dollar_bonus", 0.3f, "bonus_Sound"), ("dollar_bonus", 0.6f, "btn_PopUp"), ("arrow_bonus", 0.3f, "bonus_Sound"), ("arrow_bonus", 0.6f, "btn_PopUp"));
            bonusAnim.AddComponent<bonus_sound>();
            bonus.bonus_point_Txt = Label("bonus_value", bonus.bonus_panel.transform);
            bonus.bonus_point_Image = Obj("bonus_image", bonus.bonus_panel.transform).AddComponent<Image>();
            bonus.Img_Collection = new[] { Blank("arrows"), Blank("dollars"), Blank("double") };
            bonus.arrow_txt_img = Obj("arrow_img", canvas);
            bonus.arrow_txt_img.AddComponent<Animator>().enabled = false;
            bonus.score_txt_img = Obj("score_img", canvas);
            bonus.score_txt_img.AddComponent<Animator>().enabled = false;

            var floor = Obj("floor", null, V(0, -11, 0));
            spawner.world1 = Obj("world1", active: false);
            spawner.world2 = Obj("world2", active: false);
            spawner.world3 = Obj("world3", active: false);
            // The board is a child of world2, which starts inactive, so the board stays inactive
            // in the hierarchy until world2 is switched on.
            var board = Obj("board", spawner.world2.transform, V(100, 5, -150));
            floor.tag = "floor";
            board.tag = "board";
            floor.Add<BoxCollider>(c => c.size = V(2000, 1, 2000));
            board.Add<BoxCollider>(c => c.size = V(10, 10, 1));
            floor.AddComponent<miss_Arrow_Destroyer>();
            board.AddComponent<miss_Arrow_Destroyer>();
            board.AddComponent<Animation>();
            // world2 sits at the origin, so the path's local points are world positions. The first
            // equals the board's own position, and the second lies 20 units further along z.
            board.Add<followPath>(f => f.path_points = Points(Obj("board_path", spawner.world2.transform).transform, V(100, 5, -150), V(100, 5, -130)).Select(p => p.transform).ToArray());
            var animal = Obj("animal", null, V(-20, -10, -50));
            animal.tag = "animals";
            animal.AddComponent<Animation>();
            // The animal's path likewise starts at the animal's own position and runs 40 units
            // along x.
            animal.Add<followPath>(f => f.path_points = Points(Obj("animal_path").transform, V(-20, -10, -50), V(20, -10, -50)).Select(p => p.transform).ToArray());

            // Cast<Transform> walks the holder's direct children in order, giving the two
            // scary-path points. Every bird prefab below shares this array.
            GameObject[] scary = Holder("scary_path", true, V(-60, 40, -150), V(60, 40, -150)).transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
            spawner.Spawn_Bird = Bird("Bird", 3, scary);
            // Five bird prefabs at scale 2, in the order Raven, Rooster, Stork, Eagle, Yellow,
            // which differs from the order in the instruction scene.
            spawner.bird_Collection = new[] { "Raven", "Rooster", "Stork", "Eagle", "Yellow" }.Select(n => Bird(n, 2, scary)).ToArray();
            spawner.Spawn_Stand = Stand();
            spawner.body_blood = Engine.MakePrefab(Obj("body_blood"));

            spawner.path_Collection = new[] { Holder("path0", true, V(-30, 10, -100), V(30, 10, -100)), Holder("path1", true, V(-30, 0, -80), V(30, 0, -80)) };
            // The first 17 points form a grid of six columns, 16 apart in x, in rows 20 apart in z
            // at y −10 (point 16 is at x 24, z −100). Points 17–19 sit at y 15 and x −30, −10 and
            // 10.
            spawner.spawn_Points = Points(Obj("spawn_points").transform, Enumerable.Range(0, 20)
                .Select(i => i < 17 ? V(-40 + i % 6 * 16, -10, -60 - i / 6 * 20) : V(-30 + (i - 17) * 20, 15, -80)).ToArray());
            spawner.Objects_For_56_To_60 = Holder("barrels", false, Enumerable.Range(0, 5).Select(i => V(-20 + i * 10, -5, -70)).ToArray());
            // These spawn points are the same barrel objects under the inactive holder, not copies
            // of them.
            spawner.Spawn_Points_For_56_To_60 = spawner.Objects_For_56_To_60.transform.Cast<Transform>().Select(t => t.gameObject).ToArray();

            var stands = Obj("moving_stands", active: false);
            for (int i = 0; i < 4; i++) Obj("moving_stand" + i, stands.transform).AddComponent<Animator>();
            var birdStand = Obj("bird_stand", Obj("bird_stand_holder", active: false).transform);
            birdStand.AddComponent<Animator>();
            Obj("stand_71", birdStand.transform, active: false);
            for (int i = 1; i <= 4; i++) Obj("part" + i, birdStand.transform);
            Obj("birds", birdStand.transform);
            var pipes = Obj("pipes", active: false);
            pipes.AddComponent<Animator>();
            Obj("pipe", pipes.transform).AddComponent<pipe_Rotate>();
            // The array order is moving stands, bird stand, pipes, then the two moving_71 objects.
            // The bird-stand entry is the child, not its inactive holder.
            spawner.Animation_61_To_75 = new[] { stands, birdStand, pipes, Obj("moving_71_a", active: false), Obj("moving_71_b", active: false) };
            // Range 61–65 gets the holder object, with five points 10 apart from x −20. Range
            // 71–75 gets a point array, with four points from x −15.
            spawner.Spawn_Points_For_61_To_65 = Holder("spawn_61", true, Enumerable.Range(0, 5).Select(i => V(-20 + i * 10, 0, -70)).ToArray());
            spawner.Spawn_Points_For_71_To_75 = Points(Obj("spawn_71").transform, Enumerable.Range(0, 4).Select(i => V(-15 + i * 10, 0, -70)).ToArray());

            spawner.Spawn_Points_For_76_To_80 = Obj("boxes", active: false);
            for (int i = 0; i < 16; i++)
            {
                // Sixteen boxes in two rows of eight. Their x runs from −40 to 30 in steps of 10,
                // and the second row is 10 units higher. Each box has a door Animator and a place
                // marker at local z 0.5.
                var box = Obj("box" + i, spawner.Spawn_Points_For_76_To_80.transform, V(-40 + i % 8 * 10, -5 + i / 8 * 10, -90));
                Obj("door", box.transform).AddComponent<Animator>();
                Obj("place", box.transform, V(0, 0, 0.5f));
            }
            spawner.Spawn_Points_For_81_To_85 = Holder("spawn_81", true, Enumerable.Range(0, 5).Select(i => V(-20 + i * 10, -10, -70)).ToArray());
            // The holder moves under an inactive field_81 at the origin. Its points keep their
            // positions but stay inactive until that field is activated.
            spawner.Spawn_Points_For_81_To_85.transform.SetParent(Obj("field_81", active: false).transform);
            // Three groups of two points 4 apart (j = 1 gives x −2 and 2). That is as many groups
            // as the AnimNo values 0–2 that Levels gives to levels 86–90.
            spawner.Spawn_Points_For_86_To_90 = Enumerable.Range(0, 3).Select(j => Holder("group_86_" + j, true, V(-22 + j * 20, -10, -70), V(-18 + j * 20, -10, -70))).ToArray();
            spawner.Spawn_Points_For_91_To_95 = Holder("spawn_91", true, V(-20, -10, -90), V(0, -10, -90), V(20, -10, -90), V(0, -10, -110));
            spawner.level_barrel = Obj("level_barrel", active: false);
            spawner.Spawn_Points_For_96_To_100 = Holder("spawn_96", true, V(-40, 10, -120), V(40, 10, -120), V(-40, 30, -100), V(40, 30, -100));
            // Seven targets 10 apart in x, starting at −30. Their y cycles through 0, 10, 20 and
            // their z alternates between −80 and −120, so point 4 is at (10, 10, −80).
            spawner.target_Points_For_96_To_100 = Holder("targets_96", true, Enumerable.Range(0, 7).Select(i => V(-30 + i * 10, i % 3 * 10, -80 - i % 2 * 40)).ToArray());
        }
    }
}
