using System;
using System.Linq;
using IxneVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace IxneVex.Tests
{
    public class ImadeacloneTests
    {
        // A zombie where one would walk in from a spawn point or the level builder would stand.
        static Zombie Place(Zombie z, Vector2 at, int health)
        {
            z.alive = true;
            z.position = at;
            z.health = health;
            z.speed = 1;
            z.sPointer = 2;
            z.typeCode = 1;
            return z;
        }

        // A pickup where a killed zombie would drop it.
        static void Drop(Play p, int sPointer, int weapon, Vector2 at)
        {
            GameObject c = p.Get<GameObject[]>("collectable").First(g => !g.alive);
            c.alive = true;
            c.sPointer = sPointer;
            c.sprite = p.Get<Texture2D[]>("spriteBank")[sPointer];
            c.typeCode = weapon;
            c.position = at;
        }

        static void Fire(Play p)
        {
            p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
            p.Step();
            p.Pad.SetAxis(VirtualPad.RightTrigger, 0);
        }

        [Fact]
        public void AStageIsWalkedShotThroughDiedInAndEscapedAndTheGameEndsAtTheTitle()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.IMADEACLONE);
                p.Step();
                StateEngine s = p.State;
                GameObject player = p.Get<GameObject>("player");
                Zombie[] zombie = p.Get<Zombie[]>("zombie");
                Assert.Equal(0, s.counter1);
                Assert.Equal(new Vector2(640, 12500), player.position);
                Assert.Equal(60, zombie.Count(z => z.alive));

                // Up the start corridor; the camera follows once the player passes 12440.
                p.Tilt(VirtualPad.LeftY, -1, 30);
                Assert.Equal(new Vector2(640, 12380), player.position);
                Assert.Equal(new Vector2(640, 12380), p.Get<Vector2>("cameraOff"));

                // Aim up the level and fire at a zombie coming down the corridor.
                Zombie target = Place(zombie[299], new Vector2(640, 12180), 1);
                p.Pad.SetAxis(VirtualPad.RightY, -1);
                p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
                p.StepUntil(() => !target.alive, 30, "a shot up the level kills the zombie");
                p.Pad.SetAxis(VirtualPad.RightY, 0);
                p.Pad.SetAxis(VirtualPad.RightTrigger, 0);
                p.Step();
                Assert.Equal(10, s.score1);
                Assert.Equal(MathHelper.Pi, Math.Abs(player.direction), 3);

                // A zombie reaches the player: dying, then back in play on the same spot with a
                // life less and the zombies gone.
                Place(zombie[298], player.position, 1);
                p.Step();
                Assert.Equal(Gcon.GS_PLAYERDYING, p.Section);
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 60, "the player respawns");
                Assert.Equal(2, s.lives1);
                Assert.DoesNotContain(zombie, z => z.alive);
                Assert.Equal(12380, player.position.Y);

                // Near the top, walking up onto the escape tiles survives the stage.
                player.position = new Vector2(640, 450);
                p.Pad.SetAxis(VirtualPad.LeftY, -1);
                p.StepUntil(() => p.Section == Gcon.GS_LEVELCOMPLETE, 20, "the escape tiles end the stage");
                p.Pad.SetAxis(VirtualPad.LeftY, 0);
                Assert.Equal(1, s.wave);
                s.triggerCount = 1;
                p.StepUntil(() => s.wave == 2 && s.counter1 == 0, 5, "the next stage builds");
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                Assert.Equal(2, s.bdrop);
                Assert.Equal(new Vector2(640, 12500), player.position);
                Assert.Equal(70, zombie.Count(z => z.alive));

                // The last life goes: game over, then the title, and Start plays a new game.
                s.lives1 = 0;
                Place(zombie[299], player.position, 1);
                p.Step();
                p.StepUntil(() => p.Section == Gcon.GS_GAMEOVER, 60, "the last death ends the game");
                s.triggerCount = 1;
                p.Step();
                Assert.Equal(Gcon.GS_TITLESCREEN, p.Section);
                p.Press(VirtualPad.Start);
                p.Step();
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                Assert.Equal(1, s.wave);
                Assert.Equal(1, s.bdrop);
                Assert.Equal(0, s.score1);
                Assert.Equal(3, s.lives1);
                Assert.Equal(0, s.counter1);
                Assert.Equal(new Vector2(640, 12500), player.position);
            }
        }

        [Fact]
        public void WallsStopTheWalkAndTheShotsAndEachPickupGivesItsWeaponForItsTime()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.IMADEACLONE);
                p.Step();
                StateEngine s = p.State;
                GameObject player = p.Get<GameObject>("player");
                GameObject[] pBullet = p.Get<GameObject[]>("pBullet");
                Zombie[] zombie = p.Get<Zombie[]>("zombie");

                // The start corridor is x 512..768: the wall stops the 64-wide player at 544, and
                // held diagonally the player slides up along it.
                p.Tilt(VirtualPad.LeftX, -1, 40);
                Assert.Equal(544, player.position.X);
                p.Pad.SetAxis(VirtualPad.LeftX, -1);
                p.Tilt(VirtualPad.LeftY, -1, 10);
                p.Pad.SetAxis(VirtualPad.LeftX, 0);
                Assert.Equal(new Vector2(544, 12460), player.position);

                // The pistol aimed right: one shot at 15 a frame, which the wall at 768 stops
                // long before its 50 frames are up.
                p.Pad.SetAxis(VirtualPad.RightX, 1);
                Fire(p);
                p.Pad.SetAxis(VirtualPad.RightX, 0);
                GameObject shot = Assert.Single(pBullet, b => b.alive);
                Assert.Equal(15, shot.velocity.X, 3);
                Assert.Equal(0, shot.velocity.Y, 3);
                Assert.Equal(15, player.counter1);
                p.StepUntil(() => !shot.alive, 20, "the wall stops the shot");
                Assert.True(shot.counter3 > 0);

                // Machine gun: a quicker trigger.
                Drop(p, 5, 1, player.position);
                p.Step();
                Assert.Equal(1, s.weapon1);
                Assert.Equal(750, s.wepTimer1);
                p.Step(20);
                Fire(p);
                Assert.Equal(5, player.counter1);

                // Shotgun: three shots a pull.
                Drop(p, 7, 2, player.position);
                p.Step();
                Assert.Equal(2, s.weapon1);
                p.Step(20);
                Fire(p);
                Assert.Equal(3, pBullet.Count(b => b.alive && b.counter3 == 49));
                Assert.Equal(20, player.counter1);

                // Rifle: one fast shot that goes on through the zombies it kills.
                Drop(p, 11, 3, player.position);
                p.Step();
                Assert.Equal(3, s.weapon1);
                p.Step(20);
                Assert.DoesNotContain(pBullet, b => b.alive);
                Zombie near = Place(zombie[299], new Vector2(544, 12300), 1);
                Zombie far = Place(zombie[298], new Vector2(544, 12200), 1);
                p.Pad.SetAxis(VirtualPad.RightY, -1);
                Fire(p);
                p.Pad.SetAxis(VirtualPad.RightY, 0);
                Assert.Equal(30, Assert.Single(pBullet, b => b.alive).velocity.Length(), 3);
                p.StepUntil(() => !near.alive && !far.alive, 20, "one rifle shot kills both zombies");
                Assert.Equal(20, s.score1);

                // The powerup runs out: back to the pistol.
                s.wepTimer1 = 1;
                p.Step();
                Assert.Equal(0, s.weapon1);
            }
        }

        [Fact]
        public void OnlyZombiesNearTheCameraWalkAndAfterADeathTheSpawnPointsNearItFeedMore()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.IMADEACLONE);
                p.Step();
                StateEngine s = p.State;
                GameObject player = p.Get<GameObject>("player");
                Zombie[] zombie = p.Get<Zombie[]>("zombie");
                SpecialPoint[] aSpec = p.Get<SpecialPoint[]>("aSpec");

                // Far up the level they wait; one in view walks at the player.
                Zombie[] far = zombie.Where(z => z.alive && z.position.Y < 10000).ToArray();
                Vector2[] farAt = far.Select(z => z.position).ToArray();
                Zombie near = Place(zombie[299], new Vector2(640, 12200), 1);
                p.Step(10);
                Assert.NotEmpty(far);
                Assert.Equal(farAt, far.Select(z => z.position).ToArray());
                Assert.Equal(12210, near.position.Y, 3);
                Assert.Equal(0, near.direction, 3);

                // Dying clears every zombie.
                near.position = player.position;
                p.Step();
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 60, "the player respawns");
                Assert.DoesNotContain(zombie, z => z.alive);

                // In the gap of an "S" cell the player is held inside the level...
                SpecialPoint gap = aSpec.First(a => a.active && a.var1 == 1);
                player.position = new Vector2(64, gap.position.Y);
                p.Tilt(VirtualPad.LeftX, -1, 10);
                Assert.Equal(32, player.position.X);

                // ...and zombies come in from the spawn points near the camera (any fed in meanwhile
                // gone, so the first to come is seen where it came in).
                foreach (Zombie z in zombie) { z.alive = false; }
                s.wave = 2;
                p.StepUntil(() => zombie.Any(z => z.alive), 600, "a zombie comes in");
                Zombie fed = zombie.Single(z => z.alive);
                Vector2 cameraOff = p.Get<Vector2>("cameraOff");
                Assert.Contains(aSpec, a => a.active && a.position == fed.position && Math.Abs(a.position.Y - cameraOff.Y) < 1440);
                Assert.Contains(fed.sPointer, new[] { 2, 8, 9, 10, 12 });
            }
        }

        [Fact]
        public void TheEscapeTilesDoNotBlockTheCameraStaysInTheLevelAndTheTrialEndsAfterStageTwo()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.IMADEACLONE);
                p.Step();
                StateEngine s = p.State;
                GameObject player = p.Get<GameObject>("player");

                // Down to the bottom wall: the camera stays at 12440.
                p.Tilt(VirtualPad.LeftY, 1, 40);
                Assert.Equal(12640, player.position.Y);
                Assert.Equal(12440, p.Get<Vector2>("cameraOff").Y);

                // Stage 2 survived: the trial ends there. The zombies are gone, as a death leaves
                // them, so that none up there stops the walk.
                foreach (Zombie z in p.Get<Zombie[]>("zombie")) { z.alive = false; }
                s.wave = 2;
                player.position = new Vector2(640, 450);
                p.Pad.SetAxis(VirtualPad.LeftY, -1);
                p.StepUntil(() => p.Section == Gcon.GS_LEVELCOMPLETE, 20, "the escape tiles end the stage");
                p.Pad.SetAxis(VirtualPad.LeftY, 0);
                Assert.True(player.position.Y < 416);
                s.triggerCount = 1;
                p.StepUntil(() => p.Section == Gcon.GS_TRIALLIMIT, 5, "the trial ends after stage 2");
                Assert.Equal(3, s.wave);
            }
        }

        [Fact]
        public void OnBackdropFiveEveryRoomBetweenStartAndEscapeIsBare()
        {
            using (Play p = new Play())
            {
                Guide.IsTrialMode = false;
                p.Start(GameList.IMADEACLONE);
                p.Step();
                StateEngine s = p.State;
                GameObject[] block = p.Get<GameObject[]>("block");
                // Eight strips a level, each room code "3" one time in six: eight levels leave
                // next to no chance that no code-3 room is built.
                for (int n = 0; n < 8; n++)
                {
                    s.wave = 5;
                    s.bdrop = 5;
                    s.counter1 = 99;
                    p.Step();
                    Assert.Equal(0, s.counter1);
                    Assert.All(block.Where(b => b.alive && b.position.Y > 1280 && b.position.Y < 11520),
                        b => Assert.True(b.position.X == 64 || b.position.X == 1216, "an obstacle at " + b.position));
                }
            }
        }
    }
}
