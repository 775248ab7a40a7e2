using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Object_Spawner : MonoBehaviour
{
    public static Object_Spawner instance;
    // Initial Scene
    public int bodyShot_Val = 10;
    public int headShot_Val = 15;
    public int hat_Trick_Counter;
    public GameObject[] path_Collection;
    public GameObject[] spawn_Points; //Spawn Points For Prefab(Game Object)
    [HideInInspector]
    private float UpXpos = -5f;
    [HideInInspector]
    private float DownXpos = -5f;
    public GameObject[] bird_Collection;
    public GameObject[] Spawn_Points_For_56_To_60;
    public GameObject[] Animation_61_To_75;
    public GameObject[] Spawn_Points_For_86_To_90;
    public GameObject[] Spawn_Points_For_71_To_75;
    public int total_Headshot_Counter;
    public GameObject Spawn_Bird, Spawn_Stand;
    public GameObject gameOver_Panel;
    public GameObject levelComplete_Panel;
    public GameObject pause_Panel, pause_Btn;
    public GameObject stand, missed_img, HeadShot_Txt;
    public GameObject body_blood, blood_footPrint;
    private List<int> valStor = new List<int>();
    List<int> uniqueNumbers = new List<int>();
    List<int> finishedList = new List<int>();
    private List<int> birdval = new List<int>();
    public GameObject world1, world2, world3;
    public GameObject Objects_For_56_To_60; //level
    public GameObject Spawn_Points_For_61_To_65; //level
    public GameObject Spawn_Points_For_76_To_80; //level
    public GameObject Spawn_Points_For_81_To_85; //level
    public GameObject Spawn_Points_For_91_To_95; //level
    public GameObject Spawn_Points_For_96_To_100; //level
    public GameObject target_Points_For_96_To_100; //level
    public GameObject level_barrel;
    public GameObject hat_trick_Text;
    public GameObject skip_Panel;
    public GameObject help_Btn;
    public GameObject canvas;
    public GameObject feather;
    public GameObject instruction_Cam;
    public Material feather_mat;
    public List<int> UpPosList = new List<int>();
    public List<int> DownPosList = new List<int>();
    //text
    public Text arrows, birds, score_Txt, HighScore, Remaining_Arrows_Point;
    public Text level_Complete_Score;
    public Text wrong_hit_Txt;
    public Text no_of_Bird_PausePanel;
    public Text no_of_Arrow_PausePanel;
    public Text gameover_Desc_GameoverPanel;
    public Text insufficient_Txt;
    public Text skip_Level_rupee_txt;
    int[] stand_Z_Offsets = new int[] { 50, 100 };
    private static int lastRandomNumber = 0;
    public int remainArrow;
    public int RemainArrows_Point;
    int bCount, path_Count, point, singleTime_Bonus;
    public int bird_Count, Arrow_Count, score, eagle, raven, stork, rooster, yellow;
    public int noOfArrows;
    // Initial Scene
    public Button skip_Level_Ok_Btn;
    int posVal;
    GameObject bird_Obj;
    public Animator title_Bar;
    [HideInInspector]
    private float StandXpos = 0;

    public bool EscBool;
    public bool pauseFlag;
    int ranNum;
    int finalVal, ranVal;
    bool isPaused;
    void Start()
    {
        title_Bar.enabled = true;
        StartCoroutine("title_bar_animator");
        noOfArrows = PlayerPrefs.GetInt("TotalArrows");
        eagle = PlayerPrefs.GetInt("eagle"); raven = PlayerPrefs.GetInt("reven"); rooster = PlayerPrefs.GetInt("rooster"); stork = PlayerPrefs.GetInt("stork"); yellow = PlayerPrefs.GetInt("yellow");

        no_of_Arrow_PausePanel.text = noOfArrows + " Arrows";
        no_of_Bird_PausePanel.text = PlayerPrefs.GetInt("TotalBirds") + " Birds";
        // Each draw uses Random.Range with an int upper bound, which excludes that bound. Every
        // index is therefore a valid position in spawn_Points.
        for (int i = 0; i < spawn_Points.Length; i++)
        {
            point = Random.Range(0, spawn_Points.Length);
            uniqueNumbers.Add(point);
        }
        // Drawing spawn_Points.Length random indices and then dropping duplicates leaves a random
        // subset of distinct spawn points, in first-drawn order. Its size varies from run to run.
        // For example, with 4 points the draws 2,0,2,3 become 2,0,3, so only three birds spawn in
        // the levels that walk this list.
        uniqueNumbers = uniqueNumbers.Distinct().ToList();
        if (PlayerPrefs.GetInt("isMuted") == 0)
        {
            //background song 
            musicController.instance.list[3].volume=0.2f;
            musicController.instance.list[3].Play();

            if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21)
            {
                musicController.instance.list[9].Play();
                musicController.instance.list[10].Play();
            }
        }
        //instruction button
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21)
        {
            help_Btn.SetActive(true);
        }
        else
        {
            help_Btn.SetActive(false);
        } 
        // Channel 0 is brought back to 0.5 by menu and Gameover, so it is muted only while a level
        // is being played.
        musicController.instance.list[0].volume = 0;
        // Time.timeScale is global and survives scene loads. It is reset here because Pause_Btn
        // sets it to 0, and a restart from the pause screen would otherwise begin frozen.
        Time.timeScale = 1;
        // instance is set only here, after the music and help-button setup above. Other scripts
        // should not read Object_Spawner.instance before Start has run.
        instance = this;
        score_Txt.text = "0";
        birds.text = bird_Count + " / " + PlayerPrefs.GetInt("TotalBirds");
        arrows.text = Arrow_Count + " / " + noOfArrows;
        // Levels 1 to 15 build stands, each with an upper row and a lower row of birds. On every
        // stand, child 1 is the lower perch and child 2 is the upper perch. Child 0 of each perch
        // holds the two waypoints the walking birds move between, and child 4 is switched on only
        // when a stand has lower birds and no upper ones.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") <= 15)
        {
            bird_Collection[3].transform.localScale = new Vector3(7f, 7f, 7f);
            world1.SetActive(true); world2.SetActive(false);
            for (var k = 1; k <= PlayerPrefs.GetInt("TotalStands"); k++)
            {
                // With more than one stand, each stand is shifted along x by a multiple of the
                // prefab's own x, offset by 20. It is also pushed back in z by 50 or 100, chosen
                // at random from stand_Z_Offsets. For example, with a prefab x of 30, stand 2
                // lands at x = 40.
                if (PlayerPrefs.GetInt("TotalStands") > 1)
                {
                    ranVal = Random.Range(0, stand_Z_Offsets.Length);
                    stand = Instantiate(Spawn_Stand, new Vector3(Spawn_Stand.transform.position.x * k - 20f, Spawn_Stand.transform.position.y, Spawn_Stand.transform.position.z + stand_Z_Offsets[ranVal]), Spawn_Stand.transform.rotation);
                }
                else
                {
                    float spawn_standPos_Z = 0;
                    if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 11)
                    {
                        ranVal = Random.Range(0, stand_Z_Offsets.Length);
                        spawn_standPos_Z = Spawn_Stand.transform.position.z + stand_Z_Offsets[ranVal];
                    }
                    else
                    {
                        spawn_standPos_Z = Spawn_Stand.transform.position.z;
                    }
                    stand = Instantiate(Spawn_Stand, new Vector3(Spawn_Stand.transform.position.x, Spawn_Stand.transform.position.y, spawn_standPos_Z), Spawn_Stand.transform.rotation);


                }
                stand.name = "stand" + k;

                // Upper birds start 5 units left of the perch and are spaced 8 units apart. With
                // "up" = 3 they sit at offsets -5, 3 and 11.
                for (var i = 0; i < PlayerPrefs.GetInt("up"); i++)
                {
                    if (PlayerPrefs.GetInt("LoadedLevelNumber") <= 10)
                    {
                        GameObject bird = Instantiate(Spawn_Bird, new Vector3(stand.transform.GetChild(2).position.x + UpXpos, stand.transform.GetChild(2).position.y, stand.transform.GetChild(2).position.z), Spawn_Bird.transform.rotation);
                        bird.name = "bird" + bCount;
                        bird.GetComponent<Animation>().Play("Idle");
                    }
                    else if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 11 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 15)
                    {
                        GameObject bird = Instantiate(Spawn_Bird, new Vector3(stand.transform.GetChild(2).position.x + UpXpos, stand.transform.GetChild(2).position.y, stand.transform.GetChild(2).position.z), Spawn_Bird.transform.rotation);
                        bird.name = "bird" + bCount;
                        bird.AddComponent<followPath>();
                        bird.GetComponent<followPath>().path_points = new Transform[2];
                        for (var path = 0; path < 2; path++)
                        {
                            bird.GetComponent<followPath>().path_points[path] = stand.transform.GetChild(2).GetChild(0).GetChild(path);
                        }

                        bird.GetComponent<Animation>().Play("Walking");
                    }
                    UpXpos += 8f;
                    bCount++;
                }

                // Lower birds use the same starting offset but are spaced 7.5 units apart. They
                // take their x from the upper perch and their y and z from the lower perch.
                for (var i = 0; i < PlayerPrefs.GetInt("down"); i++)
                {
                    if (PlayerPrefs.GetInt("LoadedLevelNumber") <= 10)
                    {
                        GameObject bird = Instantiate(Spawn_Bird, new Vector3(stand.transform.GetChild(2).position.x + DownXpos, stand.transform.GetChild(1).position.y, stand.transform.GetChild(1).position.z), Spawn_Bird.transform.rotation);
                        bird.name = "bird" + bCount;
                        bird.GetComponent<Animation>().Play("Idle");
                    }
                    else if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 11 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 15)
                    {
                        GameObject bird = Instantiate(Spawn_Bird, new Vector3(stand.transform.GetChild(2).position.x + DownXpos, stand.transform.GetChild(1).position.y, stand.transform.GetChild(1).position.z), Spawn_Bird.transform.rotation);
                        bird.name = "bird" + bCount;
                        bird.AddComponent<followPath>();
                        bird.GetComponent<followPath>().path_points = new Transform[2];
                        for (var path = 0; path < 2; path++)
                        {
                            bird.GetComponent<followPath>().path_points[path] = stand.transform.GetChild(1).GetChild(0).GetChild(path);
                        }

                        bird.GetComponent<Animation>().Play("Walking");
                    }
                    DownXpos += 7.5f;
                    bCount++;
                }
                // The offsets are reset after each stand so that every stand starts its rows at -5
                // again.
                UpXpos = -5f;
                DownXpos = -5f;
                if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 11 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 15)
                {
                    if (PlayerPrefs.GetInt("up") > 0)
                    {
                        // When a stand has upper birds, the lower-only marker below is skipped for
                        // it.
                        continue;
                    }
                    else if (PlayerPrefs.GetInt("down") > 0)
                    {
                        stand.transform.GetChild(4).gameObject.SetActive(true);
                    }
                }
            }


        }
        // Levels 16 to 20 use two fixed flight paths. Path 0 carries the "up" birds and path 1
        // carries the "down" birds. The second bird on a path starts at that path's other end, so
        // two birds fly it in opposite phase. Counts above 2 all start at waypoint 0.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 16 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 20)
        {

            world1.SetActive(true); world2.SetActive(false);
            for (var u = 0; u < PlayerPrefs.GetInt("up"); u++)
            {
                Vector3 path_point_0;

                if (u == 1)
                {
                    path_point_0 = path_Collection[0].transform.GetChild(1).position;
                }
                else
                {
                    path_point_0 = path_Collection[0].transform.GetChild(0).position;
                }

                GameObject bird = Instantiate(Spawn_Bird, path_point_0, Spawn_Bird.transform.rotation);
                bird.name = "bird" + u;
                bird.GetComponent<Animation>().Play("Fly");
                bird.AddComponent<followPath>();
                bird.GetComponent<followPath>().path_points = new Transform[2];
                bird.GetComponent<followPath>().speed = 15f;
                for (var path = 0; path < bird.GetComponent<followPath>().path_points.Length; path++)
                {
                    bird.GetComponent<followPath>().path_points[path] = path_Collection[0].transform.GetChild(path);
                }
            }
            for (var d = 0; d < PlayerPrefs.GetInt("down"); d++)
            {
                Vector3 path_point_1;

                if (d == 1)
                {
                    path_point_1 = path_Collection[1].transform.GetChild(1).position;

                }
                else
                {

                    path_point_1 = path_Collection[1].transform.GetChild(0).position;

                }

                GameObject bird = Instantiate(Spawn_Bird, path_point_1, Spawn_Bird.transform.rotation);
                bird.name = "bird" + d;
                bird.GetComponent<Animation>().Play("Fly");
                bird.AddComponent<followPath>();
                bird.GetComponent<followPath>().path_points = new Transform[2];
                bird.GetComponent<followPath>().speed = 15f;
                for (var path = 0; path < bird.GetComponent<followPath>().path_points.Length; path++)
                {
                    bird.GetComponent<followPath>().path_points[path] = path_Collection[1].transform.GetChild(path);
                }
            }

        }






        // The prefab at index 3 of bird_Collection is resized on the prefab asset itself. Its
        // scale therefore carries over to every later instantiation in this run, which is why
        // levels up to 15 set it to 7 and later levels set it to 4.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21)
        {
            bird_Collection[3].transform.localScale = new Vector3(4f, 4f, 4f);
        }
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 40)
        {
            world1.SetActive(false); world2.SetActive(true);
            // birdval holds the bird indices that can still fill leftover spots. An index is
            // removed when its saved quota reaches zero, so the random fallback only chooses among
            // birds whose quota is used up.
            for (int i = 0; i < 5; i++)
            {
                birdval.Add(i);
            }
            // Named birds are placed in a fixed priority order: eagle, stork, rooster, raven,
            // yellow. A later kind is placed only after every earlier quota is spent. Spots left
            // after all quotas are used get a random bird that is not marked hittable.
            for (int i = 0; i < uniqueNumbers.Count; i++)
            {

                // The PlayerPrefs key for raven is read as "reven" in Start. Keep that spelling if
                // the saved key is renamed.
                if (eagle != 0)
                {
                    GameObject hero = Instantiate(bird_Collection[3], spawn_Points[uniqueNumbers[i]].transform.position, bird_Collection[3].transform.rotation);
                    hero.GetComponent<Target_Obj>().canHit = true;
                    eagle--;
                    if (eagle == 0)
                    {
                        birdval.Remove(3);
                    }
                }
                else if (stork != 0)
                {
                    GameObject hero = Instantiate(bird_Collection[2], spawn_Points[uniqueNumbers[i]].transform.position, bird_Collection[2].transform.rotation);
                    hero.GetComponent<Target_Obj>().canHit = true;
                    stork--;
                    if (stork == 0)
                    {
                        birdval.Remove(2);
                    }
                }
                else if (rooster != 0)
                {
                    GameObject hero = Instantiate(bird_Collection[1], spawn_Points[uniqueNumbers[i]].transform.position, bird_Collection[1].transform.rotation);
                    hero.GetComponent<Target_Obj>().canHit = true;
                    rooster--;
                    if (rooster == 0)
                    {
                        birdval.Remove(1);
                    }
                }
                else if (raven != 0)
                {
                    GameObject hero = Instantiate(bird_Collection[0], spawn_Points[uniqueNumbers[i]].transform.position, bird_Collection[0].transform.rotation);
                    hero.GetComponent<Target_Obj>().canHit = true;
                    raven--;
                    if (raven == 0)
                    {
                        birdval.Remove(0);
                    }
                }
                else if (yellow != 0)
                {
                    GameObject hero = Instantiate(bird_Collection[4], spawn_Points[uniqueNumbers[i]].transform.position, bird_Collection[4].transform.rotation);
                    hero.GetComponent<Target_Obj>().canHit = true;
                    yellow--;
                    if (yellow == 0)
                    {
                        birdval.Remove(4);

                    }
                }
                else
                {
                    int l = Random.Range(0, birdval.Count);
                    Instantiate(bird_Collection[birdval[l]], spawn_Points[uniqueNumbers[i]].transform.position, bird_Collection[birdval[l]].transform.rotation);
                }
            }
        }
        // In levels 41 to 50 the first 18 spawn points are treated as ground points and the rest
        // as upper points. Walking and running birds start at, and wander between, random points
        // drawn from indices 0 to 16 only, because Random.Range(0, 17) excludes 17.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 41 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 50)
        {
            for (int i = 0; i < spawn_Points.Length; i++)
            {
                if (i < 18)
                {
                    DownPosList.Add(i);
                }
                else
                {
                    UpPosList.Add(i);
                }
            }
            world1.SetActive(false); world2.SetActive(true);


            // bird_State, bird_Move_Speed and _isPath are declared outside the loop. A bird whose
            // saved flags match no branch keeps the values set for the previous bird.
            int bird_Move_Speed = 0;
            string bird_State = string.Empty;
            bool _isPath = false;
            for (int i = 0; i < 5; i++)
            {
                birdval.Add(i);
            }
            for (int i = 0; i < uniqueNumbers.Count; i++)
            {

                if (eagle != 0)
                {
                    // Stork and rooster branches pick their pose from the level's walk, eat, jump
                    // and run flags, in that order. Walking and running birds get a 17-point
                    // random path, while eating and jumping birds stay at their distinct spawn
                    // point.
                    GameObject bird = new GameObject();
                    if (PlayerPrefs.GetInt("walk") == 1)
                    {
                        bird_Move_Speed = 4;
                        posVal = Random.Range(0, 17);
                        bird_State = "Walking";

                    }
                    else if (PlayerPrefs.GetInt("run") == 1)
                    {
                        bird_Move_Speed = 8;
                        posVal = Random.Range(0, 17);
                        bird_State = "Running";

                    }

                    bird = Instantiate(bird_Collection[3], spawn_Points[posVal].transform.position, bird_Collection[3].transform.rotation);
                    bird.GetComponent<Animation>().Play(bird_State);
                    bird.GetComponent<Target_Obj>().canHit = true;
                    bird.AddComponent<followPath>();
                    bird.GetComponent<followPath>().path_points = new Transform[17];
                    bird.GetComponent<followPath>().speed = bird_Move_Speed;
                    for (int a = 0; a < 17; a++)
                    {
                        bird.GetComponent<followPath>().path_points[a] = spawn_Points[Random.Range(0, 17)].transform;
                    }
                    eagle--;
                }
                else if (stork != 0)
                {
                    stork--;
                    if (PlayerPrefs.GetInt("walk") == 1)
                    {
                        posVal = Random.Range(0, 17);
                        bird_State = "Walking";
                        _isPath = true;
                        bird_Move_Speed = 2;

                    }
                    else if (PlayerPrefs.GetInt("eat") == 1)
                    {
                        _isPath = false;
                        posVal = uniqueNumbers[i];
                        bird_State = "Eating";


                    }
                    GameObject bird = Instantiate(bird_Collection[2], spawn_Points[posVal].transform.position, bird_Collection[2].transform.rotation);
                    bird.GetComponent<Animation>().Play(bird_State);
                    if (_isPath)
                    {
                        bird.AddComponent<followPath>();
                        bird.GetComponent<followPath>().path_points = new Transform[17];
                        bird.GetComponent<followPath>().speed = bird_Move_Speed;

                        for (int a = 0; a < 17; a++)
                        {
                            bird.GetComponent<followPath>().path_points[a] = spawn_Points[Random.Range(0, 17)].transform;
                        }
                    }
                    bird.GetComponent<Target_Obj>().canHit = true;
                }
                else if (rooster != 0)
                {
                    rooster--;
                    if (PlayerPrefs.GetInt("walk") == 1)
                    {

                        _isPath = true;
                        posVal = Random.Range(0, 17);
                        bird_State = "Walking";
                        bird_Move_Speed = 4;

                    }
                    else if (PlayerPrefs.GetInt("eat") == 1)
                    {
                        posVal = uniqueNumbers[i];
                        bird_State = "Eating";

                        _isPath = false;

                    }
                    else if (PlayerPrefs.GetInt("jump") == 1)
                    {
                        posVal = uniqueNumbers[i];
                        bird_State = "Jumping";
                        _isPath = false;
                    }
                    else if (PlayerPrefs.GetInt("run") == 1)
                    {
                        _isPath = true;
                        posVal = Random.Range(0, 17);
                        bird_State = "Running";
                        bird_Move_Speed = 15;
                    }
                    GameObject bird = Instantiate(bird_Collection[1], spawn_Points[posVal].transform.position, bird_Collection[1].transform.rotation);
                    bird.GetComponent<Animation>().Play(bird_State);
                    if (_isPath)
                    {
                        bird.AddComponent<followPath>();
                        bird.GetComponent<followPath>().path_points = new Transform[17];
                        bird.GetComponent<followPath>().speed = bird_Move_Speed;

                        for (int a = 0; a < 17; a++)
                        {
                            bird.GetComponent<followPath>().path_points[a] = spawn_Points[Random.Range(0, 17)].transform;
                        }
                    }
                    bird.GetComponent<Target_Obj>().canHit = true;
                }
                else
                {
                    int l = Random.Range(0, birdval.Count);
                    Instantiate(bird_Collection[birdval[l]], spawn_Points[uniqueNumbers[i]].transform.position, bird_Collection[birdval[l]].transform.rotation);
                }
            }
        }
        // Levels 51 to 55 split the spawn points at index 17. Upper points hold quota birds placed
        // in priority order. Every lower point then gets a random bird, and a lower bird is
        // flagged same_Bird when its instance name matches the last quota bird placed.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 51 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 55)
        {
            world1.SetActive(false); world2.SetActive(true);
            // The same draw-then-dedupe step as in Start is used here, but it is limited to the
            // upper points.
            List<int> uniqueNumbers_up = new List<int>();





            for (int i = 0; i < spawn_Points.Length; i++)
            {
                if (i < 17)
                {
                    DownPosList.Add(i);
                }
                else
                {
                    UpPosList.Add(i);
                }
            }






            for (int i = 0; i < 5; i++)
            {
                birdval.Add(i);
            }

            for (int i = 0; i < UpPosList.Count; i++)
            {
                point = Random.Range(0, UpPosList.Count);
                uniqueNumbers_up.Add(UpPosList[point]);
            }
            uniqueNumbers_up = uniqueNumbers_up.Distinct().ToList();

            for (int i = 0; i < uniqueNumbers_up.Count; i++)
            {
                if (eagle != 0)
                {
                    bird_Obj = Instantiate(bird_Collection[3], spawn_Points[uniqueNumbers_up[i]].transform.position, bird_Collection[3].transform.rotation);
                    bird_Obj.GetComponent<Target_Obj>().canHit = true;
                    eagle--;
                    if (eagle == 0)
                    {
                        birdval.Remove(3);
                    }
                }
                else if (stork != 0)
                {
                    bird_Obj = Instantiate(bird_Collection[2], spawn_Points[uniqueNumbers_up[i]].transform.position, bird_Collection[2].transform.rotation);
                    bird_Obj.GetComponent<Target_Obj>().canHit = true;
                    stork--;
                    if (stork == 0)
                    {
                        birdval.Remove(2);
                    }
                }
                else if (rooster != 0)
                {
                    bird_Obj = Instantiate(bird_Collection[1], spawn_Points[uniqueNumbers_up[i]].transform.position, bird_Collection[1].transform.rotation);
                    bird_Obj.GetComponent<Target_Obj>().canHit = true;
                    rooster--;
                    if (rooster == 0)
                    {
                        birdval.Remove(1);
                    }
                }
                else if (raven != 0)
                {
                    bird_Obj = Instantiate(bird_Collection[0], spawn_Points[uniqueNumbers_up[i]].transform.position, bird_Collection[0].transform.rotation);
                    bird_Obj.GetComponent<Target_Obj>().canHit = true;
                    raven--;
                    if (raven == 0)
                    {
                        birdval.Remove(0);
                    }
                }
                else if (yellow != 0)
                {
                    bird_Obj = Instantiate(bird_Collection[4], spawn_Points[uniqueNumbers_up[i]].transform.position, bird_Collection[4].transform.rotation);
                    bird_Obj.GetComponent<Target_Obj>().canHit = true;
                    yellow--;
                    if (yellow == 0)
                    {
                        birdval.Remove(4);

                    }
                }
                else
                {
                    int l = Random.Range(0, birdval.Count);
                    Instantiate(bird_Collection[birdval[l]], spawn_Points[uniqueNumbers_up[i]].transform.position, bird_Collection[birdval[l]].transform.rotation);
                }
            }

            //second part

            for (int i = 0; i < DownPosList.Count; i++)
            {
                int randBird = Random.Range(0, bird_Collection.Length);
                GameObject hero = Instantiate(bird_Collection[randBird], spawn_Points[DownPosList[i]].transform.position, bird_Collection[randBird].transform.rotation);
                // The comparison is against bird_Obj, which holds only the most recent quota bird.
                // Instantiated objects are named after their prefab with "(Clone)" added, so this
                // matches birds made from the same prefab.
                if (hero.name.Equals(bird_Obj.name))
                {
                    hero.GetComponent<Target_Obj>().same_Bird = true;
                }
            }

        }
        // Levels 56 to 60 need one entry in Spawn_Points_For_56_To_60 for every bird in
        // TotalBirds. Each bird is parented to its point so it moves with that object.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 56 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 60)
        {
            world1.SetActive(false); world2.SetActive(true);
            Objects_For_56_To_60.SetActive(true);
            for (int i = 0; i < PlayerPrefs.GetInt("TotalBirds"); i++)
            {
                if (eagle != 0)
                {
                    GameObject bird = Instantiate(bird_Collection[3], Spawn_Points_For_56_To_60[i].transform.position, bird_Collection[3].transform.rotation);
                    bird.transform.SetParent(Spawn_Points_For_56_To_60[i].transform);
                    eagle--;
                }
                else if (stork != 0)
                {
                    GameObject bird = Instantiate(bird_Collection[2], Spawn_Points_For_56_To_60[i].transform.position, bird_Collection[2].transform.rotation);
                    bird.transform.SetParent(Spawn_Points_For_56_To_60[i].transform);
                    stork--;
                }
                else if (rooster != 0)
                {
                    GameObject bird = Instantiate(bird_Collection[1], Spawn_Points_For_56_To_60[i].transform.position, bird_Collection[1].transform.rotation);
                    bird.transform.SetParent(Spawn_Points_For_56_To_60[i].transform);
                    rooster--;
                }
                else if (raven != 0)
                {
                    GameObject bird = Instantiate(bird_Collection[0], Spawn_Points_For_56_To_60[i].transform.position, bird_Collection[0].transform.rotation);
                    bird.transform.SetParent(Spawn_Points_For_56_To_60[i].transform);
                    raven--;
                }
                else if (yellow != 0)
                {
                    GameObject bird = Instantiate(bird_Collection[4], Spawn_Points_For_56_To_60[i].transform.position, bird_Collection[4].transform.rotation);
                    bird.transform.SetParent(Spawn_Points_For_56_To_60[i].transform);
                    yellow--;
                }

            }
        }
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 61 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 65)
        {
            // Levels 61 to 95 shift world2 to a fixed offset. Levels 86 to 90 do not shift it.
            world1.SetActive(false); world2.SetActive(true); world2.transform.position = new Vector3(-130, -15, 75);
            Animation_61_To_75[0].SetActive(true);
            Animation_61_To_75[1].transform.parent.gameObject.SetActive(true);
            // AnimNo selects which moving stands run, from 1 to 4, with each higher value
            // combining more of the motions. Any other value leaves the stands still.
            if (PlayerPrefs.GetInt("AnimNo") == 1)
            {
                Animation_61_To_75[0].transform.GetChild(0).GetComponent<Animator>().Play("Up_stand_middle_anim");
            }
            else if (PlayerPrefs.GetInt("AnimNo") == 2)
            {

                Animation_61_To_75[0].transform.GetChild(0).GetComponent<Animator>().Play("Up_stand_middle_Double_anim");
                Animation_61_To_75[0].transform.GetChild(1).GetComponent<Animator>().Play("Bottom_middle_double_anim");
            }
            else if (PlayerPrefs.GetInt("AnimNo") == 3)
            {

                Animation_61_To_75[0].transform.GetChild(2).GetComponent<Animator>().Play("left_move");
                Animation_61_To_75[0].transform.GetChild(3).GetComponent<Animator>().Play("right_move");
            }
            else if (PlayerPrefs.GetInt("AnimNo") == 4)
            {
                Animation_61_To_75[0].transform.GetChild(0).GetComponent<Animator>().Play("Up_stand_middle_Double_anim");
                Animation_61_To_75[0].transform.GetChild(1).GetComponent<Animator>().Play("Bottom_middle_double_anim");
                Animation_61_To_75[0].transform.GetChild(2).GetComponent<Animator>().Play("left_move");
                Animation_61_To_75[0].transform.GetChild(3).GetComponent<Animator>().Play("right_move");
                Animation_61_To_75[1].GetComponent<Animator>().Play("bird_stand_Up");

            }

            // Birds are wrapped in an empty parent under the moving stand, so the stand's
            // animation carries them. Random.Range(0, 4) never picks index 4, the yellow bird.
            for (int i = 0; i < 5; i++)
            {
                GameObject bird = Instantiate(bird_Collection[Random.Range(0, 4)], Spawn_Points_For_61_To_65.transform.GetChild(i).position, bird_Collection[0].transform.rotation);
                GameObject bird_parent = new GameObject();
                bird_parent.transform.parent = Animation_61_To_75[1].transform.GetChild(5);
                bird.transform.SetParent(bird_parent.transform);
            }

        }
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 66 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 70)
        {
            world1.SetActive(false); world2.SetActive(true); world2.transform.position = new Vector3(-130, -15, 75);
            Animation_61_To_75[1].transform.parent.gameObject.SetActive(true);
            Animation_61_To_75[2].SetActive(true);
            if (PlayerPrefs.GetInt("AnimNo") == 1)
            {
                Animation_61_To_75[2].GetComponent<Animator>().Play("Moving pipe");
            }
            else if (PlayerPrefs.GetInt("AnimNo") == 2)
            {
                Animation_61_To_75[2].GetComponent<Animator>().Play("moving_All_Pipe");
            }
            else if (PlayerPrefs.GetInt("AnimNo") == 3)
            {
                Animation_61_To_75[2].GetComponent<Animator>().Play("Moving pipe");
                Animation_61_To_75[1].GetComponent<Animator>().Play("bird_stand_Up");

            }
            else if (PlayerPrefs.GetInt("AnimNo") == 4)
            {
                Animation_61_To_75[2].GetComponent<Animator>().Play("moving_All_Pipe");
                Animation_61_To_75[1].GetComponent<Animator>().Play("bird_stand_Up");

            }
            for (int i = 0; i < 5; i++)
            {
                GameObject bird = Instantiate(bird_Collection[Random.Range(0, 4)], Spawn_Points_For_61_To_65.transform.GetChild(i).position, bird_Collection[0].transform.rotation);
                GameObject bird_parent = new GameObject();
                bird_parent.transform.parent = Animation_61_To_75[1].transform;
                bird.transform.SetParent(bird_parent.transform);
            }

        }
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 71 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 75)
        {
            world1.SetActive(false); world2.SetActive(true); world2.transform.position = new Vector3(-130, -15, 75);
            Animation_61_To_75[1].transform.parent.gameObject.SetActive(true);
            Animation_61_To_75[1].transform.GetChild(0).gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("AnimNo") == 1)
            {
                Animation_61_To_75[3].gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("AnimNo") == 2)
            {
                Animation_61_To_75[4].gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("AnimNo") == 3)
            {
                Animation_61_To_75[3].gameObject.SetActive(true);
                Animation_61_To_75[4].gameObject.SetActive(true);

            }
            else if (PlayerPrefs.GetInt("AnimNo") == 4)
            {
                Animation_61_To_75[3].gameObject.SetActive(true);
                Animation_61_To_75[4].gameObject.SetActive(true);
                Animation_61_To_75[1].GetComponent<Animator>().Play("bird_stand_Up");

            }
            // This level range needs at least four entries in Spawn_Points_For_71_To_75.
            for (int i = 0; i < 4; i++)
            {
                GameObject bird = Instantiate(bird_Collection[Random.Range(0, 4)], Spawn_Points_For_71_To_75[i].transform.position, bird_Collection[0].transform.rotation);
                bird.transform.SetParent(Spawn_Points_For_71_To_75[i].transform);

            }

        }
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 76 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 80)
        {
            world1.SetActive(false); world2.SetActive(true); world2.transform.position = new Vector3(-130, -15, 75);
            Spawn_Points_For_76_To_80.SetActive(true);





            // Levels 76 to 80 need at least TotalBirds boxes. Each box's child 0 is the animated
            // door and child 1 is where its bird appears.
            for (int i = 0; i < PlayerPrefs.GetInt("TotalBirds"); i++)
            {
                GameObject bird = Instantiate(bird_Collection[Random.Range(0, 4)], Spawn_Points_For_76_To_80.transform.GetChild(i).GetChild(1).position, bird_Collection[0].transform.rotation);
                bird.transform.SetParent(Spawn_Points_For_76_To_80.transform.GetChild(i));
            }
            StartCoroutine(anim_Play());
        }
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 81 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 85)
        {
            world1.SetActive(false); world2.SetActive(true); world2.transform.position = new Vector3(-130, -15, 75);
            Spawn_Points_For_81_To_85.transform.parent.gameObject.SetActive(true);
            for (int i = 0; i < PlayerPrefs.GetInt("TotalBirds"); i++)
            {
                Instantiate(bird_Collection[Random.Range(0, 4)], Spawn_Points_For_81_To_85.transform.GetChild(i).position, bird_Collection[0].transform.rotation);
            }

        }
        // The loop runs from 0 to AnimNo inclusive, so AnimNo = 2 fills the first three point
        // groups. Spawn_Points_For_86_To_90 needs at least AnimNo + 1 entries.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 86 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 90)
        {
            world1.SetActive(false); world2.SetActive(true);
            for (int j = 0; j <= PlayerPrefs.GetInt("AnimNo"); j++)
            {
                for (int i = 0; i < Spawn_Points_For_86_To_90[j].transform.childCount; i++)
                {
                    Instantiate(bird_Collection[Random.Range(0, 4)], Spawn_Points_For_86_To_90[j].transform.GetChild(i).position, bird_Collection[0].transform.rotation);
                }
            }
        }
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 91 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 95)
        {
            world1.SetActive(false); world2.SetActive(true); world2.transform.position = new Vector3(-130, -10f, 75);
            // Only indices 1 to 3 are added, so leftover birds in levels 91 to 95 are never raven
            // or yellow.
            for (int i = 1; i < 4; i++)
            {
                birdval.Add(i);
            }
            level_barrel.SetActive(true);
            GameObject bird = new GameObject();
            for (int i = 0; i < Spawn_Points_For_91_To_95.transform.childCount; i++)
            {
                if (eagle != 0)
                {
                    bird = Instantiate(bird_Collection[3], Spawn_Points_For_91_To_95.transform.GetChild(i).position, bird_Collection[3].transform.rotation);
                    bird.GetComponent<Target_Obj>().canHit = true;
                    bird.transform.localScale = new Vector3(4f, 4f, 4f);
                    eagle--;
                    if (eagle == 0)
                    {
                        birdval.Remove(3);
                    }
                }
                else if (stork != 0)
                {
                    bird = Instantiate(bird_Collection[2], Spawn_Points_For_91_To_95.transform.GetChild(i).position, bird_Collection[2].transform.rotation);
                    bird.GetComponent<Target_Obj>().canHit = true;
                    stork--;
                    if (stork == 0)
                    {
                        birdval.Remove(2);
                    }
                }
                else if (rooster != 0)
                {
                    bird = Instantiate(bird_Collection[1], Spawn_Points_For_91_To_95.transform.GetChild(i).position, bird_Collection[1].transform.rotation);
                    bird.GetComponent<Target_Obj>().canHit = true;
                    rooster--;
                    if (rooster == 0)
                    {
                        birdval.Remove(1);
                    }
                }


                else
                {
                    // With every kind's quota spent no bird is left to fill the remaining spots.
                    if (birdval.Count == 0)
                    {
                        break;
                    }
                    int l = Random.Range(0, birdval.Count);
                    bird = Instantiate(bird_Collection[birdval[l]], Spawn_Points_For_91_To_95.transform.GetChild(i).position, bird_Collection[0].transform.rotation);

                }
                // Every bird in levels 91 to 95 has its chase behaviour and NavMeshAgent enabled,
                // so the prefabs must already carry both components.
                bird.GetComponent<EnemyChase>().enabled = true;
                bird.GetComponent<NavMeshAgent>().enabled = true;
            }
        }
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 96 && PlayerPrefs.GetInt("LoadedLevelNumber") <= 100)
        {
            world1.SetActive(false); world2.SetActive(true);
            // Levels 96 and above pause two ambient channels because birds arrive in timed waves.
            musicController.instance.list[8].Pause();
            musicController.instance.list[10].Pause();
            StartCoroutine("level_96_To_100_Spawing");
        }
    }
    /// <summary>
    /// This spawns up to 40 birds at half-second intervals, each at one of the first four spawn
    /// children. Each bird gets a 7-step route through random target points at a speed from 10 to
    /// 14, since the int upper bound is excluded.
    /// </summary>
    IEnumerator level_96_To_100_Spawing()
    {
        for (int i = 0; i < 4; i++)
        {
            birdval.Add(i);
        }
        GameObject bird = new GameObject();
        for (int i = 0; i < 40; i++)
        {
            yield return new WaitForSeconds(.5f);


            if (eagle != 0)
            {
                bird = Instantiate(bird_Collection[3], Spawn_Points_For_96_To_100.transform.GetChild(Random.Range(0, 4)).position, bird_Collection[3].transform.rotation);
                bird.GetComponent<Target_Obj>().canHit = true;
                eagle--;
                if (eagle == 0)
                {
                    birdval.Remove(3);
                }
            }
            else if (stork != 0)
            {
                stork--;
                bird = Instantiate(bird_Collection[2], Spawn_Points_For_96_To_100.transform.GetChild(Random.Range(0, 4)).position, bird_Collection[2].transform.rotation);
                bird.GetComponent<Target_Obj>().canHit = true;
                if (stork == 0)
                {
                    birdval.Remove(2);

                }
            }
            else if (raven != 0)
            {
                raven--;
                bird = Instantiate(bird_Collection[0], Spawn_Points_For_96_To_100.transform.GetChild(Random.Range(0, 4)).position, bird_Collection[0].transform.rotation);
                bird.GetComponent<Target_Obj>().canHit = true;
                if (raven == 0)
                {
                    birdval.Remove(0);
                }
            }
            else
            {
                // Once the named quotas are spent, index 1 is removed before each random pick, so
                // leftover birds are drawn from whatever indices remain in birdval; with none left
                // the waves end.
                birdval.Remove(1);
                if (birdval.Count == 0)
                {
                    yield break;
                }
                int l = Random.Range(0, birdval.Count);
                bird = Instantiate(bird_Collection[birdval[l]], Spawn_Points_For_96_To_100.transform.GetChild(Random.Range(0, 4)).position, bird_Collection[0].transform.rotation);

            }
            bird.AddComponent<followPath>();
            bird.GetComponent<followPath>().path_points = new Transform[7];
            bird.GetComponent<followPath>().speed = Random.Range(10, 15);
            bird.GetComponent<Animation>().Play("Fly");
            for (int j = 0; j < 7; j++)
            {
                bird.GetComponent<followPath>().path_points[j] = target_Points_For_96_To_100.transform.GetChild(Random.Range(0, 7));

            }

        }

    }
    private void Update()
    {
        // EscBool is latched here and cleared by Pause_Btn and Resume. While the game-over or
        // level-complete panel is open it stays set, so later Escape presses do nothing.
        if (Input.GetKeyDown(KeyCode.Escape) && !EscBool)
        {
            EscBool = true;
            if (!pauseFlag && !gameOver_Panel.activeSelf && !levelComplete_Panel.activeSelf)
            {
                Pause_Btn();
            }
            else if (pauseFlag && !gameOver_Panel.activeSelf && !levelComplete_Panel.activeSelf && pause_Panel.activeSelf)
            {
                Resume();
            }
        }
    }
    /// <summary>
    /// Doors are opened one at a time for 3 seconds each, cycling through boxes 0 to 15 until the
    /// scene unloads. This needs at least 16 boxes.
    /// </summary>
    IEnumerator anim_Play()
    {
        int box = 0;
        while (true)
        {

            Spawn_Points_For_76_To_80.transform.GetChild(box).GetChild(0).GetComponent<Animator>().Play("open_box_door");
            yield return new WaitForSeconds(3f);
            Spawn_Points_For_76_To_80.transform.GetChild(box).GetChild(0).GetComponent<Animator>().Play("door_closed");
            if (box == 15)
            {
                box = 0;
            }
            else
            {
                box++;
            }
        }
    }
    IEnumerator hat_trick_off()
    {

        // The wait uses the number of clips playing on layer 0, not a clip's length, so it lasts a
        // whole number of seconds.
        yield return new WaitForSeconds(hat_trick_Text.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0).Length);
        hat_trick_Text.SetActive(false);
        Bonus_Points.instance.bonus_panel.SetActive(true);
    }
    /// <summary>
    /// The displayed score counts up by one every 0.01 seconds. The real score is added only at the
    /// end. Two overlapping calls both start from the same score, so the text can lag behind until
    /// both finish.
    /// </summary>
    public IEnumerator Scoring(int scoreVal)
    {
        int endScore = 0;
        int tempScore = score;
        // scoreVal must be positive. A zero or negative value never equals endScore after the
        // first increment, so the loop would never end.
        while (endScore != scoreVal)
        {
            endScore++;

            tempScore++;
            instance.score_Txt.text = tempScore + "";
            yield return new WaitForSeconds(.01f);
        }
        score += scoreVal;
    }
    public void bonus_Point_Method()
    {
        hat_Trick_Counter = 0;
        hat_trick_Text.SetActive(true);
        Bonus_Points.instance.Random_Methods();
        StartCoroutine("hat_trick_off");
    }
    /// <summary>
    /// The second argument is ignored and point is returned unchanged.
    /// </summary>
    public static int generateRandomNumber(int point, int p_point)
    {
        return point;

    }
    public void menu()
    {
        musicController.instance.button_click();
        musicController.instance.list[0].volume = 0.5f;
        Time.timeScale = 1;
        musicController.instance.list[3].Pause();
        // From level 21 on, the instruction controller and its canvas are destroyed here before
        // leaving, while restart and NextLevel leave them alone.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21)
        {
            musicController.instance.list[8].Pause();
            musicController.instance.list[9].Pause();
            musicController.instance.list[10].Pause();
            Destroy(instruction_Controller.instance.canvas.gameObject);
            Destroy(instruction_Controller.instance.gameObject);
        }
        SceneManager.LoadSceneAsync("level_Screen");
    }
    public void restart()
    {
        musicController.instance.button_click();
        SceneManager.LoadSceneAsync("play");
    }
    public void NextLevel()
    {
        musicController.instance.button_click();
        SceneManager.LoadSceneAsync("level_Screen");
    }
    public void Pause_Btn()
    {

        // A half-drawn bow is reset to its ready pose so that it is not frozen mid-pull while time
        // is stopped.
        if (MoveCamera.instance.bow_Anim.IsPlaying("Pull"))
        {
            MoveCamera.instance.bow_Anim.Play("Ready");
        }
        musicController.instance.button_click();
        pauseFlag = true;
        EscBool = false;
        Time.timeScale = 0f;
        pause_Btn.SetActive(false);
        pause_Panel.SetActive(true);
        // Shooting is turned off on both pause and resume, so the resume tap does not also fire.
        MoveCamera.instance.shoot = false;
    }
    public void Resume()
    {

        musicController.instance.button_click();
        pauseFlag = false;
        EscBool = false;
        pause_Btn.SetActive(true);
        pause_Panel.SetActive(false);
        Time.timeScale = 1f;
        MoveCamera.instance.shoot = false;
    }
    public void Gameover()
    {
        // The ad is invoked after 1 second. Invoke runs on scaled time, so it never fires if
        // timeScale is 0 at that point.
        Invoke("LoadAds", 1f);
        // The skip button, child 3 of the game-over dialog, is disabled when replaying a level
        // below the furthest unlocked one.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= PlayerPrefs.GetInt("LevelNumber"))
        {

        }
        else
        {
            gameOver_Panel.transform.GetChild(0).GetChild(3).GetComponent<Button>().interactable = false;
        }
        instance.gameover_Desc_GameoverPanel.text = "Sorry ! You do not have anymore arrows left.";
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21)
        {
            musicController.instance.list[8].Pause();
            musicController.instance.list[9].Pause();
            musicController.instance.list[10].Pause();
        }
        musicController.instance.list[0].volume = .5f;
        musicController.instance.Sound_Play(11);
        musicController.instance.list[3].Pause();
        gameOver_Panel.SetActive(true);
        pauseFlag = true;
    }
    public void LoadAds()
    {
        InterstitialAdForNextLevel.instance.ShowInterstitial(0);
    }
    public void _skip_Panel()
    {
        gameOver_Panel.SetActive(false);
        skip_Panel.SetActive(true);
        // Each time the skip panel opens, the stored skip price rises by 1000 and stays raised.
        PlayerPrefs.SetInt("skip_Level_Rupee", PlayerPrefs.GetInt("skip_Level_Rupee") + 1000);
        skip_Level_rupee_txt.text = PlayerPrefs.GetInt("skip_Level_Rupee").ToString();
        if (PlayerPrefs.GetInt("Total_Earn_Dollar") >= PlayerPrefs.GetInt("skip_Level_Rupee"))
        {
            skip_Level_Ok_Btn.interactable = true;
        }
        else
        {
            // The shortfall message shows Total_Earn_Dollar plus Last_Earn_Dollar, while only
            // Total_Earn_Dollar is checked against the price.
            insufficient_Txt.text = "ooppsss!! You have only " + (PlayerPrefs.GetInt("Total_Earn_Dollar") + PlayerPrefs.GetInt("Last_Earn_Dollar")) + "$";
            skip_Level_Ok_Btn.interactable = false;
        }
    }
    public void skip_Cancel()
    {
        gameOver_Panel.SetActive(true);
        skip_Panel.SetActive(false);
    }
    public void skip_Level()
    {
        // The skip unlocks the next level and charges the price shown only when this is the furthest
        // level reached. Otherwise it does nothing.
        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= PlayerPrefs.GetInt("LevelNumber"))
        {
            PlayerPrefs.SetInt("LevelNumber", (PlayerPrefs.GetInt("LoadedLevelNumber") + 1));
            PlayerPrefs.SetInt("Total_Earn_Dollar", PlayerPrefs.GetInt("Total_Earn_Dollar") - PlayerPrefs.GetInt("skip_Level_Rupee"));

            SceneManager.LoadSceneAsync("level_Screen");
        }
        else
        {

        }
    }
    public void _sufficient_Balance_Panel()
    {
        skip_Panel.SetActive(false);
        gameOver_Panel.SetActive(true);
    }
    /// <summary>
    /// shot_Val 0 scores a body shot and 1 scores a head shot. Any other value still counts the
    /// bird but adds no score.
    /// </summary>
    public void score_Updates(int shot_Val)
    {
        instance.bird_Count++;
        if (shot_Val == 0)
        {
            StartCoroutine(Scoring(bodyShot_Val));

        }
        else if (shot_Val == 1)
        {
            StartCoroutine(Scoring(headShot_Val));

        }

    }
    public void Help()
    {
        pauseFlag = true;
        instruction_Cam.SetActive(true);
        canvas.SetActive(false);
        instruction_Controller.instance.canvas.SetActive(true);
        instruction_Controller.instance.canvas.GetComponent<Canvas>().worldCamera = instruction_Cam.GetComponent<Camera>();
        instruction_Controller.instance.instruction_panel.SetActive(true);
        instruction_Controller.instance.instruction_panel.transform.GetChild(2).gameObject.SetActive(false);
        instruction_Controller.instance.instruction_panel.transform.GetChild(3).gameObject.SetActive(false);
        instruction_Controller.instance.instruction_panel.transform.GetChild(4).gameObject.SetActive(true);
    }
    public void Hat_Trick_Counter()
    {
        hat_Trick_Counter = hat_Trick_Counter + 1;
        // Every third headshot triggers the bonus, unless it was the last bird. bonus_Point_Method
        // resets the counter, and when the last bird is hit the counter is left at 3.
        if (hat_Trick_Counter == 3)
        {
            if (bird_Count != PlayerPrefs.GetInt("TotalBirds"))
            {
                bonus_Point_Method();
            }
        }
        else
        {
            HeadShot_Txt.SetActive(true);
        }

    }
    void OnGUI()
    {
        // OnGUI draws a label when the app loses focus or is paused by the OS. This is separate
        // from the in-game pause.
        if (isPaused)
        {
            GUI.Label(new Rect(100, 100, 50, 30), "Game paused");
        }
    }

    void OnApplicationFocus(bool hasFocus)
    {
        isPaused = !hasFocus;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        isPaused = pauseStatus;
    }

    IEnumerator instruction_Panel_Wait()
    {
        yield return new WaitForSeconds(1f);
    }
    public void levelcomplete_score_counter(int arrow_remain_Val, int score, int sumOf)
    {

        // Each remaining arrow is shown as worth 10, next to the arrow total passed in.
        Remaining_Arrows_Point.text = remainArrow + " x 10\t\t" + arrow_remain_Val;
        level_Complete_Score.text = score + "";
        HighScore.text = "$ " + sumOf;
        StartCoroutine(score_counter(sumOf));
    }
    IEnumerator score_counter(int _sumof)
    {
        // The wait lasts as long as the level-complete sound on channel 12, and it must finish
        // before the button animation plays.
        yield return new WaitForSeconds(musicController.instance.list[12].clip.length);
        // The remaining arrows are added to the saved total once per level completion.
        PlayerPrefs.SetInt("Total_Remain_arrows_Earn", PlayerPrefs.GetInt("Total_Remain_arrows_Earn") + remainArrow);
        levelComplete_Panel.GetComponent<Animator>().Play("lvl_complete_btn");
        yield return new WaitForSeconds(1f);
        InterstitialAdForNextLevel.instance.ShowInterstitial(0);
    }
    IEnumerator title_bar_animator()
    {
        // The title bar's Animator is turned off after its current state's length has elapsed, so
        // it stops driving the bar.
        yield return new WaitForSeconds(title_Bar.GetCurrentAnimatorStateInfo(0).length);
        title_Bar.enabled = false;
    }

}
