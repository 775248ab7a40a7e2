/*
 * Turns a level number into the settings on its LevelButton. It finds the table row whose
 * inclusive range holds the level and copies that row's counts. It then derives the animation
 * number, path count, bird total and arrow total.
 */
namespace Host
{
    /// <summary>Every level's setup, a row per range, with the values that range's spawning code reads.</summary>
    static class Levels
    {
        record Row(int From, int To, int Stands = 0, int Up = 0, int Down = 0, int Eagle = 0, int Raven = 0, int Rooster = 0,
            int Stork = 0, int Yellow = 0, string Move = null, bool HeadShot = false, int Birds = 0);

        static readonly Row[] Table =
        {
            new(1, 5, Stands: 1, Up: 2),
            new(6, 10, Stands: 2, Up: 1, Down: 1),
            new(11, 15, Stands: 1, Down: 2),
            new(16, 20, Up: 2, Down: 1),
            new(21, 30, Eagle: 2),
            new(31, 40, Raven: 1, Rooster: 1, Stork: 1),
            new(41, 45, Eagle: 1, Rooster: 1, Move: "walk"),
            new(46, 50, Rooster: 1, Stork: 1, Move: "eat"),
            new(51, 55, Eagle: 1, HeadShot: true),
            new(56, 60, Raven: 2, Rooster: 1),
            new(61, 70, Birds: 5),
            new(71, 80, Birds: 4),
            new(81, 85, Birds: 5),
            new(86, 90),
            new(91, 95, Eagle: 1, Rooster: 1, Stork: 1),
            new(96, 100, Eagle: 2, Stork: 2),
        };

        public static void Setup(LevelButton b, int level)
        {
            // The ranges run from 1 to 100 without gaps, so each level in that span matches
            // exactly one row.
            Row r = System.Array.Find(Table, row => row.From <= level && level <= row.To);
            // Levels 86–90 cycle through 0, 1, 2 (88 gives 2, 89 gives 0). Levels 61–85 cycle
            // through 1 to 4 (61 gives 1, 64 gives 4, 65 gives 1). Every other level gets 0.
            b.AnimNo = level >= 86 && level <= 90 ? (level - 86) % 3 : level >= 61 && level <= 85 ? (level - 1) % 4 + 1 : 0;
            b.total_Stands = r.Stands;
            b.up = r.Up;
            b.down = r.Down;
            b.noOfPath = level >= 16 && level <= 20 ? 2 : 0;
            b.Eagle = r.Eagle;
            b.reven = r.Raven;
            b.rooster = r.Rooster;
            b.stork = r.Stork;
            b.yellow = r.Yellow;
            // The table only uses walk and eat, so run and jump stay false for every level.
            b.walk = r.Move == "walk";
            b.run = r.Move == "run";
            b.eat = r.Move == "eat";
            b.jump = r.Move == "jump";
            b.headShot = r.HeadShot;
            // Levels 86–90 take two birds per AnimNo step (88 gives 2 × 3 = 6). Elsewhere stands
            // count at least once, so level 6 gives 2 × (1 + 1) = 4, and level 16, with no stands,
            // gives 1 × (2 + 1) = 3.
            b.total_Birds = level >= 86 && level <= 90 ? 2 * (b.AnimNo + 1)
                : r.Birds + System.Math.Max(r.Stands, 1) * (r.Up + r.Down) + r.Eagle + r.Raven + r.Rooster + r.Stork + r.Yellow;
            // Two arrows per bird plus two spare, so 4 birds give 10 arrows.
            b.total_Arrows = b.total_Birds * 2 + 2;
        }
    }
}
