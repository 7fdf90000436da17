using System.Linq;
using IxneVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace IxneVex.Tests
{
    public class ViperWingTests
    {
        /// <summary>
        /// From the start to the first frame of play, with the right trigger at rest.
        /// </summary>
        static void Begin(Play p)
        {
            p.Start(GameList.VIPERWING);
            p.Pad.SetAxis(VirtualPad.RightTrigger, 0);
            p.Step();
        }

        /// <summary>
        /// The sky as it is once every baddy and enemy shot is gone and the wave clock has just
        /// launched: nothing can reach the ship for the next 55 frames.
        /// </summary>
        static void ClearSky(Play p)
        {
            foreach (GameObject b in p.Get<GameObject[]>("baddy")) b.alive = false;
            foreach (GameObject b in p.Get<GameObject[]>("eBullet")) b.alive = false;
            p.State.counter1 = 0;
        }

        [Fact]
        public void TheShipMovesFiresShootsABaddyDiesRespawnsClearsAWaveAndGameOverReturnsToTheTitle()
        {
            using (Play p = new Play())
            {
                Guide.IsTrialMode = false;
                Begin(p);
                Assert.True(p.State.ready);
                GameObject player = p.Get<GameObject>("player");
                GameObject[] baddy = p.Get<GameObject[]>("baddy");
                Assert.Equal(new Vector2(640, 600), player.position);
                // Two baddies are left to launch in wave 1's quota of 15.
                p.State.counter2 = 13;

                Vector2 tile = p.Get<Vector2>("tileOff");
                p.Tilt(VirtualPad.LeftX, -1, 10);
                Assert.True(player.position.X < 640);
                Assert.NotEqual(tile, p.Get<Vector2>("tileOff"));

                // A baddy launches above the strip and comes down; ramming the ship destroys both.
                p.StepUntil(() => baddy.Any(b => b.alive), 60, "a baddy launches");
                GameObject first = baddy.First(b => b.alive);
                Assert.True(first.position.Y < 0);
                Assert.InRange(first.position.X, 325, 955);
                float y = first.position.Y;
                p.Step();
                Assert.True(first.position.Y > y);
                first.position = player.position;
                p.Step();
                Assert.Equal(Gcon.GS_PLAYERDYING, p.Section);
                Assert.False(first.alive);
                Assert.Equal(3, p.State.lives1);
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 30, "the ship respawns");
                Assert.Equal(2, p.State.lives1);
                Assert.Equal(new Vector2(640, 600), player.position);

                // The last baddy of the wave, in front of the ship, is shot down with RT.
                p.StepUntil(() => baddy.Any(b => b.alive), 60, "the last baddy launches");
                GameObject last = baddy.First(b => b.alive);
                last.position = player.position + new Vector2(0, -150);
                p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
                p.StepUntil(() => p.State.score1 > 0, 40, "a shot destroys the baddy");
                p.Pad.SetAxis(VirtualPad.RightTrigger, 0);
                Assert.False(last.alive);
                Assert.Equal(last.counter5, p.State.score1);
                Assert.Contains(p.Get<Explosion[]>("explosion"), e => e.active);

                // With the quota spent and no baddy left the ship flies off and wave 2 begins.
                Assert.Equal(Gcon.GS_LEVELCOMPLETE, p.Section);
                int score = p.State.score1;
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 250, "the next wave begins");
                Assert.Equal(2, p.State.wave);
                Assert.Equal(0, p.State.counter2);
                Assert.Equal(score, p.State.score1);
                Assert.Equal(2, p.State.lives1);
                Assert.Equal(new Vector2(640, 600), player.position);

                // The last ship lost ends the game, and the game-over screen returns to the title.
                p.State.lives1 = 0;
                p.StepUntil(() => baddy.Any(b => b.alive), 60, "wave 2 launches a baddy");
                baddy.First(b => b.alive).position = player.position;
                p.Step();
                Assert.Equal(Gcon.GS_PLAYERDYING, p.Section);
                p.StepUntil(() => p.Section == Gcon.GS_GAMEOVER, 30, "game over follows");
                p.StepUntil(() => p.Section == Gcon.GS_TITLESCREEN, 210, "the game over returns to the title");
                Assert.Equal(1, p.State.wave);
            }
        }

        [Fact]
        public void TheShipStaysInTheStripPausesAndEachPickupGivesItsWeapon()
        {
            using (Play p = new Play())
            {
                Begin(p);
                GameObject player = p.Get<GameObject>("player");
                GameObject[] pBullet = p.Get<GameObject[]>("pBullet");
                GameObject[] collectable = p.Get<GameObject[]>("collectable");
                Texture2D[] spriteBank = p.Get<Texture2D[]>("spriteBank");

                // The ship is held inside the strip x 325..955 and on the screen, by half its size.
                ClearSky(p);
                p.Tilt(VirtualPad.LeftX, -1, 62);
                Assert.Equal(325 + player.sprite.Width / 2, player.position.X);
                ClearSky(p);
                p.Tilt(VirtualPad.LeftY, 1, 25);
                Assert.Equal(720 - player.sprite.Height / 2, player.position.Y);

                // Start pauses: nothing moves until Start again.
                p.Press(VirtualPad.Start);
                Assert.True(p.State.paused);
                p.Tilt(VirtualPad.LeftX, 1, 5);
                Assert.Equal(325 + player.sprite.Width / 2, player.position.X);
                p.Press(VirtualPad.Start);
                Assert.False(p.State.paused);
                p.Tilt(VirtualPad.LeftX, 1, 10);
                Assert.True(player.position.X > 325 + player.sprite.Width / 2);
                player.position = new Vector2(640, 600);

                ClearSky(p);
                // Weapon 0: one shot up from the nose at 10 a frame every 20 frames, so held fire
                // puts the shots 200 apart.
                p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
                p.StepUntil(() => pBullet.Count(b => b.alive) == 2, 30, "a second shot");
                p.Pad.SetAxis(VirtualPad.RightTrigger, 0);
                GameObject[] two = pBullet.Where(b => b.alive).OrderBy(b => b.position.Y).ToArray();
                Assert.All(two, b => Assert.Equal(new Vector2(0, -10), b.velocity));
                Assert.Equal(200, two[1].position.Y - two[0].position.Y);
                p.StepUntil(() => !pBullet.Any(b => b.alive), 80, "shots are freed above the screen");
                ClearSky(p);

                // A pickup that reaches the ship is used up and sets the weapon of its type;
                // pickups fall and are freed below the screen.
                GameObject pow = collectable[0];
                for (int w = 1; w <= 3; w++)
                {
                    pow.alive = true;
                    pow.sPointer = 7 + w;
                    pow.sprite = spriteBank[pow.sPointer];
                    pow.typeCode = w;
                    pow.velocity = new Vector2(0, 2);
                    pow.position = player.position + new Vector2(0, -40);
                    p.Step(10);
                    Assert.False(pow.alive);
                    ClearSky(p);
                    Assert.Equal(w, p.State.weapon1);
                    p.Step(25);
                    p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
                    p.StepUntil(() => pBullet.Count(b => b.alive) >= 2, 10, "weapon " + w + " fires");
                    p.Pad.SetAxis(VirtualPad.RightTrigger, 0);
                    GameObject[] shots = pBullet.Where(b => b.alive).OrderBy(b => b.position.Y).ToArray();
                    if (w == 1)
                    {
                        // A spread of three, all climbing.
                        Assert.Equal(3, shots.Length);
                        Assert.All(shots, b => Assert.True(b.velocity.Y < 0));
                        float[] xs = shots.Select(b => b.velocity.X).OrderBy(x => x).ToArray();
                        Assert.True(xs[0] < 0 && xs[2] > 0);
                    }
                    if (w == 2)
                    {
                        // One up, one left and one right.
                        Assert.Equal(3, shots.Length);
                        Assert.Single(shots, b => b.velocity.Y < -9);
                        Assert.Equal(2, shots.Count(b => System.Math.Abs(b.velocity.X) > 9));
                    }
                    if (w == 3)
                    {
                        // Rapid fire: single shots 7 frames, 70 pixels, apart.
                        Assert.Equal(2, shots.Length);
                        Assert.All(shots, b => Assert.Equal(0, b.velocity.X));
                        Assert.Equal(70, shots[1].position.Y - shots[0].position.Y);
                    }
                    p.StepUntil(() => !pBullet.Any(b => b.alive), 80, "shots are freed at the screen's edge");
                    ClearSky(p);
                }
                pow.alive = true;
                pow.position = new Vector2(400, 760);
                p.Step(6);
                Assert.False(pow.alive);
            }
        }

        [Fact]
        public void BaddiesLaunchByWaveTakeHitsShootAndTheirShotDestroysTheShip()
        {
            using (Play p = new Play())
            {
                Guide.IsTrialMode = false;
                Begin(p);
                GameObject player = p.Get<GameObject>("player");
                GameObject[] baddy = p.Get<GameObject[]>("baddy");
                GameObject[] eBullet = p.Get<GameObject[]>("eBullet");
                Texture2D[] spriteBank = p.Get<Texture2D[]>("spriteBank");
                int[] sprites = { 0, 3, 4, 5, 7, 11, 12, 14 };

                // With the wave clock run out every frame, wave 1 launches its quota of 15, of
                // types 1 and 2 only, and then no more.
                for (int c = 0; c < 20; c++)
                {
                    p.State.counter1 = 60;
                    p.Step();
                }
                Assert.Equal(15, p.State.counter2);
                Assert.Equal(15, baddy.Count(b => b.alive));
                Assert.All(baddy.Where(b => b.alive), b => Assert.InRange(b.typeCode, 1, 2));
                GameObject tough = baddy.First(b => b.alive && b.typeCode == 2);
                // A type 2 baddy takes two shots: the first turns it red, the second destroys it
                // for its 100 points.
                ClearSky(p);
                p.State.counter2 = 0;
                tough.alive = true;
                tough.position = player.position + new Vector2(0, -150);
                p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
                p.StepUntil(() => tough.health == 1, 20, "the first shot hits");
                Assert.True(tough.alive);
                Assert.True(tough.beenHit > 0);
                Assert.Equal(0, p.State.score1);
                p.StepUntil(() => !tough.alive, 30, "the second shot destroys it");
                p.Pad.SetAxis(VirtualPad.RightTrigger, 0);
                Assert.Equal(100, p.State.score1);

                // Once on screen, it fires its pattern: type 2 drops a ufoBul2 straight down.
                ClearSky(p);
                tough.alive = true;
                tough.health = 2;
                tough.position = new Vector2(400, 100);
                tough.counter3 = 0;
                p.StepUntil(() => eBullet.Any(b => b.alive), 300, "the baddy fires");
                GameObject shot = eBullet.First(b => b.alive);
                Assert.Equal(6, shot.sPointer);
                Assert.Equal(new Vector2(0, 5), shot.velocity);

                // Its shot reaching the ship destroys it; the dying step takes the life and the
                // weapon and respawns the ship.
                p.State.weapon1 = 2;
                shot.position = player.position;
                p.Step();
                Assert.Equal(Gcon.GS_PLAYERDYING, p.Section);
                Assert.False(shot.alive);
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 30, "the ship respawns");
                Assert.Equal(2, p.State.lives1);
                Assert.Equal(0, p.State.weapon1);

                // Wave 6 draws on all seven types, each with its own sprite.
                ClearSky(p);
                p.State.wave = 6;
                p.State.counter2 = 0;
                for (int c = 0; c < 30; c++)
                {
                    p.State.counter1 = 60;
                    p.Step();
                }
                Assert.Contains(baddy, b => b.alive && b.typeCode > 2);
                Assert.All(baddy.Where(b => b.alive), b =>
                {
                    Assert.InRange(b.typeCode, 1, 7);
                    Assert.Equal(sprites[b.typeCode], b.sPointer);
                    Assert.Same(spriteBank[b.sPointer], b.sprite);
                });
            }
        }

        [Fact]
        public void DeathWinsOverTheWavesEndAndTheNextWaveKeepsScoreLivesAndWeaponThenTheTrialEnds()
        {
            using (Play p = new Play())
            {
                Begin(p);
                GameObject player = p.Get<GameObject>("player");
                GameObject[] baddy = p.Get<GameObject[]>("baddy");

                // The wave's last baddy rams the ship: the ship's death comes first, and the wave
                // ends on the first frame after the respawn.
                p.StepUntil(() => baddy.Any(b => b.alive), 60, "a baddy launches");
                p.State.counter2 = 15;
                baddy.First(b => b.alive).position = player.position;
                p.Step();
                Assert.Equal(Gcon.GS_PLAYERDYING, p.Section);
                p.StepUntil(() => p.Section != Gcon.GS_PLAYERDYING, 30, "the ship respawns");
                Assert.Equal(2, p.State.lives1);
                p.StepUntil(() => p.Section == Gcon.GS_LEVELCOMPLETE, 2, "the wave ends");

                // The level-complete step flies the ship off; wave 2 starts its clock and count
                // from zero and keeps score, lives and weapon, without running init again.
                p.State.score1 = 250;
                p.State.weapon1 = 3;
                p.State.counter1 = 40;
                player.position.Y = -580;
                p.StepUntil(() => p.Section != Gcon.GS_LEVELCOMPLETE, 10, "the next wave begins");
                Assert.Equal(2, p.State.wave);
                Assert.Equal(0, p.State.counter1);
                Assert.Equal(0, p.State.counter2);
                Assert.Equal(250, p.State.score1);
                Assert.Equal(2, p.State.lives1);
                Assert.Equal(3, p.State.weapon1);
                Assert.True(p.State.ready);
                Assert.Equal(new Vector2(640, 600), player.position);

                // In trial mode the trial screen follows the first wave.
                p.StepUntil(() => p.Section == Gcon.GS_TRIALLIMIT, 2, "the trial screen follows");
            }
        }
    }
}
