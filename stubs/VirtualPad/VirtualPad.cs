// Stand-in for the Xbox 360 controller: an SDL virtual game controller, which MonoGame's GamePad
// reads as pad one. As a component of the game it sets the pad from the window's keyboard; a test
// creates one without adding it and sets buttons and axes itself.
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace IxneVex
{
    public class VirtualPad : GameComponent
    {
        public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, DPadRight = 14;
        public const int LeftX = 0, LeftY = 1, RightX = 2, RightY = 3, LeftTrigger = 4, RightTrigger = 5;

        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport("libSDL2-2.0.so.0")] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport("libSDL2-2.0.so.0")] static extern void SDL_JoystickUpdate();
        [DllImport("libSDL2-2.0.so.0")] static extern void SDL_JoystickClose(IntPtr joystick);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickDetachVirtual(int deviceIndex);

        IntPtr joystick;

        // Attach after the Game constructor, which starts SDL; unplugged when the game is disposed,
        // so that the next game's pad is pad one again.
        public VirtualPad(Game game) : base(game)
        {
            int index = SDL_JoystickAttachVirtual(1, 6, 15, 0);
            joystick = SDL_JoystickOpen(index);
            SetAxis(LeftTrigger, 0);
            SetAxis(RightTrigger, 0);
            game.Disposed += (sender, e) => { SDL_JoystickClose(joystick); SDL_JoystickDetachVirtual(index); SDL_JoystickUpdate(); };
        }

        public void SetButton(int button, bool down)
        {
            SDL_JoystickSetVirtualButton(joystick, button, (byte)(down ? 1 : 0));
            SDL_JoystickUpdate();
        }

        // value -1..1 for the sticks, -1 left or up; 0..1 for the triggers, whose SDL axis runs
        // from -32768 released to 32767 full.
        public void SetAxis(int axis, float value)
        {
            float raw = axis >= LeftTrigger ? value * 65535 - 32768 : value * 32767;
            SDL_JoystickSetVirtualAxis(joystick, axis, (short)MathHelper.Clamp(raw, -32768, 32767));
            SDL_JoystickUpdate();
        }

        public override void Update(GameTime gameTime)
        {
            KeyboardState k = Keyboard.GetState();
            SetAxis(LeftX, (k.IsKeyDown(Keys.Right) ? 1 : 0) - (k.IsKeyDown(Keys.Left) ? 1 : 0));
            SetAxis(LeftY, (k.IsKeyDown(Keys.Down) ? 1 : 0) - (k.IsKeyDown(Keys.Up) ? 1 : 0));
            SetAxis(RightX, (k.IsKeyDown(Keys.L) ? 1 : 0) - (k.IsKeyDown(Keys.J) ? 1 : 0));
            SetAxis(RightY, (k.IsKeyDown(Keys.K) ? 1 : 0) - (k.IsKeyDown(Keys.I) ? 1 : 0));
            SetAxis(LeftTrigger, k.IsKeyDown(Keys.Q) ? 1 : 0);
            SetAxis(RightTrigger, k.IsKeyDown(Keys.E) ? 1 : 0);
            SetButton(Start, k.IsKeyDown(Keys.Enter));
            SetButton(A, k.IsKeyDown(Keys.A));
            SetButton(B, k.IsKeyDown(Keys.B));
            SetButton(X, k.IsKeyDown(Keys.X));
            SetButton(Y, k.IsKeyDown(Keys.Y));
            SetButton(Back, k.IsKeyDown(Keys.Back));
            base.Update(gameTime);
        }
    }
}
