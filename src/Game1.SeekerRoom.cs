/*
 * Builds the contents of the room at grid cell (stateEngine.counter3, stateEngine.counter4) from
 * per-cell tables: door flags, cellContent, cellBarriers and cellCollectable. The single method
 * writes straight into the shared arrays block, baddy and collectable, and each array is filled
 * from index 0 by its own running counter. Walls go down first, then any closed door gaps, then
 * the enemies chosen by cellContent. Obstacles from cellBarriers are appended after those enemies
 * in baddy, and at most one pickup comes last. It relies on the two stateEngine indices already
 * naming the room to build.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;


namespace IxneVex
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {


        /// <summary>
        /// Builds the current cell's room; stateEngine.counter3 and counter4 index every per-cell
        /// table read here the same way, so they must be in range for all of them.
        /// </summary>
        public void updateMakeRoom()
        {

            // Everything below is written after resetAll, and each array is filled starting from
            // index 0.
            resetAll();
            player.beenHit = 0;

            // counter is the next free slot in block and is shared by the wall loops and the four
            // door checks, so the order of these sections decides which slot each wall piece
            // takes.
            int counter = 0;
            // The cell is marked visited while the room is built, before any enemy is placed.
            visited[stateEngine.counter3, stateEngine.counter4] = true;

            // Top and bottom walls use ten columns 58 px apart, x = 229 + i*58, from 229 (i=0) to
            // 751 (i=9). The rows y 99 and 621 share that spacing, since 99 + 9*58 = 621. Columns
            // 4 and 5 (x 461 and 519) are skipped to leave the door gap, so this loop places 8 × 2
            // = 16 blocks.
            for (int i = 0; i < 10; i++) // making room borders
            {
                if (i != 4 && i != 5)
                {
                    block[counter].alive = true;
                    block[counter].position = new Vector2(229 + (i * 58), 99);
                    block[counter].direction = 0;
                    counter++;
                    block[counter].alive = true;
                    block[counter].position = new Vector2(229 + (i * 58), 621);
                    block[counter].direction = 0;
                    counter++;
                }
            }
            // Side walls run only for i = 1..8 because the corners at i = 0 and i = 9 were placed
            // by the loop above. Rows 4 and 5 (y 331 and 389) are left open, giving 6 × 2 = 12
            // blocks, or 28 in all before doors.
            for (int i = 1; i < 9; i++)
            {
                if (i != 4 && i != 5)
                {
                    block[counter].alive = true;
                    block[counter].position = new Vector2(229, 99 + (i * 58));
                    block[counter].direction = 0;
                    counter++;
                    block[counter].alive = true;
                    block[counter].position = new Vector2(751, 99 + (i * 58));
                    block[counter].direction = 0;
                    counter++;
                }
            }
            // A closed door fills its two-block gap at exactly the positions skipped above and
            // adds 2 to counter. Here the top gap at x 461 and 519 on y 99 is filled.
            if (dOpenUp[stateEngine.counter3, stateEngine.counter4] == false)
            {
                block[counter].alive = true;
                block[counter].position = new Vector2(461, 99);
                block[counter].direction = 0;
                counter++;
                block[counter].alive = true;
                block[counter].position = new Vector2(519, 99);
                block[counter].direction = 0;
                counter++;
            }
            // Right door gap: x 751, rows y 331 and 389.
            if (dOpenRight[stateEngine.counter3, stateEngine.counter4] == false)
            {
                block[counter].alive = true;
                block[counter].position = new Vector2(751, 331);
                block[counter].direction = 0;
                counter++;
                block[counter].alive = true;
                block[counter].position = new Vector2(751, 389);
                block[counter].direction = 0;
                counter++;
            }
            // Bottom door gap: x 461 and 519 on y 621.
            if (dOpenDown[stateEngine.counter3, stateEngine.counter4] == false)
            {
                block[counter].alive = true;
                block[counter].position = new Vector2(461, 621);
                block[counter].direction = 0;
                counter++;
                block[counter].alive = true;
                block[counter].position = new Vector2(519, 621);
                block[counter].direction = 0;
                counter++;
            }
            // Left door gap: x 229, rows y 331 and 389. Each open door leaves its gap empty, so
            // counter ends between 28 (all four open) and 36 (all closed).
            if (dOpenLeft[stateEngine.counter3, stateEngine.counter4] == false)
            {
                block[counter].alive = true;
                block[counter].position = new Vector2(229, 331);
                block[counter].direction = 0;
                counter++;
                block[counter].alive = true;
                block[counter].position = new Vector2(229, 389);
                block[counter].direction = 0;
                counter++;
            }

            // localCounter indexes baddy and keeps counting through the enemy and barrier
            // sections, so barriers land after the enemies instead of overwriting them.
            int localCounter = 0;
            stateEngine.counter1 = 0;
            // cellContent selects the enemy set by range. Values 1–10 give that many small enemies
            // and 31–39 give (value − 30) levitating ones. 11 and 12 give the two boss setups, and
            // any other value, including 0, adds no enemies here.
            int localContent = cellContent[stateEngine.counter3, stateEngine.counter4];

            if (localContent > 0 && localContent < 11) //drawing small baddy
            {
                for (int i = 1; i <= localContent; i++)
                {
                    // Each small enemy has health 1 and typeCode 1 and uses spriteBank[5].
                    // counter1 is set to the same number as sPointer, as it is for every enemy
                    // built in this method.
                    GameObject smallbaddy = new GameObject();
                    smallbaddy.alive = true;
                    smallbaddy.animCounter = random.Next(30);
                    smallbaddy.beenHit = 0;
                    smallbaddy.counter1 = 5;
                    smallbaddy.counter2 = 15;
                    smallbaddy.counter3 = 2;
                    smallbaddy.flag1 = false;
                    smallbaddy.direction = 0;
                    smallbaddy.health = 1;
                    smallbaddy.sprite = spriteBank[5];
                    smallbaddy.sPointer = 5;
                    // random.Next(287) yields 0–286, so x lands in 345–631 and y in 216–502,
                    // inside the walls.
                    smallbaddy.position = new Vector2((random.Next(287) + 345), (random.Next(287) + 216));
                    smallbaddy.velocity = new Vector2(0, 0);
                    smallbaddy.typeCode = 1;
                    // random.Next(12) gives 0–11, and dividing by 10 gives a bonus of 0.0–1.1, so
                    // speed is 1.0 to 2.1. Because rand is a float, the division keeps its
                    // fraction; for example 7 becomes 0.7 and speed 1.7.
                    float rand = random.Next(12);
                    rand = rand / 10;
                    smallbaddy.speed = 1f + rand;
                    baddy[localCounter] = smallbaddy;
                    localCounter++;

                }

            }
            // Levitating enemies: a value of 33 gives three of them. They have health 2 and
            // typeCode 30, and use the same spawn area as the small enemies.
            if (localContent > 30 && localContent < 40) //drawing levitating baddy
            {
                for (int i = 1; i <= localContent - 30; i++)
                {
                    GameObject levbaddy = new GameObject();
                    levbaddy.alive = true;
                    levbaddy.animCounter = random.Next(30);
                    levbaddy.beenHit = 0;
                    levbaddy.counter1 = 34;
                    levbaddy.counter2 = 15;
                    levbaddy.counter3 = 4;
                    levbaddy.flag1 = false;
                    levbaddy.direction = 0;
                    levbaddy.health = 2;
                    levbaddy.sprite = spriteBank[34];
                    levbaddy.sPointer = 34;
                    levbaddy.position = new Vector2((random.Next(287) + 345), (random.Next(287) + 216));
                    levbaddy.velocity = new Vector2(0, 0);
                    levbaddy.typeCode = 30;
                    // Same 0.0–1.1 bonus on a base of 2, so speed is 2.0 to 3.1.
                    float rand = random.Next(12);
                    rand = rand / 10;
                    levbaddy.speed = 2f + rand;
                    baddy[localCounter] = levbaddy;
                    localCounter++;

                }

            }
            // Boss room: one typeCode 2 enemy with health 10 at the fixed spot (617, 493).
            if (localContent == 11) //drawing boss
            {
                GameObject boss = new GameObject();
                boss.alive = true;
                boss.animCounter = random.Next(30);
                boss.beenHit = 0;
                boss.counter1 = 7;
                boss.counter2 = 15;
                boss.counter3 = 5;
                boss.flag1 = false;
                boss.direction = 0;
                boss.health = 10;
                boss.sprite = spriteBank[7];
                boss.sPointer = 7;
                boss.position = new Vector2(617, 493);
                boss.velocity = new Vector2(0, 0);
                boss.typeCode = 2;
                baddy[localCounter] = boss;
                localCounter++;

                // A second object, typeCode 5 with health 10 and flag1 true, is added at (567,
                // 443) only when stateEngine.score1 is above 0, so this room fills one or two
                // baddy slots.
                if (stateEngine.score1 > 0)
                {
                    boss = new GameObject();
                    boss.alive = true;
                    boss.animCounter = random.Next(30);
                    boss.beenHit = 0;
                    boss.counter1 = 31;
                    boss.counter2 = 15;
                    boss.counter3 = 30;
                    boss.flag1 = true;
                    boss.direction = 0;
                    boss.health = 10;
                    boss.sprite = spriteBank[31];
                    boss.sPointer = 31;
                    boss.position = new Vector2(567, 443);
                    boss.velocity = new Vector2(0, 0);
                    boss.typeCode = 5;
                    baddy[localCounter] = boss;
                    localCounter++;

                }
            }

            if (localContent == 12) // drawing boss2
            {
                // Ten rain drops start at x 280–719 and y −650 to 249, so most begin above the top
                // wall at y 99. Each falls at a whole-number speed of 2–5 from random.Next(4) + 2.
                for (int i = 0; i < 10; i++) // rain
                {
                    GameObject rainDrop = new GameObject();
                    rainDrop.alive = true;
                    rainDrop.animCounter = random.Next(20);
                    rainDrop.beenHit = 0;
                    rainDrop.counter1 = 29;
                    rainDrop.counter2 = 10;
                    rainDrop.counter3 = 5;
                    rainDrop.flag1 = true;
                    rainDrop.direction = 0;
                    rainDrop.health = 99;
                    rainDrop.sprite = spriteBank[29];
                    rainDrop.sPointer = 29;
                    // random.Next(900) − 650 spans −650 to 249; for example 100 gives y −550.
                    rainDrop.position = new Vector2(random.Next(440) + 280, random.Next(900) - 650);
                    rainDrop.velocity = new Vector2(0, random.Next(4) + 2);
                    rainDrop.typeCode = 6;
                    baddy[localCounter] = rainDrop;
                    localCounter++;


                }
                // After the rain, one typeCode 5 object with health 99 sits at (490, 135) near the
                // top wall. The room has then filled 11 baddy slots before any barriers.
                GameObject boss = new GameObject();
                boss.alive = true;
                boss.animCounter = random.Next(50);
                boss.beenHit = 0;
                boss.counter1 = 27;
                boss.counter2 = 100;
                boss.counter3 = 5;
                boss.flag1 = true;
                boss.direction = 0;
                boss.health = 99;
                boss.sprite = spriteBank[27];
                boss.sPointer = 27;
                boss.position = new Vector2(490, 135);
                boss.velocity = new Vector2(0, 0);
                boss.typeCode = 5;
                baddy[localCounter] = boss;
                localCounter++;
            }
            // localContent is reused for cellBarriers, and these objects continue from
            // localCounter, after the enemies. Values 1–4 give moving typeCode 3 barriers using
            // spriteBank[10], values 5 and 6 give fixed layouts, and any other value adds nothing.
            localContent = cellBarriers[stateEngine.counter3, stateEngine.counter4];
            // Value 1: one barrier on y 362 at a random x of 342–628, starting with velocity (−3,
            // 0).
            if (localContent == 1) // free moving barriers
            {
                GameObject barrier = new GameObject();
                barrier.alive = true;
                barrier.animCounter = random.Next(30);
                barrier.beenHit = 0;
                barrier.counter1 = 10;
                barrier.counter2 = 15;
                barrier.counter3 = 15;
                barrier.flag1 = true;
                barrier.direction = 0;
                barrier.health = 99;
                barrier.sprite = spriteBank[10];
                barrier.sPointer = 10;
                barrier.position = new Vector2(random.Next(287) + 342, 362);
                barrier.velocity = new Vector2(-3, 0);
                barrier.typeCode = 3;
                baddy[localCounter] = barrier;
                localCounter++;


            }
            // Value 2: one barrier on x 490 at a random y of 216–502, starting with velocity (0,
            // 3).
            if (localContent == 2) // free moving barriers
            {
                GameObject barrier = new GameObject();
                barrier.alive = true;
                barrier.animCounter = random.Next(30);
                barrier.beenHit = 0;
                barrier.counter1 = 10;
                barrier.counter2 = 15;
                barrier.counter3 = 15;
                barrier.flag1 = true;
                barrier.direction = 0;
                barrier.health = 99;
                barrier.sprite = spriteBank[10];
                barrier.sPointer = 10;
                barrier.position = new Vector2(490, random.Next(287) + 216);
                barrier.velocity = new Vector2(0, 3);
                barrier.typeCode = 3;
                baddy[localCounter] = barrier;
                localCounter++;


            }
            // Value 3: two horizontal barriers on y 265 and y 465, 200 px apart. Each takes its
            // own random x of 345–631, and both start moving left at 3.
            if (localContent == 3) // free moving barriers
            {
                GameObject barrier = new GameObject();
                barrier.alive = true;
                barrier.animCounter = random.Next(30);
                barrier.beenHit = 0;
                barrier.counter1 = 10;
                barrier.counter2 = 15;
                barrier.counter3 = 15;
                barrier.flag1 = true;
                barrier.direction = 0;
                barrier.health = 99;
                barrier.sprite = spriteBank[10];
                barrier.sPointer = 10;
                barrier.position = new Vector2(random.Next(287) + 345, 265);
                barrier.velocity = new Vector2(-3, 0);
                barrier.typeCode = 3;
                baddy[localCounter] = barrier;
                localCounter++;

                barrier = new GameObject();
                barrier.alive = true;
                barrier.animCounter = random.Next(30);
                barrier.beenHit = 0;
                barrier.counter1 = 10;
                barrier.counter2 = 15;
                barrier.counter3 = 15;
                barrier.flag1 = true;
                barrier.direction = 0;
                barrier.health = 99;
                barrier.sprite = spriteBank[10];
                barrier.sPointer = 10;
                barrier.position = new Vector2(random.Next(287) + 345, 465);
                barrier.velocity = new Vector2(-3, 0);
                barrier.typeCode = 3;
                baddy[localCounter] = barrier;
                localCounter++;

            }

            // Value 4: two vertical barriers on x 396 and 596, 200 px apart. Each takes its own
            // random y of 216–502, and both start with velocity (0, 3).
            if (localContent == 4) // free moving barriers
            {
                GameObject barrier = new GameObject();
                barrier.alive = true;
                barrier.animCounter = random.Next(30);
                barrier.beenHit = 0;
                barrier.counter1 = 10;
                barrier.counter2 = 15;
                barrier.counter3 = 15;
                barrier.flag1 = true;
                barrier.direction = 0;
                barrier.health = 99;
                barrier.sprite = spriteBank[10];
                barrier.sPointer = 10;
                barrier.position = new Vector2(396, random.Next(287) + 216);
                barrier.velocity = new Vector2(0, 3);
                barrier.typeCode = 3;
                baddy[localCounter] = barrier;
                localCounter++;

                barrier = new GameObject();
                barrier.alive = true;
                barrier.animCounter = random.Next(30);
                barrier.beenHit = 0;
                barrier.counter1 = 10;
                barrier.counter2 = 15;
                barrier.counter3 = 15;
                barrier.flag1 = true;
                barrier.direction = 0;
                barrier.health = 99;
                barrier.sprite = spriteBank[10];
                barrier.sPointer = 10;
                barrier.position = new Vector2(596, random.Next(287) + 216);
                barrier.velocity = new Vector2(0, 3);
                barrier.typeCode = 3;
                baddy[localCounter] = barrier;
                localCounter++;


            }
            // Value 5: a typeCode 4 object at the room centre (490, 360) with yTarget 363, plus
            // two stationary typeCode 5 objects on x 490, one above it at y 135 and one below it
            // at y 585.
            if (localContent == 5) // 2 blocks with open mouth and 2 baddies
            {
                GameObject blocker = new GameObject();
                blocker.alive = true;
                blocker.animCounter = random.Next(50);
                blocker.beenHit = 0;
                blocker.counter1 = 21;
                blocker.counter2 = 100;
                blocker.counter3 = 25;
                blocker.flag1 = true;
                blocker.direction = 0;
                blocker.health = 99;
                blocker.sprite = spriteBank[21];
                blocker.sPointer = 21;
                blocker.position = new Vector2(490, 360);
                blocker.velocity = new Vector2(0, 0);
                blocker.typeCode = 4;
                blocker.yTarget = 363;
                baddy[localCounter] = blocker;
                localCounter++;

                blocker = new GameObject();
                blocker.alive = true;
                blocker.animCounter = random.Next(50);
                blocker.beenHit = 0;
                blocker.counter1 = 19;
                blocker.counter2 = 100;
                // The two flanking objects get counter3 0, while the centre object above gets 25.
                blocker.counter3 = 0;
                blocker.flag1 = true;
                blocker.direction = 0;
                blocker.health = 99;
                blocker.sprite = spriteBank[19];
                blocker.sPointer = 19;
                blocker.position = new Vector2(490, 135);
                blocker.velocity = new Vector2(0, 0);
                blocker.typeCode = 5;
                baddy[localCounter] = blocker;
                localCounter++;

                blocker = new GameObject();
                blocker.alive = true;
                blocker.animCounter = random.Next(50);
                blocker.beenHit = 0;
                blocker.counter1 = 19;
                blocker.counter2 = 100;
                blocker.counter3 = 0;
                blocker.flag1 = true;
                blocker.direction = 0;
                blocker.health = 99;
                blocker.sprite = spriteBank[19];
                blocker.sPointer = 19;
                blocker.position = new Vector2(490, 585);
                blocker.velocity = new Vector2(0, 0);
                blocker.typeCode = 5;
                baddy[localCounter] = blocker;
                localCounter++;





            }
            // Value 6 is value 5 turned sideways. The centre typeCode 4 object uses
            // spriteBank[25], and the two typeCode 5 objects sit left and right of it at x 265 and
            // 714 on y 360.
            if (localContent == 6) // 2 blocks with open mouth and 2 baddies
            {
                GameObject blocker = new GameObject();
                blocker.alive = true;
                blocker.animCounter = random.Next(50);
                blocker.beenHit = 0;
                blocker.counter1 = 25;
                blocker.counter2 = 100;
                blocker.counter3 = 25;
                blocker.flag1 = true;
                blocker.direction = 0;
                blocker.health = 99;
                blocker.sprite = spriteBank[25];
                blocker.sPointer = 25;
                blocker.position = new Vector2(490, 360);
                blocker.velocity = new Vector2(0, 0);
                blocker.typeCode = 4;
                blocker.yTarget = 363;
                baddy[localCounter] = blocker;
                localCounter++;

                blocker = new GameObject();
                blocker.alive = true;
                blocker.animCounter = random.Next(50);
                blocker.beenHit = 0;
                blocker.counter1 = 23;
                blocker.counter2 = 100;
                blocker.counter3 = 0;
                blocker.flag1 = true;
                blocker.direction = 0;
                blocker.health = 99;
                blocker.sprite = spriteBank[23];
                blocker.sPointer = 23;
                blocker.position = new Vector2(265, 360);
                blocker.velocity = new Vector2(0, 0);
                blocker.typeCode = 5;
                baddy[localCounter] = blocker;
                localCounter++;

                blocker = new GameObject();
                blocker.alive = true;
                blocker.animCounter = random.Next(50);
                blocker.beenHit = 0;
                blocker.counter1 = 23;
                blocker.counter2 = 100;
                blocker.counter3 = 0;
                blocker.flag1 = true;
                blocker.direction = 0;
                blocker.health = 99;
                blocker.sprite = spriteBank[23];
                blocker.sPointer = 23;
                blocker.position = new Vector2(714, 360);
                blocker.velocity = new Vector2(0, 0);
                blocker.typeCode = 5;
                baddy[localCounter] = blocker;
                localCounter++;

            }

            // localCounter restarts at 0 because pickups go into the separate collectable array.
            // cellCollectable holds one value per cell, so at most one pickup is placed.
            localCounter = 0;
            // Value 1 places a typeCode 1 item using spriteBank[9] at the room centre (490, 360).
            // Only alive, direction, position, sprite and type are set on pickups.
            if (cellCollectable[stateEngine.counter3, stateEngine.counter4] == 1)
            {
                GameObject fuelcan = new GameObject();
                fuelcan.alive = true;
                fuelcan.direction = 0;
                fuelcan.position = new Vector2(490, 360);
                fuelcan.sPointer = 9;
                fuelcan.typeCode = 1;
                fuelcan.sprite = spriteBank[9];
                collectable[localCounter] = fuelcan;
                localCounter++;
            }
            // Value 2 places a typeCode 2 item using spriteBank[33] at the same centre spot. Any
            // other value places nothing.
            if (cellCollectable[stateEngine.counter3, stateEngine.counter4] == 2)
            {
                GameObject chickenLeg = new GameObject();
                chickenLeg.alive = true;
                chickenLeg.direction = 0;
                chickenLeg.position = new Vector2(490, 360);
                chickenLeg.sPointer = 33;
                chickenLeg.typeCode = 2;
                chickenLeg.sprite = spriteBank[33];
                collectable[localCounter] = chickenLeg;
                localCounter++;
            }

        }


    }
}
