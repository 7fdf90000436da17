using System.Linq;
using IxneVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace IxneVex.Tests
{
    public class BrumBrumTests
    {
        // Between two lanes of the road (tile centres 448, 576, ...): the obstacles brumObstacle
        // lays at random on the tile centres never touch a car here, so only what a test places
        // meets it.
        const float BetweenLanes = 512;

        const float Released = 0;

        /// <summary>Puts a car or hazard on the road as brumObstacle lays one.</summary>
        static GameObject Place(Play p, int slot, int sPointer, int typeCode, Vector2 at, int health, int score)
        {
            GameObject b = p.Get<GameObject[]>("baddy")[slot];
            b.alive = true;
            b.sprite = p.Get<Texture2D[]>("spriteBank")[sPointer];
            b.sPointer = sPointer;
            b.direction = typeCode > 100 ? MathHelper.Pi : 0;
            b.position = at;
            b.typeCode = typeCode;
            b.flag1 = typeCode > 100;
            b.velocity = new Vector2(0, typeCode == 104 ? -11 : typeCode > 100 ? -10 : 0);
            b.health = health;
            b.counter5 = score;
            return b;
        }

        static Play StartRace()
        {
            Play p = new Play();
            p.State.triggerCount = 1; // the logo's countdown
            p.Start(GameList.MICROCARS);
            p.Get<GameObject>("player").position.X = BetweenLanes;
            return p;
        }

        [Fact]
        public void DrivesShootsAndJumpsCarsForScoreFinishesACourseIntoTheNextAndRunsOutOfTime()
        {
            using (Play p = StartRace())
            {
                GameObject player = p.Get<GameObject>("player");
                GameObject[] road = p.Get<GameObject[]>("block");
                Assert.Equal(60, road.Count(b => b.alive));
                Assert.Equal(20, p.Get<GameObject[]>("pBullet").Count(b => b.alive));

                // RT: the car speeds up and the road keeps coming from the top.
                p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
                p.Step(90);
                Assert.Equal(16f, player.speed);
                Assert.True(p.Get<Vector2>("cameraOff").Y < -5, "new rows are laid");
                Assert.InRange(road.Where(b => b.alive).Min(b => b.position.Y), -640, -512);
                Assert.Contains(road, b => b.alive && b.position.Y > 600);
                Assert.True(player.alive);
                Assert.True(p.State.timeSeconds < 19);

                // X: four shots destroy a bCar ahead for its 100.
                GameObject car = Place(p, 20, 14, 101, new Vector2(BetweenLanes, -100), 4, 100);
                p.Pad.SetButton(VirtualPad.X, true);
                p.StepUntil(() => !car.alive, 90, "the shots destroy the car");
                p.Pad.SetButton(VirtualPad.X, false);
                Assert.Equal(100, p.State.score1);

                // A: landing on a bCar2 in a jump destroys it for its 150.
                p.Press(VirtualPad.A);
                Assert.True(player.yTarget > 0);
                car = Place(p, 21, 15, 102, player.position, 6, 150);
                p.Step();
                Assert.False(car.alive);
                Assert.Equal(250, p.State.score1);
                Assert.True(player.alive);

                // The goal row comes when the row count reaches goal, and ends the course when it
                // reaches the car.
                p.Set("cameraOff", new Vector2(448, p.Get<int>("goal") + 1));
                p.StepUntil(() => road.Any(b => b.alive && b.sPointer == 10), 10, "the goal row is laid");
                p.StepUntil(() => p.Section == Gcon.GS_LEVELCOMPLETE, 120, "the goal row reaches the car");
                p.Pad.SetAxis(VirtualPad.RightTrigger, Released);
                p.State.triggerCount = 1; // the LEVEL COMPLETE countdown
                p.StepUntil(() => p.Section == Gcon.GS_PLAYING, 5, "the next course starts");
                Assert.Equal(2, p.State.wave);
                Assert.EndsWith("2back", p.Get<Texture2D>("backTile").Name);
                Assert.Equal(60, road.Count(b => b.alive && b.sPointer == 0));
                Assert.Equal(0f, player.speed);
                Assert.Equal(250, p.State.score1);
                p.Step(30);
                Assert.Equal(1, p.State.timeMinutes);

                // The clock runs out: OUT OF TIME, then the title.
                p.State.timeMinutes = 0;
                p.State.timeSeconds = 0;
                p.State.timeBits = 0;
                p.Step();
                Assert.Equal(Gcon.GS_GAMEOVER, p.Section);
                p.StepUntil(() => p.Section == Gcon.GS_TITLESCREEN, 210, "OUT OF TIME returns to the title");
            }
        }

        [Fact]
        public void TurboDrainsPowerToZeroTheBrakeStopsTheBarriersHoldAndAJumpOverThemFallsOffTheRoad()
        {
            using (Play p = StartRace())
            {
                GameObject player = p.Get<GameObject>("player");
                p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
                p.Step(90);
                Assert.Equal(16f, player.speed);

                // B: turbo to 20, two power a frame, and no further once the power is gone.
                p.Pad.SetButton(VirtualPad.B, true);
                p.Step(10);
                Assert.Equal(20f, player.speed);
                Assert.Equal(480f, p.State.power);
                p.State.power = 3;
                p.Step(3);
                Assert.Equal(0f, p.State.power);
                p.Step(20);
                Assert.Equal(16f, player.speed);
                p.Pad.SetButton(VirtualPad.B, false);

                // Without RT the car coasts down; LT brakes it to a stop and no lower.
                p.Pad.SetAxis(VirtualPad.RightTrigger, Released);
                p.Step();
                Assert.InRange(player.speed, 15.9f, 15.99f);
                p.Pad.SetAxis(VirtualPad.LeftTrigger, 1);
                p.Step(40);
                Assert.Equal(0f, player.speed);
                p.Pad.SetAxis(VirtualPad.LeftTrigger, Released);

                // Steering into the left barrier (x 364..384) leaves the car beside it.
                p.Pad.SetAxis(VirtualPad.LeftX, -1);
                p.Step(20);
                Assert.Equal(384 + 32f, player.position.X);
                Assert.True(player.alive);

                // A jump clears the barrier, and the car comes down off the road: a wreck that
                // shows the ghost car, then the car is back on the road's left lane.
                p.Press(VirtualPad.A);
                p.StepUntil(() => !player.alive, 20, "the car falls off the road");
                p.Pad.SetAxis(VirtualPad.LeftX, 0);
                Assert.True(player.position.X < 364);
                Assert.Equal(99, p.State.weapon1);
                p.StepUntil(() => player.alive, 70, "the car comes back");
                Assert.Equal(448f, player.position.X);
                Assert.Equal(0, p.State.weapon1);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);

                // Start pauses and Start again goes on.
                p.Press(VirtualPad.Start);
                Assert.True(p.State.paused);
                p.Press(VirtualPad.Start);
                Assert.False(p.State.paused);
            }
        }

        [Fact]
        public void MudSlowsMinesAndCarsWreckOnTheGroundAJumpClearsThemAndOnlyAJumpBeatsTheArmouredCar()
        {
            using (Play p = StartRace())
            {
                GameObject player = p.Get<GameObject>("player");
                p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
                p.Step(90);

                // Mud slows the car and no more.
                Place(p, 0, 11, 1, player.position, 0, 0);
                p.Step();
                Assert.True(player.speed < 15);
                Assert.True(player.alive);

                // A mine jumped over stays; one driven onto blows up and wrecks the car, which
                // stands still for a while and then drives on.
                p.Press(VirtualPad.A);
                GameObject mine = Place(p, 1, 16, 2, player.position, 0, 0);
                p.Step(20);
                Assert.True(mine.alive);
                Assert.True(player.alive);
                mine = Place(p, 2, 16, 2, player.position, 0, 0);
                p.Step();
                Assert.False(mine.alive);
                Assert.False(player.alive);
                Assert.Equal(0f, player.speed);
                Assert.Equal(99, p.State.weapon1);
                p.StepUntil(() => player.alive, 70, "the car drives on after the wreck");
                Assert.Equal(BetweenLanes, player.position.X);
                p.Step(30);
                Assert.True(player.speed > 5);

                // A car met on the ground wrecks the player's car, and scores nothing.
                Place(p, 20, 14, 101, player.position, 4, 100);
                p.Step();
                Assert.False(player.alive);
                Assert.Equal(0, p.State.score1);
                p.StepUntil(() => player.alive, 70, "the car drives on after the wreck");

                // bCar4 takes the shots without harm; a jump onto it gets its 1000.
                p.Pad.SetAxis(VirtualPad.RightTrigger, Released);
                GameObject armoured = Place(p, 22, 24, 104, new Vector2(BetweenLanes, 300), 99999, 1000);
                p.Pad.SetButton(VirtualPad.X, true);
                p.Step(40);
                p.Pad.SetButton(VirtualPad.X, false);
                Assert.True(armoured.alive);
                Assert.True(armoured.health < 99999);
                Assert.Equal(0, p.State.score1);
                p.Press(VirtualPad.A);
                armoured.position = player.position;
                p.Step();
                Assert.False(armoured.alive);
                Assert.Equal(1000, p.State.score1);
            }
        }

        [Fact]
        public void ANewGameAfterOutOfTimeStartsWithNoScoreAtRestAndTheTrialEndsAfterCourseTwo()
        {
            using (Play p = StartRace())
            {
                GameObject player = p.Get<GameObject>("player");
                p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
                p.Step(90);
                p.Press(VirtualPad.A);
                Place(p, 20, 14, 101, player.position, 4, 100);
                p.Step();
                Assert.Equal(100, p.State.score1);

                p.State.timeMinutes = 0;
                p.State.timeSeconds = 0;
                p.State.timeBits = 0;
                p.Step();
                Assert.Equal(Gcon.GS_GAMEOVER, p.Section);
                p.Pad.SetAxis(VirtualPad.RightTrigger, Released);
                p.State.triggerCount = 1; // the OUT OF TIME countdown
                p.StepUntil(() => p.Section == Gcon.GS_TITLESCREEN, 5, "OUT OF TIME returns to the title");

                // A new game: no score, the car at rest, the clock full.
                p.Press(VirtualPad.Start);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                Assert.Equal(0, p.State.score1);
                Assert.Equal(0f, player.speed);
                Assert.Equal(1, p.State.timeMinutes);
                Assert.Equal(1, p.State.wave);

                // The trial ends when course 2 is finished.
                p.State.wave = 2;
                p.Set("cameraOff", new Vector2(448, p.Get<int>("goal") + 1));
                p.Pad.SetAxis(VirtualPad.RightTrigger, 1);
                p.StepUntil(() => p.Section == Gcon.GS_LEVELCOMPLETE, 200, "the goal row reaches the car");
                p.State.triggerCount = 1; // the LEVEL COMPLETE countdown
                p.StepUntil(() => p.Section == Gcon.GS_TRIALLIMIT, 5, "the trial screen follows course 2");
            }
        }
    }
}
