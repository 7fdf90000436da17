/*
 * A pooled game entity used for particles, blocks, enemies, bullets and collectables. It holds
 * movement state, a texture plus an sPointer sprite index, and general counters and flags whose
 * meaning each game mode sets. The box methods give axis-aligned rectangles centred on position.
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
    public class GameObject
    {
        public Texture2D sprite;
        public int sPointer;
        public Vector2 position;
        public Vector2 velocity;
        public Vector2 firePoint;
        public float direction;
        public float yTarget;
        public float speed;
        public int counter1;
        public int counter2;
        public int counter3;
        public int counter4;
        public int counter5;
        public int animCounter;
        public bool secondGfx;
        public int secondSprite;
        public bool alive;
        public bool flag1;
        public bool processed;
        public int health;
        public int beenHit;
        public int typeCode;
        /// <summary>
        /// Defaults to white, so draws that use aCol show the texture unchanged until code sets a
        /// colour.
        /// </summary>
        public Color aCol = Color.White;
        public float maxX;
        public float maxY;
        public float minX;
        public float minY;


        
        public GameObject()
        {

        }


        /// <summary>
        /// Centred box the size of sprite, so sprite must be set; half sizes round down, e.g. width
        /// 33 puts the left edge 16 pixels left.
        /// </summary>
        public Rectangle hitbox()
        {
            Vector2 topLeft = position - new Vector2(sprite.Width / 2, sprite.Height / 2);
            return new Rectangle(
                (int)topLeft.X,
                (int)topLeft.Y,
                sprite.Width,
                sprite.Height);
        }

        public Rectangle rHitBox(int inby)
        {
            // Example: a 32x32 sprite with inby 4 gives a box starting 4 pixels right and down
            // from the sprite's corner, 24x24 in size, centred like hitbox().
            Vector2 topLeft = position - new Vector2(sprite.Width / 2, sprite.Height / 2)+new Vector2(inby,inby);
            return new Rectangle(
                (int)topLeft.X,
                (int)topLeft.Y,
                sprite.Width - inby * 2,
                sprite.Height - inby * 2);
        }

        /// <summary>
        /// Size comes from the arguments, not sprite.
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
        /// Wraps direction into -π..π by at most one 2π step, e.g. 4.0 becomes about -2.28.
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
