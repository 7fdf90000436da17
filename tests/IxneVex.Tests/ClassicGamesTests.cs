/*
 * Drives the three older games and the pause through a Play harness and the virtual pad, one frame
 * per Step, and checks the game's state after each move. Open and Switch bring a game to play,
 * Pull and ShootOrb act as a player would, and Live picks a target from an object pool. Most
 * checks move an object by hand onto the ship, a shell or a tank, so a single Step shows the
 * collision's result. Each test builds its own Play and disposes it, but the tests also read and
 * write the static Guide.IsTrialMode and MediaPlayer state.
 */
using System.Linq;
using IxneVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace IxneVex.Tests
{
    /// <summary>Games 3 (Grid Warrior), 6 (Nastyroids) and 9 (Terror Tunnel), and the pause.</summary>
    public class ClassicGamesTests
    {
        /// <summary>
        /// Per VirtualPad.SetAxis a trigger value of 0 becomes 0 * 65535 - 32768 = -32768, SDL's
        /// fully released trigger.
        /// </summary>
        const float Released = 0;

        /// <summary>From the start to the game's play, the logo's countdown run out at once.</summary>
        static void Open(Play p, int game)
        {
            // Both triggers are set to released before the game starts, so its first frames read
            // neither as pulled.
            p.Pad.SetAxis(VirtualPad.LeftTrigger, Released);
            p.Pad.SetAxis(VirtualPad.RightTrigger, Released);
            // With the countdown at 1, the single Step below runs it out and the game is in play
            // when Open returns.
            p.State.triggerCount = 1;
            p.Start(game);
            p.Step();
        }

        /// <summary>From play through the pause's quit to the selection, then up to another game's play.</summary>
        static void Switch(Play p, int game)
        {
            // Start pauses; B while paused quits to the selection, as the pause test below also
            // checks.
            p.Press(VirtualPad.Start);
            p.Press(VirtualPad.B);
            Assert.Equal(Gcon.GS_GAMESELECTION, p.Section);
            // Choose moves to the chosen game on the selection screen, and the Start that follows
            // begins its play.
            p.Choose(game);
            p.Press(VirtualPad.Start);
            Assert.Equal(Gcon.GS_PLAYING, p.Section);
            p.Step();
        }

        /// <summary>
        /// Holds the trigger for the given number of frames, then releases it and steps one more
        /// frame, so the game sees the release before the caller's next check; Pull(p, trigger, 1)
        /// is one press and release.
        /// </summary>
        static void Pull(Play p, int trigger, int frames)
        {
            p.Pad.SetAxis(trigger, 1);
            p.Step(frames);
            p.Pad.SetAxis(trigger, Released);
            p.Step();
        }

        /// <summary>
        /// First throws InvalidOperationException when no living object matches, so a test fails
        /// right here if its target is gone.
        /// </summary>
        static GameObject Live(GameObject[] pool, System.Func<GameObject, bool> what)
        {
            return pool.First(o => o.alive && what(o));
        }

        /// <summary>
        /// Game 3, as a player plays: the ship goes up to y 200 under the orb and fires once it
        /// is below it; the kill scores 100.
        /// </summary>
        static void ShootOrb(Play p, GameObject orb)
        {
            GameObject player = p.Get<GameObject>("player");
            int score = p.State.score1;
            p.StepUntil(() =>
            {
                // dx steers toward the orb's x; dy steers toward y 200, e.g. a ship at y 600 gets
                // dy = -400 and pushes the stick up.
                float dx = orb.position.X - player.position.X, dy = 200 - player.position.Y;
                // A 6-pixel dead zone centres the stick near the target, e.g. dx = -40 gives -1
                // (left), dx = 5 gives 0.
                p.Pad.SetAxis(VirtualPad.LeftX, System.Math.Abs(dx) > 6 ? System.Math.Sign(dx) : 0);
                p.Pad.SetAxis(VirtualPad.LeftY, System.Math.Abs(dy) > 6 ? System.Math.Sign(dy) : 0);
                // The fire window of 12 pixels is wider than the 6-pixel dead zone, so the trigger
                // is already held once steering stops.
                p.Pad.SetAxis(VirtualPad.RightTrigger, System.Math.Abs(dx) < 12 ? 1 : Released);
                return !orb.alive;
            }, 300, "the ship shoots the orb down");
            // The stick and trigger are centred afterwards so they do not keep moving or firing
            // the ship in the caller's next steps.
            p.Pad.SetAxis(VirtualPad.LeftX, 0);
            p.Pad.SetAxis(VirtualPad.LeftY, 0);
            p.Pad.SetAxis(VirtualPad.RightTrigger, Released);
            Assert.Equal(score + 100, p.State.score1);
        }

        [Fact]
        public void GridWarriorMovesFiresShieldsEndsAWaveDiesAndEndsAtTheTitle()
        {
            using (Play p = new Play())
            {
                Open(p, GameList.GRIDWARRIOR);
                GameObject player = p.Get<GameObject>("player");
                GameObject[] baddy = p.Get<GameObject[]>("baddy");
                Assert.Equal(new Vector2(560, 600), player.position);
                // Setting the score straight to 30000 and stepping once awards the first extra
                // life, lifting the lives to 4.
                p.State.score1 = 30000;
                p.Step();
                Assert.Equal(4, p.State.lives1);
                p.Tilt(VirtualPad.LeftX, 1, 10);
                Assert.True(player.position.X > 590);

                // The first spawn tick brings two orbs; the wave's time is spent.
                p.StepUntil(() => baddy.Count(o => o.alive && o.typeCode == 1) == 2, 5, "two orbs come");
                // With the wave's minutes gone, only the two living orbs hold the wave open, so
                // the second kill ends it within three frames.
                p.State.timeMinutes = 0;
                ShootOrb(p, Live(baddy, o => o.typeCode == 1));
                ShootOrb(p, Live(baddy, o => o.typeCode == 1));
                p.StepUntil(() => p.Section == Gcon.GS_LEVELCOMPLETE, 3, "the wave ends");
                // Runs the LEVEL COMPLETE countdown out so the next Step starts wave 2.
                p.State.triggerCount = 1;
                p.Step();
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                Assert.Equal(2, p.State.wave);
                Assert.InRange(p.State.timeMinutes, 54, 60);

                // The shield destroys the orb it touches and the ship lives.
                Pull(p, VirtualPad.LeftTrigger, 1);
                Assert.True(player.counter2 > 90);
                GameObject orb = Live(baddy, o => o.typeCode == 1);
                // The orb is moved onto the ship, so the next Step is the collision.
                orb.position = player.position;
                p.Step();
                Assert.False(orb.alive);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);

                // Once the shield has run out an orb's shot kills; the ship comes back.
                p.StepUntil(() => player.counter2 == 0, 110, "the shield runs out");
                // The enemy shot is armed by hand: counter1 = 1 is the value the grunt check below
                // also waits for, and the shot is put on the ship so the next frame hits.
                GameObject shot = p.Get<GameObject[]>("eBullet")[0];
                shot.alive = true; shot.counter1 = 1; shot.position = player.position;
                p.Step();
                Assert.Equal(Gcon.GS_PLAYERDYING, p.Section);
                // The hit takes one life, from 4 to 3.
                Assert.Equal(3, p.State.lives1);
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 70, "the ship respawns");
                Assert.Equal(new Vector2(560, 600), player.position);

                // The grid is clear; the wave's last spawn tick brings two orbs, and the wave waits for them.
                p.State.timeMinutes = 2; p.State.timeBits = 1;
                p.Step();
                Assert.Equal(2, baddy.Count(o => o.alive && o.typeCode == 1));
                Assert.Equal(Gcon.GS_PLAYING, p.Section);

                // With no lives left, the same hit ends the game instead of respawning the ship.
                p.State.lives1 = 0;
                shot.alive = true; shot.counter1 = 1; shot.position = player.position;
                p.Step();
                p.StepUntil(() => p.Section == Gcon.GS_GAMEOVER, 70, "the last life ends the game");
                p.State.triggerCount = 1;
                p.Step();
                Assert.Equal(Gcon.GS_TITLESCREEN, p.Section);

                // A new game's first extra life comes at 30000 again.
                p.Press(VirtualPad.Start);
                // The extra life is awarded again at 30000, so the threshold went back to its
                // start with the new game.
                p.State.score1 = 30000;
                p.Step();
                Assert.Equal(4, p.State.lives1);
            }
        }

        [Fact]
        public void NastyroidsTurnsThrustsSplitsRocksEndsAWaveBringsStalkersAndEndsAtTheTitle()
        {
            using (Play p = new Play())
            {
                Open(p, GameList.NASTYROIDS);
                GameObject player = p.Get<GameObject>("player");
                GameObject[] baddy = p.Get<GameObject[]>("baddy");
                // sPointer 3 marks the big rocks, sPointer 4 the mediums, 5 the small ones and 9
                // the stalkers.
                Assert.Equal(4, baddy.Count(o => o.alive && o.sPointer == 3));
                float facing = player.direction;
                p.Tilt(VirtualPad.LeftX, -1, 10);
                // WrapAngle keeps the difference within -π..π, so turning past ±π still reads as a
                // negative turn; a full left stick for 10 frames turns more than 0.5 radians.
                Assert.True(MathHelper.WrapAngle(player.direction - facing) < -0.5f);
                Pull(p, VirtualPad.LeftTrigger, 10);
                Assert.True(player.speed > 1.5f);

                // A big rock in the line of fire splits in four mediums and scores 10.
                GameObject rock = Live(baddy, o => o.sPointer == 3);
                // The rock is stopped and put six firePoint lengths ahead of the ship, in the line
                // of its shot.
                rock.velocity = Vector2.Zero;
                rock.position = player.position + player.firePoint * 6;
                Pull(p, VirtualPad.RightTrigger, 1);
                p.StepUntil(() => !rock.alive, 10, "the shot breaks the rock");
                Assert.Equal(10, p.State.score1);
                Assert.Equal(4, baddy.Count(o => o.alive && o.sPointer == 4));

                // A medium rammed costs two shields; with the rest shot down the wave ends.
                GameObject medium = Live(baddy, o => o.sPointer == 4);
                medium.position = player.position;
                p.Step();
                Assert.False(medium.alive);
                // Ramming a medium takes two shields, from 10 to 8; the small rock at the end of
                // the grunt test takes one.
                Assert.Equal(8, p.State.lives1);
                // Killing every baddy by hand empties the wave, which ends on the next frame.
                foreach (GameObject o in baddy) { o.alive = false; }
                p.Step();
                Assert.Equal(Gcon.GS_LEVELCOMPLETE, p.Section);
                p.State.triggerCount = 1;
                p.Step();
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                Assert.Equal(2, p.State.wave);
                Assert.Equal(5, baddy.Count(o => o.alive && o.sPointer == 3));
                Assert.True(player.counter5 > 10);
                p.Step(2);
                Assert.Contains(baddy, o => o.alive && o.sPointer == 9);

                // Out of shields, a rammed rock ends the game.
                p.State.lives1 = 0;
                rock = Live(baddy, o => o.sPointer == 3);
                rock.position = player.position;
                p.Step();
                Assert.Equal(Gcon.GS_PLAYERDYING, p.Section);
                p.StepUntil(() => p.Section == Gcon.GS_GAMEOVER, 40, "the dying ship gives way to game over");
                p.State.triggerCount = 1;
                p.Step();
                Assert.Equal(Gcon.GS_TITLESCREEN, p.Section);
            }
        }

        [Fact]
        public void TerrorTunnelAimsShootsRisesAWaveAndEndsWhenHealthRunsOut()
        {
            using (Play p = new Play())
            {
                Open(p, GameList.TERRORTUNNEL);
                GameObject player = p.Get<GameObject>("player");
                GameObject[] baddy = p.Get<GameObject[]>("baddy");
                GameObject[] pBullet = p.Get<GameObject[]>("pBullet");
                Zombie[] zombie = p.Get<Zombie[]>("zombie");
                Assert.Equal(new Vector2(640, 360), player.position);
                // Five frames of full up stick move the reticle more than 30 pixels above its
                // start at y 360.
                p.Tilt(VirtualPad.LeftY, -1, 5);
                Assert.True(player.position.Y < 330);

                // Each gun fires one shell at the reticle; a baddy in a shell's way falls to it.
                Pull(p, VirtualPad.RightTrigger, 1);
                // One pull fires five shells, one from each gun.
                Assert.Equal(5, pBullet.Count(o => o.alive));
                // The shell nearest x 640 is used, the one from the centre.
                GameObject shell = pBullet.Where(o => o.alive).OrderBy(o => System.Math.Abs(o.position.X - 640)).First();
                // A dead pool slot is made a one-hit baddy worth 100 points; lives1 serves as the
                // tanks' health here.
                GameObject bad = baddy.First(o => !o.alive);
                bad.alive = true; bad.sPointer = 5; bad.sprite = p.Get<Texture2D[]>("spriteBank")[5]; bad.typeCode = 1;
                bad.health = 1; bad.counter5 = 100; bad.counter4 = 5; bad.velocity = new Vector2(0, 1);
                // The baddy is put two frames ahead on the shell's path, so the shell reaches it
                // well within the five frames allowed.
                bad.position = shell.position + shell.velocity * 2;
                p.StepUntil(() => p.State.score1 == 100, 5, "the shell destroys the baddy and scores");

                // One second left in the wave makes it rise to wave 2 soon, and the clock is
                // refilled to 30 seconds.
                p.State.timeSeconds = 1;
                p.StepUntil(() => p.State.wave == 2, 70, "the wave rises when the 30 seconds run out");
                Assert.Equal(30, p.State.timeSeconds);

                // A baddy reaching a tank costs its health; the last of it ends the game.
                int score = p.State.score1;
                // The killed baddy is revived on a tank: health falls from 100 to 95, and the
                // score does not change.
                bad.alive = true; bad.position = zombie[3].position;
                p.Step();
                Assert.Equal(95, p.State.lives1);
                Assert.Equal(score, p.State.score1);
                // With 5 health left the next hit takes the last of it and ends the game.
                p.State.lives1 = 5;
                bad.alive = true; bad.position = zombie[3].position;
                p.Step();
                Assert.Equal(Gcon.GS_GAMEOVER, p.Section);
            }
        }

        [Fact]
        public void StartPausesAndResumesAndBWhilePausedStopsTheMusicAndQuitsToTheSelection()
        {
            using (Play p = new Play())
            {
                Open(p, GameList.GRIDWARRIOR);
                GameObject player = p.Get<GameObject>("player");
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                p.Press(VirtualPad.Start);
                Assert.True(p.State.paused);
                Assert.Equal(MediaState.Paused, MediaPlayer.State);
                // While paused neither the ship nor timeBits moves, though the stick is held for
                // 10 frames.
                int time = p.State.timeBits;
                p.Tilt(VirtualPad.LeftX, 1, 10);
                Assert.Equal(560, player.position.X);
                Assert.Equal(time, p.State.timeBits);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);

                p.Press(VirtualPad.Start);
                Assert.False(p.State.paused);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                p.Tilt(VirtualPad.LeftX, 1, 10);
                Assert.True(player.position.X > 590);

                p.Press(VirtualPad.Start);
                Assert.True(p.State.paused);
                // B while paused leaves play, clears the pause and stops the music.
                p.Press(VirtualPad.B);
                Assert.Equal(Gcon.GS_GAMESELECTION, p.Section);
                Assert.False(p.State.paused);
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
            }
        }

        [Fact]
        public void GridWarriorGruntsFireToTheLastWaveAndReducedBoxesAreCentred()
        {
            using (Play p = new Play())
            {
                Open(p, GameList.GRIDWARRIOR);
                GameObject player = p.Get<GameObject>("player");
                GameObject[] eBullet = p.Get<GameObject[]>("eBullet");
                GameObject[] baddy = p.Get<GameObject[]>("baddy");

                // An orb's shot beside the ship kills on neither side; over it, it kills.
                GameObject shot = eBullet[0];
                // The same shot is placed 20 pixels right, 20 left and then 4 pixels off; PLAYING
                // is checked before each placing, so only the last one kills.
                foreach (int dx in new[] { 20, -20, 4 })
                {
                    Assert.Equal(Gcon.GS_PLAYING, p.Section);
                    shot.alive = true; shot.counter1 = 1; shot.position = player.position + new Vector2(dx, 0);
                    p.Step();
                }
                Assert.Equal(Gcon.GS_PLAYERDYING, p.Section);
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 70, "the ship respawns");

                // The full game's last waves: a grid full of grunts fires.
                Guide.IsTrialMode = false;
                // With the wave's minutes spent, only the grunts placed below keep the wave in
                // play.
                p.State.timeMinutes = 0;
                // 250 grunts on 20 columns 32 pixels apart from x 176, all at y 120, e.g. i = 21
                // lands at x 208, stacked with i = 1.
                for (int i = 0; i < 250; i++)
                {
                    baddy[i].alive = true; baddy[i].typeCode = 1; baddy[i].sPointer = 3; baddy[i].yTarget = 120;
                    baddy[i].position = new Vector2(176 + (i % 20) * 32, 120); baddy[i].velocity = new Vector2(1, 0);
                }
                foreach (int wave in new[] { 10, 12 })
                {
                    // Old shots are cleared so only a shot fired on the new wave can meet the
                    // check.
                    foreach (GameObject o in eBullet) { o.alive = false; }
                    p.State.wave = wave;
                    p.StepUntil(() => eBullet.Any(o => o.alive && o.counter1 == 1), 100, "grunts fire on wave " + wave);
                }

                // Game 6's ship: a small rock just off its right side passes as on its left.
                Switch(p, GameList.NASTYROIDS);
                player = p.Get<GameObject>("player");
                GameObject rock = baddy[0];
                // A small rock with no velocity stays exactly where each check puts it.
                rock.sPointer = 5; rock.sprite = p.Get<Texture2D[]>("spriteBank")[5]; rock.velocity = Vector2.Zero;
                // The rock 34 pixels to either side is left alone; at 20 pixels it is rammed and
                // takes one shield, 10 to 9.
                foreach (int dx in new[] { 34, -34 })
                {
                    rock.position = player.position + new Vector2(dx, 0);
                    p.Step();
                    Assert.True(rock.alive, "no ram at " + dx);
                }
                rock.position = player.position + new Vector2(20, 0);
                p.Step();
                Assert.False(rock.alive);
                Assert.Equal(9, p.State.lives1);
            }
        }

        [Fact]
        public void TerrorTunnelKillsABaddyOnceAndItsClockRunsAfterNastyroidsRanOutOfTime()
        {
            using (Play p = new Play())
            {
                Open(p, GameList.NASTYROIDS);
                // One tick left on the Nastyroids clock runs it out within the two steps and sets
                // timerGone.
                p.State.timeMinutes = 0; p.State.timeSeconds = 0; p.State.timeBits = 1;
                p.Step(2);
                Assert.True(p.State.timerGone);

                Switch(p, GameList.TERRORTUNNEL);
                // Each wave is cut to its last second; both waves rising shows Terror Tunnel's
                // clock runs after the Nastyroids timeout.
                p.State.timeSeconds = 1;
                p.StepUntil(() => p.State.wave == 2, 70, "the first wave ends");
                p.State.timeSeconds = 1;
                p.StepUntil(() => p.State.wave == 3, 70, "the second wave ends");

                // The two outer shells meet at the reticle: a baddy there takes one and scores once.
                GameObject[] pBullet = p.Get<GameObject[]>("pBullet");
                GameObject[] baddy = p.Get<GameObject[]>("baddy");
                Pull(p, VirtualPad.RightTrigger, 1);
                GameObject[] pair = null;
                p.StepUntil(() =>
                {
                    GameObject[] live = pBullet.Where(o => o.alive).ToArray();
                    // Looks at every ordered pair of living shells and keeps the first within 46
                    // pixels; FirstOrDefault gives null while none are that close.
                    pair = live.SelectMany(a => live.Where(b => a != b && Vector2.Distance(a.position, b.position) < 46).Select(b => new[] { a, b })).FirstOrDefault();
                    return pair != null;
                }, 40, "two shells meet");
                GameObject bad = baddy.First(o => !o.alive);
                bad.alive = true; bad.sPointer = 5; bad.sprite = p.Get<Texture2D[]>("spriteBank")[5]; bad.typeCode = 1;
                bad.health = 1; bad.counter5 = 100; bad.counter4 = 5; bad.velocity = new Vector2(0, 1);
                // The baddy is put at the pair's midpoint, where either shell could hit it.
                bad.position = (pair[0].position + pair[1].position) / 2;
                int score = p.State.score1;
                p.Step();
                Assert.Equal(score + 100, p.State.score1);
                // Exactly one of the two shells is spent and the score rises by 100 once, so the
                // baddy is killed a single time.
                Assert.Equal(1, pair.Count(o => o.alive));
            }
        }
    }
}
