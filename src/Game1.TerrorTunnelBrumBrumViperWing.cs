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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

////////////////////////////////////////////////////////////////////////////////////////////TERROR TUNNEL
        public void updateTerrorTunnel()
        {
            // The countdown timer drives the waves. Each time it runs out, the wave rises by one
            // and the clock restarts at 30, so waves come at a steady pace.
            updateTimer("d");
            if (stateEngine.timeSeconds <= 0)
            {
                stateEngine.wave++;
                stateEngine.timeSeconds = 30;
            }

            updateExplosions();
            updateParticles();

            //HIT DETECTION
            foreach (GameObject b in baddy)
            {
                if (b.alive) //FOR EACH ALIVE BADDY
                {
                    foreach (GameObject c in pBullet)
                    {
                        if (c.alive && b.alive) //FOR EACH ALIVE BULLET, WHILE THE BADDY LIVES
                        {
                            // A bullet is used up by the first live baddy it touches, so one
                            // bullet never damages two baddies in the same frame.
                            if (b.hitbox().Intersects(c.hitbox()))
                            {
                                c.alive = false;
                                b.health--;
                                // A type 3 baddy that is hit stops drifting sideways and falls
                                // straight down at 4 per frame, even if it survives the hit.
                                if(b.typeCode == 3)
                                {
                                    b.velocity.X = 0;
                                    b.velocity.Y = 4;
                                }
                                // beenHit counts down once per frame in the movement loop below,
                                // so a hit baddy flashes for 5 frames.
                                b.beenHit = 5;
                                if (b.health <= 0)
                                {
                                    // Clearing beenHit on death keeps a dead baddy from still
                                    // showing the hit flash when it is reused from the pool.
                                    b.beenHit = 0;
                                    createExplosion(b.position, 90, 90);
                                    b.alive = false;
                                    PlaySFX(0);
                                    // counter5 is the score a baddy is worth, and it is awarded
                                    // only when shots destroy it.
                                    stateEngine.score1 += b.counter5;
                                }
                            }
                        }
                    }

                    // Checked again because the bullet loop above may already have destroyed this
                    // baddy this frame.
                    if (b.alive)
                    {
                        foreach (GameObject d in block)
                        {
                            if (d.alive && b.alive)
                            {
                                if (d.hitbox().Intersects(b.hitbox()))
                                {
                                    // A baddy that hits a road block is destroyed with an
                                    // explosion but gives no score and costs no lives.
                                    b.alive = false;
                                    PlaySFX(0);
                                    createExplosion(b.position, 90, 90);
                                }
                            }
                        }
                    }

                    // Reaching a turret is checked last, so a baddy already destroyed by a shot or
                    // a block cannot also cost lives.
                    if (b.alive)
                    {
                        for (int i = 1; i <= 5; i++)
                        {
                            if (zombie[i].alive && b.alive)
                            {
                                if (b.hitbox().Intersects(zombie[i].sHitBox(80, 50)))
                                {
                                    b.alive = false;
                                    PlaySFX(0);
                                    PlaySFX(0);

                                    createExplosion(b.position, 200, 200);
                                    // counter4 is how many lives this baddy costs when it reaches
                                    // a turret. For example, the basic spawn sets 5 and the type 2
                                    // spawn sets 20.
                                    stateEngine.lives1 -= b.counter4;
                                    vibSet(1, up1, 1.0f, 10);
                                    // The struck turret flashes for 10 frames. The loop after the
                                    // AI step counts this back down.
                                    zombie[i].beenHit = 10;
                                }
                            }
                        }

                    }
                }
            }

            // Turrets 6 to 10 aim at the steered point each frame. Turrets 1 to 5 only take
            // collisions and show hit flashes.
            for (int i = 6; i <= 10; i++)
            {
                //AI
                Vector2 dVect = player.position - zombie[i].position;
                zombie[i].direction = (float)Math.Atan2(dVect.Y, dVect.X);
                // Subtracting a quarter turn makes (0, 1) the forward direction, which matches the
                // (0, 15) bullet velocity used when firing. For example, a target straight to the
                // right gives atan2 = 0 and direction = -π/2, and (0, 15) rotated by that angle
                // becomes (15, 0).
                zombie[i].direction -= (float)(Math.PI / 2);
            }


            for (int i = 1; i <= 5; i++)
            {
                if (zombie[i].beenHit > 0)
                {
                    zombie[i].beenHit--;
                }
            }

            foreach (GameObject b in block)
            {
                if (b.alive)
                {
                    // Blocks scroll left 4 per frame. Once fully past the left edge at -64, they
                    // jump 1536 to the right and come back around, so the pool is never emptied.
                    b.position.X -= 4;
                    if (b.position.X < -64)
                    {
                        b.position.X += 1536;
                    }
                }
            }
            

            //TILE MOVE
            tileOff += new Vector2(-0.5f, 0);
            updateTileClamp();
            

            //BULLETS
            foreach (GameObject b in pBullet)
            {
                if (b.alive)
                {
                    b.position += b.velocity;
                    // Player bullets are freed once they pass the left, right or top edge, which
                    // returns them to the pool for the fire loop.
                    if (b.position.X < -30 || b.position.X > 1280 + 110 || b.position.Y < -30)
                    {
                        b.alive = false;
                    }
                }
            }

            //INPUT        
            updateInput1();
            // Holding the left trigger past 0.2 raises the aim point's speed from 8 to 15 per
            // frame.
            float speed = 8;
            if (nowGP1.Triggers.Left > 0.2f)
            {
                speed = 15;
            }
            // Stick Y is positive when pushed up and screen Y grows downward, so it is subtracted
            // here.
            player.position.Y -= nowGP1.ThumbSticks.Left.Y * speed;
            player.position.X += nowGP1.ThumbSticks.Left.X * speed;
            // The aim point is kept within x 128..1152 and y 72..500.
            player.position.X = MathHelper.Clamp(player.position.X, 128, 1152);
            player.position.Y = MathHelper.Clamp(player.position.Y, 72, 500);

            foreach (GameObject b in baddy)
            {
                if (b.alive)
                {
                    if (b.beenHit > 0)
                    {
                        b.beenHit--;
                    }
                    b.position += b.velocity;
                    if (b.typeCode == 1 || b.typeCode == 13 || b.typeCode == 14)
                    {
                        // These types tilt in proportion to their fall speed. For example, a fall
                        // speed of 3 adds 0.1 radians per frame.
                        b.direction += b.velocity.Y / 30;
                    }
                    if (b.typeCode == 3)
                    {
                        // Type 3 spins by a random 0.1 to 3.0 radians each frame and picks a
                        // random sprite index from 6 to 8. rClamp is called after both changes.
                        int ranD = random.Next(30) + 1;
                        b.direction += ranD / 10.0f;
                        b.sPointer = random.Next(3) + 6; //6 - 8
                        b.rClamp();

                        // Type 3 travels sideways, so it is freed once it leaves x -100..1400
                        // rather than by the bullet or block checks.
                        if(b.position.X < -100 || b.position.X > 1400)
                        {
                            b.alive = false;
                        }
                    }
                    if (b.typeCode == 13) //MOVING KAMIKAZEE
                    {
                        // A moving kamikaze bounces between x 128 and 1152. It turns only when
                        // heading outward past an edge, and it picks a new speed of 5 to 10.
                        if (b.velocity.X < 0 && b.position.X < 128)
                        {
                            b.velocity.X = random.Next(6) + 5;
                        }
                        if (b.velocity.X > 0 && b.position.X > 1152)
                        {
                            b.velocity.X = -(random.Next(6) + 5);
                        }
                    }

                }
            }

            // counter1 is the fire cooldown. It must reach 0 before the trigger fires again.
            if (player.counter1 > 0)
            {
                player.counter1--;
            }

////////////////////////////////////////////////////////////////////INPUT
            if(nowGP1.Triggers.Right > 0.2f && player.counter1 == 0)
            {
                // The 25-frame cooldown is set before the pool search, so a press still waits 25
                // frames even if no bullet was free.
                player.counter1 = 25;
                // Each live aiming turret takes the first free bullet. If the pool is empty, the
                // remaining turrets do not fire this volley.
                for (int i = 6; i <= 10; i++)
                {
                    if (zombie[i].alive)
                    {
                        bool fired = false;
                        foreach (GameObject bb in pBullet)
                        {
                            if (!bb.alive && !fired)
                            {
                                bb.alive = true;
                                bb.position = zombie[i].position;
                                bb.velocity = new Vector2(0, 15);
                                bb.direction = zombie[i].direction;
                                // Rotating (0, 15) by the turret's direction gives a speed of 15
                                // toward the aim point.
                                bb.velocity = Vector2.Transform(bb.velocity, Matrix.CreateRotationZ(bb.direction));
                                // The bullet starts one step ahead of the turret instead of on top
                                // of it.
                                bb.position += bb.velocity;
                                fired = true;
                            }
                        }
                    }

                }
            }           

            if (nowGP1.Buttons.Start == ButtonState.Pressed)
            {
                // Pause is set only on the frame Start goes from released to pressed, so holding
                // Start does not keep triggering it.
                if (oldGP1.Buttons.Start == ButtonState.Released)
                {
                    stateEngine.paused = true;
                }
            }

            if(stateEngine.lives1 <= 0)
            {
                // Running out of lives switches to section 7 with triggerCount 200, but the rest
                // of this frame still runs.
                stateEngine.triggerCount = 200;
                stateEngine.section = Gcon.GS_GAMEOVER;
            }

            // Each spawn block below rolls once per frame and fills at most one free pool slot. If
            // every slot is alive, nothing spawns. Here the chance is (wave + 2) in 120, for
            // example 3 in 120 (2.5%) at wave 1.
            int rt = random.Next(120) + 1;
            if (rt <= stateEngine.wave + 2)
            {
                bool fired = false;
                foreach (GameObject gb in baddy)
                {
                    if (!gb.alive && !fired)
                    {
                        fired = true;
                        gb.alive = true;
                        gb.sPointer = 5;
                        gb.sprite = spriteBank[5];
                        gb.direction = 0;
                        gb.position = new Vector2(random.Next(900) + 190, -50);
                        gb.velocity = new Vector2(0, random.Next(2) + 1);
                        gb.health = 1;
                        gb.typeCode = 1;
                        gb.beenHit = 0;
                        gb.counter5 = 100;
                        gb.counter4 = 5;
                    }
                }
            }

            if (stateEngine.wave > 4)
            {
                rt = random.Next(360) + 1;
                // From wave 5 the chance is (wave - 4) in 360, for example 1 in 360 at wave 5.
                // This fast variant worth 500 falls at 3 to 4 per frame.
                if (rt <= stateEngine.wave - 4)
                {
                    bool fired = false;
                    foreach (GameObject gb in baddy)
                    {
                        if (!gb.alive && !fired)
                        {
                            fired = true;
                            gb.alive = true;
                            gb.sPointer = 10;
                            gb.sprite = spriteBank[10];
                            gb.direction = 0;
                            gb.position = new Vector2(random.Next(900) + 190, -50);
                            gb.velocity = new Vector2(0, random.Next(2) + 3);
                            gb.health = 1;
                            gb.typeCode = 1;
                            gb.beenHit = 0;
                            gb.counter5 = 500;
                            gb.counter4 = 5;
                        }
                    }
                }
            }

            if (stateEngine.wave > 1)
            {
                rt = random.Next(240) + 1;
                // From wave 2 the chance is (wave - 1) in 240. This baddy also moves sideways at 5
                // to 10 in a random direction, and it is the one that bounces in the movement
                // loop.
                if (rt <= stateEngine.wave - 1)
                {
                    bool fired = false;
                    int polar1;
                    int sideSpeed;
                    foreach (GameObject gb in baddy)
                    {
                        if (!gb.alive && !fired)
                        {
                            fired = true;
                            gb.alive = true;
                            gb.sPointer = 9;
                            gb.sprite = spriteBank[9];
                            gb.direction = 0;
                            gb.position = new Vector2(random.Next(900) + 190, -50);
                            gb.velocity = new Vector2(0, random.Next(2) + 1);
                            polar1 = random.Next(2) + 1;
                            sideSpeed = random.Next(6) + 5;
                            // polar1 is 1 or 2. A value of 1 flips the sideways speed to the left.
                            gb.velocity.X = sideSpeed;
                            if (polar1 == 1)
                            {
                                gb.velocity.X = -sideSpeed;
                            }
                            gb.health = 1;
                            gb.typeCode = 13;
                            gb.beenHit = 0;
                            gb.counter5 = 200;
                            gb.counter4 = 5;
                        }
                    }
                }
            }

            if(stateEngine.wave > 3)
            {
                rt = random.Next(600) + 1;
                // From wave 4 the chance is (wave - 2) in 600, for example 2 in 600 at wave 4.
                // This type has 3 health and enters from one side at y 90 to 289.
                if(rt <= stateEngine.wave - 2)
                {
                    bool fired = false;
                    foreach (GameObject gb in baddy)
                    {
                        if (!gb.alive && !fired)
                        {
                            fired = true;
                            gb.alive = true;
                            gb.sPointer = 6;
                            gb.sprite = spriteBank[6];
                            gb.direction = 0;
                            gb.position = new Vector2(-30, random.Next(200) + 90);
                            gb.velocity = new Vector2(2, 0);
                            // polar 2 makes it enter from the right at x 1300 and move left,
                            // instead of entering from the left at -30 and moving right.
                            if(random.Next(2) + 1 == 2)
                            {
                                gb.position.X = 1300;
                                gb.velocity.X = -2;
                            }
                            gb.health = 3;
                            gb.typeCode = 3;
                            gb.beenHit = 0;
                            gb.counter5 = 500;
                            gb.counter4 = 10;
                        }
                    }
                }
            }

            if (stateEngine.wave > 2)
            {
                rt = random.Next(640) + 1;
                // From wave 3 the chance is a fixed 1 in 640, whatever the wave. This heavy baddy
                // has 10 health and costs 20 lives on contact.
                if (rt <= 1)
                {
                    bool fired = false;
                    foreach (GameObject gb in baddy)
                    {
                        if (!gb.alive && !fired)
                        {
                            fired = true;
                            gb.alive = true;
                            gb.sPointer = 0;
                            gb.sprite = spriteBank[0];
                            gb.direction = 0;
                            gb.position = new Vector2(random.Next(900) + 190, -50);
                            gb.velocity = new Vector2(0, 2.5f);
                            gb.health = 10;
                            gb.typeCode = 2;
                            gb.beenHit = 0;
                            gb.counter5 = 500;
                            gb.counter4 = 20;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rolls for at most one obstacle per call at aPos. Each roll tests a single random pool
        /// slot, and if that slot is alive the roll spawns nothing, even when other slots are free.
        /// </summary>
        public void brumObstacle(Vector2 aPos, int aType)
        {
            int picker = 0;
            bool fired = false;

            // A 1 in 100 roll each call.
            int rt = random.Next(100) + 1;
            if (rt == 1)
            {
                // The first two kinds use slots 0 to 19. The later kinds use Next(29) + 20, which
                // gives slots 20 to 48.
                picker = random.Next(20);
                if (!baddy[picker].alive && !fired)
                {
                    baddy[picker].alive = true;
                    baddy[picker].sprite = spriteBank[11];
                    baddy[picker].sPointer = 11;
                    baddy[picker].direction = 0;
                    baddy[picker].position = aPos;
                    baddy[picker].typeCode = 1;
                    baddy[picker].flag1 = false;
                    baddy[picker].velocity = new Vector2(0,0);
                    fired = true;
                }
            }

            // A 1 in 200 roll, from wave 2 on. The fired flag makes this skip if the previous roll
            // already spawned.
            rt = random.Next(200) + 1;
            if (rt == 1 && stateEngine.wave > 1)
            {
                picker = random.Next(20);
                if (!baddy[picker].alive && !fired)
                {
                    baddy[picker].alive = true;
                    baddy[picker].sprite = spriteBank[16];
                    baddy[picker].sPointer = 16;
                    baddy[picker].direction = 0;
                    baddy[picker].position = aPos;
                    baddy[picker].typeCode = 2;
                    baddy[picker].flag1 = false;
                    baddy[picker].velocity = new Vector2(0, 0);
                    fired = true;
                }
            }

            


            // This roll and those below succeed on 1 or 2, and they only spawn while player.speed
            // is at least 10. They move up at 10 per frame (11 for type 104).
            rt = random.Next(100) + 1;
            if (rt == 1 || rt == 2)
            {
                if(player.speed >= 10)
                {
                    picker = random.Next(29) + 20;
                    if (!baddy[picker].alive && !fired)
                    {
                        baddy[picker].alive = true;
                        baddy[picker].sprite = spriteBank[14];
                        baddy[picker].sPointer = 14;
                        baddy[picker].direction = (float)Math.PI;
                        baddy[picker].position = aPos;
                        baddy[picker].typeCode = 101;
                        baddy[picker].flag1 = true;
                        baddy[picker].velocity = new Vector2(0, -10);
                        baddy[picker].counter5 = 100;
                        baddy[picker].health = 4;
                        fired = true;
                    }
                }
                
            }

            if (stateEngine.wave > 1)
            {
                rt = random.Next(110) + 1;
                if (rt == 1 || rt == 2)
                {
                    if (player.speed >= 10)
                    {
                        picker = random.Next(29) + 20;
                        if (!baddy[picker].alive && !fired)
                        {
                            baddy[picker].alive = true;
                            baddy[picker].sprite = spriteBank[15];
                            baddy[picker].sPointer = 15;
                            baddy[picker].direction = (float)Math.PI;
                            baddy[picker].position = aPos;
                            baddy[picker].typeCode = 102;
                            baddy[picker].flag1 = true;
                            baddy[picker].velocity = new Vector2(0, -10);
                            baddy[picker].counter5 = 150;
                            baddy[picker].health = 6;
                            fired = true;
                        }
                    }
                }
            }

            if (stateEngine.wave > 2)
            {
                rt = random.Next(150) + 1;
                if (rt == 1 || rt == 2)
                {
                    if (player.speed >= 10)
                    {
                        picker = random.Next(29) + 20;
                        if (!baddy[picker].alive && !fired)
                        {
                            baddy[picker].alive = true;
                            baddy[picker].sprite = spriteBank[18];
                            baddy[picker].sPointer = 18;
                            baddy[picker].direction = (float)Math.PI;
                            baddy[picker].position = aPos;
                            baddy[picker].typeCode = 103;
                            baddy[picker].flag1 = true;
                            baddy[picker].animCounter = 0;
                            baddy[picker].velocity = new Vector2(0, -10);
                            baddy[picker].counter5 = 300;
                            baddy[picker].health = 4;
                            fired = true;
                        }
                    }
                }
            }

            if (stateEngine.wave > 3)
            {
                rt = random.Next(120) + 1;
                if (rt == 1 || rt == 2)
                {
                    if (player.speed >= 10)
                    {
                        picker = random.Next(29) + 20;
                        if (!baddy[picker].alive && !fired)
                        {
                            baddy[picker].alive = true;
                            baddy[picker].sprite = spriteBank[24];
                            baddy[picker].sPointer = 24;
                            baddy[picker].direction = (float)Math.PI;
                            baddy[picker].position = aPos;
                            baddy[picker].typeCode = 104;
                            baddy[picker].flag1 = true;
                            baddy[picker].velocity = new Vector2(0, -11);
                            baddy[picker].counter5 = 1000;
                            // Type 104's health of 99999 means shots effectively cannot destroy
                            // it.
                            baddy[picker].health = 99999;
                            fired = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Runs one frame of a BrumBrum race against the clock: the car drives up a road that
        /// scrolls down by player.speed, new rows are laid at the top as the old ones leave the
        /// bottom, and the course ends when the goal row reaches the car. There is no dying
        /// section here: a wreck only costs time, and running out of time ends the game.
        /// </summary>
        public void updateBrumBrum()
        {
            updateExplosions();

            // The clock counts down from the 1:19:59 the builders set. Time running out is the
            // only way to lose, and it leaves at once for the OUT OF TIME screen.
            updateTimer("d");
            if (stateEngine.timerGone)
            {
                stateEngine.triggerCount = 200;
                stateEngine.section = Gcon.GS_GAMEOVER;
                return;
            }

            //INPUT
            updateInput1();
            if (nowGP1.Buttons.Start == ButtonState.Pressed)
            {
                if (oldGP1.Buttons.Start == ButtonState.Released)
                {
                    stateEngine.paused = true;
                }
            }

            // counter1 is the fire cooldown. It must reach 0 before X fires again.
            if (player.counter1 > 0)
            {
                player.counter1--;
            }

            if (player.alive)
            {
                // RT accelerates by 0.2 a frame up to 16 (180 MPH on the status line), LT brakes by
                // 0.5, and with neither the car slows by 0.05 a frame.
                float topSpeed = 16;
                bool turbo = false;
                // Turbo adds 0.4 a frame up to 20 and drains 2 power a frame. Power stops at 0,
                // since the status bar is drawn with power as its height.
                if (nowGP1.Buttons.B == ButtonState.Pressed && stateEngine.power > 0)
                {
                    turbo = true;
                    topSpeed = 20;
                    player.speed += 0.4f;
                    stateEngine.power -= 2;
                    if (stateEngine.power < 0)
                    {
                        stateEngine.power = 0;
                    }
                }
                if (nowGP1.Triggers.Right > 0.2f)
                {
                    player.speed += 0.2f;
                }
                else
                {
                    player.speed -= 0.05f;
                }
                if (nowGP1.Triggers.Left > 0.2f)
                {
                    player.speed -= 0.5f;
                }
                // Turbo holds at its top speed. Once it ends, the car falls back to 16 by 0.5 a
                // frame rather than at once.
                if (player.speed > topSpeed)
                {
                    if (turbo)
                    {
                        player.speed = topSpeed;
                    }
                    else
                    {
                        player.speed -= 0.5f;
                        if (player.speed < topSpeed)
                        {
                            player.speed = topSpeed;
                        }
                    }
                }
                if (player.speed < 0)
                {
                    player.speed = 0;
                }

                // The shots use the eBullet pool, whose sprite the loader set to pBullet. They
                // leave from where the car stood after last frame's barrier push, before it steers.
                if (nowGP1.Buttons.X == ButtonState.Pressed && player.counter1 == 0)
                {
                    player.counter1 = 10;
                    bool fired = false;
                    foreach (GameObject bb in eBullet)
                    {
                        if (!bb.alive && !fired)
                        {
                            bb.alive = true;
                            bb.position = player.position;
                            bb.velocity = new Vector2(0, -20);
                            fired = true;
                        }
                    }
                    PlaySFX(2);
                }

                // The stick only steers. The car stays at y = 520 and the road moves instead.
                player.position.X += nowGP1.ThumbSticks.Left.X * 8;

                // A starts a jump only from the ground. counter4 is the jump's climb speed, and
                // yTarget its height, which drawPlayer adds to the car's size.
                if (nowGP1.Buttons.A == ButtonState.Pressed && oldGP1.Buttons.A == ButtonState.Released)
                {
                    if (player.yTarget == 0)
                    {
                        player.counter4 = 8;
                    }
                }
                if (player.counter4 != 0 || player.yTarget > 0)
                {
                    player.yTarget += player.counter4;
                    player.counter4--;
                    // With a climb of 8 the car lands 17 frames later, after a top height of 36.
                    if (player.yTarget <= 0)
                    {
                        player.yTarget = 0;
                        player.counter4 = 0;
                    }
                }
            }

            // A wrecked car stands still until wepTimer1 runs out, then drives on from the nearest
            // point of the road, so a wreck costs only time.
            if (!player.alive)
            {
                player.speed = 0;
                stateEngine.wepTimer1--;
                if (stateEngine.wepTimer1 <= 0)
                {
                    player.alive = true;
                    stateEngine.weapon1 = 0;
                    player.position.X = MathHelper.Clamp(player.position.X, cameraOff.X, cameraOff.X + (stateEngine.counter2 - 1) * 128);
                }
            }

            //BULLETS
            updateEBullets(0);

            //SCROLL
            // Everything on the road moves down by the car's speed. The backdrop moves with it
            // through tileVel, which the loader left at zero.
            tileVel = new Vector2(0, player.speed);
            tileOff += tileVel;
            updateTileClamp();
            foreach (GameObject b in block)
            {
                if (b.alive)
                {
                    b.position.Y += player.speed;
                    // A row is dropped once it is fully below the screen, which frees its slots
                    // for the counter3 ring.
                    if (b.position.Y > 784)
                    {
                        b.alive = false;
                    }
                }
            }
            foreach (GameObject b in pBullet)
            {
                if (b.alive)
                {
                    b.position.Y += player.speed;
                    if (b.position.Y > 784)
                    {
                        b.alive = false;
                    }
                }
            }
            foreach (GameObject b in baddy)
            {
                if (b.alive)
                {
                    // Cars (flag1) also drive up the road at their own speed, so a car only comes
                    // back toward the player when the player is faster.
                    b.position.Y += player.speed;
                    if (b.flag1)
                    {
                        b.position += b.velocity;
                    }
                    // Mines flash between their two sprites, and type 103 between its own two,
                    // every 10 frames.
                    if (b.typeCode == 2 || b.typeCode == 103)
                    {
                        b.animCounter++;
                        if (b.animCounter > 19) b.animCounter = 0;
                        if (b.typeCode == 2)
                        {
                            b.sPointer = 16;
                            if (b.animCounter > 9) b.sPointer = 17;
                        }
                        if (b.typeCode == 103)
                        {
                            b.sPointer = 18;
                            if (b.animCounter > 9) b.sPointer = 19;
                        }
                    }
                    if (b.beenHit > 0)
                    {
                        b.beenHit--;
                    }
                    // Obstacles are laid at about y = -600, so anything above -800 or below the
                    // screen is gone for good and its slot can be used again by brumObstacle.
                    if (b.position.Y > 900 || b.position.Y < -800)
                    {
                        b.alive = false;
                    }
                }
            }

            //NEW ROAD
            // lastleft is the top row's left barrier. When it has come down past -512 a new row
            // is laid 128 above it, the same way the builders lay theirs, so the road never ends.
            while (pBullet[lastleft].position.Y > -512)
            {
                float rowY, tileX;
                int newBlock;
                rowY = pBullet[lastleft].position.Y - 128;
                updateRoadColour();
                // cameraOff.Y counts the rows laid this course, one further up for each, from the
                // 0 the builders set. The row where it reaches goal is the finish line.
                cameraOff.Y--;
                for (tileX = cameraOff.X; tileX < cameraOff.X + stateEngine.counter2 * 128; tileX += 128)
                {
                    newBlock = stateEngine.counter3;
                    block[newBlock].alive = true;
                    block[newBlock].direction = (float)Math.PI;
                    block[newBlock].sPointer = 0;
                    if (cameraOff.Y == goal)
                    {
                        block[newBlock].sPointer = 10;
                    }
                    block[newBlock].aCol = stateEngine.workCol;
                    block[newBlock].position = new Vector2(tileX, rowY);
                    block[newBlock].processed = true;

                    if (tileX == cameraOff.X)
                    {
                        block[newBlock].processed = false;
                        block[newBlock].counter5 = 1;
                    }
                    if (tileX == cameraOff.X + (stateEngine.counter2 - 1) * 128)
                    {
                        block[newBlock].processed = false;
                        block[newBlock].counter5 = 2;
                    }
                    brumObstacle(block[newBlock].position, 0);

                    stateEngine.counter3++;
                    if (stateEngine.counter3 > 100)
                    {
                        stateEngine.counter3 = 0;
                    }
                }
                //Add in Barriers etc
                int newSlot;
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

                        stateEngine.counter4++;
                        if (stateEngine.counter4 > 49)
                        {
                            stateEngine.counter4 = 0;
                        }
                    }
                }
            }

            //HIT DETECTION
            // Shots hit cars only. bCar4's health of 99999 makes it bulletproof, so it can only be
            // destroyed by jumping on it.
            foreach (GameObject b in baddy)
            {
                if (b.alive && b.flag1)
                {
                    foreach (GameObject c in eBullet)
                    {
                        if (c.alive && b.alive)
                        {
                            if (b.hitbox().Intersects(c.hitbox()))
                            {
                                c.alive = false;
                                b.health--;
                                b.beenHit = 5;
                                if (b.health <= 0)
                                {
                                    b.beenHit = 0;
                                    createExplosion(b.position, 90, 90);
                                    b.alive = false;
                                    PlaySFX(0);
                                    stateEngine.score1 += b.counter5;
                                }
                            }
                        }
                    }
                }
            }

            if (player.alive)
            {
                // Every wreck found this frame is gathered into one flag and handled once below.
                bool wreck = false;
                foreach (GameObject b in baddy)
                {
                    if (b.alive && b.hitbox().Intersects(player.hitbox()))
                    {
                        // A car landed on in a jump is destroyed and scores as if shot. On the
                        // ground a car wrecks the player's car instead.
                        if (b.flag1)
                        {
                            if (player.yTarget > 0)
                            {
                                createExplosion(b.position, 90, 90);
                                b.alive = false;
                                PlaySFX(0);
                                stateEngine.score1 += b.counter5;
                            }
                            else
                            {
                                createExplosion(player.position, 90, 90);
                                PlaySFX(0);
                                wreck = true;
                            }
                        }
                        // Mud and mines are on the road, so a jump clears them.
                        if (b.typeCode == 1 && player.yTarget == 0)
                        {
                            player.speed = player.speed * 0.9f;
                        }
                        if (b.typeCode == 2 && player.yTarget == 0)
                        {
                            createExplosion(b.position, 90, 90);
                            b.alive = false;
                            PlaySFX(0);
                            wreck = true;
                        }
                    }
                }

                // The barriers hold the car on the road: it is put back beside the barrier it
                // touches, on the road side. A jump goes over them.
                if (player.yTarget == 0)
                {
                    foreach (GameObject c in pBullet)
                    {
                        if (c.alive && c.hitbox().Intersects(player.hitbox()))
                        {
                            // counter1 2 is a left barrier and 1 a right one.
                            if (c.counter1 == 2)
                            {
                                player.position.X = c.position.X + c.sprite.Width / 2 + player.sprite.Width / 2;
                            }
                            if (c.counter1 == 1)
                            {
                                player.position.X = c.position.X - c.sprite.Width / 2 - player.sprite.Width / 2;
                            }
                        }
                    }

                    // A car that comes down with its centre over no road falls off.
                    bool onRoad = false;
                    foreach (GameObject d in block)
                    {
                        if (d.alive && d.hitbox().Contains((int)player.position.X, (int)player.position.Y))
                        {
                            onRoad = true;
                        }
                    }
                    if (!onRoad)
                    {
                        wreck = true;
                    }
                }

                // weapon1 99 makes drawPlayer show the ghost car while the wreck lasts.
                if (wreck)
                {
                    player.alive = false;
                    stateEngine.weapon1 = 99;
                    stateEngine.wepTimer1 = 60;
                    player.speed = 0;
                    vibSet(1, up1, 1f, 60);
                }
            }

            //GOAL
            // The course is over when the goal row reaches the car.
            foreach (GameObject d in block)
            {
                if (d.alive && d.sPointer == 10 && d.position.Y >= 520)
                {
                    stateEngine.triggerCount = 200;
                    stateEngine.section = Gcon.GS_LEVELCOMPLETE;
                }
            }
        }

        /// <summary>
        /// Spawns enemy bullets at aPos in the pattern picked by aType. Any other aType spawns
        /// nothing. Every pattern takes only free pool bullets, so it fires fewer shots if the pool
        /// runs short.
        /// </summary>
        public void updateViperBullet(float aSpeed, Vector2 aPos, int aType)
        {
            //Type 1: ONE SHOT DIRECTED AT PLAYER
            if(aType == 1)
            {
                bool fired = false;
                foreach (GameObject b in eBullet)
                {
                    if (!fired && !b.alive)
                    {
                        b.alive = true;
                        b.position = aPos;
                        b.sprite = spriteBank[2];
                        b.sPointer = 2;

                        Vector2 origin = b.position;
                        Vector2 output = new Vector2(0, 0);
                        Vector2 aim = player.position;

                        float dx = aim.X - origin.X;
                        if (aim.X == 0)
                        {
                            aim.X = 0.02f;
                        }
                        float dy = aim.Y - origin.Y;
                        if (aim.Y == 0)
                        {
                            aim.Y = 0.02f;
                        }
                        // The direction is scaled by Manhattan distance, so |vx| + |vy| equals
                        // aSpeed rather than the true speed. For example, dx = 30, dy = 40 and
                        // aSpeed 7 give a velocity of (3, 4). Diagonal shots are therefore slower
                        // than straight ones.
                        float dd = Math.Abs(dx) + Math.Abs(dy);
                        output.X = (dx / dd) * aSpeed;
                        output.Y = (dy / dd) * aSpeed;
                        b.velocity = output;

                        fired = true;

                    }
                }
            }
            if(aType == 2)
            {
                bool fired = false;
                foreach (GameObject b in eBullet)
                {
                    if (!fired && !b.alive)
                    {
                        b.alive = true;
                        b.position = aPos;
                        b.sprite = spriteBank[6];
                        b.sPointer = 6;
                        b.velocity = new Vector2(0, aSpeed);

                        fired = true;

                    }
                }
            }
            if(aType == 3)
            {
                // Spreads three bullets: one straight down, one leaning left and one leaning
                // right, each sideways by half of aSpeed.
                int counter = 0;
                foreach (GameObject b in eBullet)
                {
                    if (counter < 3 && !b.alive)
                    {
                        b.alive = true;
                        b.position = aPos;
                        b.sprite = spriteBank[2];
                        b.sPointer = 2;
                        b.velocity = new Vector2(0, aSpeed);
                        if(counter == 1)
                        {
                            b.velocity.X = -aSpeed/2;
                        }
                        if(counter == 2)
                        {
                            b.velocity.X = aSpeed/2;
                        }

                        counter++;


                    }
                }
            }
            if (aType == 4)
            {
                bool fired = false;
                foreach (GameObject b in eBullet)
                {
                    if (!fired && !b.alive)
                    {
                        b.alive = true;
                        b.position = aPos;
                        b.sprite = spriteBank[4];
                        b.sPointer = 4;

                        Vector2 origin = b.position;
                        Vector2 output = new Vector2(0, 0);
                        Vector2 aim = player.position;

                        float dx = aim.X - origin.X;
                        if (aim.X == 0)
                        {
                            aim.X = 0.02f;
                        }
                        float dy = aim.Y - origin.Y;
                        if (aim.Y == 0)
                        {
                            aim.Y = 0.02f;
                        }
                        float dd = Math.Abs(dx) + Math.Abs(dy);
                        output.X = (dx / dd) * aSpeed;
                        output.Y = (dy / dd) * aSpeed;
                        b.velocity = output;

                        // This aimed shot starts six steps along its path instead of at aPos.
                        b.position += b.velocity * 6;


                        fired = true;

                    }
                }
            }
            if (aType == 5)
            {
                // Spreads five bullets: three as in type 3, plus two wider ones sideways by the
                // full aSpeed.
                int counter = 0;
                foreach (GameObject b in eBullet)
                {
                    if (counter < 5 && !b.alive)
                    {
                        b.alive = true;
                        b.position = aPos;
                        b.sprite = spriteBank[2];
                        b.sPointer = 2;
                        b.velocity = new Vector2(0, aSpeed);
                        if (counter == 1)
                        {
                            b.velocity.X = -aSpeed / 2;
                        }
                        if (counter == 2)
                        {
                            b.velocity.X = aSpeed / 2;
                        }
                        if (counter == 3)
                        {
                            b.velocity.X = -aSpeed ;
                        }
                        if (counter == 4)
                        {
                            b.velocity.X = aSpeed ;
                        }

                        counter++;


                    }
                }
            }

            // An aimed shot like type 1 but with sprite 13.
            if (aType == 99)
            {
                bool fired = false;
                foreach (GameObject b in eBullet)
                {
                    if (!fired && !b.alive)
                    {
                        b.alive = true;
                        b.position = aPos;
                        b.sprite = spriteBank[13];
                        b.sPointer = 13;

                        Vector2 origin = b.position;
                        Vector2 output = new Vector2(0, 0);
                        Vector2 aim = player.position;

                        float dx = aim.X - origin.X;
                        if (aim.X == 0)
                        {
                            aim.X = 0.02f;
                        }
                        float dy = aim.Y - origin.Y;
                        if (aim.Y == 0)
                        {
                            aim.Y = 0.02f;
                        }
                        float dd = Math.Abs(dx) + Math.Abs(dy);
                        output.X = (dx / dd) * aSpeed;
                        output.Y = (dy / dd) * aSpeed;
                        b.velocity = output;

                        fired = true;

                    }
                }
            }
        }

        /// <summary>
        /// Runs one frame of Viper Wing in the same order as the other shooters: explosions, every
        /// collision check, then scrolling, input and firing, movement of shots and baddies, and
        /// last the launching of baddies and the end of the wave. The ship's death is handled after
        /// the wave check, so on a frame where both hold, section 8 wins.
        /// </summary>
        public void updateViperWing()
        {
            updateExplosions();
            // Every hit on the ship this frame is gathered into this one flag and handled once at
            // the end.
            bool boom = false;

            // Touching a pickup replaces the weapon with the pickup's type code, 1 to 3.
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

            //HIT DETECTION
            foreach (GameObject b in baddy)
            {
                if (b.alive)
                {
                    foreach (GameObject c in pBullet)
                    {
                        // A shot is used up by the first live baddy it touches, and a baddy
                        // destroyed by one shot takes no more this frame.
                        if (c.alive && b.alive)
                        {
                            if (b.hitbox().Intersects(c.hitbox()))
                            {
                                c.alive = false;
                                b.health--;
                                // beenHit counts down in the movement loop below, so a hit baddy
                                // shows red for 5 frames.
                                b.beenHit = 5;
                                if (b.health <= 0)
                                {
                                    b.beenHit = 0;
                                    b.alive = false;
                                    createExplosion(b.position, 80, 80);
                                    PlaySFX(0);
                                    // counter5 is the score the baddy is worth, set at launch.
                                    stateEngine.score1 += b.counter5;
                                    // Rolls 1..30; 1, 2 and 3 drop pow1, pow2 and powT (sprites 8
                                    // to 10), which give weapons 1 to 3. If every pickup slot is
                                    // alive the drop is lost.
                                    int rt = random.Next(30) + 1;
                                    if (rt <= 3)
                                    {
                                        bool dropped = false;
                                        foreach (GameObject p in collectable)
                                        {
                                            if (!p.alive && !dropped)
                                            {
                                                p.alive = true;
                                                p.sPointer = 7 + rt;
                                                p.sprite = spriteBank[p.sPointer];
                                                p.typeCode = rt;
                                                p.position = b.position;
                                                p.velocity = new Vector2(0, 2);
                                                p.direction = 0;
                                                dropped = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A baddy that rams the ship is destroyed with it, for no score. The ship is
                    // tested with a 24 x 24 box round its centre, smaller than its sprite.
                    if (b.alive)
                    {
                        if (b.hitbox().Intersects(player.sHitBox(24, 24)))
                        {
                            b.alive = false;
                            createExplosion(b.position, 80, 80);
                            boom = true;
                        }
                    }
                }
            }

            // An enemy shot that reaches the ship is used up, so it is not waiting there when the
            // ship respawns.
            foreach (GameObject bullet in eBullet)
            {
                if (bullet.alive)
                {
                    if (bullet.hitbox().Intersects(player.sHitBox(24, 24)))
                    {
                        bullet.alive = false;
                        boom = true;
                    }
                }
            }

            //TILE MOVE
            tileOff += tileVel;
            updateTileClamp();

            // Pickups fall a little faster than the backdrop and are freed below the screen.
            foreach (GameObject who in collectable)
            {
                if (who.alive)
                {
                    who.position += who.velocity;
                    if (who.position.Y > 770)
                    {
                        who.alive = false;
                    }
                }
            }

            //INPUT
            updateInput1();
            // The ship moves 5 pixels a frame on each axis and is held inside the strip between
            // the two bars, x 325 to 955, and on the screen, by half its sprite size.
            if (mHeldLeft1())
            {
                player.position.X -= 5;
                if (player.position.X < 325 + player.sprite.Width / 2)
                {
                    player.position.X = 325 + player.sprite.Width / 2;
                }
            } //left
            if (mHeldRight1())
            {
                player.position.X += 5;
                if (player.position.X > 955 - player.sprite.Width / 2)
                {
                    player.position.X = 955 - player.sprite.Width / 2;
                }
            } //right
            if (mHeldDown1())
            {
                player.position.Y += 5;
                if (player.position.Y > 720 - player.sprite.Height / 2)
                {
                    player.position.Y = 720 - player.sprite.Height / 2;
                }
            } //down
            if (mHeldUp1())
            {
                player.position.Y -= 5;
                if (player.position.Y < player.sprite.Height / 2)
                {
                    player.position.Y = player.sprite.Height / 2;
                }
            } //up

            // counter1 is the fire cooldown. It must reach 0 before the trigger fires again.
            if (player.counter1 > 0)
            {
                player.counter1--;
            }

            if (nowGP1.Triggers.Right > 0.2f && player.counter1 <= 0)
            {
                // Shots leave the ship's nose and fly up at 10 a frame.
                Vector2 nose = player.position + new Vector2(0, -player.sprite.Height / 2);
                // Weapons 0 and 3 fire one shot from the first free slot, weapon 0 every 20
                // frames and weapon 3 every 7. With the pool full nothing fires and the cooldown
                // is not set.
                if (stateEngine.weapon1 == 0 || stateEngine.weapon1 == 3)
                {
                    bool fired = false;
                    foreach (GameObject bullet in pBullet)
                    {
                        if (!bullet.alive && !fired)
                        {
                            bullet.alive = true;
                            bullet.sPointer = 1;
                            bullet.sprite = spriteBank[1];
                            bullet.position = nose;
                            bullet.velocity = new Vector2(0, -10);
                            bullet.direction = 0;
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
                // Weapons 1 and 2 fire up to three shots every 20 frames: weapon 1 straight up
                // and 0.30 radians either side, weapon 2 straight up, left and right.
                if (stateEngine.weapon1 == 1 || stateEngine.weapon1 == 2)
                {
                    player.counter1 = 20;
                    PlaySFX(2);
                    int fired = 0;
                    foreach (GameObject bullet in pBullet)
                    {
                        if (!bullet.alive && fired < 3)
                        {
                            bullet.alive = true;
                            bullet.sPointer = 1;
                            bullet.sprite = spriteBank[1];
                            bullet.position = nose;
                            bullet.direction = 0;
                            if (fired == 1)
                            {
                                bullet.direction = -0.30f;
                                if (stateEngine.weapon1 == 2)
                                {
                                    bullet.direction = -MathHelper.PiOver2;
                                }
                            }
                            if (fired == 2)
                            {
                                bullet.direction = 0.30f;
                                if (stateEngine.weapon1 == 2)
                                {
                                    bullet.direction = MathHelper.PiOver2;
                                }
                            }
                            bullet.velocity = Vector2.Transform(new Vector2(0, -10), Matrix.CreateRotationZ(bullet.direction));
                            fired++;
                        }
                    }
                }
            }

            if (nowGP1.Buttons.Start == ButtonState.Pressed)
            {
                if (oldGP1.Buttons.Start == ButtonState.Released)
                {
                    stateEngine.paused = true;
                }
            }

            //BULLETS
            updatePlayerBullets(0);
            updateEBullets(0);

            //BADDIES
            foreach (GameObject b in baddy)
            {
                if (b.alive)
                {
                    if (b.beenHit > 0)
                    {
                        b.beenHit--;
                    }
                    b.position += b.velocity;
                    // Types 3 and 5 weave, turning only when heading outward past the strip's
                    // edge.
                    if (b.velocity.X < 0 && b.position.X < 325 + b.sprite.Width / 2)
                    {
                        b.velocity.X = -b.velocity.X;
                    }
                    if (b.velocity.X > 0 && b.position.X > 955 - b.sprite.Width / 2)
                    {
                        b.velocity.X = -b.velocity.X;
                    }
                    // Baddies are freed once they pass below the screen.
                    if (b.position.Y > 770)
                    {
                        b.alive = false;
                    }
                    // counter4 is the updateViperBullet pattern a baddy fires, 0 for none, and
                    // counter3 its fire delay. Once on screen and past the delay, each frame has a
                    // 1 in 30 chance to fire; the delay is 120 less 5 a wave.
                    if (b.counter4 > 0 && b.position.Y > 0)
                    {
                        b.counter3--;
                        if (b.counter3 < 0)
                        {
                            if (random.Next(30) + 1 == 1)
                            {
                                PlaySFX(1);
                                updateViperBullet(5.0f, b.position, b.counter4);
                                b.counter3 = 120 - stateEngine.wave * 5;
                            }
                        }
                    }
                }
            }

            // counter1 is the wave clock and counter2 the number of baddies launched. One baddy is
            // launched every 60 less 5 a wave frames, until the wave's quota of 10 plus 5 a wave
            // is spent: 15 baddies at wave 1. If every pool slot is alive, the launch waits.
            stateEngine.counter1++;
            if (stateEngine.counter1 >= 60 - stateEngine.wave * 5 && stateEngine.counter2 < 10 + stateEngine.wave * 5)
            {
                bool fired = false;
                foreach (GameObject gb in baddy)
                {
                    if (!gb.alive && !fired)
                    {
                        fired = true;
                        stateEngine.counter1 = 0;
                        stateEngine.counter2++;
                        // Each wave adds one kind to the mix: wave 1 launches types 1 and 2, and
                        // wave 6 all seven.
                        gb.typeCode = random.Next(stateEngine.wave + 1) + 1;
                        if (gb.typeCode > 7)
                        {
                            gb.typeCode = 7;
                        }
                        gb.alive = true;
                        gb.beenHit = 0;
                        gb.direction = 0;
                        gb.counter3 = 30;
                        gb.position = new Vector2(random.Next(580) + 350, -50);
                        // Per type: sprite, health, score, speed and fire pattern.
                        if (gb.typeCode == 1) { gb.sPointer = 3; gb.health = 1; gb.counter5 = 50; gb.velocity = new Vector2(0, 6); gb.counter4 = 0; } //speeders
                        if (gb.typeCode == 2) { gb.sPointer = 4; gb.health = 2; gb.counter5 = 100; gb.velocity = new Vector2(0, 2); gb.counter4 = 2; }
                        if (gb.typeCode == 3) { gb.sPointer = 5; gb.health = 2; gb.counter5 = 150; gb.velocity = new Vector2(2, 2); gb.counter4 = 1; }
                        if (gb.typeCode == 4) { gb.sPointer = 7; gb.health = 3; gb.counter5 = 200; gb.velocity = new Vector2(0, 2); gb.counter4 = 3; }
                        if (gb.typeCode == 5) { gb.sPointer = 11; gb.health = 3; gb.counter5 = 250; gb.velocity = new Vector2(-3, 3); gb.counter4 = 99; } //red raider
                        if (gb.typeCode == 6) { gb.sPointer = 12; gb.health = 4; gb.counter5 = 300; gb.velocity = new Vector2(0, 1.5f); gb.counter4 = 5; }
                        if (gb.typeCode == 7) { gb.sPointer = 14; gb.health = 8; gb.counter5 = 500; gb.velocity = new Vector2(0, 1); gb.counter4 = 5; }
                        gb.sprite = spriteBank[gb.sPointer];
                    }
                }
            }

            // The wave ends once its quota is launched and no baddy is left, shot down or gone
            // below the screen. The level-complete step flies the ship off and builds the next.
            if (stateEngine.counter2 >= 10 + stateEngine.wave * 5)
            {
                bool left = false;
                foreach (GameObject b in baddy)
                {
                    if (b.alive)
                    {
                        left = true;
                    }
                }
                if (!left)
                {
                    stateEngine.section = Gcon.GS_LEVELCOMPLETE;
                }
            }

            // The dying step counts dieCount down, takes the life and respawns the ship. 25
            // frames lets the 18-frame explosion finish first.
            if (boom)
            {
                PlaySFX(0);
                createExplosion(player.position, 128, 128);
                vibSet(1, up1, 1.0f, 15);
                stateEngine.dieCount = 25;
                stateEngine.section = Gcon.GS_PLAYERDYING;
            }
        }

        /// <summary>
        /// Builds the next wave after the level-complete step has raised wave and bdrop: its clock
        /// and launch count start at zero, as wave 1's do from the loader and initViperWing.
        /// Score, lives, weapon and section carry on. Only one backdrop exists, so bdrop picks
        /// none.
        /// </summary>
        public void updateViperLevel()
        {
            stateEngine.counter1 = 0;
            stateEngine.counter2 = 0;
        }
    }
}
