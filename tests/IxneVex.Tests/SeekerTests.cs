using System;
using IxneVex;
using Microsoft.Xna.Framework;
using Xunit;

namespace IxneVex.Tests
{
    public class SeekerTests
    {
        // The mainframe always stands in the far corner room, at (617, 493).
        static readonly Vector2 FiringSpot = new Vector2(480, 500);
        static readonly Vector2 RoomCentre = new Vector2(490, 360);

        /// <summary>Holds the left stick toward the spot, one axis after the other.</summary>
        static void WalkTo(Play p, Vector2 spot)
        {
            GameObject player = p.Get<GameObject>("player");
            for (int c = 0; c < 200 && Math.Abs(player.position.X - spot.X) > 4; c++)
            {
                p.Pad.SetAxis(VirtualPad.LeftX, Math.Sign(spot.X - player.position.X));
                p.Step();
            }
            p.Pad.SetAxis(VirtualPad.LeftX, 0);
            for (int c = 0; c < 200 && Math.Abs(player.position.Y - spot.Y) > 4; c++)
            {
                p.Pad.SetAxis(VirtualPad.LeftY, Math.Sign(spot.Y - player.position.Y));
                p.Step();
            }
            p.Pad.SetAxis(VirtualPad.LeftY, 0);
            p.Step(2);
            Assert.InRange(player.position.X, spot.X - 9, spot.X + 9);
            Assert.InRange(player.position.Y, spot.Y - 9, spot.Y + 9);
        }

        /// <summary>Into room (x, y) as a walk through its door does: the room coordinates and counter1 = 98.</summary>
        static void EnterRoom(Play p, int x, int y)
        {
            p.State.counter3 = x;
            p.State.counter4 = y;
            p.State.counter1 = 98;
            p.Step();
            Assert.Equal(0, p.State.counter1);
        }

        static GameObject Alive(Play p, int typeCode)
        {
            return Array.Find(p.Get<GameObject[]>("baddy"), b => b != null && b.alive && b.typeCode == typeCode);
        }

        /// <summary>
        /// From the title into play with both triggers let go.
        /// </summary>
        static void StartSeeker(Play p)
        {
            p.Pad.SetAxis(VirtualPad.LeftTrigger, 0);
            p.Pad.SetAxis(VirtualPad.RightTrigger, 0);
            p.Start(GameList.SEEKER);
            p.Step(2);
        }

        /// <summary>Facing right, RT held for the given frames.</summary>
        static void FireRight(Play p, Func<bool> done, int max, string what)
        {
            p.Tilt(VirtualPad.LeftX, 1, 1);
            p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
            p.StepUntil(done, max, what);
            p.Pad.SetAxis(VirtualPad.RightTrigger, 0);
        }

        /// <summary>From the firing spot, RT until the mainframe falls.</summary>
        static void ShootMainframe(Play p)
        {
            WalkTo(p, FiringSpot);
            Assert.NotNull(Alive(p, 2));
            FireRight(p, () => p.Section == Gcon.GS_LEVELCOMPLETE, 200, "the shots destroy the mainframe");
            Assert.Null(Alive(p, 2));
        }

        [Fact]
        public void AMazeIsWalkedTheMainframeFallsTheNextMazeBuildsAndPowerOutEndsIt()
        {
            using (Play p = new Play())
            {
                StartSeeker(p);
                // level 1: a 5 by 5 maze, built, and its first room with walls
                Assert.Equal(0, p.State.counter1);
                Assert.Equal(1, p.State.wave);
                Assert.InRange(p.State.lives1, 990, 999);
                Assert.Equal(11, p.Get<int[,]>("cellContent")[4, 4]);
                Assert.False(p.Get<bool[,]>("dCellOpen")[5, 5]);
                Assert.True(Array.FindAll(p.Get<GameObject[]>("block"), b => b.alive).Length >= 28);

                // through an open door of the first room into the next
                if (p.Get<bool[,]>("dOpenRight")[0, 0])
                {
                    p.Pad.SetAxis(VirtualPad.LeftX, 1);
                    p.StepUntil(() => p.State.counter3 == 1, 120, "the player walks out through the right door");
                    p.Pad.SetAxis(VirtualPad.LeftX, 0);
                }
                else
                {
                    WalkTo(p, RoomCentre);
                    p.Pad.SetAxis(VirtualPad.LeftY, 1);
                    p.StepUntil(() => p.State.counter4 == 1, 120, "the player walks out through the lower door");
                    p.Pad.SetAxis(VirtualPad.LeftY, 0);
                }
                p.Step();
                Assert.Equal(0, p.State.counter1);
                Assert.True(p.Get<bool[,]>("visited")[p.State.counter3, p.State.counter4]);
                WalkTo(p, RoomCentre);

                // in the far corner the mainframe falls to the shots and the level ends
                EnterRoom(p, 4, 4);
                ShootMainframe(p);
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 210, "the next level follows");
                p.Step();
                Assert.Equal(2, p.State.wave);
                Assert.Equal(2, p.State.bdrop);
                Assert.Equal(0, p.State.counter1);
                Assert.Equal(11, p.Get<int[,]>("cellContent")[5, 5]);
                Assert.Equal(1, p.State.score1);

                // the power runs out: game over, then the title
                p.State.lives1 = 0;
                p.State.timeBits = 1;
                p.Step();
                Assert.Equal(Gcon.GS_PLAYERDYING, p.Section);
                p.StepUntil(() => p.Section == Gcon.GS_TITLESCREEN, 300, "game over returns to the title");

                // a replay starts again at level 1, full power, the first style
                p.Press(VirtualPad.Start);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                p.Step(2);
                Assert.Equal(0, p.State.counter1);
                Assert.Equal(1, p.State.wave);
                Assert.Equal(1, p.State.bdrop);
                Assert.InRange(p.State.lives1, 990, 999);
                Assert.Equal(0, p.State.score1);
                Assert.Equal(11, p.Get<int[,]>("cellContent")[4, 4]);
                Assert.False(p.Get<bool[,]>("dCellOpen")[5, 5]);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
            }
        }

