/*
 * Turns the first gamepad's left stick and D-pad into menu-style direction checks and draws the
 * game-selection, loading and dying screens. The mCheck methods compare nowGP1 with oldGP1 to
 * report a direction only on the frame it starts. The mHeld methods look at nowGP1 alone and
 * report a direction on each frame it is held. drawGameSelection and drawDying branch on
 * stateEngine.currentGame to choose what to draw. All the draw methods issue SpriteBatch calls, so
 * they must run between spriteBatch.Begin and End.
 */
using System.Linq;
using System.IO.IsolatedStorage;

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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Edge-triggered left: true only on the frame the stick crosses past -0.2 or the D-pad
        /// left goes from released to pressed. Example: old X -0.1, now X -0.5 gives true; on the
        /// next frame old X is -0.5, so it gives false while the stick stays pushed.
        /// </summary>
        public bool mCheckLeft1()
        {
            bool pressed = false;

            // Both tests are strict, so 0.2 acts as a dead zone. If old X was exactly -0.2, moving
            // to -0.5 is not reported, because -0.2 > -0.2 is false.
            if (nowGP1.ThumbSticks.Left.X < -0.2f)
            {
                if (oldGP1.ThumbSticks.Left.X > -0.2f)
                {
                    pressed = true;
                }
            }

            // This is checked separately from the stick and the results are OR-ed. Pushing the
            // stick and the D-pad on the same frame still yields a single true, not two presses.
            if (nowGP1.DPad.Left == ButtonState.Pressed)
            {
                if (oldGP1.DPad.Left == ButtonState.Released)
                {
                    pressed = true;
                }
            }

            return pressed;
        }

        /// <summary>
        /// Mirror of mCheckLeft1 for the positive X direction, with the same 0.2 dead zone and the
        /// same D-pad released-to-pressed edge.
        /// </summary>
        public bool mCheckRight1()
        {
            bool pressed = false;

            if (nowGP1.ThumbSticks.Left.X > 0.2f)
            {
                if (oldGP1.ThumbSticks.Left.X < 0.2f)
                {
                    pressed = true;
                }
            }

            if (nowGP1.DPad.Right == ButtonState.Pressed)
            {
                if (oldGP1.DPad.Right == ButtonState.Released)
                {
                    pressed = true;
                }
            }

            return pressed;
        }

        /// <summary>
        /// Level-triggered: true on each frame the stick is beyond -0.2 or the D-pad left is down,
        /// with no reference to oldGP1. Use it for continuous movement, and mCheckLeft1 for one
        /// step per press.
        /// </summary>
        public bool mHeldLeft1()
        {
            bool held = false;

            if (nowGP1.ThumbSticks.Left.X < -0.2f || nowGP1.DPad.Left == ButtonState.Pressed)
            {
                held = true;
            }

            return held;
        }

        public bool mHeldRight1()
        {
            bool held = false;

            if (nowGP1.ThumbSticks.Left.X > 0.2f || nowGP1.DPad.Right == ButtonState.Pressed)
            {
                held = true;
            }

            return held;
        }

        /// <summary>
        /// Stick Y is positive when pushed up, so up is Y &gt; 0.2 and down is Y &lt; -0.2.
        /// </summary>
        public bool mHeldUp1()
        {
            bool held = false;

            if (nowGP1.ThumbSticks.Left.Y > 0.2f || nowGP1.DPad.Up == ButtonState.Pressed)
            {
                held = true;
            }

            return held;
        }

        public bool mHeldDown1()
        {
            bool held = false;

            if (nowGP1.ThumbSticks.Left.Y < -0.2f || nowGP1.DPad.Down == ButtonState.Pressed)
            {
                held = true;
            }

            return held;
        }

        /// <summary>
        /// Draws the background, then the title and description of the entry selected in
        /// stateEngine.currentGame, then that entry's screenshot, then a trial-mode prompt. Each
        /// branch centres its title at (640, 190) in font36. Its description lines start at x 650,
        /// y 290 and go down in 30-pixel steps, so a seven-line blurb ends at y 470.
        /// </summary>
        public void drawGameSelection()
        {

            // The backdrop is drawn first so that all text and the screenshot that follow land on
            // top of it.
            spriteBatch.Draw(selectBack, new Vector2(0f, 0f), Color.White);

            // The checks are independent ifs rather than else-ifs. Exactly one matches for each
            // GameList value listed here, and any other value draws no text.
            if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
            {
                sCentreText("BLOBBY BOBBY", font36, 640f, 190f, Color.LightGreen);

                spriteBatch.DrawString(font24, "Join Blobby Bobby on his platforming", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "quest to eat all the baked beans. Avoid the", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "enemies or jump on them to kill them. Good", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "luck and try not to fall down any pits.", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "Eat 100 beans for an extra life!", new Vector2(650f, 410f), Color.LightSkyBlue);
            }

            if (stateEngine.currentGame == GameList.MICROCARS)
            {
                sCentreText("STORMWHEEL", font36, 640f, 190f, Color.LightGreen);

                spriteBatch.DrawString(font24, "Get ready to race across the sky roads,", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "avoid or take out the other cars by", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "shooting or jumping on them. Beware, some", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "cars are bulletproof or carrying bombs!", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "Watch the road and leap across gaps to", new Vector2(650f, 410f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "reach the finishing line before you run", new Vector2(650f, 440f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "out of time.", new Vector2(650f, 470f), Color.LightSkyBlue);
            }

            if (stateEngine.currentGame == GameList.FRUITDEFENDER)
            {
                sCentreText("FRUIT DEFENDER", font36, 640f, 190f, Color.LightGreen);


                spriteBatch.DrawString(font24, "The vicious fruit is coming to get you.", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "When it gets near hit the appropriate face", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "button to destroy it. If you either press", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "too early or a fruit reaches the centre", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "too many times then it's game over. Use", new Vector2(650f, 410f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "STASIS to slow the fruit and give", new Vector2(650f, 440f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "yourself a fighting chance.", new Vector2(650f, 470f), Color.LightSkyBlue);
            }
            if (stateEngine.currentGame == GameList.GRIDWARRIOR)
            {
                sCentreText("GRID WARRIOR", font36, 640f, 190f, Color.LightGreen);

                spriteBatch.DrawString(font24, "You and your ship must survive against the", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "onslaught of The Grid. Shoot the advancing", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "orbs to clear each stage watching out for", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "their attacks and the increasing number", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "of guns around The Grid as you progress.", new Vector2(650f, 410f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "Use you emergency Shield to protect you", new Vector2(650f, 440f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "when in danger.", new Vector2(650f, 470f), Color.LightSkyBlue);
            }
            if (stateEngine.currentGame == GameList.IMADEACLONE)
            {
                sCentreText("I MADEZ A CLONE WIV ZOMBIES INNIT!", font36, 640f, 190f, Color.LightGreen);

                spriteBatch.DrawString(font24, "Oh no! It's another twin stick zombie", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "shooting shameless cash in clone! Travel", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "up each level and reach the end by", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "shooting or avoiding the zombies on the", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "way. Collect powerups to help you take", new Vector2(650f, 410f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "on the zombie hordes. Beware the special", new Vector2(650f, 440f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "zombies and learn what they do!", new Vector2(650f, 470f), Color.LightSkyBlue);
                
            }
            if (stateEngine.currentGame == GameList.EXIT)
            {
                sCentreText("EXIT GAME!", font36, 640f, 190f, Color.LightGreen);

                spriteBatch.DrawString(font24, "Thanks for playing, the mental damage", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "done to you by playing this will wear", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "off given time and therapy. If you are", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "a glutton for punishment then check out", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "our other games at www.studiogames.example", new Vector2(650f, 410f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "", new Vector2(650f, 440f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "", new Vector2(650f, 470f), Color.LightSkyBlue);
            }
            if (stateEngine.currentGame == GameList.SEEKER)
            {
                sCentreText("SEEKER", font36, 640f, 190f, Color.LightGreen);

                spriteBatch.DrawString(font24, "The computers on planet Terrama have gone", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "rogue, you must send your seeker into", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "each maze to find the computers and ", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "destroy them. Avoid or kill enemies and", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "obstacles, collect batteries for more", new Vector2(650f, 410f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "power and keycards to bypass the", new Vector2(650f, 440f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "computers security.", new Vector2(650f, 470f), Color.LightSkyBlue);
            }
            // The ROFLCOPTER entry displays the title LAME INVADERS 2, so the enum name and the
            // on-screen name differ.
            if (stateEngine.currentGame == GameList.ROFLCOPTER)
            {
                sCentreText("LAME INVADERS 2", font36, 640f, 190f, Color.LightGreen);

                spriteBatch.DrawString(font24, "The lame invaders are back and this time", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "they're lamer than ever! You have", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "discovered a secret rocket base from", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "which the lame invaders are planning to", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "attack Earth! Engage the enemy and take", new Vector2(650f, 410f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "out as many of those rockets and lame", new Vector2(650f, 440f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "aliens as you can!", new Vector2(650f, 470f), Color.LightSkyBlue);
            }
            // This blurb has six lines, so nothing is drawn at y 470.
            if (stateEngine.currentGame == GameList.NASTYROIDS)
            {
                sCentreText("NASTYROIDS", font36, 640f, 190f, Color.LightGreen);

                spriteBatch.DrawString(font24, "Defend your self against the Nastyroids and", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "the evil alien intelligence behind them.", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "Score kills without dying to rack up your", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "combo meter, collect weapons and shields", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "and destroy all the nastyroids in each", new Vector2(650f, 410f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "level to progress to the next.", new Vector2(650f, 440f), Color.LightSkyBlue);
            }
            if (stateEngine.currentGame == GameList.TERRORTUNNEL)
            {
                sCentreText("TERROR TUNNEL", font36, 640f, 190f, Color.LightGreen);

                spriteBatch.DrawString(font24, "Your tanks are driving through the", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "deadly Terror Tunnel and must defend", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "themselves from the deadly denizens of ", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "the tunnel and collapsing bits of roof.", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "Can you reach the end of the tunnel", new Vector2(650f, 410f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "before your tanks take too much", new Vector2(650f, 440f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "damage?", new Vector2(650f, 470f), Color.LightSkyBlue);
            }
            if (stateEngine.currentGame == GameList.VIPERWING)
            {
                sCentreText("VIPER WING", font36, 640f, 190f, Color.LightGreen);

                spriteBatch.DrawString(font24, "Just to be original yet another gang of", new Vector2(650f, 290f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "alien menaces has decided to take over", new Vector2(650f, 320f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "the galaxy. You must take your generic", new Vector2(650f, 350f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "space fighter ship out to meet them", new Vector2(650f, 380f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "head on and blow their alien butts to", new Vector2(650f, 410f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "pieces. Collect powerups to help even", new Vector2(650f, 440f), Color.LightSkyBlue);
                spriteBatch.DrawString(font24, "the odds. Good luck!", new Vector2(650f, 470f), Color.LightSkyBlue);
            }



            // The screenshot is looked up by the current GameList value and drawn unconditionally
            // at (169, 288), left of the text column. It therefore needs an entry for whichever
            // value is current, EXIT included.
            spriteBatch.Draw(gameShot[stateEngine.currentGame], new Vector2(169f, 288f), Color.White);

            //adding upsell
            if (Guide.IsTrialMode)
            {

                // SignedInGamers indexed by a PlayerIndex returns null when no profile is signed
                // in on that controller. That null is what selects the third message below.
                SignedInGamer gamer = Gamer.SignedInGamers[up1];

                if (gamer != null)
                {
                    // Of the three trial prompts, one is drawn at y 604 under the text column.
                    // Which one depends on whether a gamer is signed in on up1 and, if so, whether
                    // their privileges allow purchases.
                    if (gamer.Privileges.AllowPurchaseContent)
                    {
                        sCentreText("TRIAL MODE - PRESS Y TO PURCHASE FULL GAME", font24, 640f, 604f, Color.White);
                    }
                    else if (!gamer.Privileges.AllowPurchaseContent)
                    {
                        sCentreText("TRIAL MODE - SIGN IN WITH XBOX LIVE ENABLED ACCOUNT TO PURCHASE", font24, 640f, 604f, Color.White);
                    }
                }
                else
                {
                    // Not signed in at all...    
                    sCentreText("TRIAL MODE - MUST SIGN IN WITH XBOX LIVE ENABLED ACCOUNT TO PURCHASE", font24, 640f, 604f, Color.White);
                }
            }
        }

        /// <summary>
        /// A single centred line at (640, 340) in font36, with no backdrop drawn here.
        /// </summary>
        public void drawLoading()
        {
            sCentreText("LOADING...", font36, 640f, 340f, Color.WhiteSmoke);
        }

        /// <summary>
        /// Redraws the current game's scene without updating it, so the playfield stays on screen
        /// during the dying state. Each branch calls the scene layers in back-to-front order; later
        /// draws overlap earlier ones. The numeric argument passed to the layer methods differs
        /// between games and is kept as each game uses it.
        /// </summary>
        public void drawDying()
        {
            if (stateEngine.currentGame == GameList.SEEKER)
            {
                drawBackTile();

                drawBlocks(0);  //fore part
                drawParticles(0);
                drawCollectables(0);
                drawPlayerBullets(0);
                drawEnemies(0);
                drawExplosions(0);

                //foretile
                spriteBatch.Draw(spriteBank[1], new Vector2(0f, 0f), Color.White);

                // The full-screen sprite drawn just above sits over the game layers, and the
                // status is drawn after it so it stays readable.
                drawStatus();

            }

            // Particles come after enemies here, so they overlap enemies, which is the reverse of
            // the SEEKER order.
            if (stateEngine.currentGame == GameList.IMADEACLONE)
            {
                drawBackTile();

                drawBlocks(1);
                drawCollectables(1);
                drawEnemies(1);
                drawParticles(1);
                drawExplosions(1);

                drawStatus();

            }

            // The status is drawn before the side masks. Anything the status draws in the masked
            // columns is therefore covered.
            if (stateEngine.currentGame == GameList.TERRORTUNNEL)
            {
                drawBackTile();

                drawBlocks(0);
                drawExplosions(0);
                drawParticles(0);

                drawStatus();



                // The two bOut rectangles cover x 0 to 128 and x 1024 to 1280 over the full 720
                // height. Only the middle 896 pixels of the scene stay visible.
                spriteBatch.Draw(bOut, new Rectangle(0, 0, 128, 720), Color.White);
                spriteBatch.Draw(bOut, new Rectangle(1024, 0, 256, 720), Color.White);
                // The edge sprite is drawn at x 0 and x 1152, 128 pixels in from 1280, so the same
                // image caps both masked sides.
                spriteBatch.Draw(spriteBank[2], new Vector2(0f, 0f), Color.White);
                spriteBatch.Draw(spriteBank[2], new Vector2(1152f, 0f), Color.White);





            }

            if (stateEngine.currentGame == GameList.VIPERWING)
            {

                drawBackTile();
                
                drawExplosions(0);

                // The masks span x 0 to 325 and x 955 to 1280, leaving a 630-pixel-wide column in
                // the middle. Status comes after them, so it stays on top.
                spriteBatch.Draw(bOut, new Rectangle(0, 0, 325, 720), Color.White);
                spriteBatch.Draw(bOut, new Rectangle(955, 0, 325, 720), Color.White);

                drawStatus();
            }

            if (stateEngine.currentGame == GameList.NASTYROIDS)
            {
                drawBackTile();

                drawPlayerBullets(1);
                drawCollectables(1);
                drawEnemies(1);
                drawExplosions(1);
                // Asteroid blocks are drawn after explosions, so they sit in front of them.
                drawAsteroidBlocks();

                drawStatus();

            }

            if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
            {
                drawBackTile();

                // Converts a world position to screen space: subtracting cameraOff and adding
                // (640, 360) puts the camera point at screen (640, 360). Example: with cameraOff
                // (12288, 360), world (12288, 320) lands at (640, 320). The int casts snap the
                // sprite to whole pixels.
                Vector2 uiPos = new Vector2(12288f, 320f) - cameraOff + new Vector2(640f, 360f);
                spriteBatch.Draw(spriteBank[15], new Vector2((int)uiPos.X, (int)uiPos.Y), Color.White);

                uiPos = new Vector2(640f, 320f) - cameraOff + new Vector2(640f, 360f);
                spriteBatch.Draw(spriteBank[16], new Vector2((int)uiPos.X, (int)uiPos.Y), Color.White);

                // x follows the scrolled sprite at uiPos.X + 128, but y is fixed at 350 and 380.
                // The stage label and number therefore move only horizontally with the camera.
                sCentreText("STAGE", font18, uiPos.X + 128f, 350f, Color.Black);
                sCentreText(stateEngine.wave.ToString(), font36, uiPos.X + 128f, 380f, Color.Black);

                drawCollectables(1);
                drawEnemies(1);
                drawEnemyBullets(1);
                drawPlayer(1);
                drawExplosions(1);
                // Blocks and the fore tile come after the player and enemies, so level geometry
                // overlaps the characters. Status is last, above everything.
                drawBlocks(1);
                drawForeTile();

                drawStatus();

            }
            if (stateEngine.currentGame == GameList.ROFLCOPTER)
            {
                drawBackTile();
                drawEnemies(0);
                // Stack walls sit between enemies and explosions, so they hide enemies but not the
                // blasts.
                drawStackWalls();
                drawExplosions(0);
                drawPlayerBullets(0);
                drawStatus();

            }
            if (stateEngine.currentGame == GameList.GRIDWARRIOR)
            {
                drawBackTile();

                Color tinter = Color.Green;

                // tX takes 160, 192 … 800, giving 21 columns, because 832 is not < 808.
                for (float tX = 160f; tX < 808f; tX += 32f)
                {
                    // tY takes 104, 136 … 584, giving 16 rows, because 616 is not < 616. The grid
                    // is 21 × 16 = 336 green-tinted tiles.
                    for (float tY = 104f; tY < 616f; tY += 32f)
                    {
                        spriteBatch.Draw(spriteBank[0], new Vector2(tX, tY), tinter);
                    }
                }

                //borders

                spriteBatch.Draw(spriteBank[4], new Vector2(160f, 72f), Color.White);
                // The border pieces line up with the first and last tile columns (x 160 and 800).
                // They stack upward in 32-pixel steps from y 72, directly above the first row at
                // 104. The piece at y -24 is partly off the top.
                spriteBatch.Draw(spriteBank[4], new Vector2(800f, 72f), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(160f, 40f), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800f, 40f), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(160f, 8f), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800f, 8f), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(160f, -24f), Color.White);
                spriteBatch.Draw(spriteBank[4], new Vector2(800f, -24f), Color.White);



                // Particles and status are drawn after the grid and borders so that they appear
                // over them.
                drawParticles(0);
                drawStatus();
            }

        }
    }
}
