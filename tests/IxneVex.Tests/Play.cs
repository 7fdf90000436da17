using System;
using System.Reflection;
using IxneVex;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxneVex.Tests
{
    /// <summary>
    /// The real program, stepped a frame at a time, with the stand-in controller pressed as a
    /// player presses it. Private state is read by reflection.
    /// </summary>
    public sealed class Play : IDisposable
    {
        public readonly Game1 Game;
        public readonly VirtualPad Pad;

        public Play()
        {
            Guide.IsTrialMode = true;
            Game = new Game1();
            Pad = new VirtualPad(Game);
            // One update a step: a fixed time step would wait for the clock, or catch up with
            // several updates when a frame ran late.
            Game.IsFixedTimeStep = false;
            Game.RunOneFrame();
        }

        public StateEngine State { get { return Get<StateEngine>("stateEngine"); } }
        public int Section { get { return State.section; } }

        public T Get<T>(string field)
        {
            return (T)typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Game, value);
        }

        public void Step(int frames = 1)
        {
            for (int c = 0; c < frames; c++)
            {
                Game.RunOneFrame();
            }
        }

        /// <summary>Steps until the condition holds; fails after max frames.</summary>
        public void StepUntil(Func<bool> done, int max, string what)
        {
            for (int c = 0; c < max && !done(); c++)
            {
                Game.RunOneFrame();
            }
            Assert.True(done(), what);
        }

        public void Press(int button)
        {
            Pad.SetButton(button, true);
            Step();
            Pad.SetButton(button, false);
            Step();
        }

        public void Hold(int button, int frames)
        {
            Pad.SetButton(button, true);
            Step(frames);
            Pad.SetButton(button, false);
            Step();
        }

        public void Tilt(int axis, float value, int frames)
        {
            Pad.SetAxis(axis, value);
            Step(frames);
            Pad.SetAxis(axis, 0);
            Step();
        }

        /// <summary>From the start: the logo, PRESS START, Start to the game selection.</summary>
        public void ToSelection()
        {
            StepUntil(() => Section == Gcon.GS_PRESSSTART, 300, "the logo gives way to PRESS START");
            Press(VirtualPad.Start);
            Assert.Equal(Gcon.GS_GAMESELECTION, Section);
        }

        /// <summary>From the selection: move to the game, A loads it, up to its title screen.</summary>
        public void Choose(int game)
        {
            for (int c = 0; c < 11 && State.currentGame != game; c++)
            {
                Tilt(VirtualPad.LeftX, 1, 1);
            }
            Assert.Equal(game, State.currentGame);
            Press(VirtualPad.A);
            StepUntil(() => Section == Gcon.GS_TITLESCREEN, 20, "the game loads to its title screen");
        }

        /// <summary>From the start to the game's first frames of play.</summary>
        public void Start(int game)
        {
            ToSelection();
            Choose(game);
            Press(VirtualPad.Start);
            Assert.Equal(Gcon.GS_PLAYING, Section);
        }

        public void Dispose()
        {
            Game.Dispose();
            // MonoGame shuts its sound system down with the game and starts it only once a
            // process: mark it unstarted, so that the next test's game starts it again.
            typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
            Guide.IsTrialMode = true;
        }
    }
}
