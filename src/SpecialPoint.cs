/*
 * A pooled marker holding a position, an active flag that resetAll clears, and an integer var1.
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
    public class SpecialPoint
    {
        public Vector2 position;
        public bool active;
        public int var1;

        public SpecialPoint()
        {
        }
    }
}
