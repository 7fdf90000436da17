/*
 * Integer constants that give each of ten games a distinct id from 1 to 10, plus a separate exit
 * value.
 */
namespace IxneVex
{
    public class GameList
    {
        /// <summary>
        /// Equals both the game count and the highest id, since the ids run from 1 to 10 with no
        /// zero.
        /// </summary>
        public const int Z_NUMGAMES = 10;
        public const int NASTYROIDS = 6;
        public const int GRIDWARRIOR = 3;
        public const int ROFLCOPTER = 5;
        public const int SEEKER = 7;
        public const int VIPERWING = 10;
        public const int IMADEACLONE = 4;
        public const int MICROCARS = 8;
        public const int RUBBISHROBOTS = 1;
        public const int FRUITDEFENDER = 2;
        public const int TERRORTUNNEL = 9;

        /// <summary>
        /// Set one past the last game id so it never matches a game.
        /// </summary>
        public const int EXIT = 11;
    }
}
