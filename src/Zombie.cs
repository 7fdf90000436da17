/*
 * A pooled enemy with position, velocity, direction, health and hit state; it holds only an
 * sPointer sprite index and no texture, so its box method takes an explicit size.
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
    public class Zombie
    {
        public int sPointer;
        public Vector2 position;
        public Vector2 velocity;
        public float direction;
        public float speed;
        public int counter1;

        public int counter4;
        public int counter5;
        public bool alive;
        public int health;
        public int beenHit;
        public int typeCode;
        
        public Zombie()
        {

        }

        /// <summary>
        /// Box of the given size centred on position; odd sizes round the half down.
        /// </summary>
        public Rectangle sHitBox(int wid, int hei)
        {
            Vector2 topLeft = position - new Vector2(wid / 2, hei / 2);
            return new Rectangle(
                (int)topLeft.X,
                (int)topLeft.Y,
                wid,
                hei);
        }

        /// <summary>
        /// Wraps direction into -π..π by at most one 2π step, e.g. -4.0 becomes about 2.28.
        /// </summary>
        public void rClamp()
        {
            if (direction < -MathHelper.Pi)
            {
                direction += MathHelper.TwoPi;
            }
            if (direction > MathHelper.Pi)
            {
                direction -= MathHelper.TwoPi;
            }

        }


    }
}
