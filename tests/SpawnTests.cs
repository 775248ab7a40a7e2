/*
 * Starts one level from each range and checks what the spawner built for it. The checks cover the
 * bird and arrow counters in the HUD, which world is active, and the stands, paths, animations,
 * spawn points and waves of each range. The arrow count follows from the bird count as two arrows
 * per bird plus two. Every case ends by requiring that nothing was thrown while the level was set
 * up and checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Session;

public class SpawnTests
{
    static Object_Spawner Spawner => Object_Spawner.instance;
    /// <summary>
    /// Counts only birds with canHit set; other spawned birds keep Target_Obj with canHit false.
    /// </summary>
    static int Hittable => Birds().Count(b => b.GetComponent<Target_Obj>().canHit);

    // Job 12: each range sets up its birds, stands, paths, animations and waves; the HUD shows 0 / N.
    [Theory]
    [InlineData(1, 2)]
    [InlineData(6, 4)]
    [InlineData(11, 2)]
    [InlineData(16, 3)]
    [InlineData(21, 2)]
    [InlineData(41, 2)]
    [InlineData(51, 1)]
    [InlineData(56, 3)]
    [InlineData(61, 5)]
    [InlineData(66, 5)]
    [InlineData(71, 4)]
    [InlineData(76, 4)]
    [InlineData(81, 5)]
    [InlineData(86, 2)]
    [InlineData(91, 3)]
    [InlineData(96, 4)]
    public void Job12_each_range_spawns_its_level(int level, int birds)
    {
        StartLevel(level);
        // For level 1 with 2 birds the HUD reads 0 / 2 and 0 / 2 × 2 + 2 = 0 / 6.
        Assert.Equal("0 / " + birds, Spawner.birds.text);
        Assert.Equal("0 / " + (birds * 2 + 2), Spawner.arrows.text);
        // Levels up to 20 use world1 and the rest use world2.
        Assert.Equal(level <= 20, Spawner.world1.activeSelf);
        Assert.Equal(level > 20, Spawner.world2.activeSelf);
        GameObject[] all = Birds();
        switch (level)
        {
            case 1:
                Assert.NotNull(Find("stand1"));
                // Level 1 birds stand idle and have no followPath.
                Assert.True(all.Length == 2 && all.All(b => b.GetComponent<Animation>().IsPlaying("Idle") && !b.GetComponent<followPath>()));
                break;
            case 6:
                Assert.True(Find("stand1") && Find("stand2") && all.Length == 4);
                break;
            case 11:
                Assert.True(Find("stand1").transform.GetChild(4).gameObject.activeSelf);
                // Level 11 walkers move between two path points, and level 41 walkers follow 17
                // points.
                Assert.True(all.Length == 2 && all.All(b => b.GetComponent<followPath>().path_points.Length == 2 && b.GetComponent<Animation>().IsPlaying("Walking")));
                break;
            case 16:
                Assert.True(all.Length == 3 && all.All(b => b.GetComponent<followPath>().speed == 15 && b.GetComponent<Animation>().IsPlaying("Fly")));
                break;
            case 21:
                Assert.Equal(2, Hittable);
                Assert.True(all.Where(b => b.GetComponent<Target_Obj>().canHit).All(b => b.name == "Eagle(Clone)" && b.transform.localScale.x == 4));
                break;
            case 41:
                Assert.Equal(2, Hittable);
                Assert.True(all.Where(b => b.GetComponent<Target_Obj>().canHit).All(b => b.GetComponent<followPath>().path_points.Length == 17 && b.GetComponent<Animation>().IsPlaying("Walking")));
                break;
            case 51:
                GameObject eagle = all.Single(b => b.GetComponent<Target_Obj>().canHit);
                // Index of the spawn point a bird stands on, or −1 if none matches its position
                // exactly.
                int Point(GameObject b) => System.Array.FindIndex(Spawner.spawn_Points, p => p.transform.position == b.transform.position);
                Assert.True(Point(eagle) >= 17);
                // The eagle stands at index 17 or above, and every bird there is above y = 0.
                Assert.True(all.Where(b => Point(b) >= 17).All(b => b.transform.position.y > 0));
                // All 17 lower points hold a bird, and the eagles among them are exactly the
                // same_Bird ones.
                Assert.Equal(17, all.Count(b => Point(b) < 17));
                Assert.Equal(all.Count(b => Point(b) < 17 && b.name == "Eagle(Clone)"), all.Count(b => b.GetComponent<Target_Obj>().same_Bird));
                break;
            case 56:
                Assert.True(Spawner.Objects_For_56_To_60.activeSelf);
                // Exactly three of the points for levels 56–60 hold one child each.
                Assert.Equal(3, Spawner.Spawn_Points_For_56_To_60.Count(p => p.transform.childCount == 1));
                break;
            case 61:
                Assert.True(Spawner.Animation_61_To_75[0].transform.GetChild(0).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Up_stand_middle_anim"));
                Assert.Equal(5, Spawner.Animation_61_To_75[1].transform.GetChild(5).childCount);
                break;
            case 66:
                Assert.True(Spawner.Animation_61_To_75[2].activeSelf && Spawner.Animation_61_To_75[2].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("moving_All_Pipe"));
                Assert.True(all.All(b => b.transform.parent.parent == Spawner.Animation_61_To_75[1].transform));
                break;
            case 71:
                Assert.True(Spawner.Animation_61_To_75[3].activeSelf && Spawner.Animation_61_To_75[4].activeSelf);
                Assert.True(Spawner.Spawn_Points_For_71_To_75.All(p => p.transform.childCount == 1));
                break;
            case 76:
                Assert.True(Spawner.Spawn_Points_For_76_To_80.transform.GetChild(0).GetChild(0).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("open_box_door"));
                // Of the first 16 children, exactly four hold three children each.
                Assert.Equal(4, Enumerable.Range(0, 16).Count(i => Spawner.Spawn_Points_For_76_To_80.transform.GetChild(i).childCount == 3));
                break;
            case 81:
                Assert.True(Spawner.Spawn_Points_For_81_To_85.activeInHierarchy && all.Length == 5);
                break;
            case 86:
                Assert.True(all.Length == 2 && all.All(b => b.transform.position.x < -15));
                break;
            case 91:
                Assert.True(Spawner.level_barrel.activeSelf && Hittable == 3);
                Assert.True(all.All(b => b.GetComponent<EnemyChase>().enabled && b.GetComponent<NavMeshAgent>().enabled));
                Assert.Equal(new Vector3(-130, -10, 75), Spawner.world2.transform.position);
                break;
            case 96:
                Assert.Empty(all);
                // Level 96 starts with no birds. After 2.1 s the first wave flies on 7-point paths
                // with four birds to hit.
                Do("wait 2.1");
                Assert.True(Birds().All(b => b.GetComponent<followPath>().path_points.Length == 7 && b.GetComponent<Animation>().IsPlaying("Fly")));
                Assert.Equal(4, Hittable);
                break;
        }
        Assert.Empty(Thrown);
    }

    // Job 12: in 96-100, once every flying kind has a quota and all are spent, the waves end without an error.
    [Fact]
    public void Job12_the_waves_end_when_no_kind_is_left_to_fill_them()
    {
        // The setup callback sets reven to 1 on the level 96 button before it is chosen. After 3.5
        // s five birds are present, all of them hittable, and the waves stop without throwing.
        StartLevel(96, button => button.reven = 1);
        Do("wait 3.5");
        Assert.Equal(5, Birds().Length);
        Assert.Equal(5, Hittable);
        Assert.Empty(Thrown);
    }
}
