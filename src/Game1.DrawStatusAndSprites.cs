/*
 * Draws the per-game graphics for a program that hosts several small games: the game-over screen,
 * the status HUD, tiled backgrounds, a border of asteroid tiles, stacked walls, the player, a jet
 * flare, enemies and zombies. Almost every method branches on stateEngine.currentGame, so the same
 * entry point shows a different layout for each game. All of them issue spriteBatch.Draw or
 * DrawString calls, so they must run between the batch's Begin and End. Within each branch the
 * calls go from background to text. An isCam argument of 1 maps world positions to the screen by
 * subtracting cameraOff and adding (640,360), the centre of a 1280×720 view.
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
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game {

        /// <summary>
        /// Builds the game-over frame by redrawing the current game's world layers with no
        /// updating, then the message and usually the HUD. Each game has its own independent if,
        /// and only one can match because currentGame holds one value. The message is outlined:
        /// four copies offset by 2 pixels horizontally and 1 vertically, then a final copy on top
        /// at the centre point. For example, the red copies land at (638,340), (642,340), (640,339)
        /// and (640,341), and the white one at (640,340). The other branches reuse this pattern.
        /// </summary>
        public void drawGameOver() {
            if (stateEngine.currentGame == GameList.MICROCARS) {
                drawBackTile();
                drawBlocks(0);
                drawPlayerBullets(0);
                drawEnemies(0);
                drawExplosions(0);
                drawParticles(0);
                drawEnemyBullets(0);
                drawPlayer(0);
                sCentreText("OUT OF TIME!",font36,638,340,Color.Red);
                sCentreText("OUT OF TIME!",font36,642,340,Color.Red);
                sCentreText("OUT OF TIME!",font36,640,339,Color.Red);
                sCentreText("OUT OF TIME!",font36,640,341,Color.Red);
                sCentreText("OUT OF TIME!",font36,640,340,Color.White);
            }
            if (stateEngine.currentGame == GameList.VIPERWING) {
                drawBackTile();
                drawEnemies(0);
                // Two bOut panels cover x 0–325 and x 955–1280. This leaves a 630-pixel playfield
                // column between 325 and 955 that shows the enemies drawn beneath.
                spriteBatch.Draw(bOut,new Rectangle(0,0,325,720),Color.White);
                spriteBatch.Draw(bOut,new Rectangle(955,0,325,720),Color.White);
                sCentreText("GAME OVER",font36,638,340,Color.Red);
                sCentreText("GAME OVER",font36,642,340,Color.Red);
                sCentreText("GAME OVER",font36,640,339,Color.Red);
                sCentreText("GAME OVER",font36,640,341,Color.Red);
                sCentreText("GAME OVER",font36,640,340,Color.White);
                drawStatus();
            }
            if (stateEngine.currentGame == GameList.TERRORTUNNEL) {
                drawBackTile();
                drawEnemies(0);
                drawBlocks(0);
                drawStatus();
                // The outline is centred on x 576 rather than 640, so the text sits left of the
                // screen centre.
                sCentreText("GAME OVER",font36,574,340,Color.Red);
                sCentreText("GAME OVER",font36,578,340,Color.Red);
                sCentreText("GAME OVER",font36,576,339,Color.Red);
                sCentreText("GAME OVER",font36,576,341,Color.Red);
                sCentreText("GAME OVER",font36,576,340,Color.White);
                drawStatus();
            }
            if (stateEngine.currentGame == GameList.ROFLCOPTER) {
                drawBackTile();
                drawStackWalls();
                drawExplosions(0);
                drawEnemies(0);
                drawPlayerBullets(0);
                sCentreText("GAME OVER",font36,638,340,Color.Red);
                sCentreText("GAME OVER",font36,642,340,Color.Red);
                sCentreText("GAME OVER",font36,640,339,Color.Red);
                sCentreText("GAME OVER",font36,640,341,Color.Red);
                sCentreText("GAME OVER",font36,640,340,Color.White);
                drawStatus();
                drawStatus();
            }
            // This branch draws only the text and the HUD, with no background or world layers.
            if (stateEngine.currentGame == GameList.IMADEACLONE) {
                sCentreText("GAME OVER",font36,638,340,Color.Red);
                sCentreText("GAME OVER",font36,642,340,Color.Red);
                sCentreText("GAME OVER",font36,640,339,Color.Red);
                sCentreText("GAME OVER",font36,640,341,Color.Red);
                sCentreText("GAME OVER",font36,640,340,Color.White);
                drawStatus();
            }
            // Every layer here gets isCam 1, so it is placed relative to the camera. The
            // foreground tile is drawn after the explosions and covers them.
            if(stateEngine.currentGame==GameList.RUBBISHROBOTS) {
                drawBackTile();
                drawEnemies(1);
                drawEnemyBullets(1);
                drawBlocks(1);
                drawPlayer(1);
                drawExplosions(1);
                drawForeTile();
                sCentreText("GAME OVER",font36,638,340,Color.Red);
                sCentreText("GAME OVER",font36,642,340,Color.Red);
                sCentreText("GAME OVER",font36,640,339,Color.Red);
                sCentreText("GAME OVER",font36,640,341,Color.Red);
                sCentreText("GAME OVER",font36,640,340,Color.White);
                drawStatus();
            }
            // The foreground tile follows the background directly, so bullets, enemies and the
            // asteroid border are drawn over both. The top copy of the text is dark red rather
            // than white.
            if(stateEngine.currentGame==GameList.NASTYROIDS) {
                drawBackTile();
                drawForeTile();
                drawPlayerBullets(1);
                drawEnemies(1);
                drawAsteroidBlocks();
                drawStatus();
                sCentreText("GAME OVER",font36,638,340,Color.Red);
                sCentreText("GAME OVER",font36,642,340,Color.Red);
                sCentreText("GAME OVER",font36,640,339,Color.Red);
                sCentreText("GAME OVER",font36,640,341,Color.Red);
                sCentreText("GAME OVER",font36,640,340,Color.DarkRed);
            }
              // The text is centred at x 440, left of the HUD column that drawStatus places at x
              // 1000.
              if(stateEngine.currentGame==GameList.GRIDWARRIOR) {
                drawBackTile();
                drawStatus();
                sCentreText("GAME OVER",font36,438,340,Color.Green);
                sCentreText("GAME OVER",font36,442,340,Color.Green);
                sCentreText("GAME OVER",font36,440,339,Color.Green);
                sCentreText("GAME OVER",font36,440,341,Color.Green);
                sCentreText("GAME OVER",font36,440,340,Color.LightGreen);
            }
            if(stateEngine.currentGame==GameList.FRUITDEFENDER) {
                drawBackTile();

                drawExplosions(0);
                drawEnemies(0);
                // spriteBank[0] is drawn at the origin after the enemies and explosions, so it
                // overlays them. The HUD and text then go on top.
                spriteBatch.Draw(spriteBank[0],(new Vector2(0,0)),Color.White);
                drawStatus();
                // Each outline copy gets its own colour rather than one shared colour.
                sCentreText("GAME OVER",font36,458,340,Color.Blue);
                sCentreText("GAME OVER",font36,462,340,Color.Red);
                sCentreText("GAME OVER",font36,460,339,Color.Yellow);
                sCentreText("GAME OVER",font36,460,341,Color.Green);
                sCentreText("GAME OVER",font36,460,340,Color.White);

            }
            // No background tile is drawn. spriteBank[1] goes over the explosions and particles,
            // and the text is centred lower, at y 360.
            if(stateEngine.currentGame==GameList.SEEKER) {
                drawExplosions(0);
                drawParticles(0);
                spriteBatch.Draw(spriteBank[1],(new Vector2(0,0)),Color.White);
                drawStatus();
                sCentreText("GAME OVER",font36,488,360,Color.Blue);
                sCentreText("GAME OVER",font36,492,360,Color.Red);
                sCentreText("GAME OVER",font36,490,359,Color.Yellow);
                sCentreText("GAME OVER",font36,490,361,Color.Green);
                sCentreText("GAME OVER",font36,490,360,Color.White);


            }
        }
        /// <summary>
        /// Draws the HUD for the current game as label/value pairs of centred text. Games with a
        /// top bar use columns at x 340, 640 and 940, with labels at y 72 and values just below.
        /// </summary>
        public void drawStatus() {
            int cLives;
            cLives=stateEngine.lives1;
            // cLives clamps negative lives to 0 and is only read by the GRIDWARRIOR and SEEKER
            // branches. RUBBISHROBOTS, VIPERWING, FRUITDEFENDER and NASTYROIDS print lives1
            // unclamped, and TERRORTUNNEL, ROFLCOPTER and IMADEACLONE do their own clamping.
            if(stateEngine.lives1<0)cLives=0;
            if(stateEngine.currentGame==GameList.RUBBISHROBOTS) {
                sCentreText("SCORE",font18,340,72,Color.White);
                sCentreText("LIVES",font18,940,72,Color.White);
                sCentreText("BEANS",font18,640,72,Color.White);
                sCentreText("" + stateEngine.score1,font18,340,92,Color.White);
                sCentreText("" + stateEngine.lives1,font18,940,92,Color.White);
                // player.counter4 is the value shown under BEANS.
                sCentreText("" + player.counter4,font18,640,92,Color.White);
            }
            if(stateEngine.currentGame==GameList.GRIDWARRIOR) {
                string shieldString="OK!";
                // Labels and values share one column at x 1000, 50 pixels apart, with 60 pixels
                // between pairs.
                sCentreText("SCORE",font36,1000,120,Color.Green);
                sCentreText("" + stateEngine.score1,font36,1000,170,Color.LightGreen);
                sCentreText("LIVES",font36,1000,230,Color.Green);
                sCentreText("" + cLives,font36,1000,280,Color.LightGreen);
                sCentreText("GRID",font36,1000,340,Color.Green);
                sCentreText("" + stateEngine.wave,font36,1000,390,Color.LightGreen);
                sCentreText("SHIELD",font36,1000,450,Color.Green);
                // counter2 is tested after counter3, so when both are positive ACTIVE wins over
                // CHARGING. When neither is positive the text stays OK!.
                if(player.counter3>0) {
                    shieldString="CHARGING";
                }
                if(player.counter2>0) {
                    shieldString="ACTIVE";
                }
                sCentreText(shieldString,font36,1000,500,Color.LightGreen);

            }
             // The labels here reuse the shared fields. score1 is shown as keycards left, clamped
             // lives as power, and stateEngine.counter3 and counter4 as the X and Y co-ordinates.
             if(stateEngine.currentGame==GameList.SEEKER) {
                sCentreText("KEYCARDS LEFT",font36,1000,120,Color.Green);
                sCentreText("" + stateEngine.score1,font36,1000,170,Color.LightGreen);
                sCentreText("POWER",font36,1000,230,Color.Green);
                sCentreText("" + cLives,font36,1000,280,Color.LightGreen);
                sCentreText("LEVEL",font36,1000,340,Color.Green);
                sCentreText("" + stateEngine.wave,font36,1000,390,Color.LightGreen);
                sCentreText("CO-ORDS",font36,1000,450,Color.Green);
                sCentreText("X:"+stateEngine.counter3+" Y:"+stateEngine.counter4,font36,1000,500,Color.LightGreen);


            }
            if(stateEngine.currentGame==GameList.VIPERWING) {
                // The left column at x 233 lies inside the 0–325 side panel, and the right column
                // at x 1048 lies inside the 955–1280 panel that drawGameOver covers with bOut.
                sCentreText("SCORE",font36,233,120,Color.Green);
                sCentreText(""+stateEngine.score1,font36,233,170,Color.White);
                sCentreText("LIVES",font36,233,530,Color.Green);
                sCentreText(""+stateEngine.lives1,font36,233,580,Color.White);
                sCentreText("STAGE",font36,1048,120,Color.Green);
                sCentreText(""+stateEngine.wave,font36,1048,170,Color.White);
            }
            if(stateEngine.currentGame==GameList.FRUITDEFENDER) {
                // Draws 1-pixel-wide black vertical lines on every second column from x 800 to
                // 998, which is 100 lines. This shades the panel behind the text in stripes.
                for (float cnt=800;cnt<1000;cnt=cnt+2) {
                    spriteBatch.Draw(trans, new Rectangle((int)( cnt),0, 1, 720), Color.Black);
                }
                sCentreText("SCORE",font36,900,72,Color.LightGreen);
                sCentreText("" + stateEngine.score1,font36,900,122,Color.White);
                sCentreText("MISSES",font36,900,220,Color.LightGreen);
                // The miss count is always printed against a fixed 20.
                sCentreText("" + stateEngine.lives1+ " / 20",font36,900,270,Color.White);   
                sCentreText("WAVE",font36,900,380,Color.LightGreen);
                sCentreText("" + stateEngine.wave,font36,900,430,Color.White);
                 sCentreText("STASIS",font36,900,530,Color.LightGreen);
                // Below 100 the stasis value is truncated to an integer percentage, so 57.9 prints
                // as 57%. At 100 or above it prints READY.
                if (stateEngine.fCounter1<100) {
                    sCentreText("" + ((int)(stateEngine.fCounter1)) + "%",font36,900,580,Color.White);
                } else {
                    sCentreText("READY",font36,900,580,Color.White);
                }
            }
            if(stateEngine.currentGame==GameList.TERRORTUNNEL) {
                // Negative health is shown as 0.
                int dlives;
                dlives=stateEngine.lives1;
                if(stateEngine.lives1<0)dlives=0;
                sCentreText("SCORE",font18,340,72,Color.LightBlue);
                sCentreText("HEALTH",font18,940,72,Color.LightBlue);
                sCentreText("WAVE",font18,640,72,Color.LightBlue);
                sCentreText(""+stateEngine.score1,font18,340,92,Color.White);
                sCentreText(""+dlives,font18,940,92,Color.White);
                sCentreText(""+stateEngine.wave,font18,640,92,Color.White);
                
            }
            if(stateEngine.currentGame==GameList.ROFLCOPTER) {
                int dlives;
                dlives=stateEngine.lives1;
                if(stateEngine.lives1<0)dlives=0;
                sCentreText("SCORE",font18,340,72,Color.LightBlue);
                sCentreText("LIVES",font18,940,72,Color.LightBlue);
                sCentreText("STAGE",font18,640,72,Color.LightBlue);
                sCentreText(""+stateEngine.score1,font18,340,92,Color.White);
                sCentreText(""+dlives,font18,940,92,Color.White);
                sCentreText(""+stateEngine.wave,font18,640,92,Color.White);
                
            }
            // Any weapon1 value other than 1, 2 or 3 falls back to PISTOL with an Infinite count.
            // Values 1 to 3 show wepTimer1 instead.
            if(stateEngine.currentGame==GameList.IMADEACLONE) {
                int playerLives;
                string weaponString, cString;
                playerLives=stateEngine.lives1;
                if(playerLives<0)playerLives=0;
                sCentreText("SCORE",font18,340,72,Color.Tomato);
                sCentreText("LIVES",font18,940,72,Color.Tomato);
                weaponString="PISTOL";
                cString="Infinite";
                if(stateEngine.weapon1==1) {
                    weaponString="MACHINE GUN";
                    cString=""+stateEngine.wepTimer1;
                }
                if(stateEngine.weapon1==2) {
                    weaponString="SHOTGUN";
                    cString=""+stateEngine.wepTimer1;
                }
                if(stateEngine.weapon1==3) {
                    weaponString="RIFLE";
                    cString=""+stateEngine.wepTimer1;
                }
                sCentreText(""+weaponString,font18,640,72,Color.Yellow);
                sCentreText(""+stateEngine.score1,font18,340,92,Color.White);
                sCentreText(""+playerLives,font18,940,92,Color.White);
                sCentreText(""+cString,font18,640,92,Color.White);
            }
            if(stateEngine.currentGame==GameList.MICROCARS) {
                int itime;
                sCentreText("SCORE",font18,340,72,Color.Coral);
                sCentreText("TIME",font18,640,72,Color.Coral);
                sCentreText("STAGE",font18,940,72,Color.Coral);
                sCentreText(""+stateEngine.score1,font18,340,102,Color.Goldenrod);
                // Minutes and seconds are folded into total seconds, so 2 minutes 5 seconds
                // displays as 125. This value uses the larger font.
                itime=stateEngine.timeMinutes*60+stateEngine.timeSeconds;
                sCentreText(""+itime,font36,640,102,Color.Goldenrod);
                sCentreText(""+stateEngine.wave,font18,940,102,Color.Goldenrod);
                spriteBatch.Draw(spriteBank[21],new Vector2(1122,72),Color.White);
                int barHeight;
                // The power bar grows upward from a fixed bottom at y 643. With power 150, for
                // example, the rectangle starts at y 493 and is 150 high. Power is truncated to an
                // integer, and the bar is drawn over spriteBank[21], which is placed at (1122,72).
                barHeight=(int)(stateEngine.power);
                spriteBatch.Draw(spriteBank[22],new Rectangle(1127,643-barHeight,20,barHeight),Color.White);
                float speedCount;
                string forSpeed;
                // Speed is scaled by 11.25 and truncated, so a speed of 8 shows as 90 MPH.
                // DrawString is left-aligned at (128,620) and is not centred like the other text.
                speedCount=player.speed*11.25f;
                forSpeed=(""+((int)speedCount))+" MPH";
                spriteBatch.DrawString(font36,forSpeed,new Vector2(128,620),Color.Goldenrod);
            }
            if (stateEngine.currentGame==GameList.NASTYROIDS) {
                // Six columns spaced 150 pixels apart, from x 265 to 1015.
                sCentreText("SCORE",font18,265,72,Color.Green);
                sCentreText("SHIELDS",font18,415,72,Color.Green);
                sCentreText("TIME",font18,565,72,Color.Green);
                sCentreText("WAVE",font18,715,72,Color.Green);
                sCentreText("ASTEROIDS",font18,865,72,Color.Green);
                sCentreText("COMBO",font18,1015,72,Color.Green);
                sCentreText(""+stateEngine.score1,font18,265,92,Color.LightGreen);
                sCentreText(""+stateEngine.lives1+" / "+player.counter5,font18,415,92,Color.LightGreen);
                sCentreText(""+stateEngine.timerString,font18,565,92,Color.LightGreen);
                sCentreText(""+stateEngine.wave,font18,715,92,Color.LightGreen);
                sCentreText(""+stateEngine.counter1,font18,865,92,Color.LightGreen);
                sCentreText(""+stateEngine.counter2+"X",font18,1015,92,Color.LightGreen);
                // The radar only appears while the section is GS_PLAYING. flag1 picks the small
                // 100-pixel radar, and its absence picks the 200-pixel one.
                if (stateEngine.section==Gcon.GS_PLAYING) {
                    if (stateEngine.flag1) {
                        // Four 1-pixel lines form the frame. The top and bottom run at y 547 and
                        // 648, and the sides at x 1051 and 1152, which leaves a 100×100 interior
                        // from (1052,548).
                        spriteBatch.Draw(trans,new Rectangle(1051,547,102,1),Color.WhiteSmoke);
                        spriteBatch.Draw(trans,new Rectangle(1051,648,102,1),Color.WhiteSmoke);
                        spriteBatch.Draw(trans,new Rectangle(1051,548,1,100),Color.WhiteSmoke);
                        spriteBatch.Draw(trans,new Rectangle(1152,548,1,100),Color.WhiteSmoke);
                        foreach(GameObject g in baddy) {
                            if (g.alive) {
                                float xPos,yPos;
                                xPos=g.position.X;yPos=g.position.Y;
                                // Dividing by 25.6 maps a 2560-unit span onto 100 pixels. An enemy
                                // at (1280,640) becomes (50,25) and its dot lands at (1102,573).
                                // Dots with a scaled coordinate at or beyond 0 or 100 are skipped.
                                xPos=xPos/25.6f;
                                yPos=yPos/25.6f;
                                if (xPos>0&&xPos<100&&yPos>0&&yPos<100)
                                    spriteBatch.Draw(trans,new Vector2(xPos+1052,yPos+548),Color.White);
                            }
                        }
                        float pXPos,pYPos;
                        // The player dot is not bounds-checked like the enemy dots. It is drawn
                        // last, in red, so it sits over any enemy dot at the same spot.
                        pXPos=player.position.X/25.6f;pYPos=player.position.Y/25.6f;
                        spriteBatch.Draw(trans,new Vector2(pXPos+1052,pYPos+548),Color.Red);
                    }
                    if (!stateEngine.flag1) {
                        spriteBatch.Draw(trans,new Rectangle(951,447,202,1),Color.WhiteSmoke);
                        spriteBatch.Draw(trans,new Rectangle(951,648,202,1),Color.WhiteSmoke);
                        // The sides are 200 high and the dots are bounded at 200, inside the
                        // 202-pixel frame.
                        spriteBatch.Draw(trans,new Rectangle(951,448,1,200),Color.WhiteSmoke);
                        spriteBatch.Draw(trans,new Rectangle(1152,448,1,200),Color.WhiteSmoke);
                        foreach(GameObject g in baddy) {
                            if (g.alive) {
                                float xPos,yPos;
                                xPos=g.position.X;yPos=g.position.Y;
                                // Dividing by 12.8 maps 2560 units onto 200 pixels, and each enemy
                                // is a 2×2 square. An enemy at (1280,640) becomes (100,50), and
                                // its square is drawn at (1052,498).
                                xPos=xPos/12.8f;
                                yPos=yPos/12.8f;
                                if (xPos>0&&xPos<200&&yPos>0&&yPos<200)
                                    spriteBatch.Draw(trans,new Rectangle((int)(xPos+952),(int)(yPos+448),2,2),Color.White);
                            }
                        }
                        float pXPos,pYPos;
                        pXPos=player.position.X/12.8f;pYPos=player.position.Y/12.8f;
                        spriteBatch.Draw(trans,new Rectangle((int)(pXPos+952),(int)(pYPos+448),2,2),Color.Red);
                    }
                }
            }
        }
        /// <summary>
        /// Draws a border of spriteBank[1] tiles, 128 units apart, around a 2560-unit square field
        /// (512×5). Each edge is drawn only when the camera is near it, and the screen position is
        /// world + (640,360) − cameraOff. The top and bottom rows run from −128 to 2560, which is
        /// 22 tiles and covers the corners. The side columns run from 0 to 2432, which is 20 tiles.
        /// </summary>
        public void drawAsteroidBlocks() {
            if (cameraOff.Y<488) {
                for (float cnt=-128;cnt<(512*5)+128;cnt=cnt+128) {
                    spriteBatch.Draw(spriteBank[1],new Vector2(cnt,-128)+new Vector2(640,360)-cameraOff,Color.White);
                }
            }
            // At cameraOff.Y of 2200 the bottom row's screen y is 2560 + 360 − 2200 = 720, exactly
            // the bottom edge of the screen. Any larger offset brings it into view.
            if (cameraOff.Y>(2200)) {
                for (float cnt=-128;cnt<(512*5)+128;cnt=cnt+128) {
                    spriteBatch.Draw(spriteBank[1],new Vector2(cnt,(512*5))+new Vector2(640,360)-cameraOff,Color.White);
                }
            }
                
            // At the threshold of 768 the left column's screen x is −128 + 640 − 768 = −256.
            if (cameraOff.X<768) {
                for (float cnt=0;cnt<(512*5);cnt=cnt+128) {
                    spriteBatch.Draw(spriteBank[1],new Vector2(-128,cnt)+new Vector2(640,360)-cameraOff,Color.White);
                }
            }
            // At cameraOff.X of 1920 the right column's screen x is 2560 + 640 − 1920 = 1280, the
            // right edge of the screen.
            if (cameraOff.X>1920) {
                for (float cnt=0;cnt<(512*5);cnt=cnt+128) {
                    spriteBatch.Draw(spriteBank[1],new Vector2((512*5),cnt)+new Vector2(640,360)-cameraOff,Color.White);
                }
            }
        }

        /// <summary>
        /// Tiles backTile in screen space from tileOff rightward and downward until 1280×720 is
        /// covered. The loops only extend right and down, so a positive tileOff leaves an uncovered
        /// strip at the left or top. With tileOff at (−32,−10) and a 64-pixel-wide tile, for
        /// example, columns start at −32, 32, and so on up to 1248, which is 21 columns.
        /// </summary>
        public void drawBackTile() {
            float xPos,yPos;
            xPos=tileOff.X;
            while (xPos<1280) {
                yPos=tileOff.Y;
                while (yPos<720) {
                    spriteBatch.Draw(backTile,new Vector2(xPos,yPos),Color.White);
                yPos=yPos+backTile.Height;
                }
                xPos=xPos+backTile.Width;
            }
        }
        /// <summary>
        /// Same tiling as drawBackTile, but using foreTile and its own offset, ftileOff, so the two
        /// layers can scroll independently.
        /// </summary>
        public void drawForeTile() {
            float xPos,yPos;
            xPos=ftileOff.X;
            while (xPos<1280) {
                yPos=ftileOff.Y;
                while (yPos<720) {
                spriteBatch.Draw(foreTile,new Vector2(xPos,yPos),Color.White);
                yPos=yPos+foreTile.Height;
                }
                xPos=xPos+foreTile.Width;
            }
        }
        /// <summary>
        /// Each active wall draws its sprite stacks times, straight down from (xPos,yPos) in screen
        /// space with no camera offset. With stacks 3, a 40-pixel sprite and yPos 100, the copies
        /// land at y 100, 140 and 180. A stacks value of 0 or less draws nothing.
        /// </summary>
        public void drawStackWalls() {
            foreach(StackObstacle g in walls) {
                if(g.active) {
                    for (int i=1;i<=g.stacks;i++) {
                        spriteBatch.Draw(g.sprite,new Vector2(g.xPos,g.yPos+((i-1)*g.sprite.Height)),Color.White);
                    }
                }
            }
        }
        /// <summary>
        /// Draws the player rotated about its centre and tinted red while beenHit is positive. For
        /// MICROCARS the camera transform is never applied, whatever isCam is.
        /// </summary>
        public void drawPlayer(int isCam) {
            Color gColor;
            gColor=Color.White;
            if(player.beenHit>0) {
                gColor=Color.Red;
            }
            Vector2 lPos;
            lPos=player.position;
            if (stateEngine.currentGame!=GameList.MICROCARS) {
                if(isCam==1) lPos=player.position-cameraOff+new Vector2(640,360);
                {spriteBatch.Draw(spriteBank[player.sPointer],new Rectangle((int)lPos.X,(int)lPos.Y,player.sprite.Width,player.sprite.Height),null,gColor,player.direction,new Vector2((player.sprite.Width/2),(player.sprite.Height/2)),SpriteEffects.None,0f);}
            }
            if (stateEngine.currentGame==GameList.MICROCARS) {
                if(player.alive) {
                // The car's drawn size grows by yTarget in both dimensions. A 32-pixel sprite with
                // a yTarget of 8 is drawn 40×40.
                spriteBatch.Draw(spriteBank[player.sPointer],new Rectangle((int)lPos.X,(int)lPos.Y,player.sprite.Width+(int)player.yTarget,player.sprite.Height+(int)player.yTarget),null,gColor,player.direction,new Vector2((player.sprite.Width/2),(player.sprite.Height/2)),SpriteEffects.None,0f);}
                // When the car is dead and weapon1 is 99, spriteBank[7] is drawn instead, 100
                // pixels larger in each dimension.
                if(!player.alive&&stateEngine.weapon1==99)
                {
                    spriteBatch.Draw(spriteBank[7],new Rectangle((int)lPos.X,(int)lPos.Y,player.sprite.Width+100,player.sprite.Height+100),null,gColor,player.direction,new Vector2((player.sprite.Width/2),(player.sprite.Height/2)),SpriteEffects.None,0f);
                }
            }
            // The second sprite uses the same position, size, tint and rotation as the main one
            // and is drawn after it, so it lies on top.
            if (player.secondGfx) {
                spriteBatch.Draw(spriteBank[player.secondSprite],new Rectangle((int)lPos.X,(int)lPos.Y,player.sprite.Width,player.sprite.Height),null,gColor,player.direction,new Vector2((player.sprite.Width/2),(player.sprite.Height/2)),SpriteEffects.None,0f);
            }
        }
        /// <summary>
        /// The flare texture holds 20×60 frames stacked vertically, and counter2 picks the frame: a
        /// counter2 of 3 reads from source y 180. The origin (11,80) lies below the frame, so the
        /// flare is drawn offset from the player position along its rotated vertical axis rather
        /// than centred on it.
        /// </summary>
        public void drawPlayerJet(int isCam) {
            Color gColor;
            gColor=Color.White;
            Vector2 lPos;
            lPos=player.position;
            if(isCam==1) lPos=player.position-cameraOff+new Vector2(640,360);
            {spriteBatch.Draw(flare,new Rectangle((int) lPos.X,(int) lPos.Y,20,60),new Rectangle(0,player.counter2*60,20,60),gColor,player.direction,new Vector2(11,80),SpriteEffects.None,0f);}
        }
        /// <summary>
        /// Draws each live enemy centred and rotated, tinted red while hit. Only the vertical
        /// position is culled: enemies whose y is outside the range −200 to 900 (exclusive) are
        /// skipped, and x is never checked.
        /// </summary>
        public void drawEnemies(int isCam) {
            foreach(GameObject g in baddy) {
                if(g.alive) {
                    Color gColor;
                    gColor=Color.White;
                    if(g.beenHit>0)gColor=Color.Red;
                    Vector2 lPos;
                    lPos=g.position;
                    if(isCam==1) lPos=g.position-cameraOff+new Vector2(640,360);
                    if (lPos.Y>-200&&lPos.Y<900) {
                    spriteBatch.Draw(spriteBank[g.sPointer],new Rectangle((int)lPos.X,(int)lPos.Y,g.sprite.Width,g.sprite.Height),null,gColor,g.direction,new Vector2(g.sprite.Width/2,g.sprite.Height/2),SpriteEffects.None,0f);}
                }
            }
        }
        /// <summary>
        /// Walks all MAXZOMBIES slots and draws the live ones in a game-specific way. Alive zombies
        /// draw nothing in games other than IMADEACLONE and TERRORTUNNEL.
        /// </summary>
        public void drawZombies(int isCam) {
            for(int cnt=0;cnt<MAXZOMBIES;cnt++) {
                if(zombie[cnt].alive) {
                    Vector2 lPos;
                    lPos=zombie[cnt].position;
                    if (isCam==1) lPos=zombie[cnt].position-cameraOff+new Vector2(640,360);
                    // In IMADEACLONE zombies are a fixed 72×72 with their origin at (36,36), and
                    // they use the same vertical culling as enemies.
                    if( stateEngine.currentGame==GameList.IMADEACLONE) {
                        if (lPos.Y>-200&&lPos.Y<900) {
                            spriteBatch.Draw(spriteBank[zombie[cnt].sPointer],new Rectangle((int)lPos.X,(int)lPos.Y,72,72),null,Color.White,zombie[cnt].direction,new Vector2(36,36),SpriteEffects.None,0f);
                        }
                    }
                    // In TERRORTUNNEL the size and rotation origin come from the zombie's own
                    // texture in spriteBank, it turns red while hit, and nothing is culled.
                    if( stateEngine.currentGame==GameList.TERRORTUNNEL) {
                        Color gColor;
                        gColor=Color.White;
                        if(zombie[cnt].beenHit>0)
                        {
                            gColor=Color.Red;
                        }
                        int width,height,halfWidth,halfHeight;

                         width=spriteBank[zombie[cnt].sPointer].Width;
                         height=spriteBank[zombie[cnt].sPointer].Height;
                         halfWidth=width/2;
                         halfHeight=height/2;
                        spriteBatch.Draw(spriteBank[zombie[cnt].sPointer],new Rectangle((int)lPos.X,(int)lPos.Y,width,height),null,gColor,zombie[cnt].direction,new Vector2(halfWidth,halfHeight),SpriteEffects.None,0f);
                    }
                }
            }
        }
    }
}
