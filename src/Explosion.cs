/*
 * Holds one pooled explosion: its draw position, size and rotation, and the corner of its current
 * 80x80 frame, which update steps through.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace IxneVex
{
    public class Explosion
    {
        public Vector2 position;
        public int exX;
        public int exY;
        public bool active;
        public float rotation;
        public int width;
        public int height;

        public Explosion()
        {

        }

        public void update()
        {
            // Six frames per row and three rows, so 18 updates from (0, 0) reach exY 240 and end
            // it.
            exX += 80;
            if (exX == 480)
            {
                exX = 0;
                exY += 80;
            }
            if (exY == 240)
            {
                active = false;
            }
        }

    }
}
