/*
 * Loads the textures, song and starting state for the mini-game that stateEngine.currentGame
 * names. updateLoadGame first loads assets every game uses (banner, foreground tile, explosion and
 * particle textures, and the sounds through updateLoadSound). It then runs the block whose
 * GameList value matches. Each block fills the shared spriteBank array with that game's art,
 * places the player, resets the object pools (bullets, blocks, enemies, collectables) and loads
 * the game's song. Pool objects copy their textures out of spriteBank, so each block fills the
 * bank before touching the pools, and every block ends by setting stateEngine.section to the title
 * screen.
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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The shared loads at the top act as defaults that a game block may replace. MICROCARS,
        /// for example, replaces neither the banner nor the particle texture, so it keeps
        /// ban_stormwheel and the 2x2 particle. If currentGame matches none of the blocks, only
        /// these defaults and the sounds are loaded, and section is not changed.
        /// </summary>
        public void updateLoadGame()
        {
            //Load main title banner
            banner = Content.Load<Texture2D>("GFX//BANNERS//ban_stormwheel");
            //Load particle textures
            foreTile = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//fore1");
            // This is the default explosion texture; IMADEACLONE and RUBBISHROBOTS load their own
            // bang2 over it in their blocks.
            bang = Content.Load<Texture2D>("GAMES//DISASTEROIDS//bang");
            // Default 2x2 particle; IMADEACLONE and FRUITDEFENDER switch to the 5x5 version in
            // their blocks.
            particleTex = Content.Load<Texture2D>("GFX//LOGOS//particle2x2");
            // Cleared for every game before any block runs, so the player's hit state always
            // starts at zero whichever game is loaded.
            player.beenHit = 0;
            //Load music and sounds
            updateLoadSound();
            //===================================================================
            if (stateEngine.currentGame == GameList.MICROCARS)
            {
                // Called at the start of the block so that every game-specific value assigned
                // below is set after it and is what the game starts with.
                resetAll();
                //Load texture objects
                backTile = Content.Load<Texture2D>("GAMES//BRUMBRUM//back");
                // spriteBank is one array shared by all games and overwritten per game, so the
                // same index means different art in each game. Every sPointer set in this block
                // refers to the bank as filled here, slots 0 to 24.
                spriteBank[0] = Content.Load<Texture2D>("GAMES//BRUMBRUM//road");
                spriteBank[1] = Content.Load<Texture2D>("GAMES//BRUMBRUM//road1");
                spriteBank[2] = Content.Load<Texture2D>("GAMES//BRUMBRUM//road3");
                spriteBank[3] = Content.Load<Texture2D>("GAMES//BRUMBRUM//road7");
                spriteBank[4] = Content.Load<Texture2D>("GAMES//BRUMBRUM//road9");
                spriteBank[5] = Content.Load<Texture2D>("GAMES//BRUMBRUM//pCar");
                spriteBank[6] = Content.Load<Texture2D>("GAMES//BRUMBRUM//barrier");
                spriteBank[7] = Content.Load<Texture2D>("GAMES//BRUMBRUM//ghostCar");
                spriteBank[8] = Content.Load<Texture2D>("GAMES//BRUMBRUM//barrierLR");
                spriteBank[9] = Content.Load<Texture2D>("GAMES//BRUMBRUM//barrierRL");
                spriteBank[10] = Content.Load<Texture2D>("GAMES//BRUMBRUM//goal");
                spriteBank[11] = Content.Load<Texture2D>("GAMES//BRUMBRUM//mud");
                spriteBank[12] = Content.Load<Texture2D>("GAMES//BRUMBRUM//roadBrokeL");
                spriteBank[13] = Content.Load<Texture2D>("GAMES//BRUMBRUM//roadBrokeR");
                spriteBank[14] = Content.Load<Texture2D>("GAMES//BRUMBRUM//bCar");
                spriteBank[15] = Content.Load<Texture2D>("GAMES//BRUMBRUM//bCar2");
                spriteBank[16] = Content.Load<Texture2D>("GAMES//BRUMBRUM//minea");
                spriteBank[17] = Content.Load<Texture2D>("GAMES//BRUMBRUM//mineb");
                spriteBank[18] = Content.Load<Texture2D>("GAMES//BRUMBRUM//bCar3");
                spriteBank[19] = Content.Load<Texture2D>("GAMES//BRUMBRUM//bCar3b");
                spriteBank[20] = Content.Load<Texture2D>("GAMES//BRUMBRUM//roadGrav");
                spriteBank[21] = Content.Load<Texture2D>("GAMES//BRUMBRUM//powBar");
                spriteBank[22] = Content.Load<Texture2D>("GAMES//BRUMBRUM//powMeter");
                spriteBank[23] = Content.Load<Texture2D>("GAMES//BRUMBRUM//pBullet");
                spriteBank[24] = Content.Load<Texture2D>("GAMES//BRUMBRUM//bCar4");
                // Slot 5 holds pCar in this bank. The sprite is read through the same index, which
                // keeps sPointer and sprite describing the same texture.
                player.sPointer = 5;
                player.sprite = spriteBank[player.sPointer];
                // Start near the bottom centre at (640, 520), with direction Pi.
                player.position = new Vector2(640, 520);
                player.direction = MathHelper.Pi;
                // Offset and velocity of the background tile both start at zero, so the back tile
                // starts unscrolled and still.
                tileOff = new Vector2(0, 0);
                tileVel = new Vector2(-0, 0);

                //Clear Objects
                foreach (GameObject bb in pBullet)
                {
                    // Player bullets start dead, using slot 6 of this bank.
                    bb.alive = false;
                    bb.sPointer = 6;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in eBullet)
                {
                    // Enemy bullets start dead with slot 23, the pBullet asset loaded above.
                    bb.alive = false;
                    bb.sPointer = 23;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in block)
                {
                    // Blocks start dead with slot 0, the plain road texture.
                    bb.alive = false;
                    bb.sPointer = 0;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in baddy)
                {
                    // Baddies are only marked dead with their animation counter zeroed; their
                    // sprite is not set in this block.
                    bb.alive = false;
                    bb.animCounter = 0;
                }

                //Load music
                gameMusic = Content.Load<Song>("MUSIC//song8");
                //Setup game parameters
                stateEngine.ready = false;
                // Starting values for this game: score 0, three lives, wave 1, and flag1 and ready
                // cleared.
                stateEngine.score1 = 0;
                stateEngine.lives1 = 3;
                stateEngine.flag1 = false;
                stateEngine.wave = 1;
                stateEngine.fCounter1 = 1;
                // Only this block sets MediaPlayer repeat and volume; 0.6 is 60 percent of full
                // volume. Other games keep whatever settings the MediaPlayer already holds.
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Volume = 0.6f;
                stateEngine.section = Gcon.GS_TITLESCREEN; //tell system to load game objects
            }
            //===================================================================
            if (stateEngine.currentGame == GameList.TERRORTUNNEL)
            {
                // TERRORTUNNEL block: uses its own banner and a background that starts scrolling
                // sideways.
                resetAll();
                //Load specific title banner
                banner = Content.Load<Texture2D>("GFX//BANNERS//ban_terror");
                //Load texture objects
                backTile = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//back");
                // Slots 6, 7 and 8 all load bad2a. ContentManager caches loads by asset name, so
                // those three slots refer to the same texture object.
                spriteBank[0] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//block");
                spriteBank[1] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//tank");
                spriteBank[2] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//gun1");
                spriteBank[3] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//target");
                spriteBank[4] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//pBullet");
                spriteBank[5] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//bad1");
                spriteBank[6] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//bad2a");
                spriteBank[7] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//bad2a");
                spriteBank[8] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//bad2a");
                spriteBank[9] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//bad3");
                spriteBank[10] = Content.Load<Texture2D>("GAMES//TERRORTUNNEL//bad4");
                // The player uses slot 3, the target texture, placed at screen centre (640, 360)
                // and facing 0.
                player.sPointer = 3;
                player.sprite = spriteBank[3];
                player.position = new Vector2(640, 360);
                player.direction = 0;
                tileOff = new Vector2(0, 0);
                // Unlike the zero velocity of MICROCARS and SEEKER, the background here starts
                // with a velocity of -4 along x and 0 along y.
                tileVel = new Vector2(-4, 0);

                //Clear Objects
                foreach (GameObject bb in block)
                {
                    // Blocks start dead with slot 0, the block texture.
                    bb.alive = false;
                    bb.sPointer = 0;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in baddy)
                {
                    bb.alive = false;
                }
                foreach (GameObject bb in pBullet)
                {
                    // Player bullets start dead with the pBullet texture in slot 4. The sprite is
                    // assigned before sPointer here, but both use index 4, so they still agree.
                    bb.alive = false;
                    bb.sprite = spriteBank[4];
                    bb.sPointer = 4;
                }
                // Zombie entries 1 to 10 are written and entry 0 is not, so the zombie array needs
                // at least 11 entries. This first row is made live facing 0, with sPointer 1
                // (tank).
                for (int aa = 1; aa <= 5; aa++)
                {
                    zombie[aa].alive = true; zombie[aa].direction = 0;
                    // Slot 3 sits at x = 640. The others are spaced 200 apart on both
                    // sides. For example, slot 1 is at 240 and slot 5 at 1040.
                    zombie[aa].position.X = (aa - 3) * 200 + 640;
                    // Both rows sit at the same height: 360 + 65 + 157 = 582.
                    zombie[aa].position.Y = 360 + 65 + 157;
                    zombie[aa].sPointer = 1;
                }
                // The second row, entries 6 to 10, faces Pi and uses sPointer 2 (gun1). Its x and
                // y match the first row's, so each gun shares a spot with a tank: entry 6 with
                // entry 1, entry 10 with entry 5.
                for (int aa = 6; aa <= 10; aa++)
                {
                    zombie[aa].alive = true; zombie[aa].direction = MathHelper.Pi;
                    // Centred on slot 8. Slot 6 is at 240 and slot 10 at 1040, so it lines
                    // up with the first row's x positions.
                    zombie[aa].position.X = (aa - 8) * 200 + 640;
                    zombie[aa].position.Y = 360 + 65 + 157;
                    zombie[aa].sPointer = 2;
                }
                //Load music
                gameMusic = Content.Load<Song>("MUSIC//song9");
                //Setup game parameters
                stateEngine.ready = false;
                // Same starting values as MICROCARS: score 0, three lives, wave 1.
                stateEngine.score1 = 0;
                stateEngine.lives1 = 3;
                stateEngine.flag1 = false;
                stateEngine.wave = 1;
                stateEngine.fCounter1 = 1;
                stateEngine.section = Gcon.GS_TITLESCREEN; //tell system to load game objects
            }
            //===================================================================
            if (stateEngine.currentGame == GameList.SEEKER)
            {
                //Load specific title banner
                banner = Content.Load<Texture2D>("GFX//BANNERS//ban_seeker");
                // Here the banner is loaded before resetAll rather than after it; the texture
                // slots below are filled afterwards.
                resetAll();
                //Load texture objects
                backTile = Content.Load<Texture2D>("GAMES//SEEKER//back");
                // Slots 0 to 35 are filled. Several pairs name the same asset (19 and 20, 21 and
                // 22, 23 and 24, 25 and 26, 27 and 28, 31 and 32), so each pair shares one cached
                // texture. Slot 21 is assigned before 20, which has no effect because each slot is
                // written on its own.
                spriteBank[0] = Content.Load<Texture2D>("GAMES//SEEKER//block");
                spriteBank[1] = Content.Load<Texture2D>("GAMES//SEEKER//border");
                spriteBank[2] = Content.Load<Texture2D>("GAMES//SEEKER//seekerL");
                spriteBank[3] = Content.Load<Texture2D>("GAMES//SEEKER//seekerR");
                spriteBank[4] = Content.Load<Texture2D>("GAMES//SEEKER//pLas");
                spriteBank[5] = Content.Load<Texture2D>("GAMES//SEEKER//enemy1a");
                spriteBank[6] = Content.Load<Texture2D>("GAMES//SEEKER//enemy1b");
                spriteBank[7] = Content.Load<Texture2D>("GAMES//SEEKER//mainframea");
                spriteBank[8] = Content.Load<Texture2D>("GAMES//SEEKER//mainframeb");
                spriteBank[9] = Content.Load<Texture2D>("GAMES//SEEKER//battery");
                spriteBank[10] = Content.Load<Texture2D>("GAMES//SEEKER//enemy2a");
                spriteBank[11] = Content.Load<Texture2D>("GAMES//SEEKER//enemy2b");
                spriteBank[12] = Content.Load<Texture2D>("GAMES//SEEKER//map0");
                spriteBank[13] = Content.Load<Texture2D>("GAMES//SEEKER//map1");
                spriteBank[14] = Content.Load<Texture2D>("GAMES//SEEKER//map2");
                spriteBank[15] = Content.Load<Texture2D>("GAMES//SEEKER//map3");
                spriteBank[16] = Content.Load<Texture2D>("GAMES//SEEKER//map4");
                spriteBank[17] = Content.Load<Texture2D>("GAMES//SEEKER//mapU");
                spriteBank[18] = Content.Load<Texture2D>("GAMES//SEEKER//mapBlip");
                spriteBank[19] = Content.Load<Texture2D>("GAMES//SEEKER//beamGen");
                spriteBank[21] = Content.Load<Texture2D>("GAMES//SEEKER//beama");
                spriteBank[20] = Content.Load<Texture2D>("GAMES//SEEKER//beamGen");
                spriteBank[22] = Content.Load<Texture2D>("GAMES//SEEKER//beama");
                spriteBank[23] = Content.Load<Texture2D>("GAMES//SEEKER//beamGen2");
                spriteBank[24] = Content.Load<Texture2D>("GAMES//SEEKER//beamGen2");
                spriteBank[25] = Content.Load<Texture2D>("GAMES//SEEKER//beama2");
                spriteBank[26] = Content.Load<Texture2D>("GAMES//SEEKER//beama2");
                spriteBank[27] = Content.Load<Texture2D>("GAMES//SEEKER//slimeLayer");
                spriteBank[28] = Content.Load<Texture2D>("GAMES//SEEKER//slimeLayer");
                spriteBank[29] = Content.Load<Texture2D>("GAMES//SEEKER//acidDrop1");
                spriteBank[30] = Content.Load<Texture2D>("GAMES//SEEKER//acidDrop2");
                spriteBank[31] = Content.Load<Texture2D>("GAMES//SEEKER//barrier");
                spriteBank[32] = Content.Load<Texture2D>("GAMES//SEEKER//barrier");
                spriteBank[33] = Content.Load<Texture2D>("GAMES//SEEKER//card");
                spriteBank[34] = Content.Load<Texture2D>("GAMES//SEEKER//enemy3a");
                spriteBank[35] = Content.Load<Texture2D>("GAMES//SEEKER//enemy3b");
                // The player starts with slot 3 (seekerR) at (478, 359), facing Pi.
                player.sPointer = 3;
                player.sprite = spriteBank[player.sPointer];
                player.position = new Vector2(478, 359);
                player.direction = MathHelper.Pi;
                tileOff = new Vector2(0, 0);
                tileVel = new Vector2(0, 0);

                //Clear Objects
                foreach (GameObject bb in block)
                {
                    // Blocks start dead with slot 0.
                    bb.alive = false;
                    bb.sPointer = 0;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in pBullet)
                {
                    // Player bullets start dead, facing 0, with slot 4 (pLas).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sprite = spriteBank[4];
                    bb.sPointer = 4;
                }
                foreach (GameObject bb in collectable)
                {
                    // Collectables start dead with slot 9 (battery).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sprite = spriteBank[9];
                    bb.sPointer = 9;
                }
                foreach (GameObject bb in baddy)
                {
                    // Baddies are only marked dead; their sprites are left for later code to set.
                    bb.alive = false;
                }
                //Load music
                gameMusic = Content.Load<Song>("MUSIC//song10");
                //Setup game parameters
                stateEngine.ready = false;
                stateEngine.score1 = 0;
                // This game starts with 999 lives instead of the 3 most other blocks use.
                stateEngine.lives1 = 999;
                stateEngine.flag1 = false;
                stateEngine.wave = 1;
                stateEngine.fCounter1 = 1;
                stateEngine.section = Gcon.GS_TITLESCREEN; //tell system to load game objects
            }
            //===================================================================
            if (stateEngine.currentGame == GameList.IMADEACLONE)
            {
                // Replaces the default explosion texture for this game before resetAll and the
                // other loads.
                bang = Content.Load<Texture2D>("GAMES//IMADEACLONE//bang2");
                //Load specific title banner
                banner = Content.Load<Texture2D>("GFX//BANNERS//ban_clone");
                resetAll();
                //Load particle textures
                particleTex = Content.Load<Texture2D>("GFX//LOGOS//particle5x5");
                //Load texture objects
                backTile = Content.Load<Texture2D>("GAMES//IMADEACLONE//back");
                // Slots 0 to 12 are filled. Slot 12 is assigned before 11, which is harmless
                // because each slot is independent.
                spriteBank[0] = Content.Load<Texture2D>("GAMES//IMADEACLONE//block");
                spriteBank[1] = Content.Load<Texture2D>("GAMES//IMADEACLONE//player");
                spriteBank[2] = Content.Load<Texture2D>("GAMES//IMADEACLONE//zombie");
                spriteBank[3] = Content.Load<Texture2D>("GAMES//IMADEACLONE//pBullet");
                spriteBank[4] = Content.Load<Texture2D>("GAMES//IMADEACLONE//block2");
                spriteBank[5] = Content.Load<Texture2D>("GAMES//IMADEACLONE//pow1");
                spriteBank[6] = Content.Load<Texture2D>("GAMES//IMADEACLONE//escape");
                spriteBank[7] = Content.Load<Texture2D>("GAMES//IMADEACLONE//powS");
                spriteBank[8] = Content.Load<Texture2D>("GAMES//IMADEACLONE//zombie2");
                spriteBank[9] = Content.Load<Texture2D>("GAMES//IMADEACLONE//zombie3");
                spriteBank[10] = Content.Load<Texture2D>("GAMES//IMADEACLONE//zombie4");
                spriteBank[12] = Content.Load<Texture2D>("GAMES//IMADEACLONE//zombie5");
                spriteBank[11] = Content.Load<Texture2D>("GAMES//IMADEACLONE//pow2");
                // The player starts with slot 1, far down the map at (640, 7056), facing Pi.
                player.sPointer = 1;
                player.sprite = spriteBank[1];
                player.position = new Vector2(640, 7056);
                player.direction = MathHelper.Pi;
                // The camera starts 216 units above the player on y: 7056 - 6840 = 216. x is the
                // same, 640.
                cameraOff = new Vector2(640, 6840);
                // Camera and background velocities start at zero, so nothing scrolls until game
                // code sets them.
                camVel = new Vector2(0, 0);
                tileOff = new Vector2(0, 0);
                tileVel = new Vector2(0, 0);

                //Clear Objects
                foreach (GameObject bb in pBullet)
                {
                    // Player bullets start dead with slot 3 (pBullet).
                    bb.alive = false;
                    bb.sPointer = 3;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in block)
                {
                    // Blocks start dead with slot 0.
                    bb.alive = false;
                    bb.sPointer = 0;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in baddy)
                {
                    // Baddies start dead with slot 2 (zombie), facing 0, with counter1 zeroed.
                    bb.alive = false;
                    bb.sPointer = 2;
                    bb.sprite = spriteBank[bb.sPointer];
                    bb.direction = 0;
                    bb.counter1 = 0;
                }
                foreach (GameObject bb in collectable)
                {
                    // Collectables start dead with slot 5 (pow1), facing 0.
                    bb.alive = false;
                    bb.sPointer = 5;
                    bb.sprite = spriteBank[bb.sPointer];
                    bb.direction = 0;
                }
                //Load music
                gameMusic = Content.Load<Song>("MUSIC//song7");
                //Setup game parameters
                stateEngine.ready = false;
                stateEngine.score1 = 0;
                stateEngine.lives1 = 3;
                stateEngine.flag1 = false;
                stateEngine.wave = 1;
                stateEngine.fCounter1 = 1;
                // The weapon is stored as the int value of the normal power-up, so the game starts
                // without a power-up weapon.
                stateEngine.weapon1 = (int)POWERUPTYPE.POWERUPTYPE_NORMAL;
                stateEngine.section = Gcon.GS_TITLESCREEN; //tell system to load game objects
            }
            //===================================================================
            if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
            {
                // RUBBISHROBOTS block: it replaces the banner and the explosion texture.
                resetAll();
                //Load specific title banner
                banner = Content.Load<Texture2D>("GFX//BANNERS//ban_blobby");
                //Load particle textures
                bang = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//bang2");
                //Load texture objects
                backTile = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//back");
                // Slots 0 to 21 are filled. Slots 19 and 20 load the same bad1Left and bad1Right
                // assets as slots 3 and 4, so they share those cached textures.
                spriteBank[0] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//block");
                spriteBank[1] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//rrLeft");
                spriteBank[2] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//rrRight");
                spriteBank[3] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//bad1Left");
                spriteBank[4] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//bad1Right");
                spriteBank[5] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//blade");
                spriteBank[6] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//eyeBall");
                spriteBank[7] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//eBul");
                spriteBank[8] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//evilFish");
                spriteBank[9] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//temp");
                spriteBank[10] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//footAnim1");
                spriteBank[11] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//footAnim2");
                spriteBank[12] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//footAnim3");
                spriteBank[13] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//footAnim4");
                spriteBank[14] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//bean");
                spriteBank[15] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//blobHouse");
                spriteBank[16] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//levelSign");
                spriteBank[17] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//water");
                spriteBank[18] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//move1");
                spriteBank[19] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//bad1Left");
                spriteBank[20] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//bad1Right");
                spriteBank[21] = Content.Load<Texture2D>("GAMES//RUBBISHROBOTS//skyBlade");
                // Blocks only get the slot 0 texture and index here; their alive flags are left as
                // they are.
                foreach (GameObject bb in block)
                {
                    bb.sprite = spriteBank[0];
                    bb.sPointer = 0;
                }
                foreach (GameObject bb in pBullet)
                {
                    // Player bullets start dead, facing 0.
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sPointer = 9;
                    bb.sprite = spriteBank[0];
                }
                foreach (GameObject bb in baddy)
                {
                    // Baddies start dead, facing Pi, with slot 3 (bad1Left).
                    bb.alive = false;
                    bb.direction = MathHelper.Pi;
                    bb.sPointer = 3;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in eBullet)
                {
                    // Enemy bullets start dead, facing Pi, with slot 7 (eBul).
                    bb.alive = false;
                    bb.direction = MathHelper.Pi;
                    bb.sPointer = 7;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in collectable)
                {
                    // Collectables start dead with slot 14 (bean).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sprite = spriteBank[14];
                    bb.sPointer = 14;
                }

                tileOff = new Vector2(0, 0);

                // The camera offset starts at (640, 360), the centre of a 1280 by 720 view.
                cameraOff = new Vector2(640, 360);
                player.direction = MathHelper.Pi;
                // The player takes slot 1 (rrLeft) as its sprite. secondGfx is set with
                // secondSprite index 10, which is footAnim1 in this bank.
                player.sprite = spriteBank[1];
                player.secondGfx = true;
                player.secondSprite = 10;
                // The player starts at (1, 1), and sPointer is set to 2 after the sprite.
                player.position = new Vector2(1, 1);
                player.sPointer = 2;

                //Load music
                gameMusic = Content.Load<Song>("MUSIC//song5");
                //Setup game parameters
                stateEngine.ready = false;
                stateEngine.score1 = 0;
                stateEngine.lives1 = 3;
                stateEngine.flag1 = false;
                stateEngine.wave = 1;
                stateEngine.fCounter1 = 1;
                stateEngine.section = Gcon.GS_TITLESCREEN; //tell system to load game objects
            }
            //===================================================================
            if (stateEngine.currentGame == GameList.FRUITDEFENDER)
            {
                // FRUITDEFENDER block: it uses its own banner and the 5x5 particle texture.
                resetAll();
                //Load specific title banner
                banner = Content.Load<Texture2D>("GFX//BANNERS//ban_fruit");
                //Load particle textures
                particleTex = Content.Load<Texture2D>("GFX//LOGOS//particle5x5");
                //Load texture objects
                backTile = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//back");
                // Slot 8 loads the same back asset as backTile, so both refer to one cached
                // texture. Slot 0 is filled further down, after the code here that reads slots 1
                // and 2.
                spriteBank[8] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//back");
                spriteBank[1] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//centre");
                spriteBank[2] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//hotSpot");
                spriteBank[3] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//fruitY");
                spriteBank[4] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//fruitR");
                spriteBank[5] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//fruitG");
                spriteBank[6] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//fruitB");
                spriteBank[7] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//back2");
                spriteBank[9] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//back3");
                spriteBank[10] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//back4");
                spriteBank[11] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//back5");
                spriteBank[12] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//back6");
                spriteBank[13] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//back7");
                // The player uses slot 1 (centre) at (478, 359), facing 0.
                player.sPointer = 1;
                player.sprite = spriteBank[1];
                player.position = new Vector2(478, 359);
                player.direction = 0;
                // The first four player bullets are made live and used as hotSpot markers around
                // the player. At least four entries are needed in pBullet.
                for (int aa = 0; aa <= 3; aa++)
                {
                    pBullet[aa].alive = true;
                }
                pBullet[0].sPointer = 2;
                pBullet[0].sprite = spriteBank[2];
                // Each marker is 32 units from the player: up at (478, 327), right at (510, 359),
                // down at (478, 391) and left at (446, 359). These are worked out from
                // player.position, so the player must be placed first, as above.
                pBullet[0].position = player.position + new Vector2(0, -32);
                pBullet[1].sPointer = 2;
                pBullet[1].sprite = spriteBank[2];
                pBullet[1].position = player.position + new Vector2(32, 0);
                pBullet[2].sPointer = 2;
                pBullet[2].sprite = spriteBank[2];
                pBullet[2].position = player.position + new Vector2(0, 32);
                pBullet[3].sPointer = 2;
                pBullet[3].sprite = spriteBank[2];
                pBullet[3].position = player.position + new Vector2(-32, 0);
                tileOff = new Vector2(0, 0);
                // The background starts moving diagonally, 1 unit negative on both x and y.
                tileVel = new Vector2(-1, -1);
                // Slot 0 is filled only here, after the player and markers are set up. Nothing
                // above reads slot 0, so this order is fine.
                spriteBank[0] = Content.Load<Texture2D>("GAMES//FRUITDEFENDER//bd");
                // bdrop starts at 0 in this game; VIPERWING sets it to 1.
                stateEngine.bdrop = 0;

                //Clear Objects
                foreach (GameObject bb in baddy)
                {
                    // Baddies start dead, facing 0, with slot 3 (fruitY).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sPointer = 3;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                //Load music
                gameMusic = Content.Load<Song>("MUSIC//song4");
                // This block sets no score, lives, wave, flag1 or ready value, so stateEngine
                // keeps whatever values it already had for those.
                stateEngine.section = Gcon.GS_TITLESCREEN; //tell system to load game objects
            }
            //===================================================================
            if (stateEngine.currentGame == GameList.VIPERWING)
            {
                // VIPERWING block: it uses its own banner and the back1 background.
                resetAll();
                //Load specific title banner
                banner = Content.Load<Texture2D>("GFX//BANNERS//ban_viper");
                //Load texture objects
                backTile = Content.Load<Texture2D>("GAMES//VIPERWING//back1");
                // Slots 0 to 14 are filled, starting with the player ship in slot 0.
                spriteBank[0] = Content.Load<Texture2D>("GAMES//VIPERWING//PShip");
                spriteBank[1] = Content.Load<Texture2D>("GAMES//VIPERWING//pBullet");
                spriteBank[2] = Content.Load<Texture2D>("GAMES//VIPERWING//ufoBul");
                spriteBank[3] = Content.Load<Texture2D>("GAMES//VIPERWING//speeders");
                spriteBank[4] = Content.Load<Texture2D>("GAMES//VIPERWING//bad2");
                spriteBank[5] = Content.Load<Texture2D>("GAMES//VIPERWING//bad3");
                spriteBank[6] = Content.Load<Texture2D>("GAMES//VIPERWING//ufoBul2");
                spriteBank[7] = Content.Load<Texture2D>("GAMES//VIPERWING//bad4");
                spriteBank[8] = Content.Load<Texture2D>("GAMES//VIPERWING//pow1");
                spriteBank[9] = Content.Load<Texture2D>("GAMES//VIPERWING//pow2");
                spriteBank[10] = Content.Load<Texture2D>("GAMES//VIPERWING//powT");
                spriteBank[11] = Content.Load<Texture2D>("GAMES//VIPERWING//redRaider");
                spriteBank[12] = Content.Load<Texture2D>("GAMES//VIPERWING//bad5");
                spriteBank[13] = Content.Load<Texture2D>("GAMES//VIPERWING//redOrb");
                spriteBank[14] = Content.Load<Texture2D>("GAMES//VIPERWING//bad6");
                // The player uses slot 0 (PShip) at (640, 600), facing Pi.
                player.sprite = spriteBank[0];
                player.sPointer = 0;
                player.direction = MathHelper.Pi;
                player.position = new Vector2(640, 600);
                foreach (GameObject bb in pBullet)
                {
                    // Player bullets start dead, facing 0, with slot 1.
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sPointer = 1;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in eBullet)
                {
                    // Enemy bullets start dead with slot 2 (ufoBul).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sPointer = 2;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in collectable)
                {
                    // Collectables start dead with slot 8 (pow1).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sPointer = 8;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in baddy)
                {
                    // Baddies start dead with slot 3 (speeders).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sPointer = 3;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                tileOff = new Vector2(0, 0);

                //Load music
                gameMusic = Content.Load<Song>("MUSIC//song6");
                //Setup game parameters
                stateEngine.ready = false;
                // Score 0 and three lives. The second statement shares the line.
                stateEngine.score1 = 0; stateEngine.lives1 = 3;
                stateEngine.flag1 = false;
                stateEngine.wave = 1;
                // bdrop starts at 1 here, and both general counters are zeroed.
                stateEngine.bdrop = 1;
                stateEngine.counter1 = 0;
                stateEngine.counter2 = 0;
                stateEngine.section = Gcon.GS_TITLESCREEN; //tell system to load game objects
            }

            //===================================================================
            if (stateEngine.currentGame == GameList.ROFLCOPTER)
            {
                // ROFLCOPTER block: it uses the ban_invaders banner.
                resetAll();
                //Load specific title banner
                banner = Content.Load<Texture2D>("GFX//BANNERS//ban_invaders");
                // triggerCount starts at 1500 for this game; no other block here sets it.
                stateEngine.triggerCount = 1500;
                //Load texture objects
                backTile = Content.Load<Texture2D>("GAMES//ROFLCOPTER//backTile");
                // Slots 0 to 15 are filled; slot 0 is the wall texture given to the wall stack
                // below.
                spriteBank[0] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//wall");
                spriteBank[1] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//rocket");
                spriteBank[2] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//ship");
                spriteBank[3] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//pBullet");
                spriteBank[4] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//ufobul");
                spriteBank[5] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//ball1");
                spriteBank[6] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//bigalien1");
                spriteBank[7] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//pow1");
                spriteBank[8] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//comet1");
                spriteBank[9] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//comet2");
                spriteBank[10] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//comet3");
                spriteBank[11] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//powT");
                spriteBank[12] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//pBulletV");
                spriteBank[13] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//lame4");
                spriteBank[14] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//powR");
                spriteBank[15] = Content.Load<Texture2D>("GAMES//ROFLCOPTER//gun");
                // This player faces -Pi/2 instead of the Pi or 0 used elsewhere, and starts at
                // (100, 300).
                player.direction = -MathHelper.PiOver2;
                player.position = new Vector2(100, 300);
                player.sPointer = 2;
                // Only this block sets player.alive, making sure the ship is live at the start.
                player.sprite = spriteBank[2]; player.alive = true;
                // The weapon starts as the normal power-up, stored as an int.
                stateEngine.weapon1 = (int)POWERUPTYPE.POWERUPTYPE_NORMAL;
                tileOff = new Vector2(0, 0);
                //Load music
                gameMusic = Content.Load<Song>("MUSIC//song3");
                // walls holds StackObstacle objects. They only receive the slot 0 wall texture
                // here, with no alive flag or index.
                foreach (StackObstacle bb in walls)
                {
                    bb.sprite = spriteBank[0];
                }
                foreach (GameObject bb in collectable)
                {
                    // Collectables start dead, facing 0, with slot 7 (pow1).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sprite = spriteBank[7];
                    bb.sPointer = 7;
                }
                foreach (GameObject bb in pBullet)
                {
                    // Player bullets start dead with slot 3.
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sPointer = 3;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in baddy)
                {
                    // Baddies start dead, facing Pi, with animCounter zeroed and slot 1 (rocket).
                    bb.alive = false;
                    bb.animCounter = 0;
                    bb.direction = MathHelper.Pi;
                    bb.sPointer = 1;
                    bb.sprite = spriteBank[bb.sPointer];

                }
                foreach (GameObject bb in eBullet)
                {
                    // Enemy bullets start dead with slot 4 (ufobul).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sPointer = 4;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                // Like FRUITDEFENDER, this block sets no score, lives, wave or ready value.
                stateEngine.section = Gcon.GS_TITLESCREEN; //tell system to load game objects
            }
            //===================================================================
            if (stateEngine.currentGame == GameList.NASTYROIDS)
            {
                // NASTYROIDS block: it uses its own banner and replaces the foreground tile with
                // the DISASTEROIDS fore texture.
                resetAll();
                //Load specific title banner
                banner = Content.Load<Texture2D>("GFX//BANNERS//ban_nasty");
                //Load particle textures
                foreTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//fore");
                //Load specific texture objects
                backTile = Content.Load<Texture2D>("GAMES//DISASTEROIDS//back");
                // Offsets for both the background and the foreground tile start at zero.
                tileOff = new Vector2(0, 0);
                ftileOff = new Vector2(0, 0);
                player.direction = MathHelper.Pi;
                // The player and camera start at the same point, (1280, 720).
                player.position = new Vector2(1280, 720);
                cameraOff = new Vector2(1280, 720);
                // sPointer is set before slot 0 is loaded, and the sprite is read only after the
                // load below. Reading spriteBank[0] here would return the previous game's texture.
                player.sPointer = 0;
                stateEngine.weapon1 = (int)POWERUPTYPE.POWERUPTYPE_NORMAL;
                //Load 1st sprite set
                spriteBank[0] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//PShip");
                player.sprite = spriteBank[0];
                // Slots 1 to 13 are filled after the player's sprite has been taken from slot 0.
                spriteBank[1] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//border");
                spriteBank[2] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//pBullet");
                spriteBank[3] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//disasterL");
                spriteBank[4] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//disasterM");
                spriteBank[5] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//disasterS");
                spriteBank[6] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//pow1");
                spriteBank[7] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//pow2");
                spriteBank[8] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//pow3");
                spriteBank[9] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//stalker");
                spriteBank[10] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//powB");
                spriteBank[11] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//powC");
                spriteBank[12] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//stalker2");
                spriteBank[13] = Content.Load<Texture2D>("GAMES//DISASTEROIDS//ufobul");

                //Load music
                gameMusic = Content.Load<Song>("MUSIC//song1");

                foreach (GameObject bb in pBullet)
                {
                    // Player bullets start dead, facing 0, with slot 2.
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sPointer = 2;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in collectable)
                {
                    // Collectables start dead with slot 6 (pow1).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sprite = spriteBank[6];
                    bb.sPointer = 6;
                }
                foreach (GameObject bb in baddy)
                {
                    bb.alive = false;
                    // Next(300) + 1 gives a whole number from 1 to 300.
                    bb.direction = random.Next(300) + 1;
                    // direction is a float, so the division keeps the fraction. A roll of 150
                    // gives 1.5, and the range runs from 0.01 to 3.00.
                    bb.direction = bb.direction / 100;
                    // Baddies use slot 5 (disasterS).
                    bb.sPointer = 5;
                    bb.sprite = spriteBank[bb.sPointer];

                }
                foreach (GameObject bb in eBullet)
                {
                    // Enemy bullets start dead with slot 13 (ufobul).
                    bb.alive = false;
                    bb.direction = 0;
                    bb.sPointer = 13;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                //Setup game parameters
                stateEngine.ready = false;
                // This game starts with 10 lives.
                stateEngine.score1 = 0; stateEngine.lives1 = 10;
                stateEngine.flag1 = false;
                stateEngine.wave = 1;
                stateEngine.fCounter1 = 1;
                stateEngine.section = Gcon.GS_TITLESCREEN; //tell system to load game objects
            }
            //===================================================================
            if (stateEngine.currentGame == GameList.GRIDWARRIOR)
            {
                // GRIDWARRIOR block: it uses its own banner and a scoring threshold.
                resetAll();
                //Load specific title banner
                banner = Content.Load<Texture2D>("GFX//BANNERS//ban_grid");
                // extraLife is set to 30000 for this game only.
                stateEngine.extraLife = 30000;
                //Load texture objects
                backTile = Content.Load<Texture2D>("GAMES//GRIDWARRIOR//backTile");
                // Slots 0 to 8 are filled.
                spriteBank[0] = Content.Load<Texture2D>("GAMES//GRIDWARRIOR//grid");
                spriteBank[1] = Content.Load<Texture2D>("GAMES//GRIDWARRIOR//pShip");
                spriteBank[2] = Content.Load<Texture2D>("GAMES//GRIDWARRIOR//pBullet");
                spriteBank[3] = Content.Load<Texture2D>("GAMES//GRIDWARRIOR//blobby");
                spriteBank[4] = Content.Load<Texture2D>("GAMES//GRIDWARRIOR//dropper");
                spriteBank[5] = Content.Load<Texture2D>("GAMES//GRIDWARRIOR//eFire1");
                spriteBank[6] = Content.Load<Texture2D>("GAMES//GRIDWARRIOR//sideShooter");
                spriteBank[7] = Content.Load<Texture2D>("GAMES//GRIDWARRIOR//blobby2");
                spriteBank[8] = Content.Load<Texture2D>("GAMES//GRIDWARRIOR//shield");
                // The player uses slot 1 (pShip) at (560, 600), facing Pi, with velocity zeroed.
                player.sPointer = 1;
                player.sprite = spriteBank[1];
                player.position = new Vector2(560, 600);
                player.direction = MathHelper.Pi;
                player.velocity = new Vector2(0, 0);
                tileOff = new Vector2(0, 0);
                foreach (GameObject bb in pBullet)
                {
                    // Bullets here only get direction Pi and a texture, slot 2 for the player's
                    // and slot 5 (eFire1) for enemies'; their alive flags are left as they are.
                    bb.direction = MathHelper.Pi;
                    bb.sPointer = 2;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in eBullet)
                {
                    bb.direction = MathHelper.Pi;
                    bb.sPointer = 5;
                    bb.sprite = spriteBank[bb.sPointer];
                }
                foreach (GameObject bb in baddy)
                {
                    // Dividing by a float keeps the fraction, as game 6 does: a roll of 37 gives 0.37.
                    bb.direction = (random.Next(300) + 1) / 100f;
                    // Baddies use slot 3 (blobby).
                    bb.sPointer = 3;
                    bb.sprite = spriteBank[bb.sPointer];
                }

                //Load music
                gameMusic = Content.Load<Song>("MUSIC//song2");
                //Setup game parameters
                stateEngine.ready = false;
                // Score 0, three lives, wave 1.
                stateEngine.score1 = 0;
                stateEngine.lives1 = 3;
                stateEngine.flag1 = false;
                stateEngine.wave = 1;
                stateEngine.section = Gcon.GS_TITLESCREEN; //tell system to load game objects
            }
        }
    }
}
