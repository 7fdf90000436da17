/*
 * Game1 drawing and housekeeping for the shared object pools. Each draw method walks one pool,
 * skips entries that are not alive or active, and draws the rest centred on their position through
 * the shared spriteBatch, so it must run between that batch's Begin and End. An isCam of 1 shifts
 * world positions so that cameraOff lands at screen point (640, 360); any other value draws raw
 * positions. resetAll empties every pool, updateLoadSound rebuilds the 5x25 sound-instance grid
 * that PlaySFX cycles through, and createExplosion, updateExplosions and drawExplosions run the
 * explosion pool.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;


namespace IxneVex
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Particles use their own sprite and aCol tint, rotated by direction about the sprite's
        /// centre, and have no off-screen cull.
        /// </summary>
        public void drawParticles(int isCam)
        {
            Vector2 particlePos;
            foreach (GameObject aPart in particle)
            {
                if (aPart.alive == true)
                {
                    particlePos = aPart.position;
                    if (isCam == 1)
                    {
                        // With cameraOff (1000, 500), a particle at (1100, 500) lands at (740,
                        // 360), 100 pixels right of the screen point that cameraOff maps to.
                        particlePos = aPart.position - cameraOff + new Vector2(640, 360);
                    }
                    // The origin of half the sprite size makes position the centre and the
                    // rotation pivot; the destination keeps the sprite's own size, so nothing is
                    // scaled.
                    spriteBatch.Draw(aPart.sprite, new Rectangle((int)particlePos.X, (int)particlePos.Y, aPart.sprite.Width, aPart.sprite.Height), null, aPart.aCol, aPart.direction, new Vector2(aPart.sprite.Width / 2, aPart.sprite.Height / 2), SpriteEffects.None, 0f);                    
                }
            }
        }



        public void drawBlocks(int isCam)
        {
            int wobA = 0;
            if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
            {
                // Next(5) yields 0 to 4, so the offset is 5 to 9 pixels, picked once per call and
                // shared by every wobbling block that frame.
                wobA = random.Next(5)+5;
            }
            
            Vector2 blockPos;
            foreach (GameObject aBlock in block)
            {               
                if (aBlock.alive == true)
                {
                    blockPos = aBlock.position;
                    if (isCam == 1)
                    {
                        blockPos = aBlock.position - cameraOff + new Vector2(640, 360);
                    }
                    if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
                    {
                        // Only blocks with sprite index 17 wobble; the shift changes the drawn Y
                        // only, not the block's stored position.
                        if (aBlock.sPointer == 17)
                        {
                            blockPos.Y = blockPos.Y + wobA;
                        }
                    }
                    // Blocks outside -200 < Y < 900, measured after the camera shift and wobble,
                    // are skipped; there is no horizontal cull.
                    if (blockPos.Y > -200 && blockPos.Y < 900)
                    {
                        // The texture comes from spriteBank by sPointer, while size and origin
                        // come from the block's own sprite field, so a bank texture of another
                        // size is stretched to that size.
                        spriteBatch.Draw(spriteBank[aBlock.sPointer], new Rectangle((int)blockPos.X, (int)blockPos.Y, aBlock.sprite.Width, aBlock.sprite.Height), null, aBlock.aCol, aBlock.direction, new Vector2(aBlock.sprite.Width / 2, aBlock.sprite.Height / 2), SpriteEffects.None, 0f);
                    }
                }
            }
        }    

        /// <summary>
        /// Walks block by index 0 to 999, so the pool needs at least 1000 entries; blocks draw
        /// untinted, and each may add up to four 1-pixel edges from the bOut texture.
        /// </summary>
        public void drawBorderedBlocks(int isCam)
        {
            Vector2 blockPos;
            for (int b = 0; b < 1000; b++)
            {
                if (block[b].alive == true)
                {
                    blockPos = block[b].position;
                    if (isCam == 1)
                    {
                        blockPos = block[b].position - cameraOff + new Vector2(640, 360);
                    }
                    if (blockPos.Y > -200 && blockPos.Y < 900)
                    {
                        spriteBatch.Draw(spriteBank[block[b].sPointer], new Rectangle((int)blockPos.X, (int)blockPos.Y, block[b].sprite.Width, block[b].sprite.Height), null, Color.White, block[b].direction, new Vector2(block[b].sprite.Width / 2, block[b].sprite.Height / 2), SpriteEffects.None, 0f);
                        // Borders
                        blockPos.X = blockPos.X - 64;
                        // Moving 64 up and left from the centre gives the corner of a 128x128
                        // square centred on the block, whatever the block sprite's size.
                        blockPos.Y = blockPos.Y - 64;
                        // counter1 to counter4 switch on the top, right, bottom and left edges,
                        // each only when exactly 1; right and bottom sit at offset 127 so they
                        // fall inside the square.
                        if (block[b].counter1 == 1)
                        {
                            spriteBatch.Draw(bOut, new Rectangle((int)blockPos.X, (int)blockPos.Y, 128, 1), Color.White);
                        }
                        if (block[b].counter2 == 1)
                        {
                            spriteBatch.Draw(bOut, new Rectangle((int)blockPos.X + 127, (int)blockPos.Y, 1, 128), Color.White);
                        }
                        if (block[b].counter3 == 1)
                        {
                            spriteBatch.Draw(bOut, new Rectangle((int)blockPos.X, (int)blockPos.Y + 127, 128, 1), Color.White);
                        }
                        if (block[b].counter4 == 1)
                        {
                            spriteBatch.Draw(bOut, new Rectangle((int)blockPos.X, (int)blockPos.Y, 1, 128), Color.White);
                        }
                    }  
                }
            }
        }    


        /// <summary>
        /// Enemies are tinted by counter1: 1 blue, 2 red, 3 yellow, 4 light green; any other value,
        /// including 0, draws untinted.
        /// </summary>
        public void drawColEnemies(int isCam)
        {
            Color eColour;
            Vector2 enemPos;
            foreach (GameObject aBaddy in baddy)
            {
                if (aBaddy.alive == true)
                {
                    // The colour resets for each enemy, so one enemy's tint never carries to the
                    // next.
                    eColour = Color.White;
                    if (aBaddy.counter1 == 1)
                    {
                        eColour = Color.Blue;
                    }
                    if (aBaddy.counter1 == 2)
                    {
                        eColour = Color.Red;
                    }
                    if (aBaddy.counter1 == 3)
                    {
                        eColour = Color.Yellow;
                    }
                    if (aBaddy.counter1 == 4)
                    {
                        eColour = Color.LightGreen;
                    }
                    enemPos = aBaddy.position;
                    if (isCam == 1)
                    {
                        enemPos = aBaddy.position - cameraOff + new Vector2(640, 360);
                    }
                    spriteBatch.Draw(spriteBank[aBaddy.sPointer], new Rectangle((int)enemPos.X, (int)enemPos.Y, aBaddy.sprite.Width, aBaddy.sprite.Height), null, eColour, aBaddy.direction, new Vector2(aBaddy.sprite.Width / 2, aBaddy.sprite.Height / 2), SpriteEffects.None, 0f);
                }
            }
        }    


        /// <summary>
        /// Drawing also counts beenHit down: each call with beenHit above zero draws the bullet red
        /// and subtracts one, so a bullet set to 3 shows red for the next three calls, then white.
        /// Calling this more than once per frame shortens the flash.
        /// </summary>
        public void drawPlayerBulletsFD(int isCam)
        {
            Color pColour;
            Vector2 bulPos;
            foreach (GameObject aBul in pBullet)
            {
                pColour = Color.White;
                if (aBul.alive == true)
                {
                    if (aBul.beenHit > 0)
                    {
                        aBul.beenHit--;
                        pColour = Color.Red;
                    }
                    bulPos = aBul.position;
                    if (isCam == 1)
                    {
                        bulPos = aBul.position - cameraOff + new Vector2(640, 360);
                    }
                    spriteBatch.Draw(spriteBank[aBul.sPointer], new Rectangle((int)bulPos.X, (int)bulPos.Y, aBul.sprite.Width, aBul.sprite.Height), null, pColour, aBul.direction, new Vector2(aBul.sprite.Width / 2, aBul.sprite.Height / 2), SpriteEffects.None, 0f);
                }
            }
        }


        /// <summary>
        /// Same pool and camera shift as drawPlayerBulletsFD, but always white and beenHit is left
        /// unchanged.
        /// </summary>
        public void drawPlayerBullets(int isCam)
        {
            Vector2 bulPos;
            foreach (GameObject aBul in pBullet)
            {
                if (aBul.alive == true)
                {
                    bulPos = aBul.position;
                    if (isCam == 1)
                    {
                        bulPos = aBul.position - cameraOff + new Vector2(640, 360);
                    }
                    spriteBatch.Draw(spriteBank[aBul.sPointer], new Rectangle((int)bulPos.X, (int)bulPos.Y, aBul.sprite.Width, aBul.sprite.Height), null, Color.White, aBul.direction, new Vector2(aBul.sprite.Width / 2, aBul.sprite.Height / 2), SpriteEffects.None, 0f);
                }
            }
        }


        /// <summary>
        /// Enemy bullets draw white from spriteBank[sPointer], at their own sprite's size and
        /// centred, with no cull.
        /// </summary>
        public void drawEnemyBullets(int isCam)
        {
            Vector2 bulPos;
            foreach (GameObject aBul in eBullet)
            {
                if (aBul.alive == true)
                {
                    bulPos = aBul.position;
                    if (isCam == 1)
                    {
                        bulPos = aBul.position - cameraOff + new Vector2(640, 360);
                    }
                    spriteBatch.Draw(spriteBank[aBul.sPointer], new Rectangle((int)bulPos.X, (int)bulPos.Y, aBul.sprite.Width, aBul.sprite.Height), null, Color.White, aBul.direction, new Vector2(aBul.sprite.Width / 2, aBul.sprite.Height / 2), SpriteEffects.None, 0f);
                }   
            }
        }


        /// <summary>
        /// Collectables follow the same pattern and are not culled, so off-screen entries are still
        /// sent to the batch.
        /// </summary>
        public void drawCollectables(int isCam)
        {
            Vector2 colPos;
            foreach (GameObject aCol in collectable)
            {
                if (aCol.alive == true)
                {
                    colPos = aCol.position;
                    if (isCam == 1)
                    {
                        colPos = aCol.position - cameraOff + new Vector2(640, 360);
                    }
                    spriteBatch.Draw(spriteBank[aCol.sPointer], new Rectangle((int)colPos.X, (int)colPos.Y, aCol.sprite.Width, aCol.sprite.Height), null, Color.White, aCol.direction, new Vector2(aCol.sprite.Width / 2, aCol.sprite.Height / 2), SpriteEffects.None, 0f);
                }
            }
        }


        /// <summary>
        /// Draws unrotated and unscaled with the centre at aVec, with no camera shift; halves use
        /// integer division, so a 33-pixel-wide texture at X 100 starts at X 84.
        /// </summary>
        public void sDrawCentre(Texture2D aSprite, Vector2 aVec)
        {
            Vector2 topLeft = new Vector2(aVec.X - aSprite.Width / 2, aVec.Y - aSprite.Height / 2);
            spriteBatch.Draw(aSprite, topLeft, Color.White);
        }


        /// <summary>
        /// Centres only horizontally: X moves left by half the measured width, so Y stays the top
        /// of the text; a 200-pixel-wide string at X 640 starts at 540.
        /// </summary>
        public void sCentreText(string aString, SpriteFont aFont, float X, float Y, Color aCol)
        {
            float aLength = 0f;
            aLength = aFont.MeasureString(aString).X;
            X = X - (aLength / 2);
            spriteBatch.DrawString(aFont, aString, new Vector2(X, Y), aCol);
        }


        /// <summary>
        /// Deactivates every pooled entry so a new play starts empty; entries stay allocated for
        /// reuse, and only enemies and blocks get more than their flag reset.
        /// </summary>
        public void resetAll()
        {
            player.flag1 = false;

            foreach (Zombie aZombie in zombie)
            {
                aZombie.alive = false;
            }

            foreach (SpecialPoint aS in aSpec)
            {
                aS.active = false;
            }

            foreach (GameObject aPart in particle)
            {
                aPart.alive = false;
            }

            foreach (GameObject pBul in pBullet)
            {
                pBul.alive = false;
            }

            foreach (GameObject pBaddy in baddy)
            {
                pBaddy.alive = false;
                // beenHit is cleared too, so a reused enemy starts with no hit count left over.
                pBaddy.beenHit = 0;
            }

            foreach (Explosion aBoom in explosion)
            {
                aBoom.active = false;
            }

            foreach (GameObject eBul in eBullet)
            {
                eBul.alive = false;
            }

            foreach (StackObstacle aWall in walls)
            {
                aWall.active = false;
            }

            foreach (GameObject aBlock in block)
            {
                aBlock.alive = false;
                // Velocity, tint and the min and max bounds are reset as well, so a reused block
                // carries no movement or colour from the last play.
                aBlock.velocity = new Vector2(0, 0);
                aBlock.aCol = Color.White;
                aBlock.maxX = 0;
                aBlock.maxY = 0;
                aBlock.minX = 0;
                aBlock.minY = 0;
            }

            foreach (GameObject aCol in collectable)
            {
                aCol.alive = false;
            }

        }


        /// <summary>
        /// Each source owns 25 instances played in turn, so up to 25 copies of one sound can
        /// overlap; sfxIndex[sourceNum] holds the next slot.
        /// </summary>
        public void PlaySFX(int sourceNum)
        {
            sfxInstance[sourceNum, sfxIndex[sourceNum]].Play();
            sfxIndex[sourceNum]++;
            // After slot 24 the index wraps to 0, so the 26th play reuses the first instance.
            if (sfxIndex[sourceNum] >= 25)
            {
                sfxIndex[sourceNum] = 0;
            }
        }


        /// <summary>
        /// Stops all 25 instances of one source. The try wraps the whole loop, so an exception at
        /// any slot, such as a null entry, ends it quietly and leaves the later slots as they were.
        /// </summary>
        public void StopSFX(int sourceNum)
        {
            try
            {
                for (int i = 0; i < 25; i++)
                {
                    sfxInstance[sourceNum, i].Stop();
                }
            }
            catch
            {
                // Do nothing
            }
        }


        /// <summary>
        /// Rebuilds the sound set for stateEngine.currentGame: stops the old instances, loads five
        /// sources and their volumes, then replaces all 125 instances and restarts every source's
        /// play index at 0.
        /// </summary>
        public void updateLoadSound()
        {
            float[] newSvol;

            int aNum = 5;
            newSvol = new float[aNum];

            for (int i = 0; i < 5; i++)
            {
                // Every slot starts at full volume; the game blocks below lower some, e.g.
                // FRUITDEFENDER plays slot 1 at 0.4.
                newSvol[i] = 1f;
                // Playing instances are stopped here, before the loop below disposes and replaces
                // them.
                this.StopSFX(i);
            }

            #region Clear Sources
            // Default set, kept as is when currentGame matches none of the blocks below; slots 3
            // and 4 both load powerup.
            sfxSource[0] = Content.Load<SoundEffect>("SFX//explode");
            sfxSource[1] = Content.Load<SoundEffect>("SFX//fire");
            sfxSource[2] = Content.Load<SoundEffect>("SFX//laserfire");
            sfxSource[3] = Content.Load<SoundEffect>("SFX//powerup");
            sfxSource[4] = Content.Load<SoundEffect>("SFX//powerup");
            #endregion

            // for each type of game..
            #region Game 1
            if (stateEngine.currentGame == GameList.RUBBISHROBOTS)
            {
                // Each game block overwrites all five slots, so only the volumes it sets differ
                // from 1.
                sfxSource[0] = Content.Load<SoundEffect>("SFX//pop");
                sfxSource[1] = Content.Load<SoundEffect>("SFX//fire");
                newSvol[1] = 0.5f;
                sfxSource[2] = Content.Load<SoundEffect>("SFX//pdie");
                sfxSource[3] = Content.Load<SoundEffect>("SFX//jump");
                sfxSource[4] = Content.Load<SoundEffect>("SFX//powerup");
            }
            #endregion
            #region Game 2
            if (stateEngine.currentGame == GameList.FRUITDEFENDER)
            {
                sfxSource[0] = Content.Load<SoundEffect>("SFX//pop");
                sfxSource[1] = Content.Load<SoundEffect>("SFX//no");
                newSvol[1] = 0.4f;
                sfxSource[2] = Content.Load<SoundEffect>("SFX//laserfire");
                sfxSource[3] = Content.Load<SoundEffect>("SFX//powerup");
                sfxSource[4] = Content.Load<SoundEffect>("SFX//powerup");
            }
            #endregion
            #region Game 3
            if (stateEngine.currentGame == GameList.GRIDWARRIOR)
            {
                sfxSource[0] = Content.Load<SoundEffect>("SFX//explode");
                sfxSource[1] = Content.Load<SoundEffect>("SFX//fire");
                newSvol[1] = 0.4f;
                sfxSource[2] = Content.Load<SoundEffect>("SFX//laserfire");
                sfxSource[3] = Content.Load<SoundEffect>("SFX//powerup");
                sfxSource[4] = Content.Load<SoundEffect>("SFX//powerup");
            }
            #endregion
            #region Game 6
            if (stateEngine.currentGame == GameList.NASTYROIDS)
            {
                sfxSource[0] = Content.Load<SoundEffect>("SFX//explode");
                sfxSource[1] = Content.Load<SoundEffect>("SFX//fire");
                sfxSource[2] = Content.Load<SoundEffect>("SFX//laserfire");
                sfxSource[3] = Content.Load<SoundEffect>("SFX//powerup");
                sfxSource[4] = Content.Load<SoundEffect>("SFX//powerup");
            }
            #endregion
            #region Game 4
            if (stateEngine.currentGame == GameList.IMADEACLONE)
            {
                sfxSource[0] = Content.Load<SoundEffect>("SFX//explode");
                sfxSource[1] = Content.Load<SoundEffect>("SFX//fire");
                newSvol[1] = 0.4f;
                // IMADEACLONE and MICROCARS load the same set, with slot 2 swapped to pistol at
                // half volume.
                sfxSource[2] = Content.Load<SoundEffect>("SFX//pistol");
                newSvol[2] = 0.5f;
                sfxSource[3] = Content.Load<SoundEffect>("SFX//powerup");
                sfxSource[4] = Content.Load<SoundEffect>("SFX//powerup");
            }

            if (stateEngine.currentGame == GameList.MICROCARS)
            {
                sfxSource[0] = Content.Load<SoundEffect>("SFX//explode");
                sfxSource[1] = Content.Load<SoundEffect>("SFX//fire");
                newSvol[1] = 0.4f;
                sfxSource[2] = Content.Load<SoundEffect>("SFX//pistol");
                newSvol[2] = 0.5f;
                sfxSource[3] = Content.Load<SoundEffect>("SFX//powerup");
                sfxSource[4] = Content.Load<SoundEffect>("SFX//powerup");
            }
            #endregion

            if (aNum != 9999)
            {
                // Column i of sfxInstance belongs to source slot i; each instance is made from the
                // newly loaded source with looping off and that slot's volume.
                for (int s = 0; s < 25; s++)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        try
                        {
                            // The empty catch ignores any failure here, such as a null slot, so
                            // the new instance is still created.
                            sfxInstance[i, s].Dispose();
                        }
                        catch
                        {
                            // Nothing, do nothing
                        }
                        sfxInstance[i, s] = sfxSource[i].CreateInstance();
                        sfxInstance[i, s].IsLooped = false;
                        sfxInstance[i, s].Volume = newSvol[i];
                    }
                }
                for (int i = 0; i < 5; i++)
                {
                    // The next PlaySFX for each source starts again at slot 0.
                    sfxIndex[i] = 0;
                }
            }
        }


        /// <summary>
        /// Sets both motors of thePad to force at once; doFor is stored in vib1 only when aPlay is
        /// 1, and nothing here ends the rumble.
        /// </summary>
        public void vibSet(int aPlay, PlayerIndex thePad, float force, int doFor)
        {
            if (aPlay == 1)
            {
                vib1 = doFor;
            }
            GamePad.SetVibration(thePad, force, force);
        }


        /// <summary>
        /// Zeroes both motors of the pad.
        /// </summary>
        public void vibStop(PlayerIndex thePad)
        {
            GamePad.SetVibration(thePad, 0f, 0f);
        }


        /// <summary>
        /// Activates the first inactive explosion at frame (0, 0); when every slot is active the
        /// request is dropped. The created flag lets the loop finish without claiming a second
        /// slot.
        /// </summary>
        public void createExplosion
            (Vector2 at, int w, int h)
        {
            bool created = false;
            foreach (Explosion exp in explosion)
            {
                if (!exp.active)
                {
                    if (!created)
                    {
                        exp.active = true;
                        exp.exX = 0;
                        exp.exY = 0;
                        exp.position = at;
                        // Next(314) gives 0 to 313, so the angle is 0 to 3.13 radians; with the
                        // random sign flip the range is -3.13 to 3.13, e.g. 157 gives 1.57 or
                        // -1.57.
                        exp.rotation = random.Next(314) / 100f;
                        if (random.Next(2) == 1)
                        {
                            exp.rotation = -exp.rotation;
                        }
                        exp.width = w;
                        exp.height = h;
                        created = true;
                    }
                }
            }
        }


        /// <summary>
        /// Moves each active explosion one frame on; one created by createExplosion ends on the
        /// 18th call.
        /// </summary>
        public void updateExplosions()
        {
            foreach (Explosion exp in explosion)
            {
                if (exp.active)
                {
                    exp.update();
                }
            }
        }


        public void drawExplosions(int isCam)
        {
            Vector2 aPos;
            foreach (Explosion exp in explosion)
            {
                if (exp.active)
                {
                    aPos = exp.position;
                    if (isCam == 1)
                    {
                        aPos = exp.position - cameraOff + new Vector2(640, 360);
                    }
                    // The source rectangle picks the current 80x80 frame of bang; the origin (40,
                    // 40) is measured in that frame, so the explosion is centred on its position
                    // and scaled to width by height.
                    spriteBatch.Draw
                        (
                            bang,
                            new Rectangle(
                                (int)aPos.X,
                                (int)aPos.Y,
                                exp.width,
                                exp.height),
                            new Rectangle(
                                exp.exX,
                                exp.exY,
                                80, 80),
                            Color.White,
                            exp.rotation,
                            new Vector2(40, 40),
                            SpriteEffects.None, 0f);
                }
            }
        }



        
    }
}
