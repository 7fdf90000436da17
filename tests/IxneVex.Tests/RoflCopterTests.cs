/*
 * Tests for the ROFLCOPTER game, run through the Play harness. The helpers write enemies, player
 * shots and enemy bullets straight into free slots of the game's object pools. Each test then
 * steps frames and checks the game's results: score, lives, wave, weapon, section, and the pickups
 * in the collectable pool. Every test first calls Start, so play has begun before anything is
 * planted.
 */
using System;
using System.Collections.Generic;
using IxneVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace IxneVex.Tests
{
    public class RoflCopterTests
    {
        // Puts an enemy into the first free slot, as the spawner does; it holds its fire.
        static GameObject Enemy(Play p, int type, int pointer, Vector2 at)
        {
            // Takes the first slot that is not alive, so an enemy planted earlier in the same
            // frame keeps its slot. A full pool throws instead of overwriting a live enemy.
            foreach (GameObject b in p.Get<GameObject[]>("baddy"))
            {
                if (!b.alive)
                {
                    b.alive = true;
                    b.typeCode = type;
                    b.sPointer = pointer;
                    b.sprite = p.Get<Texture2D[]>("spriteBank")[pointer];
                    b.position = at;
                    // Drifts left 2 a frame. yTarget is set by type: type 1 gets 0 and every other
                    // type gets 700.
                    b.velocity = new Vector2(-2, 0);
                    b.speed = 0;
                    b.yTarget = type == 1 ? 0 : 700;
                    b.counter3 = 1000;
                    return b;
                }
            }
            throw new InvalidOperationException("no free enemy slot");
        }

        // Puts a player shot into the first free slot, as the firing code does.
        static GameObject Shot(Play p, Vector2 at)
        {
            // Uses the same first-free-slot search as Enemy. The shot flies right at 10 a frame
            // and uses sprite 3.
            foreach (GameObject b in p.Get<GameObject[]>("pBullet"))
            {
                if (!b.alive)
                {
                    b.alive = true;
                    b.sPointer = 3;
                    b.sprite = p.Get<Texture2D[]>("spriteBank")[3];
                    b.position = at;
                    b.velocity = new Vector2(10, 0);
                    return b;
                }
            }
            throw new InvalidOperationException("no free shot slot");
        }

        // Holds the right trigger, then lets it go.
        static void Fire(Play p, int frames)
        {
            p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
            p.Step(frames);
            p.Pad.SetAxis(VirtualPad.RightTrigger, 0);
            // Without this extra step after letting go, the game would not see the trigger
            // released before the next action.
            p.Step();
        }

        /// <summary>
        /// Copies the live members, in pool order, into a new list. A list taken before a step
        /// stays as it was, so Contains can pick out objects that came alive during that step.
        /// </summary>
        static List<GameObject> Alive(GameObject[] pool)
        {
            List<GameObject> live = new List<GameObject>();
            foreach (GameObject o in pool)
            {
                if (o.alive) { live.Add(o); }
            }
            return live;
        }

        /// <summary>
        /// Kills the ship by placing a motionless enemy bullet on it and stepping once. If every
        /// eBullet slot is taken, nothing is placed and the section check fails.
        /// </summary>
        static void Die(Play p)
        {
            GameObject player = p.Get<GameObject>("player");
            foreach (GameObject b in p.Get<GameObject[]>("eBullet"))
            {
                if (!b.alive)
                {
                    b.alive = true;
                    b.position = player.position;
                    b.velocity = Vector2.Zero;
                    break;
                }
            }
            p.Step();
            Assert.Equal(Gcon.GS_PLAYERDYING, p.Section);
        }

        [Fact]
        public void TheShipMovesFiresKillsPicksUpAWeaponRisesAWaveDiesRespawnsAndTheGameEnds()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.ROFLCOPTER);
                StateEngine s = p.State;
                GameObject player = p.Get<GameObject>("player");
                Assert.True(s.ready);
                Assert.Equal(0, s.score1);
                Assert.Equal(3, s.lives1);
                Assert.Equal(1, s.wave);
                Assert.Equal(0, s.weapon1);

                p.Tilt(VirtualPad.LeftX, 1, 10);
                // Only lower bounds are checked, so the test does not depend on the exact ship
                // speed.
                Assert.True(player.position.X >= 150, "the stick moves the ship right");
                p.Tilt(VirtualPad.LeftY, -1, 4);
                Assert.True(player.position.Y <= 280, "the stick moves the ship up");

                // A rocket ahead of the ship, shot down by held fire.
                Enemy(p, 1, 1, player.position + new Vector2(250, 11));
                // The rocket starts 250 ahead and 11 below the ship. Thirty frames of held fire
                // bring down this one kill, worth 10.
                Fire(p, 30);
                Assert.Equal(10, s.score1);

                // Kills ahead of the ship until one drops a pickup, which drifts onto it (a shot may
                // also kill further ahead).
                GameObject[] collectable = p.Get<GameObject[]>("collectable");
                // Each pass puts an enemy and a shot together 75 ahead of the ship, so the shot
                // kills it on the next step. The loop stops at the first drop, or after 300 tries.
                for (int c = 0; c < 300 && Alive(collectable).Count == 0; c++)
                {
                    Vector2 at = player.position + new Vector2(75, 0);
                    Enemy(p, 1, 1, at);
                    Shot(p, at);
                    p.Step();
                }
                // Exactly one pickup must be alive. Pickups that were already alive would make the
                // weapon check ambiguous.
                GameObject pow = Assert.Single(Alive(collectable));
                p.StepUntil(() => !pow.alive, 150, "the ship picks the pickup up");
                Assert.Equal(pow.typeCode, s.weapon1);

                // The new weapon fires.
                p.StepUntil(() => player.counter1 <= 0, 25, "the gun cools down");
                Fire(p, 1);
                List<GameObject> shots = Alive(p.Get<GameObject[]>("pBullet"));
                // Each weapon type has its own sign. Type 1 fires extra shots angled up and down,
                // type 2 fires vertical shots with sprite 12, and type 3 leaves a short cooldown
                // of 1 to 6.
                if (s.weapon1 == 1)
                {
                    Assert.Contains(shots, b => b.velocity.X > 9 && b.velocity.Y < -2);
                    Assert.Contains(shots, b => b.velocity.X > 9 && b.velocity.Y > 2);
                }
                if (s.weapon1 == 2)
                {
                    Assert.Contains(shots, b => b.velocity == new Vector2(0, -10) && b.sPointer == 12);
                    Assert.Contains(shots, b => b.velocity == new Vector2(0, 10) && b.sPointer == 12);
                }
                if (s.weapon1 == 3)
                {
                    Assert.InRange(player.counter1, 1, 6);
                }

                // A timer of 1 runs out on the next step, which ends the wave. The new wave's
                // timer starts near 1500, less the frames already counted.
                s.triggerCount = 1;
                p.Step();
                Assert.Equal(2, s.wave);
                Assert.InRange(s.triggerCount, 1495, 1500);

                Die(p);
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 30, "the ship respawns");
                Assert.Equal(2, s.lives1);
                // A respawn resets the weapon to 0 and puts the ship back at (100, 300).
                Assert.Equal(0, s.weapon1);
                Assert.Equal(new Vector2(100, 300), player.position);

                s.lives1 = 0;
                Die(p);
                p.StepUntil(() => p.Section == Gcon.GS_GAMEOVER, 30, "the last life ends the game");
                p.StepUntil(() => p.Section == Gcon.GS_TITLESCREEN, 210, "the game over returns to the title");
            }
        }

        [Fact]
        public void AReplayFromTheTitleStartsAfreshAndTheTrialEndsAfterWaveFour()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.ROFLCOPTER);
                StateEngine s = p.State;
                GameObject player = p.Get<GameObject>("player");
                // State left far from its start values, so that each reset below is seen.
                s.wave = 3;
                s.score1 = 500;
                s.weapon1 = 3;
                s.lives1 = 0;
                Die(p);
                p.StepUntil(() => p.Section == Gcon.GS_TITLESCREEN, 240, "the game over returns to the title");
                Assert.Equal(0, s.triggerCount);

                // The wall height as another game leaves it, too tall for the spawner's sums.
                s.counter1 = 99;
                p.Press(VirtualPad.Start);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                Assert.True(s.ready);
                Assert.Equal(0, s.score1);
                Assert.Equal(3, s.lives1);
                Assert.Equal(1, s.wave);
                Assert.Equal(0, s.weapon1);
                // The spawner's wall height is back in 1..6, whatever value was left behind.
                Assert.InRange(s.counter1, 1, 6);
                Assert.Equal(new Vector2(100, 300), player.position);
                p.Step();
                Assert.Equal(1, s.wave);
                Assert.InRange(s.triggerCount, 1490, 1500);

                // Play starts every game in trial mode, so the end of wave 4 brings up the trial
                // screen.
                s.wave = 4;
                s.triggerCount = 1;
                p.Step(2);
                Assert.Equal(Gcon.GS_TRIALLIMIT, p.Section);
            }
        }

        [Fact]
        public void AShotKillsOneEnemyAtMostAndAFallingCometOnlyAbsorbsIt()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.ROFLCOPTER);
                StateEngine s = p.State;

                Vector2 at = new Vector2(700, 300);
                Enemy(p, 2, 5, at);
                // Both enemies and the shot share one point. One kill is worth 30, and the score
                // stays at 30, which proves only one enemy died.
                GameObject second = Enemy(p, 2, 5, at);
                GameObject shot = Shot(p, at);
                p.Step();
                Assert.False(shot.alive);
                Assert.True(second.alive, "the spent shot leaves the second enemy alone");
                Assert.Equal(30, s.score1);

                at = new Vector2(700, 500);
                GameObject comet = Enemy(p, 4, 8, at);
                // The comet is stopped so that it stays on top of the shot when the step runs.
                comet.velocity = Vector2.Zero;
                GameObject behind = Enemy(p, 3, 6, at);
                shot = Shot(p, at);
                p.Step();
                Assert.False(shot.alive);
                Assert.True(comet.alive, "a comet is not shot down");
                Assert.True(behind.alive, "the shot the comet took kills nothing behind it");
                // The score is still 30, so the comet took the shot without scoring and without
                // passing it on.
                Assert.Equal(30, s.score1);
            }
        }

        [Fact]
        public void KillsSometimesDropTheirWeaponsPickupThatDriftsLeftButNeverIntoAFullPool()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.ROFLCOPTER);
                Texture2D[] bank = p.Get<Texture2D[]>("spriteBank");
                GameObject[] collectable = p.Get<GameObject[]>("collectable");
                // Indexed by the pickup's typeCode, 1..3; slot 0 is never read.
                int[] pointerFor = { 0, 7, 11, 14 };
                HashSet<int> types = new HashSet<int>();
                int kills = 0;
                for (int frame = 0; frame < 12; frame++)
                {
                    List<GameObject> before = Alive(collectable);
                    for (int i = 0; i < 40; i++)
                    {
                        // A 10 by 4 grid spaced 80 apart, covering x 300..1020 and y 150..390.
                        // Twelve frames of 40 kills each make 480 kills.
                        Vector2 at = new Vector2(300 + (i % 10) * 80, 150 + (i / 10) * 80);
                        Enemy(p, 2, 5, at);
                        Shot(p, at);
                        kills++;
                    }
                    p.Step();
                    foreach (GameObject pow in Alive(collectable))
                    {
                        if (!before.Contains(pow))
                        {
                            Assert.InRange(pow.typeCode, 1, 3);
                            Assert.Equal(pointerFor[pow.typeCode], pow.sPointer);
                            Assert.Same(bank[pow.sPointer], pow.sprite);
                            Assert.Equal(new Vector2(-2, 0), pow.velocity);
                            // Dropped where an enemy died, then a step or two left.
                            Assert.InRange((pow.position.X + 6 - 300) % 80, 0, 5);
                            // Y stays on its grid row because the drift has no vertical part.
                            Assert.Equal(0, ((int)pow.position.Y - 150) % 80);
                            types.Add(pow.typeCode);
                        }
                    }
                }
                int drops = Alive(collectable).Count;
                // The upper bound, kills / 3 (160 here), holds the drop rate below one in three.
                Assert.InRange(drops, 1, kills / 3);
                Assert.Equal(3, types.Count);

                // Fills every collectable slot with a still object far off screen, so the pool has
                // no room left.
                foreach (GameObject pow in collectable)
                {
                    pow.alive = true;
                    pow.typeCode = 0;
                    pow.position = new Vector2(2000, 0);
                    pow.velocity = Vector2.Zero;
                }
                for (int i = 0; i < 40; i++)
                {
                    Vector2 at = new Vector2(300 + (i % 10) * 80, 150 + (i / 10) * 80);
                    Enemy(p, 2, 5, at);
                    Shot(p, at);
                }
                p.Step();
                // No pickup overwrote a live slot. The kills still score, 30 each: (480 + 40) * 30
                // = 15600.
                Assert.All(collectable, pow => Assert.Equal(new Vector2(2000, 0), pow.position));
                Assert.Equal((kills + 40) * 30, p.State.score1);
            }
        }
    }
}
