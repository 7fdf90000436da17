/*
 * Runs two arcade games on the shared Game1 state: a wave-based defender where enemies approach
 * the player from four sides and are cleared with four face-button hot spots, and a maze seeker
 * whose level is carved as a random spanning tree and then played room by room. Both games reuse
 * the same stateEngine fields with different meanings: lives1 counts misses in the defender but
 * holds remaining power in the seeker, and bdrop picks the background style in each. Each init
 * method sets the fields its update reads and sets ready. In the seeker, stateEngine.counter1 is a
 * phase switch: 99 builds the maze, 98 builds the current room, play runs below 98, and room exits
 * are taken only at exactly 0.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace IxneVex
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
            {

        /// <summary>
        /// Per-frame update of the defender. The order matters: the stasis meter is advanced first
        /// so spdBoost and spdCounter are fixed for the frame. Then hot spots are armed from fresh
        /// button presses, resolved against enemies, and the player is tested for contact. Only
        /// after that are movement and spawning applied with the slowdown.
        /// </summary>
        public void updateFruitDefender() {
            // spdBoost scales all movement this frame and spdCounter widens the spawn roll; both
            // stay 1 unless slow motion is active.
            float spdBoost = 1;
            int spdCounter = 1;
            // counter5 is the stasis state: 1 is ready with a full meter, 2 is active and 3 is
            // recharging. Recharging at 0.1 per update takes about 1000 updates from empty to
            // full, after which stasis is ready again.
            if (player.counter5==3) {
                stateEngine.fCounter1+=0.1f; if (stateEngine.fCounter1>=100) { stateEngine.fCounter1=100; player.counter5=1; }
            }
            // While stasis is active, movement runs at a fifth of normal speed and the meter
            // drains 0.2 per update, so a full meter lasts about 500 updates before it is forced
            // into recharge. State 3 is tested above state 2, so a meter that empties this update
            // only starts recharging on the next.
            if (player.counter5==2) {
                spdBoost=0.2f; spdCounter=20;
                stateEngine.fCounter1-=0.2f; if (stateEngine.fCounter1<=0) { stateEngine.fCounter1=0; player.counter5=3; }
            }
            stateEngine.update();
            // A new wave begins when triggerCount reaches 0, and triggerCount then restarts at
            // 1500. Each wave raises the spawn chance and the spawn speed range, and steps bdrop
            // round 0..6, with each value choosing a fixed background tile from spriteBank.
            if (stateEngine.triggerCount==0) { // time for a new wave
                stateEngine.triggerCount=1500;
                stateEngine.wave++;
                stateEngine.bdrop++;
                if (stateEngine.bdrop>6) { stateEngine.bdrop=0; }
                if (stateEngine.bdrop==0) { backTile=spriteBank[8]; }
                if (stateEngine.bdrop==1) { backTile=spriteBank[7]; }
                if (stateEngine.bdrop==2) { backTile=spriteBank[9]; }
                if (stateEngine.bdrop==3) { backTile=spriteBank[10]; }
                if (stateEngine.bdrop==4) { backTile=spriteBank[11]; }
                if (stateEngine.bdrop==5) { backTile=spriteBank[12]; }
                if (stateEngine.bdrop==6) { backTile=spriteBank[13]; }
            }
            updateExplosions();
            updateParticles();

            updateInput1();
        
            int c;
            // Hot spots are live for one update only: counter1 is cleared every update and set to
            // 1 only on the update a button goes from released to pressed. Holding a button
            // therefore cannot hit enemies repeatedly.
            for (c=0; c<=3; c++) { pBullet[c].counter1=0; }
            // Index 0 follows Y, 1 follows B, 2 follows A and 3 follows X; the particle colours
            // below use the same order as the pad's button colours.
            if (nowGP1.Buttons.Y==ButtonState.Pressed) {
                if (oldGP1.Buttons.Y==ButtonState.Released) { pBullet[0].counter1=1; pBullet[0].beenHit=4; }
            }
            if (nowGP1.Buttons.B==ButtonState.Pressed) {
                if (oldGP1.Buttons.B==ButtonState.Released) { pBullet[1].counter1=1; pBullet[1].beenHit=4; }
            }
            if (nowGP1.Buttons.A==ButtonState.Pressed) {
                if (oldGP1.Buttons.A==ButtonState.Released) { pBullet[2].counter1=1; pBullet[2].beenHit=4; }
            }
            if (nowGP1.Buttons.X==ButtonState.Pressed) {
                if (oldGP1.Buttons.X==ButtonState.Released) { pBullet[3].counter1=1; pBullet[3].beenHit=4; }
            }
            if (nowGP1.Buttons.Start==ButtonState.Pressed) {
                if (oldGP1.Buttons.Start==ButtonState.Released) { stateEngine.paused=true; }
            }
       
            if (player.counter5==1) {
                // Slow motion starts on the frame the right trigger goes past 0.2, and only from
                // state 1, the full-meter state.
                if ((nowGP1.Triggers.Right>0.2f) && ((oldGP1.Triggers.Right<=0.2f))) {
                    player.counter5=2;
                }
            }
            
            // Releasing the trigger ends slow motion early and leaves the meter partly drained; in
            // state 3 it then refills from that level.
            if (player.counter5==2) {
                if (nowGP1.Triggers.Right<=0.2f) {
                    player.counter5=3;
                }
            }
            
            // Now the bullets are being used and need interaction with the baddies
            int hits;
            // A live hot spot destroys every alive enemy overlapping it, so one press can clear
            // several; a press that overlaps none counts as a miss.
            for (c=0; c<=3; c++) { // 4 bullets
                     if (pBullet[c].counter1==1) { // yup, we have a live bullet
                          hits=0; // number of baddies hit
                          foreach (GameObject b in baddy) {
                                  if (b.alive) {
                                       if (b.hitbox().Intersects(pBullet[c].hitbox())) {
                                           hits++;
                                           vibSet(1, up1, 0.2f, 3);
                                           PlaySFX(0);
                                           // Score is the enemy's speed in whole tenths times 10,
                                           // so faster enemies are worth more; for example, speed
                                           // 1.5 gives 15 tenths and 150 points.
                                           float speedTenths = b.speed*10; int wholeTenths=(int)speedTenths;
                                           stateEngine.score1+=wholeTenths*10;
                                           b.alive=false;
                                           int xm, ym; float bvx, bvy;
                                           // Each kill gives the background scroll a new random
                                           // velocity, each axis in -5.0..5.0, from a roll of
                                           // -50..50 divided by 10.
                                           xm=random.Next(101)-50; ym=random.Next(101)-50;
                                           bvx=xm/10f; bvy=ym/10f;
                                           tileVel=new Vector2(bvx, bvy);
                                           Color particleColour=Color.Blue;
                                           if (c==0) { particleColour=Color.Yellow; }
                                           if (c==1) { particleColour=Color.Red; }
                                           if (c==2) { particleColour=Color.Green; }
                                           int es;
                                           // createParticles is called 100 times with a count of
                                           // 1, coloured by hot spot index; index 3 keeps the
                                           // default blue.
                                           for (es=0; es<100; es++) {
                                               createParticles(b.position, 1, 0, 100, 1000, particleColour, 100);
                                           }
                                           createExplosion(b.position, 45, 45);
                                       }
                                  }
                          }
                          // lives1 counts misses; the 20th miss, which takes lives1 to 20, ends
                          // the game, stops the scroll and sets a 200-update triggerCount for the
                          // game over section.
                          if (hits==0) { // we got a miss
                              stateEngine.lives1++;
                              PlaySFX(1);
                              vibSet(1, up1, 0.7f, 5);
                              if (stateEngine.lives1>19) { tileVel=new Vector2(0, 0); stateEngine.section=Gcon.GS_GAMEOVER; stateEngine.triggerCount=200; }
                          }
                          
                     }
            }
            // beenHit counts down once per update from the 10 set on contact below.
            if (player.beenHit>0) { player.beenHit--; }
            // An enemy that reaches the player is removed and counts in the same lives1 tally as a
            // wasted press, so contact and misses share one limit. Contact also halts the scroll.
            foreach (GameObject b in baddy) {
                     if (b.alive) {
                          if (b.hitbox().Intersects(player.hitbox())) {
                               b.alive=false;
                               player.beenHit=10; // brief immunity
                               PlaySFX(1);
                               vibSet(1, up1, 1.0f, 10);
                               stateEngine.lives1++;
                               tileVel=new Vector2(0, 0);
                               if (stateEngine.lives1>19) { stateEngine.section=Gcon.GS_GAMEOVER; stateEngine.triggerCount=200; }
                          }
                     }
            }
            // Scroll and enemy movement both scale by spdBoost, so during stasis they move at 0.2
            // of normal speed.
            tileOff+=tileVel*spdBoost;
            updateTileClamp();
            foreach (GameObject b in baddy) {
                     if (b.alive) {
                          b.position+=b.velocity*spdBoost;
                     }
            }
            
            int randomNum;
            randomNum=0;
            // A new enemy spawns when the roll in 1..300*spdCounter is no more than wave+2,
            // so the spawn rate rises with the wave and drops during slow motion. When no enemies
            // are alive the roll is forced to 0, so one always spawns.
            randomNum = random.Next(300*spdCounter) + 1;
            
                     int liveOnes; liveOnes=0;
                     foreach (GameObject b in baddy) {
                             if (b.alive) { liveOnes++; }
                     }
                     if (liveOnes==0) { randomNum = 0; }
                     // Worked example at wave 1: normally the roll is 1..300 and an enemy spawns
                     // on 3 or less, a 1-in-100 chance per update. In stasis the roll is 1..6000,
                     // a 1-in-2000 chance.
                     if (randomNum <= stateEngine.wave + 2) {
                         // randomWhere 1..4 picks both the sprite (spriteBank 3..6) and the side.
                         // 1 starts 360 above and moves down, 2 starts to the right and moves
                         // left, 3 starts below and moves up, and 4 starts to the left and moves
                         // right. Every enemy therefore heads straight at where the player stood
                         // when it spawned.
                         int randomWhere = random.Next(4)+1;
                         bool bstop;
                         bstop = false;
                         // Only the first dead slot in baddy is reused, and bstop keeps the loop
                         // from filling more. If every slot is alive, nothing spawns this update.
                         foreach (GameObject b in baddy) {
                                 if (!bstop) {
                                     if (!b.alive) {
                                         b.alive=true;
                                         b.sPointer = 2 + randomWhere;
                                         b.sprite = spriteBank[2 + randomWhere];
                                         bstop=true;
                                         int aSpeed;
                                         // Speed is 1.0 plus one tenth for each step of a roll in
                                         // 0..2*wave-1; at wave 3 the roll is 0..5, giving speeds
                                         // from 1.0 to 1.5.
                                         aSpeed = random.Next(stateEngine.wave*2);
                                         float modSpeed=1.0f+(float)aSpeed/10;
                                         b.speed = modSpeed;
                                         if (randomWhere== 1) {
                                             b.velocity = new Vector2(0, modSpeed);
                                             b.position=player.position + new Vector2(0, -360);
                                         }
                                         if (randomWhere==2) {
                                             b.velocity = new Vector2(-modSpeed, 0);
                                             b.position=player.position + new Vector2(360, 0);
                                         }
                                         if (randomWhere==3) {
                                             b.velocity = new Vector2(0, -modSpeed);
                                             b.position=player.position + new Vector2(0, 360);
                                         }
                                         if (randomWhere==4) {
                                             b.velocity = new Vector2(modSpeed, 0);
                                             b.position=player.position + new Vector2(-360,0);
                                         }
                                     }
                                 }
                         }
                     }
        }

        /// <summary>
        /// Resets the defender to wave 1 with score and misses at zero.
        /// </summary>
        public void initFruitDefender()
        {
            int c;
            stateEngine.score1 = 0;
            // lives1 counts misses here, so it starts at 0 and the game ends past 19.
            stateEngine.lives1 = 0;
            stateEngine.wave = 1;
            // The first wave lasts 1500 frames like the rest; at 0 a new wave would start at once.
            stateEngine.triggerCount = 1500;
            stateEngine.bdrop = 0;
            // spriteBank[8] is the same tile a wave change picks for bdrop 0, so the first wave
            // matches a later return to that style.
            backTile = spriteBank[8];
            // The background drifts diagonally from the start until a kill or a miss changes
            // tileVel.
            tileVel = new Vector2(-1, -1);
            // Stasis starts ready with a full meter.
            player.counter5 = 1;
            stateEngine.fCounter1 = 100;
            player.beenHit = 0;
            // The game over's resetAll kills the four hot spots, so a replay brings them back.
            for (c = 0; c <= 3; c++) { pBullet[c].alive = true; }
            stateEngine.ready = true;
        }

        /// <summary>
        /// Builds a seeker level in four steps: it picks the style's art, carves a maze over a
        /// square grid, then fills cells with contents, barriers and collectables. The grid side is
        /// wave+4, capped at 10, so wave 1 gives 5 by 5 and wave 6 onward gives 10 by 10. It ends
        /// by setting counter1 to 98, which hands over to room building.
        /// </summary>
        public void updateSeekerLevelGenerator() {
            // first update the 'blockers'
            if (stateEngine.bdrop==1) { // sprite 'block' to block
                backTile=Content.Load<Texture2D>("GAMES//SEEKER//back");
                spriteBank[0] = Content.Load<Texture2D>("GAMES//SEEKER//block");
            }
            if (stateEngine.bdrop==2) { // sprite 'block' to block step 2
                backTile=Content.Load<Texture2D>("GAMES//SEEKER//back2");
                spriteBank[0] = Content.Load<Texture2D>("GAMES//SEEKER//block2");
            }
            if (stateEngine.bdrop==3) { // sprite 'block' to block step 3
                backTile=Content.Load<Texture2D>("GAMES//SEEKER//back3");
                spriteBank[0] = Content.Load<Texture2D>("GAMES//SEEKER//block3");
            }
            if (stateEngine.bdrop==4) { // sprite 'block' to block step 4
                backTile=Content.Load<Texture2D>("GAMES//SEEKER//back4");
                spriteBank[0] = Content.Load<Texture2D>("GAMES//SEEKER//block4");
            }
                                        
            player.position=new Vector2(440, 360); // plop player in the middle at start
            int cWide, cHigh;
            cWide=stateEngine.wave+4; cHigh=stateEngine.wave+4; if (cWide>10) { cWide=10; } if (cHigh>10) { cHigh=10; }
            int ccx, ccy;
            // All 10 by 10 entries are cleared even when the grid is smaller, so nothing from a
            // larger earlier level survives outside the used area.
            for (ccy=0; ccy<10; ccy++) {
                for (ccx=0; ccx<10; ccx++) {
                    dCellOpen[ccx,ccy]=false;
                    dOpenDown[ccx,ccy]=false;
                    dOpenLeft[ccx,ccy]=false;
                    dOpenRight[ccx,ccy]=false;
                    dOpenUp[ccx,ccy]=false;
                    visited[ccx,ccy]=false;
                }
            }
            // Carving starts from the top-left cell, which is also the start cell kept free of
            // items below.
            dCellOpen[0,0]=true;
            bool cellsLeft;
            cellsLeft=true;
            int bb, cc, dd, ee, ff, gg;
            // Randomized growth: each pass lists every pair of a closed cell and an open neighbour
            // through updateSeekerCell, picks one pair uniformly, opens that cell and opens the
            // wall on both sides. Because each new cell joins the open region by exactly one
            // passage, the result is a spanning tree: every cell is reachable, and by one route
            // only. A 5 by 5 grid takes 24 passes.
            while (cellsLeft) {
                numChoice=0;
                for (bb=0; bb<cWide; bb++) {
                    for (cc=0; cc<cHigh; cc++) {
                        // A closed cell with several open neighbours is listed once per neighbour,
                        // so it is more likely to be picked. Direction codes say where the open
                        // neighbour lies: 1 above, 2 right, 3 below, 4 left.
                        if (!dCellOpen[bb,cc]) { // look for closed cells
                            if (cc>0 && dCellOpen[bb,cc-1]) { updateSeekerCell(bb, cc,1); }
                            if (bb<cWide-1 && dCellOpen[bb+1,cc]) { updateSeekerCell(bb, cc,2); }
                            if (cc<cHigh-1 && dCellOpen[bb,cc+1]) { updateSeekerCell(bb, cc,3); }
                            if (bb>0 && dCellOpen[bb-1,cc]) { updateSeekerCell(bb, cc,4); }
                        }
                    }
                }
                // numChoice is at least 1 here while any cell is closed, because the grid is
                // connected and the open region always borders some closed cell.
                int getCell; getCell = random.Next(numChoice);
                if (cellDirection[getCell]==1) {
                    dCellOpen[cellX[getCell],cellY[getCell]]=true;
                    dOpenUp[cellX[getCell],cellY[getCell]]=true;
                    // The neighbour's matching side is opened too, so the up, down, left and right
                    // flags stay consistent between adjacent cells.
                    dOpenDown[cellX[getCell],cellY[getCell]-1]=true;
                }
                if (cellDirection[getCell]==2) {
                    dCellOpen[cellX[getCell],cellY[getCell]]=true;
                    dOpenRight[cellX[getCell],cellY[getCell]]=true;
                    dOpenLeft[cellX[getCell]+1,cellY[getCell]]=true;
                }
                if (cellDirection[getCell]==3) {
                    dCellOpen[cellX[getCell],cellY[getCell]]=true;
                    dOpenDown[cellX[getCell],cellY[getCell]]=true;
                    dOpenUp[cellX[getCell],cellY[getCell]+1]=true;
                }
                if (cellDirection[getCell]==4) {
                    dCellOpen[cellX[getCell],cellY[getCell]]=true;
                    dOpenLeft[cellX[getCell],cellY[getCell]]=true;
                    dOpenRight[cellX[getCell]-1,cellY[getCell]]=true;
                }
                int remCell;
                remCell=0;
                for (dd=0; dd<cWide; dd++) {
                    for (ee=0; ee<cHigh; ee++) {
                        if (!dCellOpen[dd,ee]) { remCell++; }
                    }
                }
                // The count covers only the used cWide by cHigh area, so the unused part of the
                // arrays never keeps the loop running.
                if (remCell==0) { cellsLeft=false; }
            }
            // we have the basic map, now add some extra stuff
            // contents first
            for (ff=0; ff<cWide; ff++) {
                for (gg=0; gg<cHigh; gg++) {
                    cellContent[ff,gg]=0;
                    cellCollectable[ff,gg]=0;
                    // Each roll is 1..20 and succeeds when it is at most cWide, so a cell gets an
                    // item with chance cWide/20: 25% at wave 1 and 50% from wave 6.
                    int onOff; onOff=random.Next(20)+1; // chance of at least one thing in a cell
                    if (onOff<=cWide) {
                        int numOfThings=1;
                        if (stateEngine.wave>2) { numOfThings=2; }
                        if (stateEngine.wave>4) { numOfThings=3; }
                        if (stateEngine.wave>6) { numOfThings=4; }
                        if (stateEngine.wave>8) { numOfThings=5; }
                        if (stateEngine.wave>10) { numOfThings=6; }
                        // Item codes run from 3 up to 2 plus numOfThings, so wave 1 only uses 3
                        // and wave 11 onward uses 3 to 8.
                        int pickThing; pickThing=random.Next(numOfThings)+3;
                        cellContent[ff,gg]=pickThing;
                    }
                    if ((!dOpenUp[ff,gg]) && (cellContent[ff,gg]==0)) { // dead-end? put a refill in it
                        onOff=random.Next(20)+1;
                        if (onOff<=cWide) { cellContent[ff,gg]=12; } // refresh
                    }
                    // Bonus items only fill cells still empty after the two steps above, with the
                    // same cWide/20 chance; from wave 14 the range covers all of 33 to 38.
                    if ((stateEngine.wave>3) && (cellContent[ff,gg]==0)) {
                        onOff=random.Next(20)+1; // chance of 'bonus' object in a cell after wave 3
                        if (onOff<=cWide) {
                            int numOfThings=1;
                            if (stateEngine.wave>5) { numOfThings=2; }
                            if (stateEngine.wave>7) { numOfThings=3; }
                            if (stateEngine.wave>9) { numOfThings=4; }
                            if (stateEngine.wave>11) { numOfThings=5; }
                            if (stateEngine.wave>13) { numOfThings=6; }
                            int pickThing; pickThing=random.Next(numOfThings)+33; // sprites 33 to 38
                            cellContent[ff,gg]=pickThing;
                        }
                    }
                }
            }
            // now, the tile block style that substitutes for collides
            int ii, jj;
            // Barrier styles unlock with the wave: pickStyle is 1 at wave 1, 1 or 2 at wave 2, and
            // 1 to 3 from wave 3. A barrier is written only for a cell closed on both left and
            // right or on both up and down; if both hold, the up-and-down value wins because it is
            // written second. A cell open on at least one side of each axis gets 0.
            for (ii=0; ii<cWide; ii++) {
                for (jj=0; jj<cHigh; jj++) {
                    cellBarriers[ii,jj]=0;
                    int highestStyle; highestStyle=stateEngine.wave;
                    if (highestStyle>3) { highestStyle=3; }
                    int pickStyle; pickStyle=random.Next(highestStyle)+1;
                    // The roll is 1..10 against cWide, which is at least 5, so at least half the
                    // cells are tried, and from wave 6 every cell is.
                    int onOff; onOff=random.Next(10)+1; // chance of at least one
                    if (onOff<=cWide) { 
                        // Style 1 writes 1 for a left-right-closed cell and 2 for an
                        // up-down-closed one.
                        if (pickStyle==1) {
                            bool leftRightClosed, upDownClosed;
                            leftRightClosed=false; upDownClosed=false;
                            if ((!dOpenUp[ii,jj]) && (!dOpenDown[ii,jj])) { upDownClosed=true; }
                            if ((!dOpenLeft[ii,jj]) && (!dOpenRight[ii,jj])) { leftRightClosed=true; }
                            if (leftRightClosed) { cellBarriers[ii,jj]=1; }
                            if (upDownClosed) { cellBarriers[ii,jj]=2; }
                            if ((!leftRightClosed) && (!upDownClosed)) { cellBarriers[ii,jj]=0; }
                        }
                        // Style 2 writes 3 for a left-right-closed cell and 4 for an
                        // up-down-closed one.
                        if (pickStyle==2) {
                            bool leftRightClosed, upDownClosed;
                            leftRightClosed=false; upDownClosed=false;
                            if ((!dOpenUp[ii,jj]) && (!dOpenDown[ii,jj])) { upDownClosed=true; }
                            if ((!dOpenLeft[ii,jj]) && (!dOpenRight[ii,jj])) { leftRightClosed=true; }
                            if (leftRightClosed) { cellBarriers[ii,jj]=3; }
                            if (upDownClosed) { cellBarriers[ii,jj]=4; }
                            if ((!leftRightClosed) && (!upDownClosed)) { cellBarriers[ii,jj]=0; }
                        }
                        // Style 3 writes 6 for a left-right-closed cell and 5 for an
                        // up-down-closed one, the reverse order of the other styles.
                        if (pickStyle==3 || pickStyle==4) {
                            bool leftRightClosed, upDownClosed;
                            leftRightClosed=false; upDownClosed=false;
                            if ((!dOpenUp[ii,jj]) && (!dOpenDown[ii,jj])) { upDownClosed=true; }
                            if ((!dOpenLeft[ii,jj]) && (!dOpenRight[ii,jj])) { leftRightClosed=true; }
                            if (leftRightClosed) { cellBarriers[ii,jj]=6; }
                            if (upDownClosed) { cellBarriers[ii,jj]=5; }
                            if (leftRightClosed || upDownClosed) { if (pickStyle==4) { cellBarriers[ii,jj]+=2; } }
                            if ((!leftRightClosed) && (!upDownClosed)) { cellBarriers[ii,jj]=0; }
                        }
                    }
                }
            }
            // finally, any game extras - in this case the collectables that give extra time
            int colCount; colCount=0;
            // cWide-3 type 1 collectables (extra power) go into distinct cells, never the start
            // (0,0) or the exit corner; wave 1 places 2 and a 10-wide grid places 7. The loop
            // retries random cells until all are placed, and it ends because far more free cells
            // remain than are needed.
            while (colCount<(cWide-3)) { // first and last cells stay free
                int pickx, picky;
                pickx=random.Next(cWide); picky=random.Next(cHigh);
                if (cellCollectable[pickx,picky]==0) {
                    if (((pickx!=0) || (picky!=0)) && ((pickx!=cWide-1) || (picky!=cHigh-1))) {
                        cellCollectable[pickx,picky]=1; colCount++; // good placement, stop right now
                    }
                }
            }
            // zero for 0,0 and (cWide-1),(cHigh-1)
            cellContent[0,0]=0; cellContent[cWide-1,cHigh-1]=11;
            // Both corners end with barrier value 0, whatever the random pass above wrote.
            cellBarriers[0,0]=0; cellBarriers[cWide-1,cHigh-1]=0;
            // In the seeker, score1 is reused as the number of chicken legs left: it is reset
            // here, raised once per leg placed, and lowered once for each leg collected.
            colCount=0; stateEngine.score1=0;
            if (stateEngine.wave>1) { // from wave 2, put in 'chicken legs', one less than wave number, max 6
                int chNum; chNum=stateEngine.wave-1; if (chNum>6) { chNum=6; }
                // Legs use code 2 and never share a cell with a power collectable; for example,
                // wave 2 on a 6-wide grid gets 3 power items and 1 leg.
                while (colCount<chNum) { // first and last cells stay free
                    int pickx, picky;
                    pickx=random.Next(cWide); picky=random.Next(cHigh);
                    if (cellCollectable[pickx,picky]==0) {
                        if (((pickx!=0) || (picky!=0)) && ((pickx!=cWide-1) || (picky!=cHigh-1))) {
                            cellCollectable[pickx,picky]=2; colCount++; stateEngine.score1++; // good placement, stop right now
                        }
                    }
                }
            }
            // set the level state
            stateEngine.counter3=0; stateEngine.counter4=0;
            stateEngine.counter1=98;
        }

        /// <summary>
        /// Appends one candidate, a closed cell and the direction of its open neighbour, to the
        /// parallel cellX, cellY and cellDirection lists. numChoice is reset to 0 at the start of
        /// each carving pass, and one closed cell can add up to four entries.
        /// </summary>
        public void updateSeekerCell(int anX, int anY, int aDir) {
            cellX[numChoice] = anX;
            cellY[numChoice] = anY;
            cellDirection[numChoice] = aDir;
            numChoice++;
        }

     /// <summary>
     /// Per-update seeker logic. Below 98, counter1 means the room is in play; the play block runs
     /// timers, pickups, bullets, enemy behaviour, wall blocking, movement and room exits before it
     /// reads input, so the velocity set from the pad moves the player on the next update. The
     /// phase checks come last, so a room exit or a finished maze build is followed by
     /// updateMakeRoom in the same update.
     /// </summary>
     public void updateSeeker() {
            if (stateEngine.counter1<98) { // normal playfield
                     bool stageCleared;
                     stageCleared=false;
                     // first a few counters for immortality
                     if (player.beenHit>0) { player.beenHit--; }
                     
                     // Update explosions
                     updateExplosions();
                     updateParticles();
                     
                     // count down in bits to give a 'time' limit
                     stateEngine.timeBits--;
                     // Power drops by 1 every 30 updates, so a full 999 lasts 29970 updates if
                     // nothing else drains or refills it.
                     if (stateEngine.timeBits<=0) { stateEngine.timeBits=30; stateEngine.lives1--; }
                     // end the game on ZERO time remaining
                     if (stateEngine.lives1<0) {
                         // Power is clamped to 0 before the dying section starts with dieCount 50.
                         stateEngine.lives1=0;
                         stateEngine.dieCount=50;
                         createExplosion(player.position, 300, 300);
                         stateEngine.section=Gcon.GS_PLAYERDYING;
                     }
                     
                     // do collectable interactions
                     foreach (GameObject b in collectable) {
                             if (b.alive) {
                                 if (b.hitbox().Intersects(player.hitbox())) {
                                     PlaySFX(4);
                                     b.alive=false;
                                     // A power pickup adds 250, capped at 999.
                                     if (b.typeCode==1) { stateEngine.lives1+=250; if (stateEngine.lives1>999) { stateEngine.lives1=999; } }
                                     if (b.typeCode==2) { stateEngine.score1--; } // 'chicken leg'
                                     // Touching any collectable clears the level-map entry for the
                                     // current room's cell, so one collectable per cell is
                                     // tracked.
                                     cellCollectable[stateEngine.counter3, stateEngine.counter4]=0;
                                 }
                             }
                     }

                     // A bullet touching any live block dies here, before it can reach enemies.
                     foreach (GameObject c in pBullet) {
                             foreach (GameObject h in block) {
                                     if (h.alive) {
                                         if (h.hitbox().Intersects(c.hitbox())) {
                                             c.alive=false;
                                         }
                                     }
                             }
                     }
                     // Each bullet hits at most one enemy, because c.alive is checked again for
                     // every enemy. An enemy with flag1 set still absorbs the bullet but loses no
                     // health.
                     foreach (GameObject c in pBullet) {
                             if (c.alive) {
                                 foreach (GameObject b in baddy) {
                                         if (b.alive && c.alive) {
                                              if (b.hitbox().Intersects(c.hitbox())) {
                                                   c.alive=false;
                                                   if (!b.flag1) { b.health--; b.beenHit=6; }
                                              }
                                         }
                                 }
                             }
                     }
                     // Behaviour depends on typeCode: 1 and 30 home in on the player, 3 bounces
                     // off blocks, 6 wraps from below to above the screen, 4 blinks with its
                     // animation, and 2 ends the level when destroyed. An enemy at zero health is
                     // removed here.
                     foreach (GameObject b in baddy) {
                             if (b.alive) {
                                 if (b.health>0) {
                                     if (b.beenHit>0) { b.beenHit--; }
                                     if (b.typeCode==6) { if (b.position.Y>750) { b.position.Y=random.Next(600)-600; } } // for mark2 variety in type 6
                                     if (b.typeCode==1) { // chasing
                                         // Homing adds speed/15 per update on each axis toward the
                                         // player until that axis reaches the speed limit; the
                                         // last step can overshoot the limit by less than one
                                         // step.
                                         if ((player.position.X<b.position.X) && (b.velocity.X>-b.speed)) {
                                             b.velocity.X-=b.speed/15;
                                         }
                                         if ((player.position.X>b.position.X) && (b.velocity.X<b.speed)) {
                                             b.velocity.X+=b.speed/15;
                                         }
                                         if ((player.position.Y<b.position.Y) && (b.velocity.Y>-b.speed)) {
                                             b.velocity.Y-=b.speed/15;
                                         }
                                         if ((player.position.Y>b.position.Y) && (b.velocity.Y<b.speed)) {
                                             b.velocity.Y+=b.speed/15;
                                         }
                                     }
                                     if (b.typeCode==30) {
                                         // Type 30 homes the same way but steps by speed/20, so it
                                         // turns more slowly than type 1.
                                         if ((player.position.X<b.position.X) && (b.velocity.X>-b.speed)) {
                                             b.velocity.X-=b.speed/20;
                                         }
                                         if ((player.position.X>b.position.X) && (b.velocity.X<b.speed)) {
                                             b.velocity.X+=b.speed/20;
                                         }
                                         if ((player.position.Y<b.position.Y) && (b.velocity.Y>-b.speed)) {
                                             b.velocity.Y-=b.speed/20;
                                         }
                                         if ((player.position.Y>b.position.Y) && (b.velocity.Y<b.speed)) {
                                             b.velocity.Y+=b.speed/20;
                                         }
                                     }
                                     if (b.typeCode==3) { // box avoidance
                                         foreach (GameObject h in block) {
                                             if (h.alive) {
                                                 if (b.hitbox().Intersects(h.hitbox())) {
                                                       // A block on the side the enemy is moving toward
                                                       // sends it back at a fixed speed of 3 on that axis.
                                                       if ((b.velocity.X<0) && (h.position.X<b.position.X)) { b.velocity.X=3; }
                                                       if ((b.velocity.X>0) && (h.position.X>b.position.X)) { b.velocity.X=-3; }
                                                       if ((b.velocity.Y<0) && (h.position.Y<b.position.Y)) { b.velocity.Y=3; }
                                                       if ((b.velocity.Y>0) && (h.position.Y>b.position.Y)) { b.velocity.Y=-3; }
                                                 }
                                             }
                                         }
                                     }
                                     // Contact drains b.counter3 power on every update of overlap,
                                     // so an enemy resting on the player keeps draining power
                                     // until they separate.
                                     if (b.hitbox().Intersects(player.rHitBox(4))) { // player got nailed
                                        vibSet(1, up1, 0.6f, 2);
                                        player.beenHit=5;
                                        stateEngine.lives1-=b.counter3;                                   
                                     }
                                 }
                                 // Destroying a typeCode 2 enemy completes the stage at the end of
                                 // this update.
                                 if (b.health<=0) {
                                     b.alive=false;
                                     PlaySFX(0);
                                     if (b.typeCode==2) { stageCleared=true; }
                                     createExplosion(b.position, b.sprite.Width+10, b.sprite.Height+10);
                                 }
                             }
                     }
                     
                     foreach (GameObject g in block) {
                             if (g.alive) {
                                 // The test rectangle is the player's sprite box at next update's
                                 // position, centred on position. Any overlap with a live block
                                 // cancels movement on both axes, so a diagonal move into a wall
                                 // stops entirely instead of sliding.
                                 Rectangle pTentRect = new Rectangle((int)(player.position.X+(player.velocity.X) - player.sprite.Width/2), (int)(player.position.Y+(player.velocity.Y) - player.sprite.Height/2), player.sprite.Width, player.sprite.Height);
                                 if (g.hitbox().Intersects(pTentRect)) { player.velocity=Vector2.Zero; }
                             }
                     }
                     foreach (GameObject c in pBullet) {
                             if (c.alive) {
                                 c.position+=c.velocity;
                                 // A bullet beyond x -30 or 1310 dies and becomes free for firing
                                 // again.
                                 if (c.position.X<-30 || c.position.X>1310) { c.alive=false; }
                             }
                     }
                     player.position+=player.velocity;
                     // The room spans x 228 to 758 and y 98 to 628. Crossing an edge while
                     // counter1 is 0 moves the room coordinate one step, puts the player just
                     // inside the opposite edge, shifts the background by 26 pixels and sets
                     // counter1 to 98 to build the new room. The landing points (624, 232, 102,
                     // 754) sit inside the limits, so the exit cannot fire again at once.
                     if ((player.position.Y<98) && (stateEngine.counter1==0)) { player.position.Y=624; tileOff+=new Vector2(0, 26); stateEngine.counter4--; stateEngine.counter1=98; }
                     if ((player.position.X>758) && (stateEngine.counter1==0)) { player.position.X=232; tileOff+=new Vector2(-26, 0); stateEngine.counter3++; stateEngine.counter1=98; } 
                     if ((player.position.Y>628) && (stateEngine.counter1==0)) { player.position.Y=102; stateEngine.counter4++; stateEngine.counter1=98; tileOff+=new Vector2(0, -26); }
                     if ((player.position.X<228) && (stateEngine.counter1==0)) { player.position.X=754; tileOff+=new Vector2(26, 0); stateEngine.counter3--; stateEngine.counter1=98; }
                     foreach (GameObject b in baddy) {
                             if (b.alive) {
                                 b.position+=b.velocity;
                                 // Two-frame animation: each frame shows for counter2 updates,
                                 // counter1 for the first half of the cycle and counter1+1 for the
                                 // second. With counter2 = 8, updates 0-7 show the base frame and
                                 // updates 8-15 show the next.
                                 b.animCounter++; if (b.animCounter>=(b.counter2*2)) { b.animCounter=0; }
                                 b.sPointer=b.counter1; if (b.animCounter>=b.counter2) { b.sPointer++; }
                                 // Type 4 sits at yTarget on its base frame and jumps 1000 pixels
                                 // above it on the other, so it appears and vanishes in step with
                                 // its animation.
                                 if ((b.typeCode==4) && (b.sPointer==b.counter1)) { b.position.Y=b.yTarget; }
                                 if ((b.typeCode==4) && (b.sPointer>b.counter1)) { b.position.Y=b.yTarget-1000; }
                             }
                     }
                     
                     updateInput1();
                     player.velocity = new Vector2( 0, 0 ); // new position, nothing held
                     // Right overrides left and down overrides up when both are held. Moves are 4
                     // pixels per update on each axis, so diagonals are allowed.
                     if (mHeldLeft1()) { player.velocity.X = -4; }
                     if (mHeldRight1()) { player.velocity.X = 4; }
                     if (mHeldUp1()) { player.velocity.Y = -4; }
                     if (mHeldDown1()) { player.velocity.Y = 4; }
                     if (nowGP1.Buttons.Start==ButtonState.Pressed) {
                         if (oldGP1.Buttons.Start==ButtonState.Released) { stateEngine.paused=true; }
                     }
                     
                     // Facing changes only on horizontal input, and shots use it to pick their
                     // direction.
                     if (player.velocity.X<0) { player.sPointer = 2; }
                     if (player.velocity.X>0) { player.sPointer = 3; }
                     stateEngine.counter7=0;
                     // counter7 mirrors the left trigger each update.
                     if (nowGP1.Triggers.Left>0.2f) { stateEngine.counter7=1; }
                     if (player.counter1>0) { player.counter1--; }
                     // A right trigger past 0.2 fires whenever the 20-update cooldown has run out.
                     // The cooldown is reset even when no bullet is free.
                     if ((nowGP1.Triggers.Right>0.2f) && (player.counter1<=0)) {
                                  int shotNumber; 
                                  shotNumber=0;
                                  foreach (GameObject c in pBullet) {
                                      player.counter1=20;
                                      // Up to two free bullets fire as a pair, 8 pixels above and
                                      // below the player's centre, at speed 8 in the facing
                                      // direction. They start three updates' travel (24 pixels)
                                      // ahead of the player.
                                      if ((shotNumber<2) && (!c.alive)) {
                                          c.alive=true;
                                          c.velocity.Y=0;
                                          c.velocity.X=8;
                                          if (player.sPointer==2) { c.velocity.X=-c.velocity.X; }
                                          c.position.X=player.position.X; c.position.Y=player.position.Y-8;
                                          if (shotNumber==1) { c.position.Y=player.position.Y+8; }
                                          shotNumber++;
                                          PlaySFX(2);
                                          c.position+=c.velocity*3;
                                      }
                                  }
                     }
                     // Clearing the stage hands over to the level complete section with a
                     // 200-update triggerCount.
                     if (stageCleared) { stateEngine.triggerCount=200; stateEngine.section=Gcon.GS_LEVELCOMPLETE; }
            }
            if (stateEngine.counter1==99) { updateSeekerLevelGenerator(); } // transition state
            if (stateEngine.counter1==98) { updateMakeRoom(); } // transition state
        }

        /// <summary>
        /// Starts a new game from the title, replays included: level 1, full power and the first
        /// style. counter1 = 99 makes the next update build the maze and then its first room.
        /// </summary>
        public void initSeeker()
        {
            // bdrop 1 selects the first art set in updateSeekerLevelGenerator.
            stateEngine.wave=1; stateEngine.bdrop=1;
            stateEngine.lives1=999; // power, a replay comes here with it run down to 0
            // The first power tick comes 30 updates into play.
            stateEngine.timeBits=30;
            stateEngine.counter1=99; // build the level first
            stateEngine.ready=true;
        }
    }
}
