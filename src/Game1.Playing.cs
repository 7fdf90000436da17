/*
 * Runs the in-game phases of a collection of small games, switching on stateEngine.currentGame to
 * pick each game's branch. updatePlaying handles the pause menu, calls a game's init routine while
 * stateEngine.ready is false, and calls its per-frame update once ready is true.
 * updateLevelComplete and updateGameOver both count stateEngine.triggerCount down to zero and then
 * change stateEngine.section to start the next level or leave the game. The games share
 * stateEngine counters and timers, the block, pBullet, baddy and zombie object arrays, and the
 * spriteBank textures, so a level set-up overwrites whatever the last game left there. For the
 * road game the road blocks must be laid out before the barrier pass, because that pass reads the
 * markers the layout leaves on the edge blocks.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace IxneVex
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Called each frame while a level-complete pause is shown; each game branch waits on its
        /// own condition, then builds the next level and returns stateEngine.section to GS_PLAYING.
        /// </summary>
        public void updateLevelComplete()
        {

            // Road game: after the countdown it picks the next backdrop, raises the difficulty,
            // resets the timer and regenerates the road and its barriers as initBrumBrum does.
            if (stateEngine.currentGame == GameList.MICROCARS)
            {
                stateEngine.triggerCount--;
                // Using <= 0 means a triggerCount already at 1 moves to the next level on this
                // call.
                if (stateEngine.triggerCount <= 0)
                {
                    //DRESSING
                    resetAll();
                    //Gfx
                    stateEngine.bdrop++;
                    // bdrop cycles 1 to 7 and then wraps, so each backdrop texture set comes round
                    // every seven levels.
                    if (stateEngine.bdrop > 7)
                    {
                        stateEngine.bdrop = 1;
                    }
                    // Each branch swaps the background and the barrier textures in spriteBank
                    // slots 6, 8 and 9; the barriers built below copy their sprite from these
                    // slots, so the load must come before the map is generated.
                    if (stateEngine.bdrop == 1)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//BRUMBRUM//back");
                        spriteBank[6] = Content.Load<Texture2D>("GAMES//BRUMBRUM//barrier");
                        spriteBank[8] = Content.Load<Texture2D>("GAMES//BRUMBRUM//barrierLR");
                        spriteBank[9] = Content.Load<Texture2D>("GAMES//BRUMBRUM//barrierRL");
                    }
                    if (stateEngine.bdrop == 2)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//BRUMBRUM//2back");
                        spriteBank[6] = Content.Load<Texture2D>("GAMES//BRUMBRUM//2barrier");
                        spriteBank[8] = Content.Load<Texture2D>("GAMES//BRUMBRUM//2barrierLR");
                        spriteBank[9] = Content.Load<Texture2D>("GAMES//BRUMBRUM//2barrierRL");
                        // Only backdrops 2 and 7 reload spriteBank[10]; on every other backdrop
                        // that slot keeps whatever texture it last held.
                        spriteBank[10] = Content.Load<Texture2D>("GAMES//BRUMBRUM//goal");
                    }
                    if (stateEngine.bdrop == 3)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//BRUMBRUM//3back");
                        spriteBank[6] = Content.Load<Texture2D>("GAMES//BRUMBRUM//3barrier");
                        spriteBank[8] = Content.Load<Texture2D>("GAMES//BRUMBRUM//3barrierLR");
                        spriteBank[9] = Content.Load<Texture2D>("GAMES//BRUMBRUM//3barrierRL");
                    }
                    if (stateEngine.bdrop == 4)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//BRUMBRUM//4back");
                        spriteBank[6] = Content.Load<Texture2D>("GAMES//BRUMBRUM//4barrier");
                        spriteBank[8] = Content.Load<Texture2D>("GAMES//BRUMBRUM//4barrierLR");
                        spriteBank[9] = Content.Load<Texture2D>("GAMES//BRUMBRUM//4barrierRL");
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//BRUMBRUM//5back");
                        spriteBank[6] = Content.Load<Texture2D>("GAMES//BRUMBRUM//5barrier");
                        spriteBank[8] = Content.Load<Texture2D>("GAMES//BRUMBRUM//5barrierLR");
                        spriteBank[9] = Content.Load<Texture2D>("GAMES//BRUMBRUM//5barrierRL");
                    }
                    if (stateEngine.bdrop == 6)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//BRUMBRUM//6back");
                        spriteBank[6] = Content.Load<Texture2D>("GAMES//BRUMBRUM//6barrier");
                        spriteBank[8] = Content.Load<Texture2D>("GAMES//BRUMBRUM//6barrierLR");
                        spriteBank[9] = Content.Load<Texture2D>("GAMES//BRUMBRUM//6barrierRL");
                    }
                    // Backdrop 7 has its own background but reuses the barrier set from backdrop
                    // 2.
                    if (stateEngine.bdrop == 7)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//BRUMBRUM//7back");
                        spriteBank[6] = Content.Load<Texture2D>("GAMES//BRUMBRUM//2barrier");
                        spriteBank[8] = Content.Load<Texture2D>("GAMES//BRUMBRUM//2barrierLR");
                        spriteBank[9] = Content.Load<Texture2D>("GAMES//BRUMBRUM//2barrierRL");
                        spriteBank[10] = Content.Load<Texture2D>("GAMES//BRUMBRUM//goal");
                    }
                    // The goal line moves further up the track with each wave and is worked out
                    // before wave is raised; with wave 1 the goal is -430 - 16 = -446 and wave
                    // becomes 2, and with wave 5 it is -510.
                    goal = -430 - (stateEngine.wave * 16);
                    stateEngine.wave++;
                    //
                    //BrumBrum Param
                    stateEngine.wepTimer1 = 0;
                    // These values match the ones initBrumBrum sets for a new game, except that
                    // wave, score1 and bdrop carry on from the finished level.
                    stateEngine.weapon1 = 0;
                    player.alive = true;
                    stateEngine.timerGone = false;
                    // The lap timer restarts at 1 minute 19 seconds with timeBits at 59, the same
                    // as a fresh start.
                    stateEngine.timeMinutes = 1;
                    stateEngine.timeSeconds = 19;
                    stateEngine.timeBits = 59;
                    stateEngine.counter2 = 6;
                    stateEngine.ready = true;
                    stateEngine.counter3 = 0;
                    stateEngine.counter4 = 0;
                    // counter8 starts at 0 so the first updateRoadColour call moves it to 1, the same
                    // colour sequence a new game gets.
                    stateEngine.counter8 = 0;
                    // power starts back at 500 for every level.
                    stateEngine.power = 500;
                    player.yTarget = 0;
                    player.counter4 = 0;
                    //Map Gen
                    float i, j;
                    // newBlock is the block slot taken from stateEngine.counter3, which was just
                    // reset to 0 so the layout fills the array from the start.
                    int newBlock;
                    // Rows run from y = 640 up to y = -512 in steps of 128, which makes 10 rows.
                    // updateRoadColour runs once per row, so every tile in a row shares one colour.
                    for (i = 640; i > -513; i -= 128)
                    {
                        updateRoadColour();
                        // Six columns, at x = 448, 576, 704, 832, 960 and 1088, which with ten
                        // rows gives 60 blocks.
                        for (j = 448; j < 1216; j += 128)
                        {
                            // Every block of this layout is marked alive, faces PI, uses sprite
                            // index 0 and takes the row colour picked by updateRoadColour.
                            newBlock = stateEngine.counter3;
                            block[newBlock].alive = true;
                            block[newBlock].direction = (float)Math.PI;
                            block[newBlock].sPointer = 0;
                            block[newBlock].aCol = stateEngine.workCol;
                            block[newBlock].position = new Vector2(j, i);
                            // Blocks start as processed so the barrier pass ignores them; only the
                            // two edge columns are unmarked below.
                            block[newBlock].processed = true;

                            // The leftmost column gets counter5 = 1 so the barrier pass puts a
                            // left-side barrier beside it.
                            if (j == 448)
                            {
                                block[newBlock].processed = false;
                                block[newBlock].counter5 = 1;
                            }
                            // The rightmost column gets counter5 = 2 for a right-side barrier; the
                            // four middle columns stay processed and get none.
                            if (j == 1088)
                            {
                                block[newBlock].processed = false;
                                block[newBlock].counter5 = 2;
                            }

                            stateEngine.counter3++;
                            // counter3 wraps after slot 100, so slots 0 to 100 are used; the 60
                            // blocks here end at counter3 = 60 without wrapping.
                            if (stateEngine.counter3 > 100)
                            {
                                stateEngine.counter3 = 0;
                            }
                        }
                    }
                    // updateRoadColour has been called ten times, leaving counter8 at 2, and here
                    // it is set to 1 for the colour of the next row.
                    stateEngine.counter8 = 1; //Flip Col RC
                    //Add in Barriers etc
                    int newSlot;
                    // Second pass over every block slot: each alive block still unprocessed gets a
                    // barrier in the next pBullet slot, which gives 20 barriers for the 10 rows of
                    // two edge blocks.
                    foreach (GameObject thisBlock in block)
                    {
                        // A block only needs its barrier once, so it is marked processed as soon
                        // as one is made; the assignment changes the array entry itself, since a
                        // field of a foreach variable can only be set when GameObject is a
                        // reference type.
                        if (thisBlock.alive && !thisBlock.processed)
                        {
                            //Create the new Barrier
                            newSlot = stateEngine.counter4;
                            // Barrier slots come from stateEngine.counter4 and are claimed without
                            // checking whether that slot is already alive.
                            pBullet[newSlot].alive = true;
                            pBullet[newSlot].direction = 0;
                            thisBlock.processed = true;
                            // counter5 chooses the barrier kind: 1 and 2 are fixed side barriers
                            // 74 pixels outside the edge block, and 3 to 6 use the angled sprites
                            // 10 pixels to the left or right.
                            if (thisBlock.counter5 == 1)
                            {
                                pBullet[newSlot].position = thisBlock.position + new Vector2(-74, 0);
                                pBullet[newSlot].sPointer = 6; //Fixed Right
                                pBullet[newSlot].sprite = spriteBank[6];
                                pBullet[newSlot].counter1 = 2;
                                // lastleft and lastright hold the slot of the last left and right
                                // barrier made, which after this loop is the one from the highest
                                // block slot on each side.
                                lastleft = newSlot;
                            }
                            // The right barrier uses counter1 = 1 where the left one uses 2; the
                            // kinds 3 to 6 follow the same pattern, with the left offset taking 2
                            // and the right offset taking 1.
                            if (thisBlock.counter5 == 2)
                            {
                                pBullet[newSlot].position = thisBlock.position + new Vector2(74, 0);
                                pBullet[newSlot].sPointer = 6; //Fixed Right
                                pBullet[newSlot].sprite = spriteBank[6];
                                pBullet[newSlot].counter1 = 1;
                                lastright = newSlot;
                            }
                            if (thisBlock.counter5 == 3)
                            {
                                pBullet[newSlot].position = thisBlock.position + new Vector2(-10, 0);
                                pBullet[newSlot].sPointer = 8; //Opp Right
                                pBullet[newSlot].sprite = spriteBank[8];
                                pBullet[newSlot].counter1 = 2;
                            }
                            if (thisBlock.counter5 == 4)
                            {
                                pBullet[newSlot].position = thisBlock.position + new Vector2(10, 0);
                                pBullet[newSlot].sPointer = 8; //Opp Right
                                pBullet[newSlot].sprite = spriteBank[8];
                                pBullet[newSlot].counter1 = 1;
                            }
                            if (thisBlock.counter5 == 5)
                            {
                                pBullet[newSlot].position = thisBlock.position + new Vector2(-10, 0);
                                pBullet[newSlot].sPointer = 9; //Opp Left
                                pBullet[newSlot].sprite = spriteBank[9];
                                pBullet[newSlot].counter1 = 2;
                            }
                            if (thisBlock.counter5 == 6)
                            {
                                pBullet[newSlot].position = thisBlock.position + new Vector2(10, 0);
                                pBullet[newSlot].sPointer = 9; //Opp Left
                                pBullet[newSlot].sprite = spriteBank[9];
                                pBullet[newSlot].counter1 = 1;
                            }

                            stateEngine.counter4++;
                            // Barrier slots wrap after 49, so pBullet slots 0 to 49 are used as a
                            // ring; past 50 barriers the oldest slots are reused.
                            if (stateEngine.counter4 > 49)
                            {
                                stateEngine.counter4 = 0;
                            }
                        }
                    }
                    // The camera starts at x = 448, the x of the leftmost road column, and the
                    // player starts stopped.
                    cameraOff = new Vector2(448, 0);
                    player.speed = 0;
                    stateEngine.section = Gcon.GS_PLAYING;
                }
            }

            // The SEEKER branch keeps explosions running during the pause; once triggerCount goes
            // below zero it moves to the next wave and a backdrop cycling 1 to 4.
            if (stateEngine.currentGame == GameList.SEEKER)
            {
                updateExplosions();
                stateEngine.triggerCount--;
                // The < 0 test lets the countdown pass zero, so this branch waits one frame longer
                // than the branches that use <= 0.
                if (stateEngine.triggerCount < 0)
                {
                    stateEngine.wave++;
                    stateEngine.bdrop++;
                    if (stateEngine.bdrop > 4)
                    {
                        stateEngine.bdrop = 1;
                    }
                    // counter1 is set to 99 here before play resumes; the same value is used in
                    // the IMADEACLONE branch.
                    stateEngine.counter1 = 99;
                    stateEngine.section = Gcon.GS_PLAYING;
                }
            }
            // IMADEACLONE is set up like SEEKER, except that its backdrop cycles 1 to 5 and it
            // does not update explosions while waiting.
            if (stateEngine.currentGame == GameList.IMADEACLONE)
            {
                stateEngine.triggerCount--;
                if (stateEngine.triggerCount < 0)
                {
                    stateEngine.wave++;
                    stateEngine.bdrop++;
                    if (stateEngine.bdrop > 5)
                    {
                        stateEngine.bdrop = 1;
                    }
                    stateEngine.counter1 = 99;
                    stateEngine.section = Gcon.GS_PLAYING;
                }
            }
            // RUBBISHROBOTS only waits out the countdown and resumes play with no level changes
            // made here.
            if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
            {
                stateEngine.triggerCount--;
                if (stateEngine.triggerCount <= 0)
                {
                    stateEngine.section = Gcon.GS_PLAYING;
                }
            }
            // VIPERWING does not use triggerCount: the level ends when the ship has flown off the
            // top of the screen.
            if (stateEngine.currentGame == GameList.VIPERWING)
            {
                updateExplosions();
                // The ship climbs 5 pixels per frame, so from Y = 600 it takes 240 frames to reach
                // -600.
                player.position.Y -= 5;
                if (player.position.Y <= -600)
                {
                    //End OF LEVEL!!
                    stateEngine.wave++;
                    // The wave wraps from 12 back to 1 and the backdrop cycles 1 to 6, separately
                    // from each other.
                    if (stateEngine.wave > 12)
                    {
                        stateEngine.wave = 1;
                    }
                    stateEngine.bdrop++;
                    if (stateEngine.bdrop > 6)
                    {
                        stateEngine.bdrop = 1;
                    }
                    // resetAll runs before the player is placed at (640, 600), so the new position
                    // is not undone by the reset.
                    resetAll();
                    player.position = new Vector2(640, 600);
                    stateEngine.section = Gcon.GS_PLAYING;
                    // updateViperLevel runs last, after wave and bdrop have their new values, so
                    // it builds the level for the new wave.
                    updateViperLevel();
                }
            }
            // NASTYROIDS: after the countdown it clears objects, cycles the backdrop 1 to 5, puts
            // the player back in the middle of the field and spawns the next wave.
            if (stateEngine.currentGame == GameList.NASTYROIDS)
            {
                stateEngine.triggerCount--;
                if (stateEngine.triggerCount <= 0)
                {
                    resetAll();
                    stateEngine.wave++;
                    stateEngine.bdrop++;
                    if (stateEngine.bdrop > 5)
                    {
                        stateEngine.bdrop = 1;
                    }
                    // Only one of these branches matches, loading the background and foreground
                    // pair for the current bdrop.
                    if (stateEngine.bdrop == 1)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back");
                        foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore");
                    }
                    if (stateEngine.bdrop == 2)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back2");
                        foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore2");
                    }
                    if (stateEngine.bdrop == 3)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back3");
                        foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore3");
                    }
                    if (stateEngine.bdrop == 4)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back4");
                        foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore4");
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back5");
                        foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore5");
                    }
                    // (1280, 1280) is about the middle of the play field, whose spawn edges lie at
                    // 100 and 2400.
                    player.position = new Vector2(1280, 1280);
                    player.direction = (float)-Math.PI;
                    // If time had not run out, player.counter5 gains the minutes left plus one;
                    // with 2 minutes left it rises by 3.
                    if (!stateEngine.timerGone)
                    {
                        player.counter5 += (stateEngine.timeMinutes + 1);
                    }
                    player.speed = 0.1f;
                    // updateNewDisaster spawns wave + 3 rocks for the wave that was just raised
                    // and restarts the 5-minute timer.
                    updateNewDisaster();
                    stateEngine.section = Gcon.GS_PLAYING;
                }

            }

            // GRIDWARRIOR restarts its counters and gives a larger time allowance on each new
            // wave.
            if (stateEngine.currentGame == GameList.GRIDWARRIOR)
            {
                stateEngine.triggerCount--;
                if (stateEngine.triggerCount <= 0)
                {
                    resetAll();
                    player.counter2 = 0;
                    player.counter3 = 0;
                    //Level++
                    stateEngine.wave++;
                    player.counter1 = 0;
                    player.counter2 = 0;
                    player.counter3 = 0;
                    // The allowance grows by 20 per wave: wave 2 gives 20 + 2 * 20 = 60, wave 3
                    // gives 80.
                    stateEngine.timeMinutes = 20 + stateEngine.wave * 20;
                    stateEngine.timeBits = 0;
                    player.position = new Vector2(500, 600);
                    stateEngine.section = Gcon.GS_PLAYING;
                }
            }
        }

        /// <summary>
        /// Called each frame on the game-over screen; when triggerCount runs out it clears the
        /// game, stops the music and picks where to go next.
        /// </summary>
        public void updateGameOver()
        {
            // triggerCount is not set here, so the screen that enters game over has to set it
            // first.
            stateEngine.triggerCount--;
            if (stateEngine.triggerCount <= 0)
            {
                resetAll();
                MediaPlayer.Stop();
                // Game selection is only the default; each of the ten games listed below
                // overwrites it with the title screen.
                stateEngine.section = Gcon.GS_GAMESELECTION;
                if (stateEngine.currentGame == GameList.MICROCARS)
                {
                    stateEngine.section = Gcon.GS_TITLESCREEN;
                }
                if (stateEngine.currentGame == GameList.TERRORTUNNEL)
                {
                    stateEngine.section = Gcon.GS_TITLESCREEN;
                }
                // VIPERWING also puts wave and bdrop back to 1, so the next run starts from the
                // first level.
                if (stateEngine.currentGame == GameList.VIPERWING)
                {
                    stateEngine.wave = 1;
                    stateEngine.bdrop = 1;
                    stateEngine.section = Gcon.GS_TITLESCREEN;
                }
                if (stateEngine.currentGame == GameList.IMADEACLONE)
                {
                    stateEngine.section = Gcon.GS_TITLESCREEN;
                }
                if (stateEngine.currentGame == GameList.SEEKER)
                {
                    stateEngine.section = Gcon.GS_TITLESCREEN;
                }
                if (stateEngine.currentGame == GameList.ROFLCOPTER)
                {
                    stateEngine.section = Gcon.GS_TITLESCREEN;
                }
                if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
                {
                    stateEngine.section = Gcon.GS_TITLESCREEN;
                }
                if (stateEngine.currentGame == GameList.GRIDWARRIOR)
                {
                    stateEngine.section = Gcon.GS_TITLESCREEN;
                }
                if (stateEngine.currentGame == GameList.FRUITDEFENDER)
                {
                    stateEngine.section = Gcon.GS_TITLESCREEN;
                }
                if (stateEngine.currentGame == GameList.NASTYROIDS)
                {
                    stateEngine.section = Gcon.GS_TITLESCREEN;
                }

            }
        }

        /// <summary>
        /// Called each frame during play: handles the pause menu, runs the current game's update
        /// once ready is true, and runs its init while ready is false.
        /// </summary>
        public void updatePlaying()
        {
            int i, j;
            // While paused the music is paused on every frame and only pad 1 is read for the menu
            // buttons.
            if (stateEngine.ready && stateEngine.paused)
            {
                MediaPlayer.Pause();
                updateInput1();
                // The buttons are ignored while the system Guide overlay is shown.
                if (!Guide.IsVisible)
                {
                    // A button counts only on the frame it goes from released to pressed, so
                    // holding Start does not toggle pause again on later frames.
                    if (nowGP1.Buttons.Start == ButtonState.Pressed)
                    {
                        if (oldGP1.Buttons.Start == ButtonState.Released)
                        {
                            stateEngine.paused = false;
                            MediaPlayer.Resume();
                        }
                    }
                    // B leaves the game for the selection screen and stops the music; ready is not
                    // cleared here.
                    if (nowGP1.Buttons.B == ButtonState.Pressed)
                    {
                        if (oldGP1.Buttons.B == ButtonState.Released)
                        {
                            stateEngine.paused = false;
                            MediaPlayer.Stop();
                            stateEngine.section = Gcon.GS_GAMESELECTION;
                        }
                    }
                }
            }
            // This check runs after the pause block, so when Start unpauses the game its update
            // also runs in the same frame.
            if (stateEngine.ready && !stateEngine.paused)
            {
                //GAME SWITCH!
                if (stateEngine.currentGame == GameList.VIPERWING)
                {
                    updateViperWing();
                }
                if (stateEngine.currentGame == GameList.NASTYROIDS)
                {
                    updateDisasteroids();
                }
                if (stateEngine.currentGame == GameList.GRIDWARRIOR)
                {
                    updateGridWarrior();
                }
                if (stateEngine.currentGame == GameList.FRUITDEFENDER)
                {
                    updateFruitDefender();
                }
                if (stateEngine.currentGame == GameList.ROFLCOPTER)
                {
                    updateRoflCopter();
                }
                if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
                {
                    updateRubbishRobots();
                }
                if (stateEngine.currentGame == GameList.IMADEACLONE)
                {
                    updateImadeaclone();
                }
                if (stateEngine.currentGame == GameList.SEEKER)
                {
                    updateSeeker();
                }
                if (stateEngine.currentGame == GameList.TERRORTUNNEL)
                {
                    updateTerrorTunnel();
                }
                if (stateEngine.currentGame == GameList.MICROCARS)
                {
                    updateBrumBrum();
                }
            }
            // The init routines shown in this class each set ready to true, so each runs once and
            // later frames go to the update branch above.
            if (!stateEngine.ready)
            {
                if (stateEngine.currentGame == GameList.VIPERWING)
                {
                    initViperWing();
                }
                if (stateEngine.currentGame == GameList.GRIDWARRIOR)
                {
                    initGridWarrior();
                }
                if (stateEngine.currentGame == GameList.FRUITDEFENDER)
                {
                    initFruitDefender();
                }
                if (stateEngine.currentGame == GameList.ROFLCOPTER)
                {
                    initRoflCopter();
                }
                if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
                {
                    initRubbishRobots();
                }
                if (stateEngine.currentGame == GameList.IMADEACLONE)
                {
                    initImadeaclone();
                }
                if (stateEngine.currentGame == GameList.SEEKER)
                {
                    initSeeker();
                }
                if (stateEngine.currentGame == GameList.MICROCARS)
                {
                    initBrumBrum();
                }
                if (stateEngine.currentGame == GameList.TERRORTUNNEL)
                {
                    initTerrorTunnel();
                }
                if (stateEngine.currentGame == GameList.NASTYROIDS)
                {
                    // NASTYROIDS is set up in place here: wave and bdrop are both set to 1, so of
                    // the texture branches below only the first matches.
                    stateEngine.wave = 1;
                    stateEngine.bdrop = 1;
                    if (stateEngine.bdrop == 1)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back");
                        foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore");
                    }
                    if (stateEngine.bdrop == 2)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back2");
                        foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore2");
                    }
                    if (stateEngine.bdrop == 3)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back3");
                        foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore3");
                    }
                    if (stateEngine.bdrop == 4)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back4");
                        foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore4");
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back5");
                        foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore5");
                    }
                    // A new game spawns wave + 3 rocks, which is 4 on wave 1, in baddy slots 0
                    // upward.
                    for (i = 0; i < (stateEngine.wave + 3); i++)
                    {
                        baddy[i].alive = true;
                        // direction is a random value from 0.01 up to 3.
                        baddy[i].direction = (float)(random.Next(300) + 1) / 100;
                        // j picks the edge the rock starts on: 1 top, 2 right, 3 bottom, 4 left.
                        j = random.Next(4) + 1;
                        // Both coordinates are first random from 100 to 2299, then the chosen edge
                        // sets one axis to 100 or 2400, so the rock starts somewhere along that
                        // edge.
                        baddy[i].position = new Vector2(random.Next(2200) + 100, random.Next(2200) + 100);
                        if (j == 1) { baddy[i].position.Y = 100; }
                        if (j == 2) { baddy[i].position.X = 2400; }
                        if (j == 3) { baddy[i].position.Y = 2400; }
                        if (j == 4) { baddy[i].position.X = 100; }
                        baddy[i].sPointer = 3;
                        baddy[i].sprite = spriteBank[3];
                        // k caps the speed: wave + 2, but never over 6, so wave 1 gives 3 and wave
                        // 4 or later gives 6.
                        int k = stateEngine.wave + 2;
                        if (k > 6) { k = 6; }
                        // Each velocity part is a whole number from 1 to k; it is never zero, so
                        // every rock moves on both axes.
                        int dx = random.Next(k) + 1;
                        int dy = random.Next(k) + 1;
                        // j is reused here as a coin flip that sets the sign of each part
                        // separately; with k = 3 a rock might get (-2, 3).
                        j = random.Next(2);
                        if (j == 1) { dx = -dx; }
                        j = random.Next(2);
                        if (j == 1) { dy = -dy; }
                        baddy[i].velocity = new Vector2(dx, dy);

                    }
                    // The first wave has a 5-minute timer; score, weapon and timer state start
                    // fresh.
                    stateEngine.timeMinutes = 5;
                    stateEngine.timeSeconds = 0;
                    stateEngine.timeBits = 0;
                    // Both lives1 and player.counter5 start at 10 for this game.
                    stateEngine.lives1 = 10;
                    player.counter5 = 10;
                    stateEngine.score1 = 0;
                    stateEngine.weapon1 = 0;
                    stateEngine.timerGone = false;
                    MediaPlayer.IsRepeating = true;
                    MediaPlayer.Volume = 0.6f;
                    MediaPlayer.Play(gameMusic);
                    stateEngine.ready = true;
                }
            }
        }

        /// <summary>
        /// Spawns a NASTYROIDS wave with the same rules as the start-of-game set-up in
        /// updatePlaying, but leaves lives, score and weapon as they are.
        /// </summary>
        public void updateNewDisaster()
        {
            if (stateEngine.currentGame == GameList.NASTYROIDS)
            {
                //Create the WAVE!
                int i;
                // Wave 3, for example, gives 6 rocks, each velocity part from 1 to 5.
                for (i = 0; i < (stateEngine.wave + 3); i++)
                {
                    baddy[i].alive = true;
                    baddy[i].direction = (float)(random.Next(300) + 1) / 100;
                    int j = random.Next(4) + 1;
                    baddy[i].position = new Vector2(random.Next(2200) + 100, random.Next(2200) + 100);
                    if (j == 1) { baddy[i].position.Y = 100; }
                    if (j == 2) { baddy[i].position.X = 2400; }
                    if (j == 3) { baddy[i].position.Y = 2400; }
                    if (j == 4) { baddy[i].position.X = 100; }
                    baddy[i].sPointer = 3;
                    baddy[i].sprite = spriteBank[3];
                    int k = stateEngine.wave + 2;
                    if (k > 6) { k = 6; }
                    int dx = random.Next(k) + 1;
                    int dy = random.Next(k) + 1;
                    j = random.Next(2);
                    if (j == 1) { dx = -dx; }
                    j = random.Next(2);
                    if (j == 1) { dy = -dy; }
                    baddy[i].velocity = new Vector2(dx, dy);

                }
                // Each wave restarts the timer at 5 minutes and clears timerGone.
                stateEngine.timeMinutes = 5;
                stateEngine.timeSeconds = 0;
                stateEngine.timeBits = 0;
                stateEngine.timerGone = false;

                // Setting ready keeps updatePlaying on the per-frame update rather than the init
                // path.
                stateEngine.ready = true;
            }
        }

        /// <summary>
        /// Sets up TERRORTUNNEL: ten zombies in two facing groups, two rows of floor blocks, the
        /// timers and the music.
        /// </summary>
        public void initTerrorTunnel()
        {
            int i;

            // The floor is built from block slot 0, and bdIndex is left just past the last block
            // made.
            bdIndex = 0;
            // triggerCount starts at 1000 and fCounter1 at 128 for this game, with a 30-second
            // clock.
            stateEngine.triggerCount = 1000; //Gun Secs
            stateEngine.fCounter1 = 128; //MOVE Points
            stateEngine.timeSeconds = 30;
            stateEngine.timeMinutes = 0;
            stateEngine.timerGone = false;
            // Slots 1 to 10 are used; zombie[0] is not set up here.
            for (i = 1; i <= 5; i++)
            {
                zombie[i].alive = true;
                zombie[i].direction = 0;
                // Zombies 1..5 are spaced 200 apart and centred on x = 640 at i = 3.
                // Zombies 6..10 use the same spacing centred at i = 8 and face the other way.
                zombie[i].position.X = (i - 3) * 200 + 640;
                zombie[i].position.Y = 582;
                zombie[i].sPointer = 1;
                zombie[i].beenHit = 0;
            }
            // This group lands on the same x positions as the first (240, 440, 640, 840, 1040) but
            // faces PI, uses sprite 2, and its beenHit is not reset.
            for (i = 6; i <= 10; i++)
            {
                zombie[i].alive = true;
                zombie[i].direction = (float)Math.PI;
                zombie[i].position.X = (i - 8) * 200 + 640;
                zombie[i].position.Y = 582;
                zombie[i].sPointer = 2;
            }
            float k, j;
            // Two floor rows at y = 648 and 720, each with 12 blocks from x = 0 to 1408, for 24
            // blocks in slots 0 to 23.
            for (k = 648; k < 756; k += 72)
            {
                for (j = 0; j < 1536; j += 128)
                {
                    block[bdIndex].alive = true;
                    block[bdIndex].sPointer = 0;
                    block[bdIndex].sprite = spriteBank[0];
                    block[bdIndex].position = new Vector2(j, k);
                    bdIndex++;
                }
            }
            // Setting ready here stops updatePlaying from calling this init again.
            stateEngine.ready = true;

            stateEngine.score1 = 0;
            stateEngine.lives1 = 100;
            stateEngine.wave = 1;
            stateEngine.counter3 = 0;

            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = 0.6f;
            MediaPlayer.Play(gameMusic);
        }

        /// <summary>
        /// Maps a code to a colour; for the codes tested and for any other value the result is
        /// Color.White, because both branches and the default set White.
        /// </summary>
        public Color getCol(int aCode)
        {
            Color workCol = Color.White;

           if (aCode == 0 || aCode == 1 || aCode == 4 || aCode == -3)
            {
                workCol = Color.White;
            }
            if (aCode == -1 || aCode == 2 || aCode == 3 || aCode == 7)
            {
                workCol = Color.White;
            }

            return workCol;
        }

        /// <summary>
        /// Moves the road colour counter on by one and sets stateEngine.workCol, which the road
        /// layout copies into each new block.
        /// </summary>
        public void updateRoadColour()
        {
            //Select the Next Colour
            stateEngine.counter8++;
            // counter8 cycles 0, 1, 2, 3, 0; starting from 0 the ten rows of a layout see 1, 2, 3,
            // 0, 1, 2, 3, 0, 1, 2.
            if (stateEngine.counter8 > 3) { stateEngine.counter8 = 0; }
            // Both pairs of counter values give Color.White, so every row currently gets the same
            // colour whatever the count.
            if (stateEngine.counter8 == 0 || stateEngine.counter8 == 1) { stateEngine.workCol = Color.White; }
            if (stateEngine.counter8 == 2 || stateEngine.counter8 == 3) { stateEngine.workCol = Color.White; }
        }

        /// <summary>
        /// Starts a new road game: it resets the run values, lays out a ten-row road of 60 blocks
        /// and puts barriers on its edges, the same way updateLevelComplete does between levels.
        /// </summary>
        public void initBrumBrum()
        {
            player.alive = true;
            stateEngine.weapon1 = 0;
            stateEngine.power = 500;
            stateEngine.wepTimer1 = 0;
            stateEngine.timerGone = false;
            stateEngine.timeMinutes = 1;
            stateEngine.timeSeconds = 19;
            stateEngine.timeBits = 59;
            stateEngine.counter2 = 6;
            stateEngine.ready = true;
            stateEngine.counter3 = 0;
            stateEngine.counter4 = 0;
            // counter8 at 0 means the first updateRoadColour call in the layout moves it to 1.
            stateEngine.counter8 = 0;
            stateEngine.wave = 1;
            stateEngine.score1 = 0;
            stateEngine.bdrop = 1;
            player.yTarget = 0;
            player.counter4 = 0;
            player.speed = 0;
            //Map Gen
            float i, j;
            int newBlock;
            // Ten rows from y = 640 up to -512, six columns from x = 448 to 1088, one colour
            // update per row.
            for (i = 640; i > -513; i -= 128)
            {
                updateRoadColour();
                for (j = 448; j < 1216; j += 128)
                {
                    newBlock = stateEngine.counter3;
                    block[newBlock].alive = true;
                    block[newBlock].direction = (float)Math.PI;
                    block[newBlock].sPointer = 0;
                    block[newBlock].aCol = stateEngine.workCol;
                    block[newBlock].position = new Vector2(j, i);
                    block[newBlock].processed = true;

                    if (j == 448)
                    {
                        block[newBlock].processed = false;
                        block[newBlock].counter5 = 1;
                    }
                    if (j == 1088)
                    {
                        block[newBlock].processed = false;
                        block[newBlock].counter5 = 2;
                    }

                    stateEngine.counter3++;
                    if (stateEngine.counter3 > 100)
                    {
                        stateEngine.counter3 = 0;
                    }
                }
            }
            // counter8 is set to 1 after the layout, as it is between levels.
            stateEngine.counter8 = 1; //Flip Col RC
            //Add in Barriers etc
            int newSlot;
            // Barriers are added for each block left unprocessed by the layout, which here means
            // the left and right columns.
            foreach (GameObject thisBlock in block)
            {
                if (thisBlock.alive && !thisBlock.processed)
                {
                    //Create the new Barrier
                    newSlot = stateEngine.counter4;
                    pBullet[newSlot].alive = true;
                    pBullet[newSlot].direction = 0;
                    thisBlock.processed = true;
                    if (thisBlock.counter5 == 1)
                    {
                        pBullet[newSlot].position = thisBlock.position + new Vector2(-74, 0);
                        pBullet[newSlot].sPointer = 6; //Fixed Right
                        pBullet[newSlot].sprite = spriteBank[6];
                        pBullet[newSlot].counter1 = 2;
                        lastleft = newSlot;
                    }
                    if (thisBlock.counter5 == 2)
                    {
                        pBullet[newSlot].position = thisBlock.position + new Vector2(74, 0);
                        pBullet[newSlot].sPointer = 6; //Fixed Right
                        pBullet[newSlot].sprite = spriteBank[6];
                        pBullet[newSlot].counter1 = 1;
                        lastright = newSlot;
                    }
                    if (thisBlock.counter5 == 3)
                    {
                        pBullet[newSlot].position = thisBlock.position + new Vector2(-10, 0);
                        pBullet[newSlot].sPointer = 8; //Opp Right
                        pBullet[newSlot].sprite = spriteBank[8];
                        pBullet[newSlot].counter1 = 2;
                    }
                    if (thisBlock.counter5 == 4)
                    {
                        pBullet[newSlot].position = thisBlock.position + new Vector2(10, 0);
                        pBullet[newSlot].sPointer = 8; //Opp Right
                        pBullet[newSlot].sprite = spriteBank[8];
                        pBullet[newSlot].counter1 = 1;
                    }
                    if (thisBlock.counter5 == 5)
                    {
                        pBullet[newSlot].position = thisBlock.position + new Vector2(-10, 0);
                        pBullet[newSlot].sPointer = 9; //Opp Left
                        pBullet[newSlot].sprite = spriteBank[9];
                        pBullet[newSlot].counter1 = 2;
                    }
                    if (thisBlock.counter5 == 6)
                    {
                        pBullet[newSlot].position = thisBlock.position + new Vector2(10, 0);
                        pBullet[newSlot].sPointer = 9; //Opp Left
                        pBullet[newSlot].sprite = spriteBank[9];
                        pBullet[newSlot].counter1 = 1;
                    }

                    stateEngine.counter4++;
                    if (stateEngine.counter4 > 49)
                    {
                        stateEngine.counter4 = 0;
                    }
                }
            }
            // A new game has its goal at -420; between levels it is -430 - wave * 16, so wave 1
            // there gives -446.
            goal = -420;
            cameraOff = new Vector2(448, 0); 
        }

        /// <summary>
        /// Starts VIPERWING with 3 lives at wave 1 and backdrop 1 and starts the looping music.
        /// </summary>
        public void initViperWing()
        {
            // tileVel (0, 1) sets the background tiles to move 1 pixel per frame along Y.
            tileVel = new Vector2(0, 1);
            stateEngine.weapon1 = 0;
            stateEngine.ready = true;
            stateEngine.counter1 = 0;
            stateEngine.bdrop = 1;
            stateEngine.wave = 1;
            stateEngine.score1 = 0;
            stateEngine.lives1 = 3;
            stateEngine.counter2 = 0;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = 0.6f;
            MediaPlayer.Play(gameMusic);
        }

        /// <summary>
        /// Starts RUBBISHROBOTS with the camera centred, the player at (1, 1) with a second sprite
        /// layer, and 3 lives at wave 1.
        /// </summary>
        public void initRubbishRobots()
        {
            tileOff = new Vector2(0, 0);
            // (640, 360) is half of 1280 by 720, the centre of the view.
            cameraOff = new Vector2(1280 * 0.5f, 720 * 0.5f);
            player.direction = (float)Math.PI;
            player.sprite = spriteBank[1];
            player.secondGfx = true;
            player.secondSprite = 10;
            player.position = new Vector2(1, 1);
            player.sPointer = 2;
            stateEngine.bdrop = 1;
            stateEngine.wave = 1;
            stateEngine.lives1 = 3;
            stateEngine.score1 = 0;
            player.counter4 = 0;
            stateEngine.ready = true;
            // counter1 starts at 1 here; the same field is set to 99 between levels in SEEKER and
            // IMADEACLONE.
            stateEngine.counter1 = 1; //Var2 store
        }

        /// <summary>
        /// Starts GRIDWARRIOR: it clears the player counters, sets the first wave's time, 3 lives
        /// and the extra-life score, and starts the music.
        /// </summary>
        public void initGridWarrior()
        {
            player.counter1 = 0;
            player.counter2 = 0;
            player.counter3 = 0;
            stateEngine.wave = 1;
            // With wave set to 1 just above, this gives 40, the same formula updateLevelComplete
            // uses for later waves.
            stateEngine.timeMinutes = 20 + stateEngine.wave * 20;
            stateEngine.timeBits = 0;
            stateEngine.score1 = 0;
            stateEngine.extraLife = 30000;
            stateEngine.lives1 = 3;
            stateEngine.flag1 = false;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = 0.6f;
            MediaPlayer.Play(gameMusic);
            // Unlike the other init routines, this one also sets the section to GS_PLAYING before
            // setting ready.
            stateEngine.section = Gcon.GS_PLAYING;
            stateEngine.ready = true;
        }
    }
}
