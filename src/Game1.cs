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
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        const int MAXSPRITES = 50;
        const int MAXPLAYERBULLETS = 50;
        const int MAXEBULLETS = 50;
        const int MAXBADDIES = 500;
        const int MAXZOMBIES = 300;
        const int MAXPOWERUP = 200;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        StateEngine stateEngine;

        Texture2D logo;
        Texture2D title;
        Texture2D trans;
        Texture2D bOut;

        Texture2D ctrl_leftThumb;
        Texture2D ctrl_A;
        Texture2D ctrl_B;
        Texture2D ctrl_X;
        Texture2D ctrl_Y;
        Texture2D ctrl_RT;
        Texture2D ctrl_LT;
        Texture2D ctrl_rightThumb;

        PlayerIndex up1;

        SpriteFont font36;
        SpriteFont font24;
        SpriteFont font18;
        Texture2D banner;
        Texture2D[] gameShot;
        Texture2D selectBack;
        Texture2D pause;
        Texture2D bang;
        Texture2D flare;
        Texture2D particleTex;
        Texture2D[] spriteBank;
        Explosion[] explosion;
        GamePadState nowGP1;
        GamePadState oldGP1;

        //disasteroids variables
        bool nearScreamer;

        //kazjok echo variables
        Texture2D backTile;
        Texture2D foreTile;
        Vector2 tileOff;
        Vector2 ftileOff;
        Vector2 ftileVel;
        Vector2 tileVel;
        Vector2 cameraOff;
        Vector2 camVel;
        bool[,] dCellOpen;
        bool[,] visited;
        int[,] cellContent;
        int[,] cellCollectable;
        int[,] cellBarriers;
        bool[,] dOpenDown;
        bool[,] dOpenLeft;
        bool[,] dOpenRight;
        bool[,] dOpenUp;
        int[] cellX;
        int[] cellY;
        int[] cellDirection;
        int numChoice;
        string[] mapLayout;
        string[] contents;
        SpecialPoint[] aSpec;
        int specCount;
        float fTimer;
        bool landed;
        int vib1;
        Random random;

        SoundEffect[] sfxSource;
        SoundEffectInstance[,] sfxInstance;
        Song gameMusic;

        //for bouncing basketball
        int goal;
        int lastleft;
        int lastright;
        int bdIndex;
        int[] sfxIndex;
        int ptIndex;

        //objects
        GameObject player;
        GameObject[] pBullet;
        GameObject[] eBullet;
        GameObject[] baddy;
        GameObject[] block;
        GameObject[] collectable;
        GameObject[] particle;
        Zombie[] zombie;
        StackObstacle[] walls;
        String testString;



        public Game1()
            : base()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            graphics.PreferredBackBufferHeight = 720;
            graphics.PreferredBackBufferWidth = 1280;
            graphics.IsFullScreen = true;
            graphics.ApplyChanges();
            this.Components.Add(new GamerServicesComponent(this));


            gameShot = new Texture2D[12];
            for (int c = 0; c <= 10; c++)
            {
                // Every slot from 0 to 10 first gets the first screenshot, so any index not
                // reassigned below still holds a drawable texture; index 11 is filled only by the
                // later load.
                gameShot[c] = Content.Load<Texture2D>("GFX//SHOTS//sshot1");
            }
            gameShot[2] = Content.Load<Texture2D>("GFX//SHOTS//sshot2");
            gameShot[3] = Content.Load<Texture2D>("GFX//SHOTS//sshot3");
            gameShot[4] = Content.Load<Texture2D>("GFX//SHOTS//sshot4");
            gameShot[5] = Content.Load<Texture2D>("GFX//SHOTS//sshot5");
            gameShot[6] = Content.Load<Texture2D>("GFX//SHOTS//sshot6");
            gameShot[7] = Content.Load<Texture2D>("GFX//SHOTS//sshot7");
            gameShot[8] = Content.Load<Texture2D>("GFX//SHOTS//sshot8");
            gameShot[9] = Content.Load<Texture2D>("GFX//SHOTS//sshot9");
            gameShot[10] = Content.Load<Texture2D>("GFX//SHOTS//sshot10");
            // Slot 11 is the entry after the last game, where menu choice 11 means exiting.
            gameShot[11] = Content.Load<Texture2D>("GFX//SHOTS//sshotE");


            cellX = new int[100];
            cellY = new int[100];
            cellDirection = new int[100];
            testString = "test";
            dCellOpen = new bool[10, 10];
            cellContent = new int[10, 10];
            cellBarriers = new int[10, 10];
            cellCollectable = new int[10, 10];
            visited = new bool[10, 10];
            dOpenDown = new bool[10, 10];
            dOpenLeft = new bool[10, 10];
            dOpenRight = new bool[10, 10];
            dOpenUp = new bool[10, 10];
            mapLayout = new string[10];
            contents = new string[10];
            stateEngine = new StateEngine();
            aSpec = new SpecialPoint[MAXBADDIES];
            for (int c = 0; c < MAXBADDIES; c++)
            {
                aSpec[c] = new SpecialPoint();
            }
            player = new GameObject();

            spriteBank = new Texture2D[MAXSPRITES];
            particleTex = Content.Load<Texture2D>("GFX//LOGOS//particle2x2");
            pause = Content.Load<Texture2D>("GFX//LOGOS//pause");
            particle = new GameObject[1000];
            for (int c = 0; c < 1000; c++)
            {
                particle[c] = new GameObject();
            }
            pBullet = new GameObject[MAXPLAYERBULLETS];
            for (int c = 0; c < MAXPLAYERBULLETS; c++)
            {
                pBullet[c] = new GameObject();
            }
            eBullet = new GameObject[MAXEBULLETS];
            for (int c = 0; c < MAXEBULLETS; c++)
            {
                eBullet[c] = new GameObject();
            }
            collectable = new GameObject[MAXPOWERUP];
            for (int c = 0; c < MAXPOWERUP; c++)
            {
                collectable[c] = new GameObject();
            }
            baddy = new GameObject[MAXBADDIES];
            for (int c = 0; c < MAXBADDIES; c++)
            {
                baddy[c] = new GameObject();
            }
            block = new GameObject[1000];
            for (int c = 0; c < 1000; c++)
            {
                block[c] = new GameObject();
            }
            walls = new StackObstacle[30];
            for (int c = 0; c < 30; c++)
            {
                walls[c] = new StackObstacle();
            }

            random = new Random();
            explosion = new Explosion[50];
            for (int c = 0; c < 50; c++)
            {
                explosion[c] = new Explosion();
            }
            zombie = new Zombie[MAXZOMBIES];
            for (int c = 0; c < MAXZOMBIES; c++)
            {
                zombie[c] = new Zombie();
            }
            sfxSource = new SoundEffect[5];
            sfxInstance = new SoundEffectInstance[5, 25];
            sfxIndex = new int[5];
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            ctrl_leftThumb = Content.Load<Texture2D>("GFX//CONTROLS//leftStick");
            ctrl_rightThumb = Content.Load<Texture2D>("GFX//CONTROLS//rightStick");
            ctrl_A = Content.Load<Texture2D>("GFX//CONTROLS//buttonA");
            ctrl_B = Content.Load<Texture2D>("GFX//CONTROLS//buttonB");
            ctrl_X = Content.Load<Texture2D>("GFX//CONTROLS//buttonX");
            ctrl_Y = Content.Load<Texture2D>("GFX//CONTROLS//buttonY");
            ctrl_RT = Content.Load<Texture2D>("GFX//CONTROLS//rightTrig");
            ctrl_LT = Content.Load<Texture2D>("GFX//CONTROLS//leftTrig");
            logo = Content.Load<Texture2D>("GFX//LOGOS//aaa");
            title = Content.Load<Texture2D>("GFX//LOGOS//title2");
            selectBack = Content.Load<Texture2D>("GFX//LOGOS//gameSelection2");

            trans = Content.Load<Texture2D>("GAMES//DISASTEROIDS//trans");
            bOut = Content.Load<Texture2D>("GAMES//DISASTEROIDS//blackOut");
            bang = Content.Load<Texture2D>("GAMES//DISASTEROIDS//bang");
            flare = Content.Load<Texture2D>("GAMES//DISASTEROIDS//flare");


            font36 = Content.Load<SpriteFont>("GFX//FONT//font36");
            font18 = Content.Load<SpriteFont>("GFX//FONT//font18");
            font24 = Content.Load<SpriteFont>("GFX//FONT//font24");

        }
        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            //global update code for all scenes
            if (vib1 > 0)
            {
                vib1--;
                if (vib1 <= 0)
                {
                    // Vibration is timed in update frames. The motor is stopped only on the frame
                    // the counter reaches zero, so a value set elsewhere has to be positive for
                    // the motor ever to be stopped.
                    vibStop(up1);
                }
            }
            // This runs before the scene update, so a trial or completion change of section takes
            // effect in the same frame, before updatePlaying can advance the game.
            updateChecks();


            //scene updates
            if (stateEngine.section == Gcon.GS_FIRSTLOGO)
            {
                updateFirstLogo();
            }
            if (stateEngine.section == Gcon.GS_PRESSSTART)
            {
                updatePressStartScreen();
            }
            if (stateEngine.section == Gcon.GS_GAMECOMPLETE)
            {
                updateGameComplete();
            }
            if (stateEngine.section == Gcon.GS_TRIALLIMIT)
            {
                updateTrialLimit();
            }
            if (stateEngine.section == Gcon.GS_TITLESCREEN)
            {
                updateTitleScreen();
            }
            if (stateEngine.section == Gcon.GS_GAMESELECTION)
            {
                updateGameSelection();
            }
            if (stateEngine.section == Gcon.GS_LOADING)
            {
                updateLoading();
            }
            if (stateEngine.section == Gcon.GS_PLAYING)
            {
                updatePlaying();
            }
            if (stateEngine.section == Gcon.GS_LEVELCOMPLETE)
            {
                updateLevelComplete();
            }
            if (stateEngine.section == Gcon.GS_GAMEOVER)
            {
                updateGameOver();
            }
            if (stateEngine.section == Gcon.GS_PLAYERDYING)
            {
                updatePlayerDying();
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();

            if (stateEngine.section == Gcon.GS_FIRSTLOGO)
            {
                sDrawCentre(logo, new Vector2(640, 360));
            }

            if (stateEngine.section == Gcon.GS_PRESSSTART)
            {
                sDrawCentre(title, new Vector2(640, 250));
                // The press-start text shows only while the 120-frame countdown is above 59. That
                // makes it blink, visible for about half of each cycle.
                if (stateEngine.triggerCount > 59)
                {
                    sCentreText("PRESS START", font36, 640, 540, Color.White);
                }
            }
            if (stateEngine.section == Gcon.GS_GAMESELECTION)
            {
                drawGameSelection();
            }
            if (stateEngine.section == Gcon.GS_LOADING)
            {
                drawLoading();
            }
            if (stateEngine.section == Gcon.GS_PLAYING)
            {
                drawPlaying();
            }
            if (stateEngine.section == Gcon.GS_TITLESCREEN)
            {
                drawTitleScreen();
            }
            if (stateEngine.section == Gcon.GS_PLAYERDYING)
            {
                drawDying();
            }
            if (stateEngine.section == Gcon.GS_LEVELCOMPLETE)
            {
                drawLevelComplete();
            }
            if (stateEngine.section == Gcon.GS_GAMECOMPLETE)
            {
                drawGameComplete();
            }
            if (stateEngine.section == Gcon.GS_TRIALLIMIT)
            {
                drawTrialLimit();
            }
            if (stateEngine.section == Gcon.GS_GAMEOVER)
            {
                drawGameOver();
            }

            spriteBatch.End();

            base.Draw(gameTime);


        }

        public void updateChecks()
        {
            if (stateEngine.section == 5)
            {
                bool isTrial = false;
                bool levelReached = false;
                if (Guide.IsTrialMode)
                {
                    // In trial mode each game has its own wave cap. A wave above the cap ends
                    // play, so game 10 gets only its first wave and games 2, 5 and 9 get four
                    // waves.
                    if (stateEngine.currentGame == 1 && stateEngine.wave > 2)
                    {
                        isTrial = true;
                    }
                    if (stateEngine.currentGame == 3 && stateEngine.wave > 3)
                    {
                        isTrial = true;

                    }
                    if (stateEngine.currentGame == 2 && stateEngine.wave > 4)
                    {
                        isTrial = true;
                    }
                    if (stateEngine.currentGame == 4 && stateEngine.wave > 2)
                    {
                        isTrial = true;
                    }
                    if (stateEngine.currentGame == 5 && stateEngine.wave > 4)
                    {
                        isTrial = true;
                    }
                    if (stateEngine.currentGame == 6 && stateEngine.wave > 2)
                    {
                        isTrial = true;
                    }
                    if (stateEngine.currentGame == 7 && stateEngine.wave > 2)
                    {
                        isTrial = true;
                    }
                    if (stateEngine.currentGame == 8 && stateEngine.wave > 2)
                    {
                        isTrial = true;
                    }
                    if (stateEngine.currentGame == 10 && stateEngine.wave > 1)
                    {
                        isTrial = true;
                    }
                    if (stateEngine.currentGame == 9 && stateEngine.wave > 4)
                    {
                        isTrial = true;
                    }
                }
                // These caps apply in both trial and full mode. Passing a wave beyond each value
                // counts as finishing that game, for example reaching wave 19 in game 1.
                if (stateEngine.currentGame == 1 && stateEngine.wave > 18)
                {
                    levelReached = true;
                }
                if (stateEngine.currentGame == 2 && stateEngine.wave > 24)
                {
                    levelReached = true;
                }
                if (stateEngine.currentGame == 3 && stateEngine.wave > 12)
                {
                    levelReached = true;

                }
                if (stateEngine.currentGame == 4 && stateEngine.wave > 10)
                {
                    levelReached = true;
                }
                if (stateEngine.currentGame == 5 && stateEngine.wave > 22)
                {
                    levelReached = true;
                }
                if (stateEngine.currentGame == 6 && stateEngine.wave > 10)
                {
                    levelReached = true;
                }
                if (stateEngine.currentGame == 7 && stateEngine.wave > 12)
                {
                    levelReached = true;
                }
                if (stateEngine.currentGame == 8 && stateEngine.wave > 7)
                {
                    levelReached = true;
                }
                if (stateEngine.currentGame == 10 && stateEngine.wave > 6)
                {
                    levelReached = true;
                }
                if (stateEngine.currentGame == 9 && stateEngine.wave > 20)
                {
                    levelReached = true;
                }
                if (isTrial)
                {
                    // triggerCount is reused as a frame countdown for the trial screen. MAXZOMBIES
                    // is only a number here and gives 300 update frames before returning to the
                    // menu.
                    stateEngine.triggerCount = MAXZOMBIES;
                    stateEngine.section = 11;
                }
                // This check runs after the trial check, so if both hold in one frame the
                // game-complete screen (section 10) wins over the trial screen.
                if (levelReached)
                {
                    stateEngine.triggerCount = MAXZOMBIES;
                    stateEngine.section = 10;
                }
                // Play pauses only when neither end screen was triggered. A pad that is not
                // connected or an open Guide overlay pauses play, but nothing here unpauses it.
                if (isTrial == false && levelReached == false)
                {
                    if (GamePad.GetState(up1).IsConnected == false || Guide.IsVisible == true)
                    {
                        stateEngine.paused = true;
                    }
                }
            }
        }

        public void updateFirstLogo()
        {
            stateEngine.update();
            if (stateEngine.triggerCount <= 0)
            {
                stateEngine.section = Gcon.GS_PRESSSTART;
                stateEngine.triggerCount = 120;
            }
        }
        public void updatePressStartScreen()
        {
            stateEngine.update();
            if (stateEngine.triggerCount <= 0)
            {
                // The countdown restarts at 120 here instead of leaving the screen, so the screen
                // waits indefinitely for Start.
                stateEngine.triggerCount = 120;
            }
            // Any of the four pads can press Start. The last pad found pressing it in the loop
            // becomes up1, and all later input and vibration read that pad.
            for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
            {
                if (GamePad.GetState(i).Buttons.Start == ButtonState.Pressed)
                {
                    up1 = i;
                    stateEngine.section = Gcon.GS_GAMESELECTION;
                }
            }

        }
        public void updateTitleScreen()
        {
            if (Guide.IsVisible == false)
            {
                updateInput1();
                // Start is compared with the previous frame so a press held over from an earlier
                // screen does not start the game at once.
                if (nowGP1.Buttons.Start == ButtonState.Pressed && oldGP1.Buttons.Start == ButtonState.Released)
                {
                    // The music is started only when play begins from this screen, and the end
                    // screens stop it again.
                    MediaPlayer.IsRepeating = true;
                    MediaPlayer.Volume = .6f;
                    MediaPlayer.Play(gameMusic);
                    stateEngine.ready = false;
                    stateEngine.section = Gcon.GS_PLAYING;
                }
                if (nowGP1.Buttons.B == ButtonState.Pressed)
                {
                    if (oldGP1.Buttons.B == ButtonState.Released)
                    {

                        stateEngine.section = Gcon.GS_GAMESELECTION;
                    }
                }

            }
        }

        public void updateGameSelection()
        {
            // Returning to the menu always clears the pause left over from play.
            stateEngine.paused = false;
            if (Guide.IsVisible == false)
            {
                updateInput1();
                // The choice wraps around the range 1 to 11. Going left from 1 gives 11 and going
                // right from 11 gives 1.
                if (mCheckLeft1())
                {
                    stateEngine.currentGame--;
                    if (stateEngine.currentGame <= 0)
                    {
                        stateEngine.currentGame = GameList.EXIT;
                    }
                }
                if (mCheckRight1())
                {
                    stateEngine.currentGame++;
                    if (stateEngine.currentGame > GameList.EXIT)
                    {
                        stateEngine.currentGame = GameList.RUBBISHROBOTS;
                    }
                }

                if (nowGP1.Buttons.A == ButtonState.Pressed)
                {
                    if (oldGP1.Buttons.A == ButtonState.Released)
                    {
                        // Values 1 to 10 pick a game and start the loading screen with a 3-frame
                        // countdown, while 11 exits.
                        if (stateEngine.currentGame < GameList.EXIT)
                        {
                            stateEngine.section = Gcon.GS_LOADING;
                            stateEngine.triggerCount = 3;
                        }
                        if (stateEngine.currentGame == GameList.EXIT)
                        {
                            Exit();
                        }
                    }
                }
                if (nowGP1.Buttons.Back == ButtonState.Pressed)
                {
                    // Back only moves the cursor to the exit entry, so exiting still needs A.
                    stateEngine.currentGame = GameList.EXIT;
                }
                if (nowGP1.Buttons.B == ButtonState.Pressed)
                {
                    if (oldGP1.Buttons.B == ButtonState.Released)
                    {

                        stateEngine.section = Gcon.GS_PRESSSTART;
                    }
                }
                if (nowGP1.Buttons.Y == ButtonState.Pressed)
                {
                    if (oldGP1.Buttons.Y == ButtonState.Released)
                    {
                        // The marketplace opens only in trial mode, with no Guide showing, and
                        // only for a signed-in gamer on pad up1 who is allowed to buy content. If
                        // no one is signed in on that pad, the lookup is null and nothing happens.
                        if (Guide.IsTrialMode && !Guide.IsVisible)
                        {
                            SignedInGamer gamer = Gamer.SignedInGamers[up1];

                            if (gamer != null && gamer.Privileges.AllowPurchaseContent && !Guide.IsVisible)
                            {
                                Guide.ShowMarketplace(up1);
                            }
                        }
                    }
                }
            }
        }
        public void updateInput1()
        {
            // The old state has to be saved before reading the new one so the edge checks (now
            // pressed, old released) fire once per press.
            oldGP1 = nowGP1;
            nowGP1 = GamePad.GetState(up1);
        }
        public void updateParticles()
        {
            for (int c = 0; c < particle.Length; c++)
            {
                if (particle[c].alive == true)
                {
                    particle[c].position += particle[c].velocity;
                    particle[c].counter1--;
                    // A particle lasts one more frame after counter1 reaches zero and dies when
                    // the counter goes negative.
                    if (particle[c].counter1 < 0)
                    {
                        particle[c].alive = false;
                    }
                }
            }
        }

        /// <summary>
        /// Starts aNum particles at aPos from the ring of particles, each flying off at a random
        /// angle within aSpread percent of a full turn round aDir, at up to aScale/250 pixels a
        /// frame, for aLife frames.
        /// </summary>
        public void createParticles(Vector2 aPos, int aNum, float aDir, int aSpread, int aScale, Color aCol, int aLife)
        {
            for (int c = 0; c < aNum; c++)
            {
                GameObject aPart = particle[ptIndex];
                ptIndex = (ptIndex + 1) % particle.Length;
                aPart.alive = true;
                aPart.sprite = particleTex;
                aPart.position = aPos;
                aPart.aCol = aCol;
                aPart.counter1 = aLife;
                aPart.direction = aDir + (float)(random.NextDouble() - 0.5) * MathHelper.TwoPi * aSpread / 100;
                aPart.velocity = new Vector2((float)Math.Cos(aPart.direction), (float)Math.Sin(aPart.direction)) * (float)random.NextDouble() * aScale / 250;
            }
        }

        public void updatePlayerDying()
        {
            // Each game handles death in its own way. The games that have no branch here never
            // leave this section from this method.
            if (stateEngine.currentGame == GameList.TERRORTUNNEL)
            {
                updateExplosions();
                stateEngine.dieCount--;
                if (stateEngine.dieCount <= 0)
                {
                    stateEngine.section = Gcon.GS_GAMEOVER;
                    stateEngine.triggerCount = 200;
                }
            }
            if (stateEngine.currentGame == GameList.SEEKER)
            {
                // In games 7 and 6 any death ends the run: lives are set to zero and game over
                // follows once the countdown runs out.
                stateEngine.lives1 = 0;
                updateExplosions();
                stateEngine.dieCount--;
                if (stateEngine.dieCount <= 0)
                {
                    stateEngine.triggerCount = 200;
                    stateEngine.section = Gcon.GS_GAMEOVER;
                }
            }
            if (stateEngine.currentGame == GameList.NASTYROIDS)
            {
                stateEngine.lives1 = 0;
                updateExplosions();
                // Game 6 counts down triggerCount instead of dieCount, so whatever set this
                // section has to load triggerCount.
                stateEngine.triggerCount--;
                if (stateEngine.triggerCount <= 0)
                {
                    stateEngine.triggerCount = 200;
                    stateEngine.section = Gcon.GS_GAMEOVER;
                }
            }
            if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
            {
                // In game 1 the player and camera slide left 8 pixels a frame. The camera is held
                // at x = 640 or above, which is half the 1280-wide screen.
                player.position.X -= 8;
                cameraOff.X -= 8;
                if (cameraOff.X < 640)
                {
                    cameraOff.X = 640;
                }

                // This is a 512-pixel-wide full-height strip centred on the player. Respawning
                // waits until no live baddy or enemy bullet overlaps it.
                int leftSide = (int)player.position.X - 256;
                Rectangle wideCheck = new Rectangle(leftSide, 0, 512, 720);
                // These two 1-pixel-wide lines sit on the player's left and right edges. A flagged
                // block with sPointer 0 has to cross both of them, so it spans the player's width,
                // before respawn.
                Rectangle leftPlayerCheck = new Rectangle((int)player.position.X - (player.sprite.Width / 2), 0, 1, 720);
                Rectangle rightPlayerCheck = new Rectangle((int)player.position.X + (player.sprite.Width / 2), 0, 1, 720);
                bool safe = true;
                bool nearBlock = false;
                for (int c = 0; c < baddy.Length; c++)
                {
                    if (baddy[c].alive)
                    {
                        if (baddy[c].hitbox().Intersects(wideCheck))
                        {
                            safe = false;
                        }
                    }
                }
                for (int c = 0; c < eBullet.Length; c++)
                {
                    if (eBullet[c].alive)
                    {
                        if (eBullet[c].hitbox().Intersects(wideCheck))
                        {
                            safe = false;
                        }
                    }
                }
                for (int c = 0; c < block.Length; c++)
                {
                    if (block[c].alive)
                    {
                        if (block[c].flag1)
                        {
                            if (block[c].hitbox().Intersects(leftPlayerCheck))
                            {
                                if (block[c].sPointer == 0)
                                {
                                    if (block[c].hitbox().Intersects(rightPlayerCheck))
                                    {
                                        nearBlock = true;
                                    }
                                }
                            }
                        }
                    }
                }
                if (safe)
                {
                    if (nearBlock)
                    {
                        // Respawning here does not take away a life. The player restarts at the
                        // top, facing angle pi.
                        player.position.Y = 0;
                        player.flag1 = false;
                        player.velocity.X = 0;
                        player.direction = (float)Math.PI;
                        stateEngine.section = Gcon.GS_PLAYING;
                    }
                }
            }
            if (stateEngine.currentGame == GameList.ROFLCOPTER)
            {
                updateExplosions();
                stateEngine.dieCount--;
                if (stateEngine.dieCount <= 0)
                {
                    // Game 5 resets everything, then adds counter1 to timeMinutes before taking a
                    // life.
                    resetAll();
                    stateEngine.timeMinutes = stateEngine.timeMinutes + stateEngine.counter1;
                    stateEngine.lives1--;
                    // Lives can go down to -1. Below zero means game over, and zero or above
                    // respawns at (100, 300) with the weapon set back to 0.
                    if (stateEngine.lives1 < 0)
                    {
                        stateEngine.section = Gcon.GS_GAMEOVER;
                        stateEngine.triggerCount = 200;
                    }
                    if (stateEngine.lives1 >= 0)
                    {
                        stateEngine.weapon1 = 0;
                        stateEngine.section = Gcon.GS_PLAYING;
                        player.position = new Vector2(100, 300);
                    }

                }
            }
            if (stateEngine.currentGame == GameList.GRIDWARRIOR)
            {
                updateParticles();
                stateEngine.dieCount--;
                if (stateEngine.dieCount <= 0)
                {
                    player.counter2 = 0;
                    player.counter3 = 0;
                    player.position = new Vector2(560, 600);
                    stateEngine.section = Gcon.GS_PLAYING;
                    // Game 3 does not take away a life here, so lives1 must already have been
                    // lowered when the death began. A negative value is clamped to 0 for the
                    // game-over display.
                    if (stateEngine.lives1 < 0)
                    {
                        stateEngine.lives1 = 0;
                        stateEngine.section = Gcon.GS_GAMEOVER;
                        stateEngine.triggerCount = 200;
                    }
                }
            }
            if (stateEngine.currentGame == GameList.IMADEACLONE)
            {
                updateParticles();
                updateExplosions();
                stateEngine.dieCount--;
                if (stateEngine.dieCount <= 0)
                {
                    stateEngine.lives1--;
                    // Game 4 clears every zombie before a respawn so the player does not reappear
                    // among enemies.
                    for (int i = 0; i < zombie.Length; i++)
                    {
                        zombie[i].alive = false;
                    }
                    stateEngine.section = Gcon.GS_PLAYING;
                    if (stateEngine.lives1 < 0)
                    {
                        stateEngine.lives1 = 0;
                        stateEngine.section = Gcon.GS_GAMEOVER;
                        stateEngine.triggerCount = 200;
                    }
                }
            }
            if (stateEngine.currentGame == GameList.VIPERWING)
            {
                updateExplosions();
                stateEngine.dieCount--;
                if (stateEngine.dieCount <= 0)
                {
                    stateEngine.lives1--;
                    if (stateEngine.lives1 >= 0)
                    {
                        stateEngine.weapon1 = 0;
                        player.position = new Vector2(640, 600);
                        stateEngine.section = Gcon.GS_PLAYING;
                    }
                    if (stateEngine.lives1 < 0)
                    {
                        stateEngine.triggerCount = 200;
                        stateEngine.lives1 = 0;
                        stateEngine.section = Gcon.GS_GAMEOVER;
                    }
                }
            }
        }
        public void updateGameComplete()
        {
            // The music is stopped on every frame of the end screens. Both count down from the
            // value set on entry (300 frames) and then go back to the menu.
            MediaPlayer.Stop();
            stateEngine.triggerCount--;
            if (stateEngine.triggerCount <= 0)
            {
                stateEngine.section = Gcon.GS_GAMESELECTION;
            }
        }
        public void updateTrialLimit()
        {
            MediaPlayer.Stop();
            stateEngine.triggerCount--;
            if (stateEngine.triggerCount <= 0)
            {
                stateEngine.section = Gcon.GS_GAMESELECTION;
            }
        }

    }
}
