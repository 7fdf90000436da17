/*
 * These xUnit tests play Rubbish Robots through the `Play` harness. `Play` starts a game from
 * `GameList`, advances frames with `Step` or `StepUntil`, feeds input through `Pad`, and exposes
 * `State`, `Section` and named game objects through `Get<T>`. Many steps skip ahead by writing
 * straight into player positions, velocities and state counters rather than playing every frame.
 * Later checks depend on the state earlier steps leave behind, so the order of steps inside each
 * test matters. Because levels are built at random, assertions test layout rules that hold for any
 * build, not fixed coordinates.
 */
using System;
using System.Linq;
using IxneVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace IxneVex.Tests
{
    public class RubbishRobotsTests
    {
        // Row 3, the ground, has its blocks centred on y = 608; a player standing on a 64-tall
        // block is centred 65 above it.
        const float Ground = 608;

        /// <summary>
        /// Object pools keep dead slots, so each check over blocks, baddies or markers first keeps
        /// only entries whose `alive` is true.
        /// </summary>
        static GameObject[] Alive(GameObject[] pool)
        {
            return pool.Where(g => g.alive).ToArray();
        }

        /// <summary>Steps until the player stands on something after dropping in.</summary>
        static void Land(Play p, string what)
        {
            GameObject player = p.Get<GameObject>("player");
            // Landing requires all of these at once: `counter1` back to 0, which a level build
            // leaves behind; Y below 100, past the drop-in height of 0 to 40; zero vertical speed;
            // and `counter2` at 0. The wait fails after 150 frames.
            p.StepUntil(() => p.State.counter1 == 0 && player.position.Y > 100 && player.velocity.Y == 0 && player.counter2 == 0, 150, what);
        }

        [Fact]
        public void PlaysFromTheSelectionThroughALifeLostALevelEndedAndGameOverToTheTitle()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.RUBBISHROBOTS);
                GameObject player = p.Get<GameObject>("player");
                Land(p, "the level is built and the player drops onto the ground");
                // Standing height is 608 - 65 = 543.
                Assert.Equal(Ground - 65, player.position.Y);
                Assert.Equal(3, p.State.lives1);

                // Runs right over a bean, jumps and comes down again.
                p.Pad.SetAxis(VirtualPad.LeftX, 1);
                p.StepUntil(() => p.State.score1 >= 10, 60, "running right eats the first bean");
                Assert.Equal(10, p.State.score1);
                Assert.InRange(player.velocity.X, 5.5f, 6.5f);
                p.Pad.SetButton(VirtualPad.A, true);
                // The threshold is 543 - 100 = 443, so the jump must rise more than 100 pixels
                // above standing height.
                p.StepUntil(() => player.position.Y < Ground - 65 - 100, 40, "holding A jumps high");
                p.Pad.SetButton(VirtualPad.A, false);
                Land(p, "the jump lands again");
                p.Pad.SetAxis(VirtualPad.LeftX, 0);
                p.Step();

                // A short jump drops him into the water at the end of the start strip.
                player.position = new Vector2(1216, 560);
                player.velocity = new Vector2(0, 2);
                p.StepUntil(() => p.Section == Gcon.GS_PLAYERDYING, 60, "falling into the water costs a life");
                Assert.Equal(2, p.State.lives1);
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 150, "he respawns left of the water");
                // Ground is guaranteed only in columns 0 to 8, so a respawn left of 1120 lands on
                // it.
                Assert.True(player.position.X < 1120, "he respawns over ground");
                Land(p, "he drops onto the ground again");

                // Lands on a walker or an eyeball from above.
                GameObject prey = Alive(p.Get<GameObject[]>("baddy")).First(b => b.typeCode == 1 || b.typeCode == 3);
                int score = p.State.score1;
                // The player is placed 60 pixels above the target's centre and falling, so the
                // very next step must resolve a top contact.
                player.position = prey.position - new Vector2(0, 60);
                player.velocity = new Vector2(0, 2);
                float height = player.position.Y;
                p.Step();
                Assert.False(prey.alive);
                // This is a lower bound rather than an equality, so other points scored in the
                // same frame do not break the test.
                Assert.True(p.State.score1 >= score + (prey.typeCode == 3 ? 1000 : 100), "the stomp scores");
                Assert.True(player.position.Y < height, "he bounces off it");
                // `flag1` on the player marks being knocked off (see the side-contact check
                // further down), so a stomp must leave it clear.
                Assert.False(player.flag1);

                // Runs into the house at the end of the level: the next one is built.
                player.position = new Vector2(12380, Ground - 65);
                player.velocity = new Vector2(0, 0);
                p.Pad.SetAxis(VirtualPad.LeftX, 1);
                p.StepUntil(() => p.Section == Gcon.GS_LEVELCOMPLETE, 30, "reaching the house ends the level");
                p.Pad.SetAxis(VirtualPad.LeftX, 0);
                Assert.Equal(2, p.State.wave);
                Assert.Equal(0, p.State.counter1);
                // A level build puts the player back at x = 128, y = 0.
                Assert.Equal(new Vector2(128, 0), player.position);
                // `triggerCount` is set by hand, which lets the level-complete screen give way to
                // play within 5 frames.
                p.State.triggerCount = 1;
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 5, "the level-complete screen gives way to play");
                Land(p, "he drops into the second level");

                // On his last life he runs into a walker or a roller and is knocked off.
                p.State.lives1 = 0;
                GameObject foe = Alive(p.Get<GameObject[]>("baddy")).First(b => b.typeCode == 1 || b.typeCode == 2);
                // The foe is 40 to the left at the same height, so the contact is from the side,
                // not from above.
                player.position = foe.position - new Vector2(40, 0);
                p.Step();
                Assert.True(player.flag1, "side contact knocks him off");
                p.StepUntil(() => p.Section == Gcon.GS_GAMEOVER, 120, "he falls off the level and the game is over");
                Assert.Equal(0, p.State.lives1);
                p.State.triggerCount = 1;
                p.StepUntil(() => p.Section == Gcon.GS_TITLESCREEN, 5, "the game-over screen returns to the title");
            }
        }

        [Fact]
        public void EveryLevelStartsSafeEndsUnderTheHouseAndTheTrialStopsAfterLevelTwo()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.RUBBISHROBOTS);
                GameObject player = p.Get<GameObject>("player");
                // Eight level builds in a row, each forced by setting `counter1` to 1 while the
                // player is far off and moving. Every build must reset the player and satisfy the
                // layout rules below.
                for (int n = 0; n < 8; n++)
                {
                    player.position = new Vector2(9000, 300);
                    player.velocity = new Vector2(5, 3);
                    p.State.counter1 = 1;
                    p.Step();
                    Assert.Equal(0, p.State.counter1);
                    Assert.Equal(128, player.position.X);
                    Assert.InRange(player.position.Y, 0, 40);
                    Assert.Equal(0, player.velocity.X);

                    GameObject[] blocks = Alive(p.Get<GameObject[]>("block"));
                    GameObject[] baddies = Alive(p.Get<GameObject[]>("baddy"));
                    GameObject[] markers = Alive(p.Get<GameObject[]>("pBullet"));
                    // Plain ground is a block with `flag1` set and `sPointer` 0, centred exactly
                    // on the given point. Column c is centred at x = 64 + 128c.
                    Func<float, float, GameObject> groundAt = (x, y) => blocks.FirstOrDefault(b => b.flag1 && b.sPointer == 0 && b.position == new Vector2(x, y));
                    // Solid ground from the left end, where a dying player can always respawn,
                    // and under the house to the level's right end.
                    for (int c = 0; c < 9; c++) Assert.NotNull(groundAt(64 + c * 128, Ground));
                    // Columns 90 to 99 put ground centres at 11584 to 12736, under the house.
                    for (int c = 90; c < 100; c++) Assert.NotNull(groundAt(64 + c * 128, Ground));
                    // The house is the block with `sPointer` 17, and it is not ground.
                    Assert.Contains(blocks, b => b.sPointer == 17 && !b.flag1);
                    Assert.NotEmpty(Alive(p.Get<GameObject[]>("collectable")));
                    // No enemy in the start strip, some after it.
                    Assert.NotEmpty(baddies);
                    Assert.All(baddies, b => Assert.True(b.position.X > 1280, "an enemy in the start strip"));
                    // Walkers and rollers stand on ground with a turn marker past each end.
                    GameObject[] walkers = baddies.Where(b => b.typeCode == 1 || b.typeCode == 2).ToArray();
                    // The `pBullet` pool holds turn markers, exactly two per walker or roller.
                    Assert.Equal(2 * walkers.Length, markers.Length);
                    foreach (GameObject w in walkers)
                    {
                        // The supporting block's centre is 64 below the walker's centre and less
                        // than 64 away horizontally.
                        Assert.Contains(blocks, b => b.flag1 && b.sPointer == 0 && b.position.Y == w.position.Y + 64 && Math.Abs(b.position.X - w.position.X) < 64);
                        Assert.True(w.velocity.X != 0);
                        // This takes the nearest marker on the walker's row to each side. The
                        // checks below then require a gap at each marker and ground every 128
                        // pixels between them.
                        GameObject left = markers.Where(m => m.position.Y == w.position.Y && m.position.X < w.position.X).OrderBy(m => w.position.X - m.position.X).First();
                        GameObject right = markers.Where(m => m.position.Y == w.position.Y && m.position.X > w.position.X).OrderBy(m => m.position.X - w.position.X).First();
                        Assert.Null(groundAt(left.position.X, w.position.Y + 64));
                        Assert.Null(groundAt(right.position.X, w.position.Y + 64));
                        for (float x = left.position.X + 128; x < right.position.X; x += 128) Assert.NotNull(groundAt(x, w.position.Y + 64));
                    }
                }

                // The trial ends when level 2 does.
                p.Step();
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                p.State.wave = 2;
                // At x = 12412 moving 6 per frame, a single step reaches the house.
                player.position = new Vector2(12412, Ground - 65);
                player.velocity = new Vector2(6, 0);
                p.Step();
                Assert.Equal(Gcon.GS_LEVELCOMPLETE, p.Section);
                // Level 2 is finished, so `wave` reads 3.
                Assert.Equal(3, p.State.wave);
                p.State.triggerCount = 1;
                p.StepUntil(() => p.Section == Gcon.GS_TRIALLIMIT, 5, "the trial screen follows level 2");
            }
        }

        [Fact]
        public void WalkersTurnAtTheEndsOfTheirBlocksAndMovingPlatformsCarryThePlayer()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.RUBBISHROBOTS);
                p.Step();
                GameObject player = p.Get<GameObject>("player");
                GameObject[] block = p.Get<GameObject[]>("block");
                // Levels are drawn at random: build again until one has a sliding platform and a
                // lift.
                for (int n = 0; n < 40 && !(block.Any(b => b.alive && b.sPointer == 18 && b.velocity.X != 0) && block.Any(b => b.alive && b.sPointer == 18 && b.velocity.Y != 0)); n++)
                {
                    p.State.counter1 = 1;
                    p.Step();
                }
                GameObject slider = block.First(b => b.alive && b.sPointer == 18 && b.velocity.X != 0);
                GameObject lift = block.First(b => b.alive && b.sPointer == 18 && b.velocity.Y != 0);
                Land(p, "the player drops onto the ground");
                // He stomps the eyeballs first, so that no shot knocks him off the platforms.
                foreach (GameObject b in p.Get<GameObject[]>("baddy")) if (b.typeCode == 3) b.alive = false;
                foreach (GameObject b in p.Get<GameObject[]>("eBullet")) b.alive = false;

                // Every walker and roller, led to the left end of its run, turns there.
                GameObject[] markers = Alive(p.Get<GameObject[]>("pBullet"));
                GameObject[] walkers = Alive(p.Get<GameObject[]>("baddy")).Where(b => b.typeCode == 1 || b.typeCode == 2).ToArray();
                float[] edge = new float[walkers.Length];
                for (int w = 0; w < walkers.Length; w++)
                {
                    GameObject mark = markers.Where(m => m.position.Y == walkers[w].position.Y && m.position.X < walkers[w].position.X).OrderBy(m => walkers[w].position.X - m.position.X).First();
                    // The marker sits one block past the run's end, so adding 64, half a block's
                    // width, gives the left edge of the walker's blocks.
                    edge[w] = mark.position.X + 64;
                    // Each walker is placed 40 inside that edge and sent left at its own speed, so
                    // it reaches the edge within the 12 frames stepped below.
                    walkers[w].position.X = edge[w] + 40;
                    walkers[w].velocity.X = -walkers[w].speed;
                }
                p.Step(12);
                for (int w = 0; w < walkers.Length; w++)
                {
                    Assert.True(walkers[w].velocity.X > 0, "a walker turns at the end of its blocks");
                    Assert.True(walkers[w].position.X > edge[w], "a walker stays over its blocks");
                }

                // Standing on the sliding platform, he slides with it.
                player.position = slider.position - new Vector2(0, 65);
                player.velocity = Vector2.Zero;
                float low = slider.position.X, high = slider.position.X;
                for (int f = 0; f < 30; f++)
                {
                    p.Step();
                    low = Math.Min(low, slider.position.X); high = Math.Max(high, slider.position.X);
                    // The player may trail the slider by up to 4 pixels horizontally, but must
                    // ride exactly 65 above it.
                    Assert.InRange(player.position.X - slider.position.X, -4, 4);
                    Assert.Equal(slider.position.Y - 65, player.position.Y);
                }
                // A spread of more than 40 pixels shows the platform really moved while he rode
                // it.
                Assert.True(high - low > 40, "the platform slides");

                // Standing on the lift, he rises and sinks with it (the frame it turns, he lifts
                // off it by a few pixels and drops back on).
                player.position = lift.position - new Vector2(0, 65);
                player.velocity = Vector2.Zero;
                low = lift.position.Y; high = lift.position.Y;
                for (int f = 0; f < 30; f++)
                {
                    p.Step();
                    low = Math.Min(low, lift.position.Y); high = Math.Max(high, lift.position.Y);
                    Assert.Equal(lift.position.X, player.position.X);
                    // The range of -6 to 2 allows for him lifting off a few pixels on the frame
                    // the lift turns.
                    Assert.InRange(player.position.Y - (lift.position.Y - 65), -6, 2);
                }
                Assert.True(high - low > 40, "the lift moves");
                Assert.False(player.flag1);
            }
        }

        [Fact]
        public void AWallLowOnTheBodyStopsThePlayerWalkingLeftAsItDoesWalkingRight()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.RUBBISHROBOTS);
                Land(p, "the player drops onto the ground");
                GameObject player = p.Get<GameObject>("player");
                // The start strip's raised blocks span x 896..1151 at y 416..479. He jumps beside
                // them with their top 16 pixels below his head.
                GameObject[] raised = Alive(p.Get<GameObject[]>("block")).Where(b => b.position.Y == Ground - 160 && b.position.X < 1280).ToArray();
                Assert.Equal(2, raised.Length);

                // x = 1186 is 35 right of the wall's right face. y = 432 puts his head 16 pixels
                // above the blocks' top, so the wall meets him low on the body.
                player.position = new Vector2(1151 + 35, 416 - 16 + 32);
                player.velocity = new Vector2(-6, 0);
                p.Pad.SetAxis(VirtualPad.LeftX, -1);
                for (int f = 0; f < 4; f++)
                {
                    p.Step();
                    Assert.True(player.position.Y >= 432, "he does not climb into the wall");
                    // He passes if he is held at x ≥ 1184 or has dropped to y ≥ 512, below the
                    // wall's bottom.
                    Assert.True(player.position.X >= 1184 || player.position.Y >= 512, "the wall stops him walking left");
                }

                // This mirrors the left-walking case: x = 861 is 35 left of the wall's left face
                // at 896.
                player.position = new Vector2(896 - 35, 416 - 16 + 32);
                player.velocity = new Vector2(6, 0);
                p.Pad.SetAxis(VirtualPad.LeftX, 1);
                for (int f = 0; f < 4; f++)
                {
                    p.Step();
                    Assert.True(player.position.Y >= 432, "he does not climb into the wall");
                    Assert.True(player.position.X <= 864 || player.position.Y >= 512, "the wall stops him walking right");
                }
            }
        }
    }
}
