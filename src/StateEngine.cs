/*
 * Program-wide state: the current screen in section, the chosen game, and the player's lives,
 * score, weapon, timers and general counters that the game modes read and write.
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
    public class StateEngine
    {
        // Stage variables
        public int section;
        /// <summary>
        /// The game chosen, one of the GameList constants.
        /// </summary>
        public int currentGame;
        /// <summary>
        /// Starts at 200 and falls by one per update until it stops at 0, giving a delay counted in
        /// update calls.
        /// </summary>
        public int triggerCount;
        public int wave;

        public int lives1;
        public int score1;
        public int weapon1;
        public int dieCount;
        public int wepTimer1;

        public bool ready; 

        public int counter1;
        public bool flag1;

        public bool paused;
        public int gCycle;
        public string timerString = "null";

        public int timeMinutes;
        public int timeSeconds;
        public int timeBits;
        public float fCounter1;

        public int counter2;
        public int counter3;
        public int counter4;
        public int counter5;
        public int counter6;
        public int counter7;
        public int counter8;

        public int bdrop;
        public int extraLife;

        public bool timerGone;

        public float power;

        public Color workCol = Color.White;
        public StateEngine()
        {
            // Play begins on the first logo screen with that countdown running.
            section = Gcon.GS_FIRSTLOGO;
            triggerCount = 200;
            // The first game's sound set is the one loaded at start.
            currentGame = GameList.RUBBISHROBOTS;
            
        }

        public void update()
        {
            if (triggerCount > 0)
            {
                triggerCount--;
            }

            
        }


        
    }
}
