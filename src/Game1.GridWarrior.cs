/*
 * Runs one frame of the grid shooter mode. It resolves collisions first, then reads the gamepad,
 * moves shots, spawns and moves enemies, lets them fire, and finally checks whether the wave is
 * over. The shared stateEngine holds score, lives, wave number and a spawn budget in timeMinutes,
 * which spawning spends and which deaths and escapes add back to. Every actor lives in a fixed
 * pool (baddy, pBullet, eBullet) and is reused by flipping alive, so each spawn takes the first
 * dead slot and does nothing when the pool is full. Because movement comes later in the same call,
 * collision tests use positions from the end of the previous frame.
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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called once per frame. It may switch stateEngine.section to the dying or level-complete
        /// state, but it still finishes the rest of this frame's updates before returning.
        /// </summary>
        public void updateGridWarrior()
        {
            updateExplosions();

            // At most one extra life is granted per frame, and each grant raises the threshold by
            // 30000. With a score of 65000 and extraLife at 30000, a life is granted this frame
            // and another next frame, when the threshold is 60000, leaving it at 90000.
            if (stateEngine.score1 >= stateEngine.extraLife)
            {
                PlaySFX(4);
                stateEngine.lives1++;
                stateEngine.extraLife += 30000;
            }

            // This count is taken before this frame's kills, so the end-of-wave check at the
            // bottom sees last frame's survivors and this frame's spawns; only sPointer 3 and 7
            // count, so edge baddies never hold a wave open.
            stateEngine.counter1 = 0; //count standard baddies
            foreach (GameObject baddie in baddy)
            {
                if (baddie.alive == true)
                {
                    if ((baddie.sPointer == 3) || (baddie.sPointer == 7)) { stateEngine.counter1++; }
                }
            }

            // The background tile offset drifts a fixed amount every frame, 0.5 left and 0.7 down,
            // and updateTileClamp is called right after each change.
            tileOff.X += -0.5f;
            tileOff.Y += 0.7f;
            updateTileClamp();

            // Only typeCode 1 and 6 can be hit by a player shot, so edge baddies (types 2 to 5)
            // ignore bullets and can only be cleared by the sphere. Re-checking bullet.alive
            // inside the inner loop stops one shot from hitting two enemies in the same frame.
            foreach (GameObject bullet in pBullet)
            {
                if (bullet.alive == true)
                {
                    foreach (GameObject enemy in baddy)
                    {
                        if (enemy.alive == true && bullet.alive == true && enemy.typeCode == 1) //standard baddy hit by standard bullet
                        {
                            if (enemy.hitbox().Intersects(bullet.hitbox()))
                            {
                                bullet.alive = false;
                                enemy.alive = false;
                                // A standard baddy dies at once, scores 100 and gets a burst of
                                // 100 createParticles calls at its position.
                                for (int p = 0; p < 100; p++) { createParticles(enemy.position, 1, 0.0f, 100, 1000, Color.Green, 200); }
                                PlaySFX(0);
                                stateEngine.score1 += 100;
                            }
                        }

                        if (enemy.alive == true && bullet.alive == true && enemy.typeCode == 6) //suicider hit by standard bullet
                        {
                            if (enemy.hitbox().Intersects(bullet.hitbox()))
                            {
                                bullet.alive = false;
                                // A hit suicider is not killed here. It is launched straight down
                                // at 10 pixels per frame with yTarget 1000, which the movement
                                // pass turns into 900, so it crosses the Y 800 out-of-bounds line,
                                // is removed there and adds one unit back to timeMinutes. The hit
                                // is worth only 20 points.
                                enemy.velocity = new Vector2(0.0f, 10.0f);
                                enemy.yTarget = 1000f;
                                stateEngine.score1 += 20;
                            }
                        }
                    }
                }
            }

            // death collects every fatal contact this frame, so the death sequence below runs only
            // once even if several enemies and bullets touch the player.
            Boolean death = false;
            // While counter2 is zero or less the player is vulnerable and is tested with the small
            // rHitBox(10). While it is positive, sHitBox(64, 64) is used instead and contact
            // destroys the enemy rather than the player.
            if (player.counter2 <= 0) //player hit by baddy!
            {
                foreach (GameObject enemy in baddy)
                {
                    if (enemy.alive == true)
                    {
                        if (enemy.hitbox().Intersects(player.rHitBox(10))) { death = true; }
                    }
                }
            }

            //if in <sphere> mode
            if (player.counter2 > 0)
            {
                foreach (GameObject enemy in baddy)
                {
                    if (enemy.alive == true)
                    {
                        if (enemy.hitbox().Intersects(player.sHitBox(64, 64)))
                        {
                            // Sphere contact removes any live baddy, edge types included, but
                            // unlike a bullet kill it awards no score.
                            enemy.alive = false;
                            PlaySFX(0);
                            for (int p = 0; p < 100; p++) { createParticles(enemy.position, 1, 0.0f, 100, 1000, Color.Green, 200); }
                        }
                    }
                }
            }
            if (player.counter2 <= 0) //player hit by enemy bullet!
            {
                foreach (GameObject bad in eBullet)
                {
                    // counter1 on an enemy bullet is a kind tag set when it is fired further down.
                    // A value of 1 marks the vertical shots of standard baddies, tested with
                    // hitbox(); 2 marks the edge baddies' shots, tested with the wider sHitBox(32,
                    // 18).
                    if (bad.alive == true && bad.counter1 == 1) //yellow and blue bullets
                    {
                        if (bad.hitbox().Intersects(player.rHitBox(10))) { death = true; }
                    }

                    if (bad.alive == true && bad.counter1 == 2) //red
                    {
                        if (bad.sHitBox(32, 18).Intersects(player.rHitBox(10))) { death = true; }
                    }
                }
            }
            //if in <sphere> mode
            if (player.counter2 > 0)
            {
                foreach (GameObject bad in eBullet)
                {
                    if (bad.alive == true && bad.counter1 == 1) //yellow and blue bullets
                    {
                        // In sphere mode enemy bullets that touch the player are simply removed,
                        // with no score and no effect on the sphere timers.
                        if (bad.hitbox().Intersects(player.sHitBox(64, 64))) { bad.alive = false; }
                    }

                    if (bad.alive == true && bad.counter1 == 2) //red bullets
                    {
                        if (bad.sHitBox(32, 18).Intersects(player.sHitBox(64, 64))) { bad.alive = false; }
                    }
                }
            }
          
            if (death == true)
            {
                // On death timeMinutes gains one unit, plus one for each standard or suicider
                // baddy still alive. For example, three live standard baddies raise it by 4.
                stateEngine.timeMinutes++;
                foreach (GameObject enemy in baddy) { if (enemy.alive == true) { if (enemy.typeCode == 1 || enemy.typeCode == 6) { stateEngine.timeMinutes++; } } }
                resetAll();
                stateEngine.lives1--;
                for (int p = 0; p < 200; p++) { createParticles(player.position, 1, 0.0f, 100, 1000, Color.Green, 200); }
                stateEngine.dieCount = 60;
                stateEngine.section = Gcon.GS_PLAYERDYING;
            }

            updateParticles();
            updateEBullets(0);

            updateInput1();


            // Each held direction moves the player 4 pixels per frame, clamped to X 176..816 and Y
            // 120..600. These are the same X lanes where standard baddies spawn and turn.
            // Diagonals apply both axes at full speed.
            if (mHeldLeft1() == true)
            {
                player.position.X -= 4;
                if (player.position.X < 176) { player.position.X = 176; }
            }
            if (mHeldRight1() == true)
            {
                player.position.X += 4;
                if (player.position.X > 816) { player.position.X = 816; }
            }
            if (mHeldDown1() == true)
            {
                player.position.Y += 4;
                if (player.position.Y > 600) { player.position.Y = 600; }
            }
            if (mHeldUp1() == true)
            {
                player.position.Y -= 4;
                if (player.position.Y < 120) { player.position.Y = 120; }
            }

            if (player.counter1 > 0) { player.counter1--; }
            // Holding the right trigger past 0.2 fires automatically every 30 frames. The shot
            // takes the first dead slot in pBullet; if every slot is busy nothing fires and the
            // cooldown is not set, so the next frame tries again. Shots start 15 pixels below the
            // player's position and climb 10 pixels per frame.
            if (nowGP1.Triggers.Right > 0.2f && player.counter1 <= 0) //fire a bullet
            {
                Boolean fire = false;
                foreach (GameObject bullet in pBullet)
                {
                    if (bullet.alive == false && fire == false)
                    {
                        bullet.alive = true;
                        bullet.position = player.position + new Vector2(0.0f, 15.0f);
                        bullet.velocity = new Vector2(0.0f, -10.0f);
                        fire = true;
                        PlaySFX(2);
                        player.counter1 = 30;
                    }
                }
            }


            // counter2 is the active sphere time and counter3 its recharge. Both are decremented
            // before the trigger is read, so an activation gives 100 frames of sphere inside a
            // 600-frame cooldown.
            if (player.counter2 > 0) { player.counter2--; }
            if (player.counter3 > 0) { player.counter3--; }
            if (nowGP1.Triggers.Left > 0.2f && player.counter3 <= 0) //activate sphere
            {
                // Because oldGP1 must show the trigger released, holding the left trigger through
                // the whole cooldown does not re-activate the sphere when counter3 reaches zero.
                if (oldGP1.Triggers.Left <= 0.2f) //only trigger ONCE for each press
                {
                    player.counter2 = 100; player.counter3 = 600;
                }
            }

            // Pause fires only on the press edge of Start, so holding the button does not pause
            // again each frame.
            if (nowGP1.Buttons.Start == ButtonState.Pressed && oldGP1.Buttons.Start == ButtonState.Released) { stateEngine.paused = true; }

            foreach (GameObject bullet in pBullet)
            {
                if (bullet.alive == true)
                {
                    bullet.position += bullet.velocity;
                    // Shots are freed once they pass 20 pixels above the top edge, which returns
                    // their slot to the pool.
                    if (bullet.position.Y < -20)
                    {
                        bullet.alive = false;
                    }
                }
            }

            //create baddies
            if (stateEngine.timeMinutes > 0)
            {
                // Every 40 frames while budget remains, timeMinutes drops by 2 and up to two
                // baddies enter, the first at X 176 and the second at X 816, both from Y -36 down
                // to row 120. With an odd budget such as 3, the second tick leaves -1 and spawning
                // stops, since the guard needs a positive value.
                stateEngine.timeBits--;
                if (stateEngine.timeBits <= 0)
                {
                    stateEngine.timeBits = 40; stateEngine.timeMinutes -= 2;

                    int created = 0; //we can only have TWO baddies created per update!
                    foreach (GameObject baddie in baddy)
                    {
                        if (baddie.alive == false && created < 2)
                        {
                            baddie.alive = true;
                            baddie.position = new Vector2(176.0f, -36.0f);
                            if (created == 1) { baddie.position.X = 816f; } //create one for each side
                            // Fall and patrol speed is 0.8 + 0.2 × wave; for example, 1.4 pixels
                            // per frame at wave 3.
                            baddie.velocity = new Vector2(0.0f, 0.8f + (stateEngine.wave * 0.2f));
                            baddie.yTarget = 120f;
                            baddie.sPointer = 3;
                            baddie.typeCode = 1;
                            // From wave 6, each spawn has a 1-in-8 chance (random.Next(8)
                            // returning 0) of becoming a suicider, with typeCode 6 and sPointer 7.
                            if (stateEngine.wave > 5 && (random.Next(8)+1) == 1) { baddie.sPointer = 7; baddie.typeCode = 6; } //SUICIDER
                            // counter1 is raised so a freshly spawned baddy keeps the wave open,
                            // even though it was not counted at the top of the frame.
                            stateEngine.counter1++;
                            created++;
                        }
                    }
                }
            }



            //create the edge ones
            Boolean found = false;
            // Each edge baddy type exists at most once. It is respawned only when none of that
            // type is alive, only from a wave threshold (left from wave 2, right from 3, top from
            // 4, bottom from 5), and only while counter3 is exactly zero. So none respawns during
            // the sphere's 600-frame recharge.
            foreach (GameObject baddie in baddy) { if (baddie.alive == true) { if (baddie.typeCode == 2) { found = true; } } }
            if (found == false && stateEngine.wave > 1 && player.counter3 ==  0)
            {
                Boolean spawned = false;
                foreach (GameObject baddie in baddy)
                {
                    if (baddie.alive == false && spawned == false)
                    { //LEFT baddy
                        baddie.alive = true;
                        baddie.position = new Vector2(144.0f, 120.0f);
                        baddie.velocity = new Vector2(0.0f, 2.0f);
                        baddie.counter1 = 5;
                        baddie.sPointer = 6;
                        baddie.typeCode = 2;
                        baddie.direction = -MathHelper.PiOver2;
                        spawned = true;
                    }
                }
            }

            found = false;
            foreach (GameObject baddie in baddy) { if (baddie.alive == true) { if (baddie.typeCode == 3) { found = true; } } }
            if (found == false && stateEngine.wave > 2 && player.counter3 == 0)
            {
                Boolean spawned = false;
                foreach (GameObject baddie in baddy)
                {
                    if (baddie.alive == false && spawned == false)
                    { //RIGHT baddy
                        baddie.alive = true;
                        baddie.position = new Vector2(848.0f, 120.0f);
                        baddie.velocity = new Vector2(0.0f, 2.0f);
                        baddie.sPointer = 6;
                        baddie.typeCode = 3;
                        baddie.direction = MathHelper.PiOver2;
                        spawned = true;
                    }
                }
            }

            found = false;
            foreach (GameObject baddie in baddy) { if (baddie.alive == true) { if (baddie.typeCode == 4) { found = true; } } }
            if (found == false && stateEngine.wave > 3 && player.counter3 == 0)
            {
                Boolean spawned = false;
                foreach (GameObject baddie in baddy)
                {
                    if (baddie.alive == false && spawned == false)
                    { //TOP SIDE baddy
                        baddie.alive = true;
                        baddie.position = new Vector2(176.0f, 88f);
                        baddie.velocity = new Vector2(2.0f, 0.0f);
                        baddie.sPointer = 6;
                        baddie.typeCode = 4;
                        baddie.direction = 0.0f;
                        spawned = true;
                    }
                }
            }

            found = false;
            foreach (GameObject baddie in baddy) { if (baddie.alive == true) { if (baddie.typeCode == 5) { found = true; } } }
            if (found == false && stateEngine.wave > 4 && player.counter3 == 0)
            {
                Boolean spawned = false;
                foreach (GameObject baddie in baddy)
                {
                    if (baddie.alive == false && spawned == false)
                    { //BOTTOM SIDE baddy
                        baddie.alive = true;
                        baddie.position = new Vector2(176.0f, 632f);
                        baddie.velocity = new Vector2(2.0f, 0.0f);
                        baddie.sPointer = 6;
                        baddie.typeCode = 5;
                        baddie.direction = MathHelper.Pi;
                        spawned = true;
                    }
                }
            }

            foreach (GameObject baddie in baddy)
            {
                if (baddie.alive == true)
                {
                    baddie.position += baddie.velocity;
                    if ((baddie.typeCode == 1) || (baddie.typeCode == 6))
                    {
                        // Once yTarget passes 600 it becomes 900, which sends the baddy off the
                        // bottom. Starting from row 120, this happens on the 16th drop of 32
                        // pixels (120 + 16 × 32 = 632).
                        if (baddie.yTarget > 600f) { baddie.yTarget = 900f; } //dive here

                        // On reaching its target row, a falling baddy stops there and patrols
                        // toward the far side: one right of X 500 moves left, any other moves
                        // right.
                        if (baddie.velocity.Y > 0 && baddie.position.Y >= baddie.yTarget) //STOP DIVING
                        { baddie.velocity.Y = 0.0f; baddie.position.Y = baddie.yTarget; baddie.velocity.X = 0.8f + (stateEngine.wave * 0.2f); if (baddie.position.X > 500f) { baddie.velocity.X = -(0.8f + (stateEngine.wave * 0.2f)); } }

                        // Reaching a side lane (176 or 816) while patrolling turns the baddy back
                        // into a fall, with the next target row 32 pixels lower.
                        if (baddie.velocity.X < 0 && baddie.position.X <= 176f && baddie.velocity.Y < 1) //-> LEFT to DOWN
                        { baddie.velocity.X = 0.0f; baddie.velocity.Y = 0.8f + (stateEngine.wave*0.2f); baddie.position.X = 176f; baddie.yTarget += 32; }
                        if (baddie.velocity.X > 0 && baddie.position.X >= 816f && baddie.velocity.Y < 1) //-> RIGHT to DOWN
                        { baddie.velocity.X = 0.0f; baddie.velocity.Y = 0.8f + (stateEngine.wave * 0.2f); baddie.position.X = 816f; baddie.yTarget += 32; }

                        // The sprite's spin follows horizontal speed, so patrolling baddies rotate
                        // while falling ones keep their angle.
                        baddie.direction += (baddie.velocity.X * 0.1f);
                        baddie.rClamp();

                        // A baddy that escapes below Y 800 is removed and adds one unit back to
                        // timeMinutes, so the spawner sends it in again.
                        if (baddie.position.Y > 600 + 200) { stateEngine.timeMinutes++; baddie.alive = false; } //out of BOUNDS! - baddy killed!
                    }
                }

                // Side baddies patrol Y 144..600 and top and bottom ones X 176..816. At each end
                // they bounce back with a fresh random speed of 1 to 8 pixels per frame.
                if (baddie.typeCode == 2 || baddie.typeCode == 3)
                { //left/right baddies
                    int n = random.Next(8) + 1;
                    if (baddie.velocity.Y > 0 && baddie.position.Y > 600) { baddie.position.Y = 600; baddie.velocity.Y = -n; }
                    if (baddie.velocity.Y < 0 && baddie.position.Y < 144) { baddie.position.Y = 144; baddie.velocity.Y = n; }
                }

                if (baddie.typeCode == 4 || baddie.typeCode == 5)
                { //top/bottom baddies
                    int n = random.Next(8) + 1;
                    if (baddie.velocity.X > 0 && baddie.position.X > 816) { baddie.position.X = 816; baddie.velocity.X = -n; }
                    if (baddie.velocity.X < 0 && baddie.position.X < 176) { baddie.position.X = 176; baddie.velocity.X = n; }
                }
            }

            //bullets

            int br = 14 - stateEngine.wave; if (br < 1) { br = 1; }
            //firing of standard baddies
            if (random.Next(br) == 1)
            {
                // A standard baddy shot needs random.Next(br) to return 1 (br = 14 − wave, so wave
                // 4 gives a 1-in-10 chance). A random slot is then picked, and the shot happens
                // only if that slot holds a live typeCode 1. Fuller waves therefore shoot more
                // often, and suiciders never shoot.
                int slot = random.Next(MAXBADDIES);
                if (baddy[slot].alive == true && baddy[slot].typeCode == 1)
                {
                    Boolean fire = false;
                    foreach (GameObject bullet in eBullet)
                    {
                        if (bullet.alive == false && fire == false)
                        {
                            bullet.alive = true;
                            bullet.direction = 0.0f;
                            bullet.position = baddy[slot].position;
                            bullet.sPointer = 5;
                            bullet.sprite = spriteBank[5];  //special bullet
                            bullet.counter1 = 1;


                            PlaySFX(1);


                            fire = true;
                            bullet.velocity = new Vector2(0.0f, 6.0f);
                        }
                    }
                }
            }

            foreach (GameObject baddie in baddy)
            {
                if (baddie.alive == true && baddie.typeCode == 2)
                {
                    // Each live left-edge baddy fires with chance 1 in (124 − 4 × wave), which is
                    // 1 in 104 per frame at wave 5. Its shot crosses the field rightward at 5
                    // pixels per frame, tagged counter1 = 2 for the wider hitbox test.
                    int c = 124 - (stateEngine.wave * 4); if (c < 1) { c = 1; }
                    if (random.Next(c) == 1)
                    {
                        Boolean fire = false;
                        foreach (GameObject bullet in eBullet)
                        {
                            if (bullet.alive == false && fire == false)
                            {
                                bullet.alive = true;
                                bullet.direction = -MathHelper.PiOver2;
                                bullet.position = baddie.position;
                                bullet.sPointer = 5;
                                bullet.sprite = spriteBank[5];  //special bullet
                                bullet.counter1 = 2;
                                bullet.velocity = new Vector2(5.0f, 0.0f);

                                PlaySFX(1);



                                fire = true;
                            }
                        }
                    }
                }
            }

            foreach (GameObject baddie in baddy)
            {
                if (baddie.alive == true && baddie.typeCode == 3)
                {
                    // The right-edge baddy uses the same odds, and its shot travels left at 5
                    // pixels per frame.
                    int g = 124 - (stateEngine.wave * 4); if (g < 1) { g = 1; }
                    if (random.Next(g) == 1)
                    {
                        Boolean fire = false;
                        foreach (GameObject bullet in eBullet)
                        {
                            if (bullet.alive == false && fire == false)
                            {
                                bullet.alive = true;
                                bullet.direction = MathHelper.PiOver2;
                                bullet.position = baddie.position;
                                bullet.sPointer = 5;
                                bullet.sprite = spriteBank[5];  //special bullet
                                bullet.counter1 = 2;
                                bullet.velocity = new Vector2(-5.0f, 0.0f);
                                PlaySFX(1);
                                fire = true;
                            }
                        }
                    }
                }
            }

            foreach (GameObject baddie in baddy)
            {
                if (baddie.alive == true && baddie.typeCode == 4)
                {
                    // The top-edge baddy uses the same odds, and its shot travels down at 5 pixels
                    // per frame.
                    int d = 124 - (stateEngine.wave * 4); if (d < 1) { d = 1; }
                    if (random.Next(d) == 1)
                    {
                        Boolean fire = false;
                        foreach (GameObject bullet in eBullet)
                        {
                            if (bullet.alive == false && fire == false)
                            {
                                bullet.alive = true;
                                bullet.direction = 0f;
                                bullet.position = baddie.position;
                                bullet.sPointer = 5;
                                bullet.sprite = spriteBank[5];  //special bullet
                                bullet.counter1 = 2;
                                bullet.velocity = new Vector2(0.0f, 5.0f);
                                PlaySFX(1);
                                fire = true;
                            }
                        }
                    }
                }
            }

            foreach (GameObject baddie in baddy)
            {
                if (baddie.alive == true && baddie.typeCode == 5)
                {
                    // The bottom-edge baddy uses the same odds, and its shot travels up at 5
                    // pixels per frame.
                    int d = 124 - (stateEngine.wave * 4); if (d < 1) { d = 1; }
                    if (random.Next(d) == 1)
                    {
                        Boolean fire = false;
                        foreach (GameObject bullet in eBullet)
                        {
                            if (bullet.alive == false && fire == false)
                            {
                                bullet.alive = true;
                                bullet.direction = MathHelper.Pi;
                                bullet.position = baddie.position;
                                bullet.sPointer = 5;
                                bullet.sprite = spriteBank[5];  //special bullet
                                bullet.counter1 = 2;
                                bullet.velocity = new Vector2(0.0f, -5.0f);
                                PlaySFX(1);
                                fire = true;
                            }
                        }
                    }
                }
            }

            //check if wave is done
            if (stateEngine.counter1 <= 0 && stateEngine.timeMinutes <= 0)
            { stateEngine.triggerCount = 200; stateEngine.section = Gcon.GS_LEVELCOMPLETE; }
        }
    }
}
