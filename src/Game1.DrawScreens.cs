/*
 * Renders the gameplay, title, level-complete, Seeker map, game-complete and trial-limit screens
 * for a set of small games. Each screen method picks what to draw by testing
 * stateEngine.currentGame against GameList values in a chain of independent if blocks. The methods
 * call spriteBatch.Draw directly, so they must run between the batch's Begin and End. The order of
 * calls inside a branch decides which layer covers which. Gameplay branches lean on shared layer
 * helpers such as drawBlocks, drawEnemies and drawPlayer, passing 0 or 1, and then add
 * game-specific overlays and drawStatus. The methods here read stateEngine, player, cameraOff and
 * the Seeker maze arrays but assign none of them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace IxneVex
{
    //MAIN DRAWING METHODS
        //********************************************************
    public partial class Game1
    {
        //********************************************************
        public void drawPlaying()
        {
            // The Microcars stack puts blocks under bullets and enemies and effects in the middle,
            // with enemy bullets just beneath the player and status last. It passes 0 to every
            // layer helper it calls.
            if (stateEngine.currentGame == GameList.MICROCARS)
            {
                drawBackTile();
                drawBlocks(0);
                drawPlayerBullets(0);
                drawEnemies(0);
                drawExplosions(0);
                drawParticles(0);
                drawEnemyBullets(0);
                drawPlayer(0);
                drawStatus();
            }
            // Unlike Microcars, status is drawn before the player here, so the player sprite can
            // cover the status flags.
            if (stateEngine.currentGame == GameList.TERRORTUNNEL)
            {
                drawBackTile();
                drawPlayerBullets(0);
                // Game 9 draws the drawZombies layer under explosions and the drawEnemies layer
                // after them, so the second layer covers the effects while blocks, status and
                // player stay above everything.
                drawZombies(0);
                drawExplosions(0);
                drawParticles(0);
                drawEnemies(0);
                drawBlocks(0);
                drawStatus();
                drawPlayer(0);
            }
            // This branch passes 1 to its layer helpers and uses drawBorderedBlocks in place of
            // drawBlocks. The player sits below zombies, particles and explosions.
            if (stateEngine.currentGame == GameList.IMADEACLONE)
            {
                // Further down, trans is drawn tinted black on 30 one-pixel rows across the full
                // 1280 width (y = 68, 70, ..., 126), leaving the odd rows between untouched. Here
                // those stripes go over the game layers rather than under them.
                drawBackTile();

                drawBorderedBlocks(1);
                drawCollectables(1);
                drawPlayerBullets(1);
                drawPlayer(1);
                drawZombies(1);
                drawParticles(1);
                drawExplosions(1);

                //make credit bar transparent
                for (float y = 68; y < 128; y += 2)
                    spriteBatch.Draw(trans, new Rectangle(0, Convert.ToInt32(y), 1280, 1), Color.Black);

                //Draw status flags
                drawStatus();
            }
            // counter7 picks the view: 0 draws the maze play layers and 1 swaps them for
            // drawSeekerMap. Any other value draws neither, though the frame sprite and status
            // below still appear.
            if (stateEngine.currentGame == GameList.SEEKER)
            {
                if (stateEngine.counter7 == 0)
                {
                    drawBackTile();

                    drawExplosions(0);
                    drawParticles(0);
                    drawCollectables(0);
                    drawPlayerBullets(0);
                    drawEnemies(0);
                    drawBlocks(0);
                    drawPlayer(0);
                }


                //Display is for overhead map view
                if (stateEngine.counter7 == 1)
                    drawSeekerMap();
                // spriteBank[1] is drawn at the origin after whichever view was chosen, so it
                // covers both the play layers and the map, with status on top.
                spriteBatch.Draw(spriteBank[1], new Vector2(0, 0), Color.White);

                //Draw status flags
                drawStatus();
            }
            if (stateEngine.currentGame == GameList.VIPERWING)
            {
                drawBackTile();

                drawPlayerBullets(0);
                drawCollectables(0);
                drawExplosions(0);
                drawEnemyBullets(0);
                drawEnemies(0);
                drawPlayer(0);

                // The two bOut rectangles cover x 0 to 325 and x 955 to 1280 over the full 720
                // height. They mask everything drawn so far outside a 630-pixel-wide centre
                // column, and status comes afterwards so it stays visible on those bands.
                spriteBatch.Draw(bOut, new Rectangle(0, 0, 325, 720), Color.White);
                spriteBatch.Draw(bOut, new Rectangle(955, 0, 325, 720), Color.White);

                //Draw status flags
                drawStatus();
            }
            if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
            {
                drawBackTile();

                Vector2 screenPos;
                // World positions become screen positions by subtracting cameraOff and adding the
                // 640x360 screen centre. This sprite sits at world (12288, 320), so with cameraOff
                // at (12000, 300) it lands at screen (928, 380).
                screenPos = new Vector2(256 * 48, 5 * 64) - cameraOff;
                screenPos += new Vector2(640, 360);

                // Casting X and Y to int snaps the sprite to whole pixels, so it does not land on
                // half-pixel positions while the camera scrolls.
                spriteBatch.Draw(spriteBank[15], new Vector2((int)screenPos.X, (int)screenPos.Y), Color.White);

                // screenPos is reused for the second sprite, and the stage label below is centred
                // 128 pixels to the right of this sprite's left edge.
                screenPos = new Vector2(20 * 32, 5 * 64) - cameraOff;
                screenPos += new Vector2(640, 360);

                spriteBatch.Draw(spriteBank[16], new Vector2((int)screenPos.X, (int)screenPos.Y), Color.White);

                sCentreText("STAGE", font18, screenPos.X + 128, 350, Color.Black);
                // The label and the wave number use fixed screen heights of 350 and 380, so only
                // their horizontal position follows the camera.
                sCentreText(stateEngine.wave.ToString(), font36, screenPos.X + 128, 380, Color.Black);

                drawCollectables(1);
                drawEnemies(1);
                drawEnemyBullets(1);
                drawPlayer(1);

                drawExplosions(1);
                drawBlocks(1);

                // drawForeTile comes after blocks, explosions and the actors, so that tile layer
                // covers them. Only the status flags and the pause image can appear above it.
                drawForeTile();

                //Draw status flags
                drawStatus();
            }
            // The stripe loop runs straight after the back tile here, so the stripes sit beneath
            // every gameplay layer, the reverse of the clone branch.
            if (stateEngine.currentGame == GameList.ROFLCOPTER)
            {
                drawBackTile();

                //make credit bar transparent
                for (float y = 68; y < 128; y += 2)
                    spriteBatch.Draw(trans, new Rectangle(0, Convert.ToInt32(y), 1280, 1), Color.Black);

                drawCollectables(0);
                drawEnemies(0);
                drawEnemyBullets(0);

                // Stack walls go between enemy bullets and explosions, so explosions, player
                // bullets and the player are drawn over them.
                drawStackWalls();

                drawExplosions(0);
                drawPlayerBullets(0);
                drawPlayer(0);

                //Draw status flags
                drawStatus();
            }
            // The back and fore tiles are both drawn before anything else, so in this game the
            // fore tile sits under the stripes and the actors rather than over them.
            if (stateEngine.currentGame == GameList.NASTYROIDS)
            {
                drawBackTile();
                drawForeTile();

                //make credit bar transparent
                for (float y = 68; y < 128; y += 2)
                    spriteBatch.Draw(trans, new Rectangle(0, Convert.ToInt32(y), 1280, 1), Color.Black);

                // In section 5 flag1 chooses between a 100x100 box and a 200x200 one; exactly
                // one of the two is drawn.
                if (stateEngine.section == Gcon.GS_PLAYING)
                {
                    // Both boxes share the bottom-right corner (1152, 648): the small one starts
                    // at (1052, 548) and the large one at (952, 448).
                    if (stateEngine.flag1)
                        spriteBatch.Draw(bOut, new Rectangle(1052, 548, 100, 100), Color.White);
                    if (!stateEngine.flag1)
                        spriteBatch.Draw(bOut, new Rectangle(952, 448, 200, 200), Color.White);
                }

                drawPlayerBullets(1);
                drawCollectables(1);
                // The jet is drawn before drawPlayer so the player sprite covers it, and it is
                // skipped while player.flag1 is false.
                if (player.flag1)
                    drawPlayerJet(1);
                drawPlayer(1);
                drawEnemies(1);
                drawExplosions(1);
                drawEnemyBullets(1);

                // Asteroid blocks come after the actors and bullets, so they cover them, with
                // status the final game layer.
                drawAsteroidBlocks();

                //Draw status flags
                drawStatus();
            }

            if (stateEngine.currentGame == GameList.GRIDWARRIOR)
            {
                drawBackTile();

                // The tile loop covers x 160 to 800 and y 104 to 584 in 32-pixel steps, 21 columns
                // by 16 rows, giving 336 copies of spriteBank[0] tinted green. tint is reused
                // below for the highlight sprite.
                Color tint = Color.Green;
                for (float x = 160; x < 808; x += 32)
                    for (float y = 104; y < 616; y += 32)
                        spriteBatch.Draw(spriteBank[0], new Vector2(x, y), tint);

                drawEnemies(0);
                drawPlayerBullets(0);
                drawEnemyBullets(0);

                // spriteBank[4] is stacked at y 72, 40, 8 and -24 at both x 160 and x 800. The
                // lowest copy ends at y 104, flush with the grid's top row, and the highest starts
                // 24 pixels above the screen edge.
                spriteBatch.Draw(spriteBank[4], new Vector2(160, 72), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800, 72), Color.White);

                spriteBatch.Draw(spriteBank[4], new Vector2(160, 40), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800, 40), Color.White);

                spriteBatch.Draw(spriteBank[4], new Vector2(160, 8), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800, 8), Color.White);

                spriteBatch.Draw(spriteBank[4], new Vector2(160, -24), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800, -24), Color.White);

                // Explosions go over the posts and enemies but under the highlight, the player and
                // the particles.
                drawExplosions(0);

                //Highlights edge if right next to a bullet
                if (player.counter2 > 0)
                {
                    Vector2 pos = player.position;
                    // The 64x64 destination rectangle is placed at player.position and rotated by
                    // player.direction, which SpriteBatch reads as radians, about origin (32, 32)
                    // measured on the texture.
                    spriteBatch.Draw(spriteBank[8], new Rectangle((int)pos.X, (int)pos.Y, 64, 64), null, tint, player.direction, new Vector2(32, 32), SpriteEffects.None, 0);
                }

                drawPlayer(0);

                drawParticles(0);

                //Draw status flags
                drawStatus();
            }

            // This game uses drawPlayerBulletsFD instead of drawPlayerBullets, and its bullets are
            // drawn after the enemies. Particles sit lowest, under the player.
            if (stateEngine.currentGame == GameList.FRUITDEFENDER)
            {
                drawBackTile();

                drawParticles(0);
                drawPlayer(0);
                drawEnemies(0);
                drawPlayerBulletsFD(0);

                // spriteBank[0] is drawn at the origin over all the game layers and under the
                // status flags.
                spriteBatch.Draw(spriteBank[0], new Vector2(0, 0), Color.White);

                //Draw status flags
                drawStatus();
            }
            // The pause image is checked after every game branch, so it covers status and play for
            // whichever game is running. Width / 2 is integer division: a 301-pixel image gives x
            // = 640 - 150 = 490.
            if (stateEngine.paused)
            {
                spriteBatch.Draw(pause, new Vector2(640 - pause.Width / 2, 360 - pause.Height / 2), Color.White);
            }
        } 

        //********************************************************
        public void drawTitleScreen()
        {
            //Banner graphic at top of screen
            spriteBatch.Draw(banner, new Vector2(128, 72), Color.White);

            // Control legends share one grid: icons at x 128, 328 and 528 on row y 400, each with
            // its label centred 80 pixels to the right. For example, the icon at 328 gets its
            // label centred at 408.
            if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
            {
                //Controls
                spriteBatch.Draw(ctrl_leftThumb, new Vector2(128, 400), Color.White);
                sCentreText("MOVE", font24, 128 + 80, 400, Color.Goldenrod);

                sCentreText("JUMP", font24, 128 + 280, 400, Color.Goldenrod);
                spriteBatch.Draw(ctrl_A, new Vector2(128 + 200, 400), Color.White);
            }

            if (stateEngine.currentGame == GameList.GRIDWARRIOR)
            {
                //Controls
                spriteBatch.Draw(ctrl_leftThumb, new Vector2(128, 400), Color.White);
                sCentreText("MOVE", font24, 128 + 80, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_RT, new Vector2(128 + 200, 400), Color.White);
                sCentreText("FIRE", font24, 128 + 280, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_LT, new Vector2(128 + 400, 400), Color.White);
                sCentreText("SHIELD", font24, 128 + 480, 400, Color.Goldenrod);
            }
            if (stateEngine.currentGame == GameList.TERRORTUNNEL)
            {
                //Controls
                spriteBatch.Draw(ctrl_leftThumb, new Vector2(128, 400), Color.White);
                sCentreText("MOVE", font24, 128 + 80, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_RT, new Vector2(128 + 200, 400), Color.White);
                sCentreText("FIRE", font24, 128 + 280, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_LT, new Vector2(128 + 400, 400), Color.White);
                sCentreText("QUICK", font24, 128 + 480, 400, Color.Goldenrod);
            }
            if (stateEngine.currentGame == GameList.VIPERWING)
            {
                //Controls
                spriteBatch.Draw(ctrl_leftThumb, new Vector2(128, 400), Color.White);
                sCentreText("MOVE", font24, 128 + 80, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_RT, new Vector2(128 + 200, 400), Color.White);
                sCentreText("FIRE", font24, 128 + 280, 400, Color.Goldenrod);
            }
            if (stateEngine.currentGame == GameList.ROFLCOPTER)
            {
                //Controls
                spriteBatch.Draw(ctrl_leftThumb, new Vector2(128, 400), Color.White);
                sCentreText("MOVE", font24, 128 + 80, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_RT, new Vector2(128 + 200, 400), Color.White);
                sCentreText("FIRE", font24, 128 + 280, 400, Color.Goldenrod);
            }
            if (stateEngine.currentGame == GameList.NASTYROIDS)
            {
                //Controls
                spriteBatch.Draw(ctrl_leftThumb, new Vector2(128, 400), Color.White);
                sCentreText("TURN", font24, 128 + 80, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_RT, new Vector2(128 + 200, 400), Color.White);
                sCentreText("FIRE", font24, 128 + 280, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_LT, new Vector2(128 + 400, 400), Color.White);
                sCentreText("THRUST", font24, 128 + 480, 400, Color.Goldenrod);
            }

            if (stateEngine.currentGame == GameList.MICROCARS)
            {
                //Controls
                spriteBatch.Draw(ctrl_leftThumb, new Vector2(128, 400), Color.White);
                sCentreText("STEER", font24, 128 + 80, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_RT, new Vector2(128 + 200, 400), Color.White);
                // ACCELERATE is centred at 412, four pixels right of the usual 408 for that
                // column.
                sCentreText("ACCELERATE", font24, 128 + 284, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_LT, new Vector2(128 + 400, 400), Color.White);
                sCentreText("BRAKE", font24, 128 + 480, 400, Color.Goldenrod);

                // The second row repeats the same three columns 60 pixels lower, at y 460.
                spriteBatch.Draw(ctrl_X, new Vector2(128, 400 + 60), Color.White);
                sCentreText("FIRE", font24, 128 + 80, 400 + 60, Color.Goldenrod);
                spriteBatch.Draw(ctrl_A, new Vector2(128 + 200, 400 + 60), Color.White);
                sCentreText("JUMP", font24, 128 + 280, 400 + 60, Color.Goldenrod);
                spriteBatch.Draw(ctrl_B, new Vector2(128 + 400, 400 + 60), Color.White);
                sCentreText("TURBO", font24, 128 + 480, 400 + 60, Color.Goldenrod);
            }
            if (stateEngine.currentGame == GameList.IMADEACLONE)
            {
                //Controls
                spriteBatch.Draw(ctrl_leftThumb, new Vector2(128, 400), Color.White);
                sCentreText("MOVE", font24, 128 + 80, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_rightThumb, new Vector2(128 + 200, 400), Color.White);
                sCentreText("AIM", font24, 128 + 280, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_RT, new Vector2(128 + 400, 400), Color.White);
                sCentreText("FIRE", font24, 128 + 480, 400, Color.Goldenrod);
            }
            if (stateEngine.currentGame == GameList.FRUITDEFENDER)
            {
                //Controls
                spriteBatch.Draw(ctrl_RT, new Vector2(128, 400 + 10), Color.White);
                sCentreText("STASIS", font24, 128 + 80, 400 + 10, Color.Goldenrod);

                spriteBatch.Draw(ctrl_A, new Vector2(128 + 200, 400 + 40), Color.White);
                spriteBatch.Draw(ctrl_B, new Vector2(128 + 230, 400 + 10), Color.White);
                spriteBatch.Draw(ctrl_X, new Vector2(128 + 170, 400 + 10), Color.White);
                spriteBatch.Draw(ctrl_Y, new Vector2(128 + 200, 400 - 20), Color.White);
                sCentreText("POP FRUIT", font24, 128 + 330, 400 + 10, Color.Goldenrod);
            }
            if (stateEngine.currentGame == GameList.SEEKER)
            {
                //Controls
                spriteBatch.Draw(ctrl_leftThumb, new Vector2(128, 400), Color.White);
                sCentreText("MOVE", font24, 128 + 80, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_RT, new Vector2(128 + 200, 400), Color.White);
                sCentreText("FIRE", font24, 128 + 280, 400, Color.Goldenrod);

                spriteBatch.Draw(ctrl_LT, new Vector2(128 + 400, 400), Color.White);
                sCentreText("MAP", font24, 128 + 480, 400, Color.Goldenrod);
            }

            // The banner and this prompt are drawn whatever currentGame is, even when no control
            // branch matches.
            sCentreText("PRESS START", font36, 640, 540, Color.White);
        } //********************************************************
        /// <summary>
        /// Lays out 35-pixel cells around (464, 334). At wave 3 the map is 7 cells a side and
        /// startx = 464 - 7 * 35 / 2 = 341.5, in float so half pixels can occur. From wave 6 onward
        /// the size stays at 10, spanning x 289 to 639. visited, the four dOpen arrays,
        /// cellCollectable and cellContent are indexed [column, row] and must be at least that
        /// size. The player marker, drawn last, uses counter3 and counter4 as its column and row.
        /// </summary>
        public void drawSeekerMap()
        {
            //Map will display at progressively larger sizes, until max 10x10 cells
            float cellsw = stateEngine.wave + 4;        //number of cells wide
            float cellsh = stateEngine.wave + 4;        //number of cells high
            if (cellsw > 10) cellsw = 10;
            if (cellsh > 10) cellsh = 10;

            float startx = 464 - cellsw * 35 / 2;
            float starty = 334 - cellsh * 35 / 2;

            for (float x = 0; x < cellsw; x++)
                for (float y = 0; y < cellsh; y++)
                {
                    //Display walls of visited cells
                    if (visited[(int)x, (int)y])
                    {
                        // A visited cell starts with spriteBank[12], then gets one extra sprite
                        // for each closed side: 13 up, 14 right, 15 down, 16 left. All of them are
                        // placed at the cell's top-left corner.
                        spriteBatch.Draw(spriteBank[12], new Vector2(startx + x * 35, starty + y * 35), Color.White);

                        if (!dOpenUp[(int)x, (int)y])
                            spriteBatch.Draw(spriteBank[13], new Vector2(startx + x * 35, starty + y * 35), Color.White);

                        if (!dOpenRight[(int)x, (int)y])
                            spriteBatch.Draw(spriteBank[14], new Vector2(startx + x * 35, starty + y * 35), Color.White);

                        if (!dOpenDown[(int)x, (int)y])
                            spriteBatch.Draw(spriteBank[15], new Vector2(startx + x * 35, starty + y * 35), Color.White);

                        if (!dOpenLeft[(int)x, (int)y])
                            spriteBatch.Draw(spriteBank[16], new Vector2(startx + x * 35, starty + y * 35), Color.White);

                        //Collectables
                        if (cellCollectable[(int)x, (int)y] == 2)
                        {
                            // Markers are inset 10 pixels into the cell. If a cell has collectable
                            // value 2 and content 11, the red marker is drawn second and covers
                            // the light blue one.
                            spriteBatch.Draw(spriteBank[18], new Vector2(startx + 10 + x * 35, starty + 10 + y * 35), Color.LightBlue);
                        }

                        //Key displayed on map
                        if (cellContent[(int)x, (int)y] == 11)
                            spriteBatch.Draw(spriteBank[18], new Vector2(startx + 10 + x * 35, starty + 10 + y * 35), Color.Red);


                    }

                    //Cells uncovered, but not explored
                    if (!visited[(int)x, (int)y])
                    {
                        // An unvisited cell gets spriteBank[17] and no side sprites, but the same
                        // marker checks follow, so markers appear on cells never entered.
                        spriteBatch.Draw(spriteBank[17], new Vector2(startx + x * 35, starty + y * 35), Color.White);

                        //Collectables
                        if (cellCollectable[(int)x, (int)y] == 2)
                        {
                            spriteBatch.Draw(spriteBank[18], new Vector2(startx + 10 + x * 35, starty + 10 + y * 35), Color.LightBlue);
                        }

                        //Key displayed on map
                        if (cellContent[(int)x, (int)y] == 11)
                            spriteBatch.Draw(spriteBank[18], new Vector2(startx + 10 + x * 35, starty + 10 + y * 35), Color.Red);

                    }

                }

            //Player position marker
            spriteBatch.Draw(spriteBank[18], new Vector2(startx + 10 + stateEngine.counter3 * 35, starty + 10 + stateEngine.counter4 * 35), Color.Goldenrod);
        } //********************************************************
        public void drawLevelComplete()
        {
            // This repeats the play stack without enemy bullets, leaving the frozen scene behind
            // the headline.
            if (stateEngine.currentGame == GameList.MICROCARS)
            {
                drawBackTile();
                drawBlocks(0);
                drawPlayerBullets(0);
                drawEnemies(0);
                drawExplosions(0);
                drawParticles(0);
                drawPlayer(0);

                //Draw status flags
                drawStatus();

                // The headline is outlined by drawing it four times, offset by 2 pixels
                // horizontally and 1 vertically in the edge colour, then once at the true position
                // in the fill colour. The same pattern appears below with other colours and texts.
                sCentreText("LEVEL COMPLETE", font36, 640 - 2, 340, Color.Black);
                sCentreText("LEVEL COMPLETE", font36, 640 + 2, 340, Color.Black);
                sCentreText("LEVEL COMPLETE", font36, 640, 340 - 1, Color.Black);
                sCentreText("LEVEL COMPLETE", font36, 640, 340 + 1, Color.Black);
                sCentreText("LEVEL COMPLETE", font36, 640, 340, Color.White);
            }


            // No enemies or player bullets are drawn here, and the headline is centred at x 490
            // rather than 640.
            if (stateEngine.currentGame == GameList.SEEKER)
            {
                drawBackTile();
                drawBlocks(0);
                drawParticles(0);
                drawCollectables(0);
                drawPlayer(0);
                drawExplosions(0);

                spriteBatch.Draw(spriteBank[1], new Vector2(0, 0), Color.White);

                //Draw status flags
                drawStatus();

                sCentreText("LEVEL COMPLETE", font36, 490 - 2, 360, Color.LightBlue);
                sCentreText("LEVEL COMPLETE", font36, 490 + 2, 360, Color.LightBlue);
                sCentreText("LEVEL COMPLETE", font36, 490, 360 - 1, Color.LightBlue);
                sCentreText("LEVEL COMPLETE", font36, 490, 360 + 1, Color.LightBlue);
                sCentreText("LEVEL COMPLETE", font36, 490, 360, Color.White);
            }

            if (stateEngine.currentGame == GameList.VIPERWING)
            {
                drawBackTile();

                drawExplosions(0);
                drawPlayer(0);

                spriteBatch.Draw(bOut, new Rectangle(0, 0, 325, 720), Color.White);
                spriteBatch.Draw(bOut, new Rectangle(955, 0, 325, 720), Color.White);

                //Draw status flags
                drawStatus();

                // The headline waits until the player's Y coordinate drops below 0. Until then
                // only the scene and status show.
                if (player.position.Y < 0)
                {
                    sCentreText("LEVEL COMPLETE", font36, 640 - 2, 340, Color.LightBlue);
                    sCentreText("LEVEL COMPLETE", font36, 640 + 2, 340, Color.LightBlue);
                    sCentreText("LEVEL COMPLETE", font36, 640, 340 - 1, Color.LightBlue);
                    sCentreText("LEVEL COMPLETE", font36, 640, 340 + 1, Color.LightBlue);
                    sCentreText("LEVEL COMPLETE", font36, 640, 340, Color.White);
                }
            }


            // No backdrop or layers are drawn in this branch, just the headline and status. Wave 4
            // gives "STAGE 4 SURVIVED!".
            if (stateEngine.currentGame == GameList.IMADEACLONE)
            {
                String text = "STAGE " + stateEngine.wave.ToString() + " SURVIVED!";
                sCentreText(text, font36, 640 - 2, 340, Color.Red);
                sCentreText(text, font36, 640 + 2, 340, Color.Red);
                sCentreText(text, font36, 640, 340 - 1, Color.Red);
                sCentreText(text, font36, 640, 340 + 1, Color.Red);
                sCentreText(text, font36, 640, 340, Color.DarkRed);

                //Draw status flags
                drawStatus();
            }

            if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
            {
                // The printed number is one less than wave, so wave 4 gives "STAGE 3 COMPLETE!".
                // This branch draws neither a backdrop nor status.
                String text = "STAGE " + (stateEngine.wave - 1).ToString() + " COMPLETE!";
                sCentreText(text, font36, 640 - 2, 340, Color.LightBlue);
                sCentreText(text, font36, 640 + 2, 340, Color.LightBlue);
                sCentreText(text, font36, 640, 340 - 1, Color.LightBlue);
                sCentreText(text, font36, 640, 340 + 1, Color.LightBlue);
                sCentreText(text, font36, 640, 340, Color.White);

            }
            if (stateEngine.currentGame == GameList.NASTYROIDS)
            {
                drawBackTile();
                drawForeTile();

                drawPlayerBullets(1);
                drawPlayer(1);
                drawEnemies(1);
                drawAsteroidBlocks();

                //Draw status flags
                drawStatus();

                sCentreText("WAVE COMPLETE", font36, 640 - 2, 340, Color.Green);
                sCentreText("WAVE COMPLETE", font36, 640 + 2, 340, Color.Green);
                sCentreText("WAVE COMPLETE", font36, 640, 340 - 1, Color.Green);
                sCentreText("WAVE COMPLETE", font36, 640, 340 + 1, Color.Green);
                sCentreText("WAVE COMPLETE", font36, 640, 340, Color.LightGreen);


                // timerGone picks exactly one of the two bonus messages.
                if (stateEngine.timerGone)
                    sCentreText("NO TIME BONUS", font18, 640, 420, Color.WhiteSmoke);
                if (!stateEngine.timerGone)
                {
                    sCentreText("TIME BONUS", font18, 640, 420, Color.WhiteSmoke);
                    // The award shown is timeMinutes plus one: timeMinutes 2 prints "+3 EXTRA
                    // SHIELD CAPACITY AWARDED".
                    sCentreText("+" + (stateEngine.timeMinutes + 1).ToString() + " EXTRA SHIELD CAPACITY AWARDED", font18, 640, 450, Color.White);
                }
            }

            // The play grid and posts are redrawn without enemies, bullets, explosions, the
            // highlight or status. The headline is centred at x 510.
            if (stateEngine.currentGame == GameList.GRIDWARRIOR)
            {
                drawBackTile();

                Color tint = Color.Green;
                for (float x = 160; x < 808; x += 32)
                    for (float y = 104; y < 616; y += 32)
                        spriteBatch.Draw(spriteBank[0], new Vector2(x, y), tint);

                spriteBatch.Draw(spriteBank[4], new Vector2(160, 72), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800, 72), Color.White);

                spriteBatch.Draw(spriteBank[4], new Vector2(160, 40), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800, 40), Color.White);

                spriteBatch.Draw(spriteBank[4], new Vector2(160, 8), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800, 8), Color.White);

                spriteBatch.Draw(spriteBank[4], new Vector2(160, -24), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800, -24), Color.White);

                drawPlayer(0);

                sCentreText("GRID COMPLETE", font36, 510 - 2, 340, Color.Green);
                sCentreText("GRID COMPLETE", font36, 510 + 2, 340, Color.Green);
                sCentreText("GRID COMPLETE", font36, 510, 340 - 1, Color.Green);
                sCentreText("GRID COMPLETE", font36, 510, 340 + 1, Color.Green);
                sCentreText("GRID COMPLETE", font36, 510, 340, Color.LightGreen);
            }

        }//********************************************************
        /// <summary>
        /// sDrawCentre places title around (640, 250), with the two text lines centred below it at
        /// y 450 and 500.
        /// </summary>
        public void drawGameComplete()
        {
            sDrawCentre(title, new Vector2(640, 250));
            sCentreText("CONGRATULATIONS", font36, 640, 450, Color.LightGoldenrodYellow);
            sCentreText("You have completed all the levels!", font24, 640, 500, Color.Goldenrod);
        }//********************************************************
        /// <summary>
        /// Uses the same layout as drawGameComplete; only the two strings differ.
        /// </summary>
        public void drawTrialLimit()
        {
            sDrawCentre(title, new Vector2(640, 250));
            sCentreText("TRIAL FOR THIS GAME IS OVER!", font36, 640, 450, Color.LightGoldenrodYellow);
            sCentreText("You need to purchase the full game to play all the levels!", font24, 640, 500, Color.Goldenrod);
        }
    }//end of class
}