        [Fact]
        public void WallsHoldThePlayerInPowerDrainsBatteriesRefillAndLTShowsTheMap()
        {
            using (Play p = new Play())
            {
                StartSeeker(p);
                GameObject player = p.Get<GameObject>("player");

                // the first room's left wall is the maze's edge: the player stops at it
                p.Tilt(VirtualPad.LeftX, -1, 60);
                Assert.Equal(0, p.State.counter3);
                Assert.Equal(0, p.State.counter1);
                Assert.InRange(player.position.X, 260, 300);

                // power drops by one every 30 frames
                p.State.timeBits = 30;
                int power = p.State.lives1;
                p.Step(30);
                Assert.Equal(power - 1, p.State.lives1);

                // LT held shows the map, let go the room again
                p.Pad.SetAxis(VirtualPad.LeftTrigger, 1);
                p.Step(2);
                Assert.Equal(1, p.State.counter7);
                p.Pad.SetAxis(VirtualPad.LeftTrigger, 0);
                p.Step(2);
                Assert.Equal(0, p.State.counter7);

                // a battery gives 250 power, and no more than 999
                WalkTo(p, RoomCentre);
                int[,] pickups = p.Get<int[,]>("cellCollectable");
                int found = 0;
                for (int x = 0; x < 5; x++)
                {
                    for (int y = 0; y < 5; y++)
                    {
                        if (pickups[x, y] == 1 && found < 2)
                        {
                            found++;
                            p.State.lives1 = found == 1 ? 500 : 900;
                            EnterRoom(p, x, y);
                            p.Step();
                            Assert.Equal(0, pickups[x, y]);
                            // (a touch of the room's enemies in that frame costs at most ~25)
                            if (found == 1) { Assert.InRange(p.State.lives1, 720, 750); }
                            if (found == 2) { Assert.InRange(p.State.lives1, 970, 999); }
                            EnterRoom(p, x, y);
                            Assert.DoesNotContain(p.Get<GameObject[]>("collectable"), c => c.alive);
                        }
                    }
                }
                Assert.Equal(2, found);

                // touching an enemy drains power every frame it touches
                EnterRoom(p, 4, 4);
                WalkTo(p, FiringSpot);
                power = p.State.lives1;
                p.Tilt(VirtualPad.LeftX, 1, 30);
                Assert.True(p.State.lives1 <= power - 25, "the mainframe's touch drains power");
                Assert.True(player.beenHit > 0);
            }
        }

        [Fact]
        public void KeycardsDropTheShieldAndTheTrialEndsAfterLevelTwo()
        {
            using (Play p = new Play())
            {
                StartSeeker(p);
                // level 2, as the first level's end sets it up
                p.State.wave = 2;
                p.State.bdrop = 2;
                p.State.counter1 = 99;
                p.Step();
                Assert.Equal(0, p.State.counter1);
                Assert.Equal(1, p.State.score1);

                // while a keycard remains a shield stands by the mainframe, and shots leave it whole
                EnterRoom(p, 5, 5);
                GameObject shield = Alive(p, 5);
                Assert.NotNull(shield);
                Assert.True(shield.flag1);
                WalkTo(p, new Vector2(480, 443));
                int frames = 0;
                float farthest = 0;
                FireRight(p, () =>
                {
                    foreach (GameObject b in p.Get<GameObject[]>("pBullet"))
                    {
                        if (b.alive) { farthest = Math.Max(farthest, b.position.X); }
                    }
                    return ++frames >= 30;
                }, 40, "30 frames of fire");
                Assert.InRange(farthest, 500, 610);
                Assert.True(shield.alive);
                Assert.Equal(10, shield.health);

                // the keycard picked up, the mainframe's room has no shield
                WalkTo(p, RoomCentre);
                int[,] pickups = p.Get<int[,]>("cellCollectable");
                int cx = -1, cy = -1;
                for (int x = 0; x < 6; x++)
                {
                    for (int y = 0; y < 6; y++)
                    {
                        if (pickups[x, y] == 2) { cx = x; cy = y; }
                    }
                }
                Assert.True(cx >= 0);
                EnterRoom(p, cx, cy);
                p.Step();
                Assert.Equal(0, p.State.score1);
                Assert.Equal(0, pickups[cx, cy]);
                EnterRoom(p, 5, 5);
                Assert.Null(Alive(p, 5));

                // the mainframe falls; in trial mode the trial screen follows level 2
                ShootMainframe(p);
                p.StepUntil(() => p.Section != Gcon.GS_LEVELCOMPLETE, 210, "the level ends");
                p.Step();
                Assert.Equal(Gcon.GS_TRIALLIMIT, p.Section);
            }
        }
    }
}
