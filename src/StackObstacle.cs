/*
 * A scrolling wall: setStack reuses an instance by setting position, stack count and speed and
 * reactivating it, and update moves it by speed and switches it off once past the left edge.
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
    public class StackObstacle
    {
        public float xPos;
        public float yPos;
        public float speed;
        public int stacks;
        public bool active = true;

        public Texture2D sprite;

        public StackObstacle()
        {

        }

        public void setStack(float anX, float anY, int aStacks, float aSpeed)
        {
            xPos = anX;
            yPos = anY;
            stacks = aStacks;
            speed = aSpeed;
            active = true;
        }

        /// <summary>
        /// Collision uses a fixed 64x720 strip from (xPos, yPos), not the sprite's size.
        /// </summary>
        public Rectangle hitbox()
        {
            return new Rectangle(
                (int)xPos,
                (int)yPos,
                64,
                720);
        }

        public void update()
        {
            xPos += speed;
            // Requires sprite to be set.
            if (xPos < -sprite.Width)
            {
                active = false;
            }
        }

    }
}
