using System.Linq;
using IxneVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace IxneVex.Tests
{
    public class FruitDefenderTests
    {
        // The hot spots pBullet 0..3 sit above, right of, below and left of the centre; these are
        // their buttons and their particle colours.
        static readonly int[] sideButton = { VirtualPad.Y, VirtualPad.B, VirtualPad.A, VirtualPad.X };
        static readonly Color[] sideColour = { Color.Yellow, Color.Red, Color.Green, Color.Blue };

        /// <summary>
        /// The first live fruit, moved along its own path to 10 frames short of its side's hot
        /// spot, where it overlaps it. side is 0..3 as for the hot spots.
        /// </summary>
        static GameObject Bring(Play p, out int side)
        {
            GameObject b = p.Get<GameObject[]>("baddy").First(x => x.alive);
            side = b.sPointer - 3;
            b.position = p.Get<GameObject[]>("pBullet")[side].position - b.velocity * 10;
            return b;
        }

        /// <summary>
        /// Pulls RT full or lets it go.
        /// </summary>
        static void RT(Play p, bool pulled)
        {
            p.Pad.SetAxis(VirtualPad.RightTrigger, pulled ? 1 : 0);
        }

        [Fact]
        public void PopAFruitMissAWaveGoesByTwentyMissesEndItAndAReplayStartsClean()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.FRUITDEFENDER);
                StateEngine s = p.State;
                p.Step(2);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                Assert.Equal(1, s.wave);

                // The fruit's own button pops it on its hot spot: score, particles, an explosion.
                int side;
                GameObject b = Bring(p, out side);
                int points = (int)(b.speed * 10) * 10;
                p.Press(sideButton[side]);
                Assert.Equal(points, s.score1);
                Assert.Equal(0, s.lives1);
                Assert.Contains(p.Get<GameObject[]>("particle"), x => x.alive && x.aCol == sideColour[side]);
                Assert.Contains(p.Get<Explosion[]>("explosion"), x => x.active);

                // A press with no fruit on the hot spot is a miss.
                p.Press(sideButton[(side + 1) % 4]);
                Assert.Equal(1, s.lives1);

                // The wave timer runs out: the next wave on the next backdrop.
                s.triggerCount = 1;
                p.Step();
                Assert.Equal(2, s.wave);
                Assert.Same(p.Get<Texture2D[]>("spriteBank")[7], p.Get<Texture2D>("backTile"));
                Assert.InRange(s.triggerCount, 1490, 1500);

                // The twentieth miss ends the game, and the game over returns to the title.
                s.lives1 = 19;
                p.Press(sideButton[(side + 1) % 4]);
                Assert.Equal(Gcon.GS_GAMEOVER, p.Section);
                p.StepUntil(() => p.Section == Gcon.GS_TITLESCREEN, 210, "the game over returns to the title");

                // A replay from the title starts a new game with its hot spots back.
                p.Press(VirtualPad.Start);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                Assert.Equal(0, s.score1);
                Assert.Equal(0, s.lives1);
                Assert.Equal(1, s.wave);
                Assert.Same(p.Get<Texture2D[]>("spriteBank")[8], p.Get<Texture2D>("backTile"));
                Assert.All(p.Get<GameObject[]>("pBullet").Take(4), x => Assert.True(x.alive));
                p.Step(2);
                b = Bring(p, out side);
                points = (int)(b.speed * 10) * 10;
                p.Press(sideButton[side]);
                Assert.Equal(points, s.score1);
                Assert.Equal(0, s.lives1);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
            }
        }

        [Fact]
        public void StasisSlowsTheFruitUntilTheMeterEmptiesAndStartsOnlyOnANewPullOfRT()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.FRUITDEFENDER);
                StateEngine s = p.State;
                GameObject player = p.Get<GameObject>("player");
                Assert.Equal(1, player.counter5);
                Assert.Equal(100f, s.fCounter1);

                // A pull of RT: the fruit move at a fifth of their speed and the meter drains.
                RT(p, true);
                p.Step();
                Assert.Equal(2, player.counter5);
                GameObject b = p.Get<GameObject[]>("baddy").First(x => x.alive);
                Vector2 at = b.position;
                int frame = s.triggerCount;
                p.Step();
                Assert.Equal(b.speed * 0.2f * (frame - s.triggerCount), (b.position - at).Length(), 3);
                Assert.True(s.fCounter1 < 100);

                // Held until the meter is empty: it refills, and a full meter waits for a new pull
                // while RT is still held.
                s.fCounter1 = 0.1f;
                p.Step();
                Assert.Equal(3, player.counter5);
                s.fCounter1 = 99.95f;
                p.Step(3);
                Assert.Equal(1, player.counter5);
                Assert.Equal(100f, s.fCounter1);

                // Released and pulled again: stasis; let go early: the meter refills from where it is.
                RT(p, false);
                p.Step();
                Assert.Equal(1, player.counter5);
                RT(p, true);
                p.Step(3);
                Assert.Equal(2, player.counter5);
                RT(p, false);
                p.Step();
                Assert.Equal(3, player.counter5);
                Assert.True(s.fCounter1 < 100);
            }
        }

        [Fact]
        public void AFruitAtTheCentreOrAnEarlyPressIsOneMissAndAHeldButtonNoMore()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.FRUITDEFENDER);
                StateEngine s = p.State;
                p.Step(2);

                // Pressed before the fruit reaches its hot spot: a miss, and the fruit comes on.
                GameObject b = p.Get<GameObject[]>("baddy").First(x => x.alive);
                int side = b.sPointer - 3;
                p.Press(sideButton[side]);
                Assert.True(b.alive);
                Assert.Equal(1, s.lives1);

                // Held down, the button counts once.
                p.Hold(sideButton[side], 10);
                Assert.Equal(2, s.lives1);

                // Let through, the fruit reaches the centre: one miss, and it is gone.
                Bring(p, out side);
                p.StepUntil(() => s.lives1 == 3, 60, "the fruit reaches the centre");
                GameObject centre = p.Get<GameObject>("player");
                Assert.DoesNotContain(p.Get<GameObject[]>("baddy"), x => x.alive && x.hitbox().Intersects(centre.hitbox()));
                Assert.Equal(3, s.lives1);
                Assert.Equal(0, s.score1);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
            }
        }

        [Fact]
        public void TheBackdropsCycleAndTheTrialEndsAfterWaveFourTheFullGameAfterWave24()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.FRUITDEFENDER);
                StateEngine s = p.State;
                Texture2D[] bank = p.Get<Texture2D[]>("spriteBank");

                // The seventh backdrop gives way to the first.
                s.bdrop = 6;
                s.triggerCount = 1;
                p.Step();
                Assert.Equal(0, s.bdrop);
                Assert.Same(bank[8], p.Get<Texture2D>("backTile"));
                Assert.Equal(2, s.wave);

                // In the trial, the end of wave 4 brings the trial screen.
                s.wave = 4;
                s.triggerCount = 1;
                p.Step(2);
                Assert.Equal(Gcon.GS_TRIALLIMIT, p.Section);
                p.StepUntil(() => p.Section == Gcon.GS_GAMESELECTION, 310, "the trial screen returns to the selection");

                // Bought, a new game starts at wave 1 again and ends as complete after wave 24.
                Guide.IsTrialMode = false;
                p.Choose(GameList.FRUITDEFENDER);
                p.Press(VirtualPad.Start);
                Assert.Equal(1, s.wave);
                s.wave = 24;
                p.Step();
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                s.triggerCount = 1;
                p.Step(2);
                Assert.Equal(Gcon.GS_GAMECOMPLETE, p.Section);
            }
        }
    }
}
