/*
 * Runs one frame of the side-scrolling robot stage and builds each new stage. While
 * stateEngine.counter1 is 0, updateRubbishRobots handles falling off the level, enemy patrol
 * rules, bean pickups, hits and stomps, the knocked-out tumble, platform collision, and walking
 * and jumping from pad input. It then moves blocks and enemies, fires eyeball shots, scrolls the
 * camera and parallax offsets, and checks for the finish line. Reaching the far end advances the
 * wave and sets counter1 to 1, which calls updateRobotLevel in the same call; that refills the
 * block, baddy, pBullet (here used as enemy turn markers) and collectable arrays from random
 * strips, then clears counter1 so play resumes. player.flag1 marks a knocked-out player
 * throughout.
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
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        #region Screen Format
        /// <summary>
        /// Called once per frame for this stage. The player section runs only while
        /// stateEngine.counter1 is 0. Block and enemy movement, eyeball shots, camera and the
        /// finish check run on every call, and when counter1 is 1 the level is rebuilt at the end
        /// of the same call.
        /// </summary>
        public void updateRubbishRobots ()
        {
            // belt carries the velocity of a moving platform under the player for this frame. It
            // stays zero unless the belly probe finds a moving solid wall, and it is added to the
            // player's move without being stored in player.velocity.
            Vector2 belt = Vector2.Zero;

            if (stateEngine.counter1 == 0)
            {
                updateExplosions();

                // Below y 780 the player has left the level through a gap or water. A life is
                // taken and lives of -1 mean none were left: with 0 lives the decrement gives -1,
                // so the game goes to GAMEOVER with triggerCount 200 and lives shown as 0 rather
                // than -1.
                if (player.position.Y > 780)
                {
                    stateEngine.lives1--;
                    if (stateEngine.lives1 > -1) stateEngine.section = Gcon.GS_PLAYERDYING;
                    if (stateEngine.lives1 < 0)
                    {
                        stateEngine.section = Gcon.GS_GAMEOVER;
                        stateEngine.triggerCount = 200;
                        stateEngine.lives1 = 0;
                    }
                }

                // The patrol rules in this loop run for every entry in baddy, whether or not it is
                // alive; each rule is picked by typeCode.
                foreach (GameObject robot in baddy)
                {
                    if (robot.typeCode == 5)
                    {
                        // A sky blade bounces between y 31 and its yTarget. Math.Abs keeps its
                        // speed while forcing the direction, so a blade that overshoots a bound by
                        // a few pixels still turns the right way.
                        if ((robot.velocity.Y < 0) && (robot.position.Y<31)) robot.velocity.Y = Math.Abs(robot.velocity.Y);
                        if ((robot.velocity.Y > 0)&&(robot.position.Y>robot.yTarget)) robot.velocity.Y= -Math.Abs(robot.velocity.Y);
                    }

                    if (robot.typeCode == 4)
                    {
                        // A fish that has fallen back below y 800 leaps again at 10 pixels a frame
                        // toward a new yTarget of 200, 300 or 400, since random.Next(3) gives 0 to
                        // 2, plus 2, times 100.
                        if ((robot.velocity.Y > 0) && (robot.position.Y > 800))
                        {
                            int targetY = random.Next(3) + 2;
                            targetY *= 100;
                            robot.yTarget = targetY;
                            robot.velocity.Y = -10;
                        }
                        // Once the fish rises past its target, yTarget becomes 900, so this test
                        // holds on every following frame and adds 1 a frame, like gravity, until
                        // the speed reaches 12. From -10 that takes 22 frames, which is the arc of
                        // the leap.
                        if ((robot.position.Y < robot.yTarget) && (robot.velocity.Y < 12))
                        {
                            robot.yTarget = 900;
                            robot.velocity.Y += 1;
                        }
                    }

                    if (robot.typeCode == 3)
                    {
                        // An eyeball reverses once it is more than 640 pixels from the patrol
                        // centre in counter1. One placed at x 1472 sweeps between about 832 and
                        // 2112.
                        if (robot.position.X < (robot.counter1 - 640))
                        {
                            robot.velocity.X = robot.speed;
                        }
                        if (robot.position.X > (robot.counter1 + 640))
                        {
                            robot.velocity.X = -robot.speed;
                        }
                    }

                    // Every live pBullet that overlaps a walker (type 1) or a roller (type 2)
                    // pushes it away from the marker. A robot right of the marker heads right and
                    // one left of it heads left, so it turns back onto its run of blocks. With
                    // equal X, the velocity is left as it was.
                    foreach (GameObject bullet in pBullet)
                    {
                        if (bullet.alive)
                        {
                            if (robot.hitbox().Intersects(bullet.hitbox()))
                            {
                                if (robot.typeCode == 1)
                                {
                                    if (robot.position.X > bullet.position.X)
                                    {
                                        robot.velocity.X = robot.speed;
                                    }
                                    if (robot.position.X < bullet.position.X)
                                    {
                                        robot.velocity.X = -robot.speed;
                                    }
                                }
                                if (robot.typeCode == 2)
                                {
                                    if (robot.position.X > bullet.position.X)
                                    {
                                        robot.velocity.X = robot.speed;
                                    }
                                    if (robot.position.X < bullet.position.X)
                                    {
                                        robot.velocity.X = -robot.speed;
                                    }
                                }
                            }

                        }
                    }

                    // Walkers use animCounter to count 0 to 19. They show one sprite for the first
                    // ten frames and another for the next ten, with a pair for each facing. At
                    // zero X velocity the last sPointer stays.
                    if (robot.typeCode == 1)
                    {
                        robot.animCounter++;
                        if (robot.animCounter > 19) robot.animCounter = 0;
                        if (robot.velocity.X < 0)
                        {
                            robot.sPointer = 3;
                            if (robot.animCounter > 9) robot.sPointer = 19;
                        }
                        if (robot.velocity.X > 0)
                        {
                            robot.sPointer = 4;
                            if (robot.animCounter > 9) robot.sPointer = 20;
                        }
                    }


                }

                // Beans can be collected only while the player is not knocked out.
                if (player.flag1 == false)
                {
                    foreach (GameObject item in collectable)
                    {
                        if (item.alive)
                        {
                            if (item.hitbox().Intersects(player.hitbox()))
                            {
                                item.alive = false;
                                PlaySFX(4);
                                stateEngine.score1 += 10;
                                player.counter4++;
                                // Every 100 beans gives a life. Subtracting 100 rather than
                                // zeroing keeps any count over 100.
                                if (player.counter4 >= 100)
                                {
                                    player.counter4 -= 100;
                                    stateEngine.lives1++;
                                }
                            }
                        }
                    }
                }





                // A live enemy shot that touches the player is removed and knocks the player out,
                // throwing them up at 15 pixels a frame; the tumble code below takes over from the
                // next block.
                if (player.flag1 == false)
                {
                    foreach (GameObject bullet in eBullet)
                    {
                        if (bullet.alive)
                        {
                            if (bullet.hitbox().Intersects(player.hitbox()))
                            {
                                bullet.alive = false;
                                player.flag1 = true;
                                player.velocity.Y = -15;
                            }

                        }
                    }
                }


                // Contact with a live enemy either destroys it (a stomp) or knocks the player out,
                // depending on its typeCode and the player's height.
                if (player.flag1 == false)
                {
                    foreach (GameObject robot in baddy)
                    {
                        if (robot.alive)
                        {
                            if (robot.hitbox().Intersects(player.hitbox()))
                            {

                                if (robot.typeCode == 1)
                                {
                                    // A stomp needs the player's centre more than 32 pixels above
                                    // the robot's centre. The bounce sets the upward speed to at
                                    // least 6 but keeps a faster upward speed the player already
                                    // had.
                                    if (player.position.Y < (robot.position.Y - 32))
                                    {
                                        robot.alive = false;
                                        createExplosion(robot.position, 64, 64);
                                        PlaySFX(0);
                                        stateEngine.score1 += 100;
                                        if (player.velocity.Y > -6) player.velocity.Y = -6;
                                    }
                                    else
                                    {
                                        // A side or bottom hit knocks the player out, with a
                                        // higher throw of 20 than the 15 used for shots.
                                        player.flag1 = true;
                                        PlaySFX(2);
                                        player.velocity.Y = -20;
                                    }
                                }

                                if (robot.typeCode == 3)
                                {
                                    if (player.position.Y < (robot.position.Y - 32))
                                    {
                                        robot.alive = false;
                                        createExplosion(robot.position, 64, 64);
                                        PlaySFX(0);
                                        // Eyeballs are worth ten times a walker, and they are
                                        // stomped the same way.
                                        stateEngine.score1 += 1000;
                                        if (player.velocity.Y > -6) player.velocity.Y = -6;
                                    }
                                    else
                                    {
                                        player.flag1 = true;
                                        PlaySFX(2);
                                        player.velocity.Y = -15;
                                    }
                                }

                                if (robot.typeCode == 2)
                                {
                                    // Rollers cannot be stomped. Any overlap of the player with
                                    // robot.rHitBox(4), on top of the first hitbox test, knocks
                                    // the player out.
                                    if (player.hitbox().Intersects(robot.rHitBox(4)))
                                    {
                                        player.flag1 = true;
                                        PlaySFX(2);
                                        player.velocity.Y = -15;
                                    }

                                }
                                if (robot.typeCode == 5)
                                {
                                    // Sky blades likewise cannot be stomped; the hit uses
                                    // robot.rHitBox(1).
                                    if (player.hitbox().Intersects(robot.rHitBox(1)))
                                    {
                                        player.flag1 = true;
                                        PlaySFX(2);
                                        player.velocity.Y = -15;
                                    }

                                }

                                if (robot.typeCode == 4)
                                {
                                    // A fish needs the player to overlap robot.rHitBox(3) as well;
                                    // after that the same 32-pixel stomp rule as for walkers
                                    // decides who loses.
                                    if (robot.rHitBox(3).Intersects(player.hitbox()))
                                    {
                                        if (player.position.Y < (robot.position.Y - 32))
                                        {
                                            robot.alive = false;
                                            PlaySFX(0);
                                            createExplosion(robot.position, 64, 64);
                                            stateEngine.score1 += 100;
                                            if (player.velocity.Y > -6) player.velocity.Y = -6;
                                        }
                                        else
                                        {
                                            player.flag1 = true;
                                            PlaySFX(2);
                                            player.velocity.Y = -20;
                                        }
                                    }

                                }


                            }

                        }

                    }

                }



                // While knocked out, the player ignores walls and input: they spin 0.15 radians a
                // frame, gain 1 of downward speed a frame with no cap, and keep falling until the
                // y 780 check at the top ends the life.
                if (player.flag1 == true)
                {
                    player.position += player.velocity;
                    player.direction += 0.15f;
                    player.rClamp();
                    player.velocity.Y += 1;
                    player.velocity.X = 0;

                }

                if (player.flag1 == false)
                {
                    // The walk cycle advances only while moving sideways. Every 10 frames
                    // secondSprite steps through 10, 11, 12 and 13 and wraps back to 10.
                    if (player.velocity.X != 0) player.animCounter--;
                    if (player.animCounter <= 0)
                    {
                        player.animCounter = 10;
                        player.secondSprite++;
                        if (player.secondSprite > 13) player.secondSprite = 10;
                    }

                    // The feet probe is a one-pixel row at the bottom edge of the sprite, shifted
                    // by this frame's vertical speed, so it finds where the feet will land. The
                    // belly probe is the row just below it.
                    Rectangle feetRectangle = new Rectangle((int)(player.position.X - (player.sprite.Width / 2)), (int)(player.position.Y + (player.sprite.Height / 2) + player.velocity.Y), player.sprite.Width, 1);
                    Rectangle bellyRectangle = new Rectangle((int)(player.position.X - (player.sprite.Width / 2)), (int)(1 + player.position.Y + (player.sprite.Height / 2) + player.velocity.Y), player.sprite.Width, 1);
                    bool feetTouched = false;
                    bool bellyTouched = false;


                    //clamp on top of tiles
                    float testTop = player.position.Y + player.velocity.Y;
                    foreach (GameObject wall in block)
                    {
                        // Only solid walls (flag1 true) are tested, and only while the player is
                        // not rising. This lets a jump pass up through a platform from below and
                        // land on top of it.
                        if (wall.flag1 && player.velocity.Y>=0)
                        {

                            if (wall.alive)
                            {
                                if (wall.hitbox().Intersects(bellyRectangle))
                                {
                                    bellyTouched = true;
                                    // Standing on a moving wall copies that wall's velocity into
                                    // belt, so a sliding platform or lift carries the player with
                                    // it.
                                    if (wall.velocity.X != 0)
                                    {
                                        belt = wall.velocity;
                                        if (belt.Y > 0) goal = 1;

                                    }
                                    if (wall.velocity.Y != 0)
                                    {
                                        belt = wall.velocity;
                                    }

                                }
                            }

                            if (wall.alive)
                            {
                                if (wall.hitbox().Intersects(feetRectangle))
                                {
                                    feetTouched = true;
                                    // testTop starts at the unblocked next position and is pulled
                                    // up to rest on the wall. With a wall centre at y 608 and wall
                                    // and player both 64 tall, it becomes 608 - 32 - 32 - 1 = 543,
                                    // one pixel above the wall's top.
                                    if ((wall.position.Y - player.sprite.Height - 1) < testTop)
                                    {
                                        testTop = wall.position.Y - (wall.sprite.Height / 2) - (player.sprite.Height / 2) - 1;
                                    }
                                    // Landing resets the jump state: counter2 0 lets the next jump
                                    // start, and counter1 is the jump's hold timer.
                                    player.velocity.Y = 0;
                                    player.position.Y = testTop;
                                    player.counter1 = 0;
                                    player.counter2 = 0;
                                }
                            }
                        }
                    }


                    // The left probe is 1 pixel wide and 32 tall, the mirror of the right probe.
                    Rectangle headRectangleL = new Rectangle((int)(player.position.X - (player.sprite.Width / 2) + (player.velocity.X)), (int)(player.position.Y - (player.sprite.Height / 2) + 0), 1, 32);
                    // boxSide starts at the unblocked next X. Across all walls touching the left
                    // probe it keeps the furthest push to the right, so overlapping two walls
                    // cannot leave the player inside either.
                    float boxSide = player.position.X + player.velocity.X;
                    foreach (GameObject wall in block)
                    {
                        if (wall.flag1&&wall.alive)
                        {
                            if (wall.hitbox().Intersects(headRectangleL))
                            {
                                // The player's centre is placed 64 pixels plus half the player's
                                // width right of the wall's centre. A wall at x 1216 with a
                                // 64-wide player gives 1312.
                                if (wall.position.X + 64 + (player.sprite.Width / 2) > boxSide) boxSide = wall.position.X + 64 + (player.sprite.Width / 2);
                                player.velocity.X = 0;
                                player.position.X = boxSide;
                            }

                        }
                    }

                    // The right probe is built from the position after any left push, so with both
                    // sides blocked the right push wins.
                    Rectangle headRectangleR = new Rectangle((int)(player.position.X + (player.sprite.Width / 2) + (player.velocity.X)), (int)(player.position.Y - (player.sprite.Height / 2) + 0), 1, 32);
                    boxSide = player.position.X + player.velocity.X;
                    foreach (GameObject wall in block)
                    {
                        if (wall.flag1 && wall.alive)
                        {
                            if (wall.hitbox().Intersects(headRectangleR))
                            {
                                if (wall.position.X - 64 - (player.sprite.Width / 2) < boxSide) boxSide = wall.position.X - 64 - (player.sprite.Width / 2);
                                player.velocity.X = 0;
                                player.position.X = boxSide;
                            }

                        }
                    }



                    // The player moves once a frame, by their own velocity plus any platform
                    // velocity, after all wall corrections.
                    player.position += player.velocity + belt;  //moving here!
                    // In the air, gravity adds 1 a frame up to a falling speed of 8. Either probe
                    // touching a wall counts as support.
                    if (feetTouched == false && bellyTouched == false)
                    {
                        player.velocity.Y += 1;
                        // Falling faster than 1 sets counter2 to 2, so walking off a ledge blocks
                        // a jump until the feet land and reset it.
                        if (player.velocity.Y > 1) player.counter2 = 2;
                        if (player.velocity.Y > 8) player.velocity.Y = 8;
                    }







                    // Input is read after movement, so steering and jumps set this frame take
                    // effect on the next move. Start only sets the pause flag; the rest of the
                    // frame still runs.
                    updateInput1();
                    if (nowGP1.Buttons.Start == ButtonState.Pressed && oldGP1.Buttons.Start == ButtonState.Released)
                    {
                        stateEngine.paused = true;

                    }




                    // Holding a direction adds 0.3 a frame while the speed in that direction is
                    // below 6. The sprite is set to face that way.
                    if (mHeldLeft1() && player.velocity.X > -6)
                    {
                        player.velocity.X -= 0.3f;
                        player.sPointer = 1;
                    }
                    if (mHeldRight1() && player.velocity.X < 6)
                    {

                        player.velocity.X += 0.3f;
                        player.sPointer = 2;
                    }
                    // Friction of 0.7 a frame applies only on the ground (counter2 0) with no
                    // direction held, and it stops at zero instead of reversing. From 6 it takes 9
                    // frames to stop. In the air the sideways speed is kept.
                    if (!mHeldLeft1() && !mHeldRight1() && player.counter2 == 0)
                    {
                        if (player.velocity.X < 0)
                        {
                            player.velocity.X += 0.7f;
                            if (player.velocity.X > 0) player.velocity.X = 0;
                        }
                        if (player.velocity.X > 0)
                        {
                            player.velocity.X -= 0.7f;
                            if (player.velocity.X < 0) player.velocity.X = 0;
                        }
                    }



                    // A jump starts only on the frame A goes from released to pressed, while
                    // grounded and not rising. It sets an upward speed of 8 and begins the hold
                    // phase, counter2 1.
                    if (player.counter2 == 0)
                    {
                        if (nowGP1.Buttons.A == ButtonState.Pressed && oldGP1.Buttons.A == ButtonState.Released && player.velocity.Y >= 0)
                        {
                            player.velocity.Y = -8;
                            PlaySFX(3);
                            player.counter2 = 1;
                            player.counter1 = 0;
                        }
                    }

                    // While A stays held, the upward speed is held at 8. The press frame already
                    // counts 1, so the hold lasts until counter1 passes 20, which is 21 frames in
                    // all, and then counter2 becomes 2 and gravity takes over.
                    if (player.counter2 == 1)
                    {
                        if (nowGP1.Buttons.A == ButtonState.Pressed)
                        {
                            player.velocity.Y = -8;
                            player.counter1++;
                            if (player.counter1 > 20) player.counter2 = 2;
                        }
                    }
                    // Letting go of A early ends the hold at once, which gives a shorter jump.
                    if (player.counter2 == 1)
                    {
                        if (nowGP1.Buttons.A == ButtonState.Released) player.counter2 = 2;
                    }


                } // player is not zombified
            } // end of counter1 = 0


            // Blocks move on every call, even while a level is being rebuilt. A minX or minY above
            // zero turns on the bounds for that axis.
            foreach (GameObject solid in block)
            {
                if (solid.alive)
                {
                    solid.position += solid.velocity;
                    // A block that passes a bound undoes that frame's step and reverses at its
                    // speed. A sliding platform built at x 320 goes right at 2 a frame to 832,
                    // then back to 320.
                    if (solid.minX > 0)
                    {
                        if ((solid.position.X < solid.minX) && (solid.velocity.X < 0))
                        {
                            solid.position -= solid.velocity;
                            solid.velocity.X = solid.speed;
                        }

                        if ((solid.position.X > solid.maxX) && (solid.velocity.X > 0))
                        {
                            solid.position -= solid.velocity;
                            solid.velocity.X = -solid.speed;
                        }
                    }

                    // A lift built on the ground row starts at 608 moving up at 2 a frame, turns
                    // at 288 and comes back down to 608, the maxY it was given.
                    if (solid.minY > 0)
                    {



                        if ((solid.position.Y < solid.minY) && (solid.velocity.Y < 0))
                        {
                            solid.position -= solid.velocity;
                            solid.velocity.Y = solid.speed;
                        }

                        if ((solid.position.Y > solid.maxY) && (solid.velocity.Y > 0))
                        {
                            solid.position -= solid.velocity;
                            solid.velocity.Y = -solid.speed;
                        }
                    }




                }

            }


                // Every live enemy moves by its velocity. Sky blades spin with their vertical
                // speed and rollers with their horizontal speed, each divided by 12, so a roller
                // at speed 3 turns 0.25 radians a frame.
                foreach (GameObject robot in baddy)
                {
                    if (robot.alive)
                    {
                        if (robot.typeCode == 1 || robot.typeCode == 3 || robot.typeCode == 4)
                            robot.position += robot.velocity;
                        if (robot.typeCode == 5)
                        {
                            robot.position += robot.velocity;
                            robot.direction += robot.velocity.Y / 12;
                        }
                        if (robot.typeCode == 2)
                        {
                            robot.position += robot.velocity;
                            robot.direction += robot.velocity.X / 12;
                        }
                    }

                }





                // Each live eyeball counts counter2 down and fires when it reaches zero, every 90
                // frames.
                foreach (GameObject robot in baddy)
                {
                    bool audible = false;
                    if (robot.alive)
                    {
                        if (robot.typeCode == 3)
                        {
                            robot.counter2--;
                            if (robot.counter2 <= 0)
                            {
                                robot.counter2 = 90;
                                bool fired = false;
                                foreach (GameObject badBullet in eBullet)
                                {
                                    // The shot takes the first dead slot in eBullet and drops
                                    // straight down at 6 pixels a frame from the eyeball's
                                    // position. If every slot is in use no shot is fired, but the
                                    // 90-frame timer still restarts.
                                    if (!fired)
                                        if (!badBullet.alive)
                                        {
                                            badBullet.alive = true;
                                            badBullet.sPointer = 7;
                                            badBullet.sprite = spriteBank[7];
                                            badBullet.position = robot.position;
                                            badBullet.velocity = new Vector2(0, 6);
                                            // The shot sound plays only when the shot starts
                                            // within 800 pixels horizontally of the camera centre,
                                            // and at most once per eyeball per frame.
                                            if (Math.Abs((int)badBullet.position.X - (int)cameraOff.X) < 800) audible = true;
                                            fired = true;
                                        }
                                }
                            }
                        }
                    }
                    if (audible)
                        PlaySFX(1);
                }


                updateEBullets(1);



              

                // Both branches give the same value, so the camera's centre snaps to the player's
                // X each frame. When they are equal, camVel stays zero.
                camVel = new Vector2(0, 0);
                if (player.position.X < cameraOff.X)
                    camVel.X = (player.position.X - cameraOff.X);
                if (player.position.X > cameraOff.X)
                    camVel.X = (player.position.X - cameraOff.X);


                // A move that would put the camera centre below 640 or above 12160 is dropped
                // whole rather than clamped. With the camera at 640 and the player at 300, camVel
                // of -340 is cancelled and the camera stays at 640.
                if ((cameraOff.X + camVel.X) < 640) camVel.X = 0;
                if ((cameraOff.X + camVel.X) > (12800-640)) camVel.X = 0;

                cameraOff += camVel;
                cameraOff.Y = 360;
                // The back layer scrolls at a tenth of the camera's speed. The front layer scrolls
                // one and a half times as fast and also drifts by ftileVel on its own.
                tileOff -= camVel / 10;
                ftileOff -= camVel * 1.5f;
                ftileOff += ftileVel;
                
                // Above y 110 the camera rises with the player. At y 50 the distance is 60, so
                // cameraOff.Y becomes 300 and tileOff.Y 6.
                if (player.position.Y < 110)
                {
                    float dist = 110 - player.position.Y;
                    cameraOff.Y = 360 - dist;
                    tileOff.Y = dist / 10;

                }



                updateTileClamp();

                // The finish is 384 pixels before the level's 12800-pixel end. wave goes up by
                // one, and bdrop cycles through 1 to 6.
                if (player.position.X > (12800 - 384))
                {
                    stateEngine.wave++;
                    stateEngine.bdrop++;
                    if (stateEngine.bdrop>6) stateEngine.bdrop = 1;
                    // counter1 1 makes the rebuild below run in this same call and keeps the
                    // player section skipped until the rebuild clears it.
                    stateEngine.counter1 = 1;
                    cameraOff.X = 640;

                  resetAll();
                    stateEngine.triggerCount = 200;
                    stateEngine.section = Gcon.GS_LEVELCOMPLETE;

                }



                // The next level is built here, right after the level-complete state is set.
                if (stateEngine.counter1 == 1) updateRobotLevel();



            
        }
        #endregion

        /// <summary>
        /// Builds one 12800-pixel level: resetAll first, then ten strips of ten 128-pixel columns
        /// (the start strip, eight picked at random, the end strip under the house), then the
        /// player and camera. It runs while counter1 is 1 and clears it last, so play goes on.
        /// </summary>
        public void updateRobotLevel()
        {
            // Slots are filled from index 0 below, and only the slots used are made alive, so
            // every other slot keeps the state resetAll leaves it in.
            resetAll();

            // Each of the four rows is one 100-character string, a strip of ten cells at a time.
            // Row 3 is the ground; rows 2, 1 and 0 sit 160, 320 and 480 pixels above it, each
            // within one jump of the row below. "1" is a block, "a" a block with a walker on it,
            // "b" a block with a roller on it, "W" water, "F" water with a fish leaping from it,
            // "H" a platform sliding 512 pixels right and back, "V" a lift from the ground row up
            // to row 1, "e" an eyeball and "s" a sky blade in an empty cell. "0" makes nothing.
            string[] levelset = new string[4];
            // No enemy starts in the start strip, and it ends in water, so no walker comes onto
            // it: a dying player slides left until a strip is free of enemies, and here one is.
            levelset[0] = "0000000000"; levelset[1] = "0000000000"; levelset[2] = "0000000110"; levelset[3] = "111111111W";
            // Eight random strips go between the start and end strips, so each row grows to 10 +
            // 80 + 10 = 100 characters, which matches the 100 columns read below.
            for (int i = 1; i < 9; i++)
            {
                string[] strip = new string[4];
                // Every layout starts on ground, bridges its wider gaps with a sliding platform,
                // a lift or raised blocks, and has at most one walker or roller, whose two turn
                // markers keep the 50 in pBullet enough.
                int layout = random.Next(6) + 1;
                // random.Next(6) + 1 picks a layout from 1 to 6 with equal chance, and strips can
                // repeat.
                if (layout == 1) { strip[0] = "0000000000"; strip[1] = "0000011000"; strip[2] = "0011000000"; strip[3] = "1111WW1a11"; }
                if (layout == 2) { strip[0] = "0000000000"; strip[1] = "0000000000"; strip[2] = "0001100110"; strip[3] = "1a11FF11F1"; }
                if (layout == 3) { strip[0] = "0000000000"; strip[1] = "0000000000"; strip[2] = "0000000000"; strip[3] = "11H00001b1"; }
                if (layout == 4) { strip[0] = "000000e000"; strip[1] = "00001a1100"; strip[2] = "0000000000"; strip[3] = "111V000011"; }
                if (layout == 5) { strip[0] = "00e00s0000"; strip[1] = "0000000000"; strip[2] = "0000110000"; strip[3] = "1b11100111"; }
                if (layout == 6) { strip[0] = "0000000000"; strip[1] = "0000001110"; strip[2] = "0001110000"; strip[3] = "1a10000000"; }
                // Each row of the chosen strip is appended to the same row of the level, so the
                // columns stay aligned across the four rows.
                for (int i1 = 0; i1 < 4; i1++) { levelset[i1] += strip[i1]; }
            }
            // The end strip is flat ground under the house, which is drawn at x = 12288.
            levelset[0] += "0000000000"; levelset[1] += "0000000000"; levelset[2] += "0000000000"; levelset[3] += "1111111111";

            // Each count is the next free slot in its own array: block, baddy, pBullet and
            // collectable.
            int blockCount = 0;
            int badCount = 0;
            int markCount = 0;
            int beanCount = 0;
            // Enemies speed up by 1 every six waves, so wave 18 adds 3.
            int mod = stateEngine.wave / 6;
            for (int i1 = 0; i1 < 4; i1++)
            {
                // Row centres are 128, 288, 448 and 608. A 64-tall block on row 3 has its top at
                // 576, where the house stands.
                float rowY = 128 + i1 * 160;
                // Every cell becomes at most one block plus the things that come with its code,
                // read by column left to right within each row.
                for (int j1 = 0; j1 < 100; j1++)
                {
                    string code = levelset[i1].Substring(j1, 1);
                    // Column centres are 128 apart, from 64 for column 0 to 12736 for column 99.
                    Vector2 cell = new Vector2(64 + j1 * 128, rowY);
                    if (code == "1" || code == "a" || code == "b")
                    {
                        // flag1 true makes the block solid for the landing and side probes in
                        // updateRubbishRobots.
                        block[blockCount].alive = true; block[blockCount].position = cell; block[blockCount].direction = 0.0f;
                        block[blockCount].sPointer = 0; block[blockCount].sprite = spriteBank[0]; block[blockCount].flag1 = true; blockCount++;
                        // A bean floats over every raised block and every second ground block, 100
                        // at most.
                        if (i1 < 3 || j1 % 2 == 0)
                        {
                            // Beans float 80 pixels above the block's centre. On the ground row,
                            // only even columns get one.
                            collectable[beanCount].alive = true; collectable[beanCount].position = cell - new Vector2(0, 80); beanCount++;
                        }
                    }
                    if (code == "W" || code == "F")
                    {
                        // Water is not solid: the player falls through it and off the level.
                        block[blockCount].alive = true; block[blockCount].position = cell; block[blockCount].direction = 0.0f;
                        block[blockCount].sPointer = 17; block[blockCount].sprite = spriteBank[17]; block[blockCount].flag1 = false; blockCount++;
                    }
                    if (code == "H")
                    {
                        block[blockCount].alive = true; block[blockCount].position = cell; block[blockCount].direction = 0.0f;
                        block[blockCount].sPointer = 18; block[blockCount].sprite = spriteBank[18]; block[blockCount].flag1 = true;
                        // A sliding platform moves right first. Its bounds are its own cell and
                        // the cell 512 pixels to the right, and the block movement loop reverses
                        // it at each.
                        block[blockCount].speed = 2; block[blockCount].velocity = new Vector2(2, 0);
                        block[blockCount].minX = cell.X; block[blockCount].maxX = cell.X + 512; blockCount++;
                    }
                    if (code == "V")
                    {
                        block[blockCount].alive = true; block[blockCount].position = cell; block[blockCount].direction = 0.0f;
                        block[blockCount].sPointer = 18; block[blockCount].sprite = spriteBank[18]; block[blockCount].flag1 = true;
                        // A lift is built on the ground row and moves up first; minY 288 above
                        // zero switches on its vertical bounds.
                        block[blockCount].speed = 2; block[blockCount].velocity = new Vector2(0, -2);
                        block[blockCount].minY = 288; block[blockCount].maxY = cell.Y; blockCount++;
                    }
                    if (code == "a" || code == "b")
                    {
                        // Walkers and rollers stand on the block and set off to the left.
                        baddy[badCount].alive = true; baddy[badCount].position = cell - new Vector2(0, 64); baddy[badCount].direction = MathHelper.Pi;
                        baddy[badCount].typeCode = 1; baddy[badCount].sPointer = 3; baddy[badCount].sprite = spriteBank[3];
                        // Walkers move at 2 plus the wave bonus and rollers at 3 plus it, so
                        // rollers are always one faster.
                        baddy[badCount].speed = 2 + mod; baddy[badCount].animCounter = 0;
                        if (code == "b")
                        {
                            baddy[badCount].typeCode = 2; baddy[badCount].sPointer = 5; baddy[badCount].sprite = spriteBank[5];
                            baddy[badCount].speed = 3 + mod;
                        }
                        // The starting velocity is the speed to the left; the turn markers flip
                        // its sign later.
                        baddy[badCount].velocity = new Vector2(-baddy[badCount].speed, 0);
                        badCount++;
                        // An unseen turn marker fills the empty cell at each end of the run of
                        // blocks it stands on, at its own height, so it turns before it walks off.
                        int left = j1;
                        while (left >= 0 && (levelset[i1].Substring(left, 1) == "1" || levelset[i1].Substring(left, 1) == "a" || levelset[i1].Substring(left, 1) == "b")) left--;
                        // The two scans find the first cell that is not a block on each side of
                        // the robot, or -1 or 100 at the level's ends. A walker in layout 6 as the
                        // first random strip stands in column 11; the scans stop at the start
                        // strip's water in column 9 and at the empty column 13.
                        int right = j1;
                        while (right < 100 && (levelset[i1].Substring(right, 1) == "1" || levelset[i1].Substring(right, 1) == "a" || levelset[i1].Substring(right, 1) == "b")) right++;
                        // In that example, markers at x 1216 and 1728 bound a walker that starts
                        // at 1472. A scan that reaches -1 places its marker at x -64, off the
                        // level.
                        pBullet[markCount].alive = true; pBullet[markCount].position = new Vector2(64 + left * 128, rowY - 64); markCount++;
                        pBullet[markCount].alive = true; pBullet[markCount].position = new Vector2(64 + right * 128, rowY - 64); markCount++;
                    }
                    if (code == "F")
                    {
                        // Fish start below the water at different depths, so they leap out of
                        // step.
                        baddy[badCount].alive = true; baddy[badCount].position = new Vector2(cell.X, 801 + random.Next(300)); baddy[badCount].direction = MathHelper.Pi;
                        baddy[badCount].typeCode = 4; baddy[badCount].sPointer = 8; baddy[badCount].sprite = spriteBank[8];
                        baddy[badCount].velocity = new Vector2(0, 1); baddy[badCount].yTarget = 900; badCount++;
                    }
                    if (code == "e")
                    {
                        // counter1 holds the centre of the patrol and counter2 the time to the
                        // next shot.
                        baddy[badCount].alive = true; baddy[badCount].position = cell; baddy[badCount].direction = MathHelper.Pi;
                        baddy[badCount].typeCode = 3; baddy[badCount].sPointer = 6; baddy[badCount].sprite = spriteBank[6];
                        // Eyeballs start moving right at 2 plus the wave bonus and patrol 640
                        // pixels each way from their own column.
                        baddy[badCount].speed = 2 + mod; baddy[badCount].velocity = new Vector2(baddy[badCount].speed, 0);
                        baddy[badCount].counter1 = (int)cell.X; baddy[badCount].counter2 = 90; badCount++;
                    }
                    if (code == "s")
                    {
                        // Sky blades bounce between y = 31 and yTarget, just above the ground.
                        baddy[badCount].alive = true; baddy[badCount].position = cell; baddy[badCount].direction = MathHelper.Pi;
                        baddy[badCount].typeCode = 5; baddy[badCount].sPointer = 21; baddy[badCount].sprite = spriteBank[21];
                        // A sky blade starts at row 0's centre, y 128, moving down at its speed.
                        // Its lower bound is 520.
                        baddy[badCount].speed = 2 + mod; baddy[badCount].velocity = new Vector2(0, baddy[badCount].speed);
                        baddy[badCount].yTarget = 520; badCount++;
                    }
                }
            }

            // The player drops in at the left end, facing as at the start and standing still.
            player.position = new Vector2(128, 0); player.velocity = new Vector2(0, 0);
            // Player counter1 and counter2 at 0 put the jump state at grounded, so the player can
            // jump as soon as they land.
            player.direction = MathHelper.Pi; player.sPointer = 2; player.counter1 = 0; player.counter2 = 0;
            // The camera starts at its left limit of 640, matching the bound the scrolling code
            // keeps.
            cameraOff = new Vector2(640, 360);
            // counter1 is cleared last so the player code runs from the next frame.
            stateEngine.counter1 = 0;
        }
   }
}
