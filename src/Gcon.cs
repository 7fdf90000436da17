using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace IxneVex
{
    /// <summary>
    /// Weapon codes held in weapon1; 0 is the plain weapon.
    /// </summary>
    public enum POWERUPTYPE
    {
        POWERUPTYPE_NORMAL = 0
    }

    /// <summary>
    /// The screens that StateEngine.section selects.
    /// </summary>
    public class Gcon
    {
        // Gamestate consts
        public const int GS_FIRSTLOGO = 1;
        public const int GS_PRESSSTART = 2;
        public const int GS_GAMESELECTION = 3;
        public const int GS_LOADING = 4;
        public const int GS_PLAYING = 5;
        public const int GS_LEVELCOMPLETE = 6;
        public const int GS_GAMEOVER = 7;
        public const int GS_PLAYERDYING = 8;
        public const int GS_TITLESCREEN = 9;
        public const int GS_GAMECOMPLETE = 10;
        public const int GS_TRIALLIMIT = 11;




    }
}
