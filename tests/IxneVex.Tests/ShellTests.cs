/*
 * Drives the game shell through the Play harness frame by frame, pressing and tilting a VirtualPad
 * and reading the section and state after each step. The first test walks the menu, the second
 * checks that a button held across sections is ignored until released, and the third contrasts
 * trial and full play by forcing the wave counter.
 */
using IxneVex;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace IxneVex.Tests
{
    public class ShellTests
    {
        [Fact]
        public void FromTheLogoToTheSelectionAGameAndBackAndOut()
        {
            using (Play p = new Play())
            {
                bool exited = false;
                p.Game.Exiting += (s, e) => exited = true;
                Assert.Equal(Gcon.GS_FIRSTLOGO, p.Section);
                p.ToSelection();
                Assert.Equal(1, p.State.currentGame);
                // Tilting left from the first game wraps the selection round to the exit entry,
                // and right wraps it back.
                p.Tilt(VirtualPad.LeftX, -1, 1);
                Assert.Equal(GameList.EXIT, p.State.currentGame);
                p.Press(VirtualPad.DPadRight);
                Assert.Equal(1, p.State.currentGame);
                p.Choose(GameList.GRIDWARRIOR);
                p.Press(VirtualPad.B);
                Assert.Equal(Gcon.GS_GAMESELECTION, p.Section);
                // Back from the selection jumps to the exit entry but does not quit; only A on it
                // raises Exiting.
                p.Press(VirtualPad.Back);
                Assert.Equal(GameList.EXIT, p.State.currentGame);
                Assert.False(exited);
                p.Press(VirtualPad.A);
                Assert.True(exited);
            }
        }

        [Fact]
        public void ATitleScreenIgnoresBHeldFromPlayAndEachGameShowsItsOwnScreenshot()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.TERRORTUNNEL);
                // B stays held through the game over, so the title screen must wait for its
                // release before a press counts.
                p.Pad.SetButton(VirtualPad.B, true);
                p.Step(3);
                p.State.lives1 = 0;
                p.StepUntil(() => p.Section == Gcon.GS_TITLESCREEN, 1100, "the game over returns to the title");
                p.Step(3);
                Assert.Equal(Gcon.GS_TITLESCREEN, p.Section);
                p.Pad.SetButton(VirtualPad.B, false);
                p.Step();
                p.Press(VirtualPad.B);
                Assert.Equal(Gcon.GS_GAMESELECTION, p.Section);
                // Screenshot textures are indexed by game number, so entries 9 and 10 carry their
                // own names.
                var shots = p.Get<Microsoft.Xna.Framework.Graphics.Texture2D[]>("gameShot");
                Assert.EndsWith("sshot9", shots[9].Name);
                Assert.EndsWith("sshot10", shots[10].Name);
            }
        }

        [Fact]
        public void ATrialEndsPastItsWaveAndTheFullGameRunsOnToItsEnd()
        {
            using (Play p = new Play())
            {
                p.Start(GameList.GRIDWARRIOR);
                p.State.wave = 4;
                p.Step();
                Assert.Equal(Gcon.GS_TRIALLIMIT, p.Section);
                p.StepUntil(() => p.Section == Gcon.GS_GAMESELECTION, 310, "the trial screen returns to the selection");

                // Guide.IsTrialMode is static, so turning trial off here lasts for the rest of
                // this test.
                Guide.IsTrialMode = false;
                p.Choose(GameList.GRIDWARRIOR);
                p.Press(VirtualPad.Start);
                p.State.wave = 4;
                p.Step(5);
                Assert.Equal(Gcon.GS_PLAYING, p.Section);
                p.State.wave = 13;
                p.Step();
                Assert.Equal(Gcon.GS_GAMECOMPLETE, p.Section);
                p.StepUntil(() => p.Section == Gcon.GS_GAMESELECTION, 310, "the end screen returns to the selection");
            }
        }
    }
}
