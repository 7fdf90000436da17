/*
 * Runs one frame of a side-scrolling shooter round, and also sets up and feeds that round.
 * updateRoflCopter first tests collisions among the pickups, player shots, enemies, enemy shots,
 * wall columns and the player, and gathers every hit on the player into one flag. It then moves
 * everything, reads the pad to steer and fire, runs each enemy type's motion and firing, and on a
 * timer spawns a wall column with enemies placed by it. All objects live in fixed pools
 * (collectable, pBullet, eBullet, baddy, walls) that are reused through their alive or active
 * flags, and each new object takes the first free slot. initRoflCopter resets the round before
 * play, and updateRoflPow is called from enemy kills to drop weapon pickups into the collectable
 * pool.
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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Collision checks come before movement, so hits are judged on where objects stood after
        /// the previous frame's moves. A player hit switches the section to the dying state, but
        /// the rest of this frame's movement, input and spawning still runs.
        /// </summary>
        public void updateRoflCopter()
        {
            //check collections
            //input and player things
            stateEngine.update();
            // triggerCount is not lowered in this method; when it stands at zero it is reset to
            // 1500 and the wave goes up by one. The wave raises the spawn odds further down and
            // cuts 5 frames per wave from each enemy's fire delay.
            if(stateEngine.triggerCount==0)
            {
                stateEngine.triggerCount = 1500;
                stateEngine.wave++;
            }

            updateExplosions();
            // Set by any contact between the player and an enemy, an enemy shot or a wall in the
            // checks below, and acted on once, so several hits in one frame give a single
            // explosion.
            bool boom=false;

            // Touching a live pickup uses it up and makes its typeCode the current weapon; if two
            // are touched in one frame, the later one in the pool wins. Pickups are tested against
            // the player's hitbox(), while the hazards below use sHitBox(71, 26).
            foreach (GameObject who in collectable)
            {
                if (who.alive)
                {
                    if (who.hitbox().Intersects(player.hitbox()))
                    {
                        who.alive = false;
                        stateEngine.weapon1 = who.typeCode;
                        PlaySFX(4);
                    }
                }
            }
            {
                // Each live player shot is tested against every live enemy, and then against every
                // wall. The shot is checked again for each enemy, so a shot spent on its first hit
                // kills no other enemy in the same pass.
                foreach (GameObject who in pBullet)
                {
                    if (who.alive)
                    {
                        foreach (GameObject baddie in baddy)
                        {
                            if (baddie.alive && who.alive)
                            {
                                // Type 1 is tested with sHitBox(14, 64) rather than hitbox(). Its
                                // score depends on its vertical motion: 10 while it moves level or
                                // down, and 100 once it has started climbing (velocity.Y below 0),
                                // which it does after passing its X threshold in the movement
                                // section.
                                if (baddie.typeCode == 1)
                                {
                                    if (baddie.sHitBox(14, 64).Intersects(who.hitbox()))
                                    {
                                        who.alive = false;
                                        baddie.alive = false;
                                        PlaySFX(0);
                                        // Type 1 gets a 128 by 128 explosion, larger than the 80
                                        // by 80 of the other kills.
                                        createExplosion(baddie.position, 128, 128);
                                        updateRoflPow(baddie.position);
                                        if (baddie.velocity.Y >= 0)
                                        {
                                            stateEngine.score1 += 10;
                                        }
                                        if (baddie.velocity.Y < 0)
                                        {
                                            stateEngine.score1 += 100;
                                        }
                                    }
                                }
                                // Types 2, 3 and 5 use hitbox() and score 30, 50 and 80 points,
                                // each with an 80 by 80 explosion, and each kill may drop a pickup
                                // through updateRoflPow.
                                if (baddie.typeCode == 2)
                                {
                                    if (baddie.hitbox().Intersects(who.hitbox()))
                                    {
                                        who.alive = false;
                                        baddie.alive = false;
                                        PlaySFX(0);
                                        createExplosion(baddie.position, 80, 80);
                                        stateEngine.score1 += 30;
                                        updateRoflPow(baddie.position);
                                    }
                                }
                                if (baddie.typeCode == 3)
                                {
                                    if (baddie.hitbox().Intersects(who.hitbox()))
                                    {
                                        who.alive = false;
                                        baddie.alive = false;
                                        PlaySFX(0);
                                        createExplosion(baddie.position, 80, 80);
                                        stateEngine.score1 += 50;
                                        updateRoflPow(baddie.position);
                                    }
                                }
                                // A shot that touches a type 4 object is used up, but the object
                                // stays alive, scores nothing and makes no sound; in this method
                                // type 4 objects are only destroyed by walls.
                                if (baddie.typeCode == 4)
                                {
                                    if (baddie.sHitBox(30, 30).Intersects(who.hitbox()))
                                    {
                                        who.alive = false;
                                    }
                                }
                                if (baddie.typeCode == 5)
                                {
                                    if (baddie.hitbox().Intersects(who.hitbox()))
                                    {
                                        who.alive = false;
                                        baddie.alive = false;
                                        PlaySFX(0);
                                        createExplosion(baddie.position, 80, 80);
                                        stateEngine.score1 += 80;
                                        updateRoflPow(baddie.position);
                                    }
                                }
                                // Type 6 scores 30 points but does not call updateRoflPow, unlike
                                // the other enemy kills in this loop.
                                if (baddie.typeCode == 6)
                                {
                                    // Type 6 is tested with rHitBox(18), both here and below for
                                    // contact with the player.
                                    if (baddie.rHitBox(18).Intersects(who.hitbox()))
                                    {
                                        who.alive = false;
                                        baddie.alive = false;
                                        PlaySFX(0);
                                        createExplosion(baddie.position, 80, 80);
                                        stateEngine.score1 += 30;
                                    }
                                }
                            }
                        }
                        
                        // Active wall columns absorb the shot. The test runs even when the shot
                        // was already spent on an enemy above, and then it changes nothing.
                        foreach (StackObstacle stack in walls)
                        {
                            if (stack.active)
                            {
                                if (stack.hitbox().Intersects(who.hitbox()))
                                {
                                    who.alive = false;
                                }
                            }
                        }
                    }
                }
                
                // Enemy bodies against the player. Each type uses the same box as in the shot test
                // above, and every hazard test in this method measures the player with sHitBox(71,
                // 26).
                foreach (GameObject baddie in baddy)
                {
                    if (baddie.alive)
                    {
                        if (baddie.typeCode == 1)
                        {
                            Rectangle rectr = baddie.sHitBox(14, 64);
                            if (rectr.Intersects(player.sHitBox(71, 26)))
                            {
                                boom = true;
                            }
                        }
                        if (baddie.typeCode == 2 || baddie.typeCode == 3 || baddie.typeCode == 5)
                        {
                            if (baddie.hitbox().Intersects(player.sHitBox(71, 26)))
                            {
                                boom = true;
                            }
                        }
                        if (baddie.typeCode == 4)
                        {
                            if (baddie.sHitBox(30, 30).Intersects(player.sHitBox(71, 26)))
                            {
                                boom = true;
                            }
                        }
                        if (baddie.typeCode == 6)
                        {
                            if (baddie.rHitBox(18).Intersects(player.sHitBox(71, 26)))
                            {
                                boom = true;
                            }
                        }
                    }
                }

                // An enemy shot that touches the player sets boom but is not cleared here, so it
                // stays live while it overlaps the player.
                foreach (GameObject bullet in eBullet)
                {
                    if (bullet.alive)
                    {
                        if (bullet.hitbox().Intersects(player.sHitBox(71, 26)))
                        {
                            boom = true;
                        }
                        
                    }
                } //ouch


                // Enemy shots are stopped by active wall columns. This runs after the player test,
                // so a shot touching both the player and a wall in the same frame still counts as
                // a hit.
                foreach (GameObject bullet in eBullet)
                {
                    if (bullet.alive)
                    {
                        foreach (StackObstacle stack in walls)
                        {
                            if (stack.active)
                            {
                                if (stack.hitbox().Intersects(bullet.hitbox()))
                                {
                                    bullet.alive = false;
                                }
                            }
                        }
                    }
                }

                // Types 3 and 5 bounce off walls. Their movement adds velocity to position, so old
                // is the position before the last move; on contact they are put back there and
                // sent climbing up and left. Nothing in this method levels them out again, so they
                // keep climbing until they pass Y -40 and are removed.
                foreach (GameObject baddie in baddy)
                {
                    if (baddie.alive && baddie.typeCode == 3)
                    {
                        Vector2 old = baddie.position - baddie.velocity;
                        foreach (StackObstacle stack in walls)
                        {
                            if (stack.active)
                            {
                                if (baddie.hitbox().Intersects(stack.hitbox()))
                                {
                                    baddie.velocity = new Vector2(-2.0f, -4.0f);
                                    baddie.position = old;
                                }
                            }
                        }
                    }
                    // Type 5 climbs twice as steeply as type 3, with a Y speed of -8 instead of
                    // -4.
                    if (baddie.alive && baddie.typeCode == 5)
                    {
                        Vector2 old = baddie.position - baddie.velocity;
                        foreach (StackObstacle stack in walls)
                        {
                            if (stack.active)
                            {
                                if (baddie.hitbox().Intersects(stack.hitbox()))
                                {
                                    baddie.velocity = new Vector2(-2.0f, -8.0f);
                                    baddie.position = old;
                                }
                            }
                        }
                    }
                    if (baddie.alive && baddie.typeCode == 4)
                    {
                        // animCounter runs from 0 to 17 and then wraps. Values 0 to 5 pick sprite
                        // index 8, 6 to 11 pick index 9, and 12 to 17 pick index 10, six frames
                        // each.
                        baddie.animCounter++;
                        if (baddie.animCounter > 17)
                        {
                            baddie.animCounter = 0;
                        }
                        if (baddie.animCounter < 6)
                        {
                            baddie.sPointer = 8; //changing the sprite changes the size, so the collision will be somewhat wrong
                        }
                        if (baddie.animCounter > 5 && baddie.animCounter < 12)
                        {
                            baddie.sPointer = 9;
                        }
                        if (baddie.animCounter > 11)
                        {
                            baddie.sPointer = 10;
                        }
                       

                        // A type 4 object that reaches an active wall explodes with a 100 by 100
                        // explosion and gives no sound, score or pickup.
                        foreach (StackObstacle stack in walls)
                        {
                            if (stack.active)
                            {
                                if (baddie.sHitBox(30, 30).Intersects(stack.hitbox()))
                                {
                                    baddie.alive = false;
                                    createExplosion(baddie.position, 100, 100);
                                }
                            }
                        }
                    }
                }


                // Touching an active wall column counts as a hit on the player.
                foreach (StackObstacle stack in walls)
                {
                    if (stack.active)
                    {
                        if (stack.hitbox().Intersects(player.sHitBox(71,26)))
                        {
                            boom = true;
                        }
                    }
                }
                // At most one hit per frame is acted on: sound 0, a 128 by 128 explosion at the
                // player, the section set to the dying state and dieCount set to 25. Nothing here
                // stops the code below from moving and firing for the rest of this frame.
                if (boom)
                {
                    PlaySFX(0);
                    createExplosion(player.position, 128, 128);
                    stateEngine.section = Gcon.GS_PLAYERDYING;
                    stateEngine.dieCount = 25;


                }//end checks
                 //movement of elements
                tileOff += new Vector2(-0.2f, 0);
                updateTileClamp();

                // Only active columns are updated; inactive ones wait in the pool for the spawner
                // below.
                foreach (StackObstacle stack in walls)
                {
                    if (stack.active)
                    {
                        stack.update();
                    }
                }

                // Pickups move by their velocity, which updateRoflPow sets to (-2, 0), and are
                // freed once they pass X -50.
                foreach (GameObject who in collectable)
                {
                    if (who.alive)
                    {
                        who.position += who.velocity;
                        if (who.position.X < -50)
                        {
                            who.alive = false;

                        }
                    }
                }
                //and now input section

                
                updateInput1();
                // Each held direction moves the player 5 pixels per frame, and each axis is
                // clamped on its own, X to 100..1100 and Y to 90..680. A diagonal moves 5 pixels
                // on both axes.
                if (mHeldLeft1())
                {
                    player.position.X -= 5;
                    if (player.position.X < 100)
                    {
                        player.position.X = 100;
                    }
                } //left
                if (mHeldRight1())
                {
                    player.position.X += 5;
                    if (player.position.X > 1100)
                    {
                        player.position.X = 1100;
                    }
                } //right
                if (mHeldDown1())
                {
                    player.position.Y += 5;
                    if (player.position.Y > 680)
                    {
                        player.position.Y = 680;
                    }
                } //down
                if (mHeldUp1())
                {
                    player.position.Y -= 5;
                    if (player.position.Y < 90)
                    {
                        player.position.Y = 90;
                    }
                } //up
                // counter1 is the fire cooldown. It is lowered before the trigger test, so a reset
                // to 20 allows the next shot 20 frames later, and a reset to 7 allows one every 7
                // frames.
                if (player.counter1 > 0)
                {
                    player.counter1--;
                }
                {
                    // The right trigger fires once it is pressed past 0.2, and holding it repeats
                    // at the cooldown rate.
                    if (nowGP1.Triggers.Right > 0.2f)
                    {
                        if (player.counter1 <= 0)
                        {
                            // Weapons 0 and 3 fire one shot from the first free pBullet slot. It
                            // starts 10 pixels right of and 11 pixels below the player and moves
                            // right at 10 pixels per frame; weapon 3 differs only by its 7-frame
                            // cooldown. If no slot is free, no shot, sound or cooldown happens,
                            // and the next frame tries again.
                            if (stateEngine.weapon1 == 0 || stateEngine.weapon1 == 3) //standard player guns
                            {
                                bool fired = false;
                                foreach (GameObject bullet in pBullet)
                                {
                                    if (!bullet.alive && !fired)
                                    {
                                        bullet.alive = true;
                                        bullet.sPointer = 3;
                                        bullet.sprite = spriteBank[3];
                                        bullet.position = player.position + new Vector2(10, 11);
                                        bullet.velocity = new Vector2(10, 0);
                                        fired = true;
                                        player.counter1 = 20;
                                        if (stateEngine.weapon1 == 3)
                                        {
                                            player.counter1 = 7;
                                        }
                                        PlaySFX(2);
                                    }
                                }
                            } 
                            // Weapon 1 fires up to three shots from free slots: one straight, then
                            // (10, 0) turned by -0.30 and by +0.30 radians. With XNA's Z rotation
                            // the first turn gives about (9.55, -2.96), up the screen, and the
                            // second about (9.55, 2.96), down, with the speed staying at 10. The
                            // cooldown and sound are set before the slots are searched, so with
                            // fewer free slots fewer shots go out, but the full 20-frame wait
                            // still applies.
                            if (stateEngine.weapon1 == 1) //multi player shot - 20 fr delay
                            {
                                player.counter1 = 20;
                                PlaySFX(2);
                                int fired = 0;
                                foreach (GameObject bullet in pBullet)
                                {
                                    if (!bullet.alive && fired<3)
                                    {
                                        bullet.alive = true;
                                        bullet.sPointer = 3;
                                        bullet.sprite = spriteBank[3];
                                        bullet.position = player.position + new Vector2(10, 11);
                                        bullet.velocity = new Vector2(10, 0);
                                        if (fired == 1)
                                        {
                                            bullet.velocity = Vector2.Transform(bullet.velocity, Matrix.CreateRotationZ(-0.30f));
                                        }
                                        if (fired == 2)
                                        {
                                            bullet.velocity = Vector2.Transform(bullet.velocity, Matrix.CreateRotationZ(0.30f));
                                        }
                                        fired++;
                                    }
                                } //end loop foreach bullet
                            }//end multi shot
                            // Weapon 2 fires one shot forward, then one straight up at (0, -10)
                            // and one straight down at (0, 10); the two vertical shots use sprite
                            // index 12.
                            if (stateEngine.weapon1 == 2) //multi player shot - 20 fr delay
                            {
                                player.counter1 = 20;
                                PlaySFX(2);
                                int fired = 0;
                                foreach (GameObject bullet in pBullet)
                                {
                                    if (!bullet.alive && fired < 3)
                                    {
                                        bullet.alive = true;
                                        bullet.sPointer = 3;
                                        bullet.sprite = spriteBank[3];
                                        bullet.position = player.position + new Vector2(10, 11);
                                        bullet.velocity = new Vector2(10, 0);
                                        if (fired == 1)
                                        {
                                            bullet.sprite = spriteBank[12];
                                            bullet.sPointer = 12;
                                            bullet.velocity = new Vector2(0, -10);
                                        }
                                        if (fired == 2)
                                        {
                                            bullet.sprite = spriteBank[12];
                                            bullet.sPointer = 12;
                                            bullet.velocity = new Vector2(0, 10);
                                        }
                                        fired++;
                                    }
                                } //end loop foreach bullet
                            }//end multi shot
                        }//end counter check
                        
                    }
                    // Pause is edge-triggered: it is set only on the frame Start goes from
                    // released in oldGP1 to pressed in nowGP1, so holding Start does not pause
                    // again each frame. Nothing in this method clears paused.
                    if (nowGP1.Buttons.Start == ButtonState.Pressed)
                    {
                        if (oldGP1.Buttons.Start == ButtonState.Released)
                        {
                            stateEngine.paused = true;
                        }
                        
                    }
                    // Player shots move by their velocity and are freed past X 1300, below Y 750
                    // or above Y -50. The vertical limits matter for weapon 2's up and down shots
                    // and for weapon 1's angled ones.
                    foreach (GameObject bullet in pBullet)
                     {
                         if (bullet.alive)
                         {
                             bullet.position += bullet.velocity;
                             if (bullet.position.X > 1300)
                             {
                                 bullet.alive = false;
                             }
                             if (bullet.position.Y > 750)
                             {
                                 bullet.alive = false;
                             }
                             //bottom of screen no more bullets'
                             if (bullet.position.Y < -50) //roff
                             {
                                 bullet.alive = false;
                             }

                         }
                     }
                     // Enemy shots are freed once they leave the box X -30..1350, Y -30..800.
                     foreach (GameObject bullet in eBullet)
                     {
                         if (bullet.alive)
                         {
                             bullet.position += bullet.velocity;
                             if (bullet.position.X < -30 || bullet.position.X > 1350 || bullet.position.Y < -30 || bullet.position.Y > 800)
                             {
                                 bullet.alive = false;
                             }
                            
                         }
                     }
                     // Enemy behaviour by typeCode. Each type moves and is removed once off
                     // screen, and types 2, 3, 5 and 6 fire on a cooldown.
                     foreach (GameObject baddie in baddy)
                     {
                         if (baddie.alive)
                         {
                             // Type 1 slides left at its spawn speed. Its yTarget is used here as
                             // an X threshold (100..1199 from the spawner): once the object is
                             // left of it and not yet climbing, velocity.Y becomes -(3 to 6) and
                             // it rises. The > -0.5 test makes this happen only once, since the
                             // new Y speed is at most -3.
                             if (baddie.typeCode == 1)
                             {
                                 baddie.position += baddie.velocity;
                                 if (baddie.velocity.Y > -0.5f && baddie.position.X < baddie.yTarget)
                                 {
                                     baddie.velocity.Y = -(random.Next(4) + 3);
                                 }

                                 if (baddie.position.X < -50 || baddie.position.Y < -50)
                                 {
                                     baddie.alive = false;
                                 }

                             }//end of cranky helis
                             // Type 2 moves left by 2 pixels per frame and bounces between Y 80
                             // and its yTarget at its own speed.
                             if (baddie.typeCode == 2)
                             {
                                 baddie.position += baddie.velocity;
                                 if (baddie.position.Y < 80)
                                 {
                                     baddie.position.Y = 80;
                                     baddie.velocity.Y = baddie.speed;
                                 }
                                 if (baddie.position.Y > baddie.yTarget)
                                 {
                                     baddie.position.Y = baddie.yTarget;
                                     baddie.velocity.Y = -baddie.speed;
                                 }
                                 if (baddie.position.X < -80)
                                 {
                                     baddie.alive = false;
                                 }
                                 // counter3 counts down each frame; once it is below zero, each
                                 // frame has a 1 in 30 chance to fire one shot left at 8 pixels
                                 // per frame, from the first free enemy shot. Only a shot that is
                                 // actually fired resets the delay, to 150 - 5 * wave, for example
                                 // 130 at wave 4. From wave 30 that is zero or less, which leaves
                                 // only the 1 in 30 roll.
                                 baddie.counter3--;
                                 if (baddie.counter3 < 0)
                                 {
                                     if (random.Next(30) + 1 == 1)
                                     {
                                         bool fired = false;
                                         foreach (GameObject bullet in eBullet)
                                         {
                                             if (!fired && !bullet.alive)
                                             {
                                                 bullet.alive = true;
                                                 bullet.position = baddie.position;
                                                 bullet.velocity = new Vector2(-8, 0);
                                                 baddie.counter3 = 150 - stateEngine.wave * 5;
                                                 PlaySFX(2);

                                                 fired = true;
                                             }
                                         }
                                     }
                                 }

                             }//end of tank helis
                             // Type 3 flies level at its spawn speed until a wall sends it
                             // climbing. It fires two shots at 7 pixels per frame, turned by -0.4
                             // radians (down-left) and +0.4 radians (up-left), and then waits 170
                             // - 5 * wave.
                             if (baddie.typeCode == 3)
                             {
                                 baddie.position += baddie.velocity;
                                 if (baddie.position.Y < -40)
                                 {
                                     baddie.alive = false;
                                 }
                                 if (baddie.position.X < -80)
                                 {
                                     baddie.alive = false;
                                 }
                                 baddie.counter3--;
                                 if (baddie.counter3 < 0)
                                 {
                                     if (random.Next(30) + 1 == 1)
                                     {
                                         int fired = 0;
                                         foreach (GameObject bullet in eBullet)
                                         {
                                             if (fired < 2 && !bullet.alive)
                                             {
                                                 bullet.alive = true;
                                                 bullet.position = baddie.position;
                                                 bullet.velocity = new Vector2(-7, 0);
                                                 if (fired == 0)
                                                 {
                                                     bullet.velocity = Vector2.Transform(bullet.velocity, Matrix.CreateRotationZ(-0.4f));
                                                 }
                                                 if (fired == 1)
                                                 {
                                                     bullet.velocity = Vector2.Transform(bullet.velocity, Matrix.CreateRotationZ(0.4f));
                                                 }

                                                 baddie.counter3 = 170 - stateEngine.wave * 5;
                                                 fired++;
                                             }
                                         }
                                     }
                                 }

                             }//end of tank helis
                             // Type 4 keeps its spawn velocity, the same speed left and down, and
                             // is removed past X -80 or below Y 800.
                             if (baddie.typeCode == 4)
                             {
                                 baddie.position += baddie.velocity;
                                 if (baddie.position.X < -80 || baddie.position.Y > 800)
                                 {
                                     baddie.alive = false;
                                 }
                             }//end bullets
                             // Type 5 fires three shots at 7 pixels per frame: one turned by -45
                             // degrees to about (-4.95, 4.95), down-left, one turned by +45
                             // degrees to about (-4.95, -4.95), up-left, and one straight left. It
                             // rolls 1 in 35 and waits 180 - 5 * wave after a volley.
                             if (baddie.typeCode == 5)
                             {
                                 baddie.position += baddie.velocity;
                                 if (baddie.position.Y < -40)
                                 {
                                     baddie.alive = false;
                                 }
                                 if (baddie.position.X < -80)
                                 {
                                     baddie.alive = false;
                                 }
                                 baddie.counter3--;
                                 if (baddie.counter3 < 0)
                                 {
                                     if (random.Next(35) + 1 == 1)
                                     {
                                         int fired = 0;
                                         foreach (GameObject bullet in eBullet)
                                         {
                                             if (fired < 3 && !bullet.alive)
                                             {
                                                 bullet.alive = true;
                                                 bullet.position = baddie.position;
                                                 bullet.velocity = new Vector2(-7, 0);
                                                 if (fired == 0)
                                                 {
                                                     bullet.velocity = Vector2.Transform(bullet.velocity, Matrix.CreateRotationZ(-MathHelper.PiOver4));
                                                 }
                                                 if (fired == 1)
                                                 {
                                                     bullet.velocity = Vector2.Transform(bullet.velocity, Matrix.CreateRotationZ(MathHelper.PiOver4));
                                                 }
                                                 baddie.counter3 = 180 - stateEngine.wave * 5;
                                                 fired++;
                                             }
                                         }
                                     }
                                 }

                             }//end of tank helis mkI
                             // Type 6 moves left by 2 each frame whatever its velocity holds, and
                             // its velocity is reused for the vector from the player to the
                             // object. direction is that vector's angle less a quarter turn; for
                             // example, with the player straight to the left, atan2(0, positive)
                             // is 0 and direction becomes -pi/2.
                             if (baddie.typeCode == 6)
                             {
                                 baddie.position += new Vector2(-2, 0);
                                 if (baddie.position.X < -100)
                                 {
                                     baddie.alive = false;
                                 }
                                 //angle towards player
                                 baddie.velocity = baddie.position - player.position;
                                 baddie.direction = (float)Math.Atan2(baddie.velocity.Y, baddie.velocity.X);
                                 baddie.direction -= MathHelper.PiOver2;
                                 baddie.counter3--;
                                 if (baddie.counter3 < 0)
                                 {
                                     if (random.Next(30) + 1 == 1)
                                     {
                                         // Type 6 fires through updateViperBullet rather than an
                                         // inline pool loop like types 2, 3 and 5, and then waits
                                         // 160 - 5 * wave.
                                         updateViperBullet(7, baddie.position, 4);
                                         baddie.counter3 = 160 - stateEngine.wave * 5;
                                     }
                                 }
                             }
                         }
                     }

                    // fTimer drops by 2 each frame; when it goes below zero, 64 is added and a
                    // column is spawned at X 1280 + fTimer. From -2 it becomes 62, and the column
                    // is placed at 1342. Carrying the remainder keeps columns 64 pixels apart
                    // every 32 frames, which is 2 pixels per frame, the speed passed to setStack
                    // and given to the column-bound enemies.
                    fTimer -= 2;

                    {
                        if (fTimer < 0)
                        {
                            fTimer += 64;
                            
                            // The column height changes only on a 1 in 5 roll, to 1..6 blocks;
                            // otherwise it repeats, so columns come in runs of equal height. Its
                            // top is at Y 720 - 64 * height; for example, 3 blocks give Y 528.
                            if (random.Next(5) + 1 == 1)
                            {
                                stateEngine.counter1 = random.Next(6) + 1;
                            }
                            // Only the first inactive column is used. With none free, no column
                            // and none of the enemies below spawn this time, because every spawn
                            // sits inside this block.
                            bool made = false;
                            foreach (StackObstacle stack in walls)
                            {
                                if (!stack.active && !made)
                                {
                                    made = true;
                                    stack.active = true;

                                    stack.setStack(1280 + fTimer, 720 - stateEngine.counter1 * 64, stateEngine.counter1, -2.0f);
                                    // topTaken marks that something sits on this column's top, and
                                    // type 6 does not spawn when type 1 already has.
                                    bool topTaken=false;
                                    // Type 1 spawns with a 1 in 3 chance, 30 pixels right of the
                                    // column and resting on its top: half its sprite height above
                                    // it, plus 4. It moves left at 2 pixels per frame.
                                    if (random.Next(3)+1==1)
                                    {
                                        bool placed = false;
                                        foreach (GameObject crank in baddy)
                                        {
                                            if (!crank.alive && !placed)
                                            {
                                                placed = true;
                                                crank.alive = true;
                                                crank.sPointer = 1;
                                                crank.sprite = spriteBank[1];
                                                crank.typeCode = 1;
                                                crank.velocity = new Vector2(-2, 0);
                                                crank.position = new Vector2(1280 + fTimer + 30, 720 - stateEngine.counter1 * 64 - crank.sprite.Height / 2 + 4);
                                                // This yTarget is an X position, which the type 1
                                                // movement reads as the point where it starts
                                                // climbing.
                                                crank.yTarget = random.Next(1100) + 100;
                                                topTaken = true;
                                                crank.direction = -MathHelper.Pi;
                                            }
                                        }
                                    }
                                    // Type 2 appears from wave 2 with odds of 1 in rando: 1 in 5
                                    // for waves 2 to 5, 1 in 4 for 6 to 11, 1 in 3 for 12 to 16
                                    // and 1 in 2 from 17. Several types may spawn on the same
                                    // column, each in the next free baddy slot, and a full pool
                                    // skips the spawn.
                                    if (stateEngine.wave > 1)
                                    {
                                        int rando = 5;
                                        if (stateEngine.wave > 5) { rando = 4; }
                                        if (stateEngine.wave > 11) { rando = 3; }
                                        if (stateEngine.wave > 16) { rando = 2; }
                                        if (random.Next(rando) + 1 == 1) //guest heli
                                        {
                                            bool placed = false;
                                            foreach (GameObject heli in baddy)
                                            {
                                                if (!heli.alive && !placed)
                                                {
                                                    placed = true;
                                                    heli.alive = true;
                                                    heli.sPointer = 5;
                                                    heli.sprite = spriteBank[5];
                                                    // yTarget is the column top less half the sprite
                                                    // height, the lowest point of the bounce. The start
                                                    // Y is random from 100 to just above yTarget, and
                                                    // the vertical speed is 1 to 6.
                                                    heli.yTarget = 720 - stateEngine.counter1 * 64 - heli.sprite.Height / 2;
                                                    heli.position.Y = random.Next((int)heli.yTarget - 100) + 100;
                                                    heli.position.X = 1280 + fTimer + 30;
                                                    heli.speed = random.Next(6) + 1;
                                                    heli.typeCode = 2;
                                                    heli.velocity = new Vector2(-2, heli.speed);
                                                    heli.direction = -MathHelper.Pi;
                                                }
                                            }
                                        }
                                    }
                                    // Type 3 appears from wave 3, and its odds improve from waves
                                    // 8, 13 and 18. Its speed is 3 or 4, all of it horizontal.
                                    if (stateEngine.wave > 2)
                                    {
                                        int rando = 5;
                                        if (stateEngine.wave > 7) { rando = 4; }
                                        if (stateEngine.wave > 12) { rando = 3; }
                                        if (stateEngine.wave > 17) { rando = 2; }
                                        if (random.Next(rando) + 1 == 1) //tank heli
                                        {
                                            bool placed = false;
                                            foreach (GameObject heli in baddy)
                                            {
                                                if (!heli.alive && !placed)
                                                {
                                                    placed = true;
                                                    heli.alive = true;
                                                    heli.sPointer = 6;
                                                    heli.sprite = spriteBank[6];
                                                    heli.yTarget = 720 - stateEngine.counter1 * 64 - heli.sprite.Height / 2;
                                                    heli.position.Y = random.Next((int)heli.yTarget - 100) + 100;
                                                    heli.position.X = 1280 + fTimer + 30;
                                                    heli.speed = random.Next(2) + 3;
                                                    heli.typeCode = 3;
                                                    heli.velocity = new Vector2(-heli.speed, 0);
                                                    heli.direction = -MathHelper.Pi;
                                                }
                                            }
                                        }
                                    }
                                    // Type 4 appears from wave 4 and does not use the column: it
                                    // starts at Y -30 and X 250..1249 and moves left and down at
                                    // the same speed of 3 to 5.
                                    if (stateEngine.wave > 3)
                                    {
                                        int rando = 5;
                                        if (stateEngine.wave > 8) { rando = 4; }
                                        if (stateEngine.wave > 13) { rando = 3; }
                                        if (stateEngine.wave > 18) { rando = 2; }
                                        if (random.Next(rando) + 1 == 1) //RPG
                                        {
                                            bool placed = false;
                                            foreach (GameObject rocket in baddy)
                                            {
                                                if (!rocket.alive && !placed)
                                                {
                                                    placed = true;
                                                    rocket.alive = true;
                                                    rocket.sPointer = 8;
                                                    rocket.animCounter = 0;
                                                    rocket.sprite = spriteBank[8];
                                                    rocket.position.Y = -30.0f;
                                                    rocket.position.X = random.Next(1000) + 250;
                                                    rocket.typeCode = 4;
                                                    rocket.speed = random.Next(3) + 3;
                                                    rocket.velocity = new Vector2(-rocket.speed, rocket.speed);
                                                    rocket.direction = -MathHelper.Pi;
                                                } //end foreach
                                            }
                                        }
                                    }
                                    // Type 5 appears from wave 5 and starts rarer, at 1 in 6,
                                    // reaching 1 in 2 after wave 21.
                                    if (stateEngine.wave > 4)
                                    {
                                        int rando = 6;
                                        if (stateEngine.wave > 9) { rando = 5; }
                                        if (stateEngine.wave > 14) { rando = 4; }
                                        if (stateEngine.wave > 19) { rando = 3; }
                                        if (stateEngine.wave > 21) { rando = 2; }
                                        if (random.Next(rando) + 1 == 1) //tank heli ii
                                        {
                                            bool placed = false;
                                            foreach (GameObject heli in baddy)
                                            {
                                                if (!heli.alive && !placed)
                                                {
                                                    placed = true;
                                                    heli.alive = true;
                                                    heli.sPointer = 13;
                                                    heli.sprite = spriteBank[13];
                                                    heli.yTarget = 720 - stateEngine.counter1 * 64 - heli.sprite.Height / 2;
                                                    heli.position.Y = random.Next((int)heli.yTarget - 100) + 100;
                                                    heli.position.X = 1280 + fTimer + 30;
                                                    heli.speed = random.Next(2) + 3;
                                                    heli.typeCode = 5;
                                                    heli.velocity = new Vector2(-heli.speed, 0);
                                                    heli.direction = -MathHelper.Pi;
                                                }
                                            }
                                        }
                                    }
                                    // Type 6 appears from wave 7, and only when type 1 did not
                                    // take the column top; it sits 5 pixels above that top.
                                    if (stateEngine.wave > 6)
                                    {
                                        int rando = 5;
                                        if (stateEngine.wave > 10) { rando = 4; }
                                        if (stateEngine.wave > 15) { rando = 3; }
                                        if (stateEngine.wave > 20) { rando = 2; }
                                        if (random.Next(rando) + 1 == 1 && !topTaken) //viper
                                        {
                                            bool placed = false;
                                            foreach (GameObject heli in baddy)
                                            {
                                                if (!heli.alive && !placed)
                                                {
                                                    placed = true;
                                                    heli.alive = true;
                                                    heli.sPointer = 15;
                                                    heli.sprite = spriteBank[15];
                                                    heli.typeCode = 6;
                                                    heli.velocity = new Vector2(-2, 0);
                                                    heli.position = new Vector2(1280 + fTimer + 30, 720 - stateEngine.counter1 * 64 - 5);
                                                    topTaken = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }//end of variable creations/updates
                }
                
            }
               
        }

        /// <summary>
        /// Sets up a new game from the title, replays included. The loader leaves score, lives and
        /// wave as they were, and after a game over the wave timer stands at 0, which would raise
        /// the wave on the first frame.
        /// </summary>
        public void initRoflCopter()
        {
            stateEngine.score1 = 0;
            stateEngine.lives1 = 3;
            stateEngine.wave = 1;
            stateEngine.triggerCount = 1500;
            // Weapon 0 is the single shot with a 20-frame cooldown, and pickups change it during
            // play.
            stateEngine.weapon1 = 0;
            // counter1 is the wall column height of 1 to 6 blocks, and may be left over from
            // another game.
            stateEngine.counter1 = random.Next(6) + 1;
            // The start X equals the left clamp used by the movement code.
            player.position = new Vector2(100, 300);
            stateEngine.ready = true;
        }

        /// <summary>
        /// The power-up drop at a killed enemy's place. A roll of 1 to 3 out of 30, about one kill
        /// in ten, drops the pickup for weapon 1, 2 or 3 into the first free slot; if every slot
        /// is alive the drop is lost. The pickup drifts left with the walls.
        /// </summary>
        public void updateRoflPow(Vector2 aPos)
        {
            // The roll is 1..30. Only 1, 2 or 3 produce a drop, and the roll itself becomes the
            // weapon.
            int chanceOfPowerUp = random.Next(30) + 1;
            if (chanceOfPowerUp <= 3)
            {
                bool dropped = false;
                foreach (GameObject pow in collectable)
                {
                    if (!pow.alive && !dropped)
                    {
                        dropped = true;
                        pow.alive = true;
                        // The type code is the weapon the pickup gives: 1 the three-way shot, 2
                        // the forward, up and down shot, 3 the rapid shot.
                        pow.typeCode = chanceOfPowerUp;
                        // The sprite index is 7 for weapon 1, 11 for weapon 2 and 14 for weapon 3,
                        // and the sprite is then loaded from that index.
                        pow.sPointer = 7;
                        if (pow.typeCode == 2)
                        {
                            pow.sPointer = 11;
                        }
                        if (pow.typeCode == 3)
                        {
                            pow.sPointer = 14;
                        }
                        pow.sprite = spriteBank[pow.sPointer];
                        // The pickup starts at the killed enemy's position and moves left 2 pixels
                        // per frame.
                        pow.position = aPos;
                        pow.direction = 0;
                        pow.velocity = new Vector2(-2, 0);
                    }
                }
            }
        }
    }
    
}
