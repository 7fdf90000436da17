/*
 * Runs a top-down zombie stage inside Game1: a level 1280 pixels wide and 12800 tall is built from
 * ten random room strips of 128-pixel cells, and the player walks up from the bottom to the exit
 * row while zombies chase and keep arriving. initImadeaclone resets the run and sets
 * stateEngine.counter1 to 99, so the next updateImadeaclone call runs updateZombieLevel. That call
 * fills block, aSpec and zombie, places the player and camera, and sets counter1 back to 0. Each
 * later call runs one frame of play: input, movement against blocks, bullets, hits, pickups,
 * zombie chase and spawning, camera scroll, and the change of stateEngine.section on reaching an
 * 'E' tile or being caught. The code shares stateEngine's wave, bdrop, weapon1 and counter1, the
 * block, zombie, pBullet, collectable and aSpec arrays, and cameraOff; bdrop must hold 1 to 5
 * before a build for a tileset to load.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace IxneVex
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Builds a fresh stage after resetAll. It loads the tileset for stateEngine.bdrop and lays
        /// out ten room strips of 10 by 10 cells, each 1280 pixels tall, from the exit at the top
        /// (y 0) to the start at the bottom (y 11520 to 12800). It then records spawn points in
        /// aSpec, scatters the opening zombies and puts the player and camera at the bottom. It
        /// ends by setting counter1 to 0, so updateImadeaclone goes back to normal play on its next
        /// call.
        /// </summary>
        public void updateZombieLevel()
        {
            resetAll();
            // Only bdrop 1 to 5 has a branch; any other value loads nothing and keeps whatever
            // backTile and spriteBank slots 0 and 4 already hold. Tileset 1 loads a separate
            // block2 texture into slot 4, which the lowercase 'x' cells use, while the later sets
            // load the same block texture into both slots.
            if (stateEngine.bdrop == 1)
            {
                backTile = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//back");
                spriteBank[0] = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//block");
                spriteBank[4] = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//block2");
            }
            if (stateEngine.bdrop == 2)
            {
                backTile = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l2back");
                spriteBank[0] = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l2block");
                spriteBank[4] = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l2block");
            }
            if (stateEngine.bdrop == 3)
            {
                backTile = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l3back");
                spriteBank[0] = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l3block");
                spriteBank[4] = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l3block");
            }
            if (stateEngine.bdrop == 4)
            {
                backTile = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l4back");
                spriteBank[0] = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l4block");
                spriteBank[4] = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l4block");
            }
            if (stateEngine.bdrop == 5)
            {
                backTile = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l5back");
                spriteBank[0] = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l5block");
                spriteBank[4] = Content.Load<Texture2D>(@"GAMES//IMADEACLONE//l5block");
            }

            // Index of the next free block entry; every wall or exit cell takes one, in strip,
            // row, column order, so the count depends on which rooms were rolled.
            int blockCount = 0; 
            // Spawn point 1 is fixed above the top of the level at (640, -1000) with var1 3, so
            // zombies fed from it walk downward. Cell spawns start at index 2 because specCount is
            // 1 here and is incremented before each use; slot 0 is not set here, and the spawn
            // loops in updateImadeaclone read from index 1.
            aSpec[1].active = true; aSpec[1].position = new Vector2(640, -1000); aSpec[1].var1 = 3; specCount = 1;

            int variant = (random.Next(4)) + 1;
            // Ten characters in all: 'E' at index 0, eight room codes from the loop below (i runs
            // 2 to 9, eight passes), and 'S' at index 9. For example "E35162241S" puts the exit at
            // the top, room 3 in strip 1, and so on down to the start strip at the bottom.
            string levelset = "E"; 
            for (int i = 2; i < 10; i++) 
            {
                // random.Next(6) gives 0 to 5, so roomRoll is 1 to 6 and every pass appends
                // exactly one digit.
                int roomRoll = (random.Next(6) + 1) ;
                if (roomRoll == 1) { levelset += "1"; }
                if (roomRoll == 2) { levelset += "2"; }
                if (roomRoll == 3) { levelset += "3"; }
                if (roomRoll == 4) { levelset += "4"; }
                if (roomRoll == 5) { levelset += "5"; }
                if (roomRoll == 6) { levelset += "6"; }
            }
            levelset += "S";
            for (int i = 0; i <= 9; i++)
            {
                // Strip i is read from position i of levelset, so strip 0 is always 'E' and strip
                // 9 always 'S', with the digit rooms between.
                string stripCode = levelset.Substring(i, 1); 
                // Strips stack downward 1280 pixels apart; strip 9, the start, spans y 11520 to
                // 12800.
                float stripY = i*1280;
                string[] stripRows = new string[10];
                // Default room: every row is '6', eight empty cells and '4', a plain corridor with
                // a wall on each side. The layouts below overwrite some or all of these rows.
                for(int i1 = 0; i1 < 10; i1++) {stripRows[i1] = "6000000004";}
                // The variant is rolled again for each strip, so rooms of the same code can
                // differ. It only ranges over 1..4, so the "variant == 9" layout is never chosen.
                // Code "5" uses its variant 1 layout for both 1 and 3.
                variant = (random.Next(4)) + 1;
                // Exit room: rows 0 to 2 hold 'E' tiles across columns 1 to 8, and rows 3 to 9
                // keep the default corridor.
                if (stripCode == "E") { stripRows[0] = "6EEEEEEEE4"; stripRows[1]="6EEEEEEEE4"; stripRows[2]="6EEEEEEEE4"; }
                if (stripCode == "x") { stripRows[0] = "1000000001"; stripRows[1] = "1000000001"; stripRows[2] = "1000000001"; stripRows[3]="1000000001"; stripRows[4]="1000000001"; stripRows[5]="1000000001";
                    stripRows[6] = "1000000001"; stripRows[7] = "1000000001"; stripRows[8]="1000000001"; stripRows[9]="1000000001"; }
                if (stripCode == "1")
                {
                    // Two pillars in columns 3 and 6, rows 2 to 7, each built from a 'U' top, 'V'
                    // middles and a 'D' bottom.
                    if (variant == 1) {stripRows[0] = "6000000004"; stripRows[1]="6000000004"; stripRows[2] ="600U00U004"; stripRows[3]="600V00V004"; stripRows[4] = "600V00V004";
                        stripRows[5] = "600V00V004"; stripRows[6] = "600V00V004"; stripRows[7] = "600D00D004"; stripRows[8] ="6000000004"; stripRows[9] = "6000000004";
                    }
                    if (variant == 2)
                    {
                        // Uppercase 'X' has no case in the tile loop, so those cells stay empty.
                        // The 'S' cells in columns 0 and 9 of rows 2 and 7 add a left and a right
                        // spawn point each, four in this room.
                        stripRows[0] = "6000000004"; stripRows[1] = "30X0000001"; stripRows[2] = "S0000X000S"; stripRows[3] = "9000000X07"; stripRows[4] = "6000X00004";
                        stripRows[5] = "60000X0004"; stripRows[6] = "300X000001"; stripRows[7] = "S0000X000S"; stripRows[8] = "90X0000007"; stripRows[9] = "6000000004";
                    }
                    if (variant == 3)
                    {
                        // Row 0 is a wall with a two-cell gap at columns 4 and 5, the only way up
                        // out of this room; rows 2 and 7 again carry four side spawns.
                        stripRows[0] = "5HHR00LHH5"; stripRows[1] = "3000000001"; stripRows[2] = "S00000000S"; stripRows[3] = "9000000007"; stripRows[4] = "6000000004";
                        stripRows[5] = "6000000004"; stripRows[6] = "3000000001"; stripRows[7] = "S00000000S"; stripRows[8] = "9000000007"; stripRows[9] = "6000000004";
                    }
                    if (variant == 4) {
                        // Side spawns on both walls at rows 1, 4 and 7, six in all, with no
                        // obstacles inside.
                        stripRows[0] = "3000000001";stripRows[1] = "S00000000S";stripRows[2] = "9000000007";stripRows[3] = "3000000001";
                        stripRows[4] = "S00000000S"; stripRows[5] = "9000000007"; stripRows[6] = "3000000001"; stripRows[7] = "S00000000S";
                        stripRows[8] = "9000000007"; stripRows[9] = "6000000004";
                    }
                    // On tileset 5 this replaces whichever variant was rolled with the variant 4
                    // layout. The same block ends every digit room, so on bdrop 5 all digit strips
                    // are identical.
                    if (stateEngine.bdrop == 5)
                    {
                        stripRows[0] = "3000000001"; stripRows[1] = "S00000000S"; stripRows[2] = "9000000007"; stripRows[3] = "3000000001";
                        stripRows[4] = "S00000000S"; stripRows[5] = "9000000007"; stripRows[6] = "3000000001"; stripRows[7] = "S00000000S";
                        stripRows[8] = "9000000007"; stripRows[9] = "6000000004";
                    }
                }
                if (stripCode == "2")
                {
                    if (variant == 1) 
                    { stripRows[0] = "588900LHH5"; stripRows[1] = "5556000004"; stripRows[2] = "5556000004"; stripRows[3] = "5555889004"; 
                        stripRows[4] = "5555556004"; stripRows[5] = "5555556004"; stripRows[6] = "2222223004"; stripRows[7] = "S000000004"; 
                        stripRows[8] = "9000000004"; stripRows[9] = "6000000004"; }
                    if (variant == 2)
                    {stripRows[0] = "6000000004";stripRows[1] = "300000X001";stripRows[2] = "S000000X0S";stripRows[3] = "9000000007";stripRows[4] = "6000X00X04";
                        stripRows[5] = "60X0000004";stripRows[6] = "3000X00001";stripRows[7] = "S00000X00S";stripRows[8] = "90X0000007";stripRows[9] = "6000000004";
                    }
                    if (variant == 3) {
                        // Row 0 is walled from column 3 rightwards, leaving only columns 1 and 2
                        // open at the top left.
                        stripRows[0] = "600LHHHHH5";stripRows[1] = "3000000001";stripRows[2] = "S00000000S";stripRows[3] = "9000000007";stripRows[4] = "6000000004";
                        stripRows[5] = "6000000004";stripRows[6] = "3000000001";stripRows[7] = "S00000000S";stripRows[8] = "9000000007";stripRows[9] = "6000000004";
                    }
                    if (variant == 4) {
                        stripRows[0] = "3000000001";stripRows[1] = "S00000000S";stripRows[2] = "9000000007";stripRows[3] = "3000000001";
                        stripRows[4] = "S00000000S";stripRows[5] = "9000000007";stripRows[6] = "3000000001";stripRows[7] = "S00000000S";
                        stripRows[8] = "9000000007";stripRows[9] = "6000000004";
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        stripRows[0] = "3000000001";stripRows[1] = "S00000000S";stripRows[2] = "9000000007";stripRows[3] = "3000000001";
                        stripRows[4] = "S00000000S";stripRows[5] = "9000000007";stripRows[6] = "3000000001";stripRows[7] = "S00000000S";
                        stripRows[8] = "9000000007";stripRows[9] = "6000000004";
                    }
                }
                if (stripCode == "3")
                {
                    // Lowercase 'x' cells are full walls drawn with sPointer 4, scattered as
                    // single-cell obstacles. Rows 0 to 5 keep both side walls and spawns, and rows
                    // 6 to 9 are a plain corridor.
                    if (variant == 1) { stripRows[0] = "3000000x01"; stripRows[1] = "S00000000S"; stripRows[2] = "900x000x07"; stripRows[3] = "3000000001"; stripRows[4] = "S000x0000S"; stripRows[5] = "9000000007";
                        stripRows[6]="6000000x04";stripRows[7]="60x0000004";stripRows[8]="6000000x04";stripRows[9]="60x0000004";
                    }
                    // Pillars in columns 2 and 7 run from row 3 to row 6, with 'L' 'R' pairs at
                    // columns 4 and 5 on rows 3 and 6 between them.
                    if (variant == 2) { stripRows[0] = "6000000004"; stripRows[1] = "300X000X01"; stripRows[2] = "S00000000S"; stripRows[3] = "90U0LR0U07"; stripRows[4] = "60V0000V04";
                        stripRows[5]="60V0000V04";stripRows[6]="30D0LR0D01";stripRows[7]="S00000000S";stripRows[8]="90X0000X07";stripRows[9]="6000000004";
                    }
                    if (variant == 3) {
                        // Row 0 is walled from column 0 to column 6, leaving columns 7 and 8 as
                        // the way up.
                        stripRows[0] = "5HHHHHR004"; stripRows[1] = "3000000001"; stripRows[2] = "S00000000S"; stripRows[3] = "9000000007"; stripRows[4] = "6000000004";
                        stripRows[5] = "6000000004"; stripRows[6] = "3000000001"; stripRows[7] = "S00000000S"; stripRows[8] = "9000000007"; stripRows[9] = "6000000004";
                    }
                    if (variant == 4) { stripRows[0] = "3000000001"; stripRows[1] = "S00000000S"; stripRows[2] = "9000000007"; stripRows[3] = "3000000001"; stripRows[4] = "S00000000S";
                        stripRows[5] = "9000000007"; stripRows[6] = "3000000001"; stripRows[7] = "S00000000S"; stripRows[8] = "9000000007"; stripRows[9] = "6000000004";
                    }
                    if (stateEngine.bdrop == 5)
                    {stripRows[0] = "3000000001";stripRows[1] = "S00000000S";stripRows[2] = "9000000007";stripRows[3] = "3000000001";stripRows[4] = "S00000000S";
                        stripRows[5] = "9000000007";stripRows[6] = "3000000001";stripRows[7] = "S00000000S";stripRows[8] = "9000000007";stripRows[9] = "6000000004";
                    }
                }
                if (stripCode == "4")
                {
                    if (variant == 1) 
                    {
                        // From the bottom, row 8 is open only at column 8. The path runs up column
                        // 8 beside the column 7 pillar to row 1, then across to the gap at columns
                        // 4 and 5 in row 0; the area left of the pillar is reached through column
                        // 7 at row 5.
                        stripRows[0]="588900LHH5";stripRows[1]="5556000004";stripRows[2]="5222HHH904";stripRows[3]="6000000V04";
                        stripRows[4]="3000000D04";stripRows[5]="S000000004";stripRows[6]="9000000U04";stripRows[7]="6000000V04";stripRows[8]="5HHHHHH304";stripRows[9]="6000000004";
                    }
                    if (variant == 2) { stripRows[0] = "6000000004"; stripRows[1] = "3000000001"; stripRows[2] = "S00000000S"; stripRows[3] = "9000000007"; stripRows[4] = "6000000004";
                        stripRows[5] = "6000000004"; stripRows[6] = "3000000001"; stripRows[7] = "S00000000S"; stripRows[8] = "9000000007"; stripRows[9] = "6000000004";
                    }
                    if (variant == 3)
                    {stripRows[0] = "5HHR00LHH5";stripRows[1] = "3000000001";stripRows[2] = "S00000000S";stripRows[3] = "9000000001";stripRows[4] = "5HHR00LHH5";
                        stripRows[5] = "6000000004";stripRows[6] = "3000000001";stripRows[7] = "S00000000S";stripRows[8] = "9000000007";stripRows[9] = "6000000004";
                    }
                    if (variant == 4) {stripRows[0] = "3000000001";stripRows[1] = "S00000000S";stripRows[2] = "9000000007";stripRows[3] = "3000000001";stripRows[4] = "S00000000S";
                        stripRows[5] = "9000000007";stripRows[6] = "3000000001";stripRows[7] = "S00000000S";stripRows[8] = "9000000007";stripRows[9] = "6000000004";
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        stripRows[0] = "3000000001";stripRows[1] = "S00000000S";stripRows[2] = "9000000007";stripRows[3] = "3000000001";stripRows[4] = "S00000000S";
                        stripRows[5] = "9000000007";stripRows[6] = "3000000001";stripRows[7] = "S00000000S";stripRows[8] = "9000000007";stripRows[9] = "6000000004";
                    }
                }
                if (stripCode == "5")
                {
                    if (variant == 1 || variant == 3)
                    {
                        // A two-cell corridor runs down columns 4 and 5 between solid blocks, the
                        // same shape as the start strip. It has no spawn cells.
                        stripRows[0] = "6000000004"; stripRows[1] = "5889007885"; stripRows[2] = "5556004555"; stripRows[3] = "5556004555"; stripRows[4] = "5556004555";
                        stripRows[5] = "5556004555"; stripRows[6] = "5556004555"; stripRows[7] = "5556004555"; stripRows[8] = "5226001225"; stripRows[9] = "6000000004";
                    
                    }
                    if (variant == 2)
                    {
                        // Two-by-two blocks in columns 4 and 5 at rows 1 and 2, 4 and 5, and 7 and
                        // 8 split the room into left and right lanes. Rows 2 and 7 add four side
                        // spawns.
                        stripRows[0] = "6000000004"; stripRows[1] = "3000790001"; stripRows[2] = "S00013000S"; stripRows[3] = "9000000007"; stripRows[4] = "6000790004";
                        stripRows[5] = "6000130004"; stripRows[6] = "3000000001"; stripRows[7] = "S00079000S"; stripRows[8] = "9000130007"; stripRows[9] = "6000000004";
                    }
                    if (variant == 9)
                    {
                        stripRows[0] = "5900000075"; stripRows[1] = "2300000012"; stripRows[2] = "S00000000S"; stripRows[3] = "8900000078"; stripRows[4] = "5600000045";
                        stripRows[5] = "5600000045"; stripRows[6] = "2300000012";  stripRows[7] = "S00000000S"; stripRows[8] = "8R000000L8"; stripRows[9] = "6000000004";

                    }
                    if (variant == 4)
                    {
                        stripRows[0] = "3000000001"; stripRows[1] = "S00000000S"; stripRows[2] = "9000000007"; stripRows[3] = "3000000001";
                        stripRows[4] = "S00000000S"; stripRows[5] = "9000000007"; stripRows[6] = "3000000001"; stripRows[7] = "S00000000S";
                        stripRows[8] = "9000000007"; stripRows[9] = "6000000004";
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        stripRows[0] = "3000000001"; stripRows[1] = "S00000000S"; stripRows[2] = "9000000007"; stripRows[3] = "3000000001";
                        stripRows[4] = "S00000000S"; stripRows[5] = "9000000007"; stripRows[6] = "3000000001"; stripRows[7] = "S00000000S";
                        stripRows[8] = "9000000007"; stripRows[9] = "6000000004";
                    }
                }
                if (stripCode == "S")
                {
                    {stripRows[0] = "5889007885";stripRows[1] = "5556004555";stripRows[2] = "5556004555";stripRows[3] = "5556004555";stripRows[4] = "5556004555";
                        stripRows[5] = "5556004555";stripRows[6] = "5556004555";stripRows[7] = "5556004555";stripRows[8] = "5556004555";stripRows[9] = "5555885555";
                    }
                }
                if (stripCode == "6")
                {
                    // A winding room: rows 0, 2 and 8 are partial walls, and spawns sit on both
                    // sides at row 1, on the left at row 4 and on the right at row 5.
                    if (variant == 1) 
                    {stripRows[0] = "2HHR00LHH2";stripRows[1] = "S00000000S";stripRows[2] = "900LHHHHH8";stripRows[3] = "3000000004";stripRows[4] = "S00U000001";
                        stripRows[5] = "900D00000S";stripRows[6] = "6000000007";stripRows[7] = "600U000004";stripRows[8] = "6001HHHHH5";stripRows[9] = "6000000004";
                    }
                    if (variant == 2) {
                        stripRows[0] = "6000000004";stripRows[1] = "3000000001";stripRows[2] = "S000X0000S";stripRows[3] = "90X0000LH8";stripRows[4] = "6000000004";
                        stripRows[5] = "60000X0X04";stripRows[6] = "3000000001";stripRows[7] = "S00X00000S";stripRows[8] = "900000X007";stripRows[9] = "6000000004";
                    }
                    if (variant == 3) {
                        // Alternating walls with gaps at columns 7 and 8 in rows 2 and 6 and at
                        // columns 1 and 2 in row 4 force a weave up to the gap at columns 4 and 5
                        // in row 0.
                        stripRows[0] = "5HHR00LHH5";stripRows[1] = "6000000001";stripRows[2] = "2HHHHHR00S";stripRows[3] = "S000000009";
                        stripRows[4] = "900LHHHHH5";stripRows[5] = "6000000004";stripRows[6] = "2HHHHHR001";stripRows[7] = "S00000000S";
                        stripRows[8] = "9000000007";stripRows[9] = "6000000004";
                    }
                    if (variant == 4) {
                        stripRows[0] = "3000000001";stripRows[1] = "S00000000S";stripRows[2] = "9000000007";stripRows[3] = "3000000001";
                        stripRows[4] = "S00000000S";stripRows[5] = "9000000007";stripRows[6] = "3000000001";
                        stripRows[7] = "S00000000S";stripRows[8] = "9000000007";stripRows[9] = "6000000004";
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        stripRows[0] = "3000000001";stripRows[1] = "S00000000S";stripRows[2] = "9000000007";stripRows[3] = "3000000001";
                        stripRows[4] = "S00000000S";stripRows[5] = "9000000007";stripRows[6] = "3000000001";
                        stripRows[7] = "S00000000S";stripRows[8] = "9000000007";stripRows[9] = "6000000004";
                    }
                }
                // Turns each character into a block at cell (j1, i1) of this strip, centred at (64
                // + 128*j1, stripY + 128*i1 + 64). Column 0 spans x 0 to 127 and column 9 spans
                // 1152 to 1279. For example, row 2, column 3 of strip 4 is centred at (448, 5440).
                for (int i1 = 0; i1 < 10; i1++)
                {
                    for (int j1 = 0; j1 < 10; j1++)
                    {
                        // The sixteen wall characters 1 to 9, U, V, D, H, L, R and x each put a
                        // different one of the sixteen possible 0/1 patterns into counter1 to
                        // counter4. All have sPointer 0 except 'x' (4), and all set flag1, which
                        // the play code treats as a solid wall. '0', 'X' and any other character
                        // without a case leave the cell empty and use no block entry.
                        if (stripRows[i1].Substring(j1, 1) == "1") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY+128*i1+64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 0; block[blockCount].counter3 = 1; block[blockCount].counter4 = 1; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "2") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 0; block[blockCount].counter3 = 1; block[blockCount].counter4 = 0; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "3") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 1; block[blockCount].counter3 = 1; block[blockCount].counter4 = 0; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "4") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 0; block[blockCount].counter3 = 0; block[blockCount].counter4 = 1; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "5") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 0; block[blockCount].counter3 = 0; block[blockCount].counter4 = 0; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "6") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 1; block[blockCount].counter3 = 0; block[blockCount].counter4 = 0; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "7") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 0; block[blockCount].counter3 = 0; block[blockCount].counter4 = 1; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "8") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 0; block[blockCount].counter3 = 0; block[blockCount].counter4 = 0; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "9") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 1; block[blockCount].counter3 = 0; block[blockCount].counter4 = 0; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "U") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 1; block[blockCount].counter3 = 0; block[blockCount].counter4 = 1; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "V") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 1; block[blockCount].counter3 = 0; block[blockCount].counter4 = 1; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "D") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1+64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 1; block[blockCount].counter3 = 1; block[blockCount].counter4 = 1; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "H") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 0; block[blockCount].counter3 = 1; block[blockCount].counter4 = 0; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "L") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 0; block[blockCount].counter3 = 1; block[blockCount].counter4 = 1; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "R") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 1; block[blockCount].counter3 = 1; block[blockCount].counter4 = 0; blockCount++; }
                        if (stripRows[i1].Substring(j1, 1) == "x") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 4; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 1; block[blockCount].counter3 = 1; block[blockCount].counter4 = 1; blockCount++; }
                        // Exit cells set flag1 false and leave counter1 to counter4 as they were,
                        // so player, bullets and zombies pass through them; updateImadeaclone
                        // finds them by sPointer 6.
                        if (stripRows[i1].Substring(j1, 1) == "E") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, stripY + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 6; block[blockCount].flag1 = false; blockCount++; }
                        // A spawn cell adds no block. Column 0 gives a left spawn 128 pixels
                        // outside the level at x -128 with var1 1, and column 9 a right spawn at x
                        // 1408 with var1 2. The spawn's Y is the row's centre, so zombies enter
                        // through that gap in the side wall.
                        if (stripRows[i1].Substring(j1, 1) == "S")
                        {
                            if (j1 < 4) { specCount++; aSpec[specCount].active = true; aSpec[specCount].position = 
                                  new Vector2(-128, stripY + 128 * i1 + 64); aSpec[specCount].var1 = 1; }
                            if (j1 > 4) { specCount++; aSpec[specCount].active = true; aSpec[specCount].position = 
                                  new Vector2(1408, stripY + 128 * i1 + 64); aSpec[specCount].var1 = 2; }
                        }
                    }
                }
            }

            // Zombie count grows by 10 per wave from a base of 50 and is capped at 200. For
            // example, wave 3 gives 80. The zombie array must hold at least this many entries.
            int zombieCount = 50 + stateEngine.wave * 10; if (zombieCount > 200) { zombieCount = 200; }
            // Each of the first zombieCount entries is placed by rejection. A position is drawn
            // with x in 150 to 1149 and y in 0 to 11499 and redrawn until its sHitBox(100, 100),
            // larger than the 64 by 64 box used in play, overlaps no block. Because y stays below
            // 11520, no zombie's position lies in the start strip.
            for (int i = 0; i < zombieCount; i++)
            {
                bool placed = false;
                while (!placed)
                {
                    zombie[i].position = new Vector2(random.Next(1000) + 150, random.Next(11500));
                    bool noCol = true;
                    // Every entry of block is tested, exit tiles included, not only the walls.
                    foreach (GameObject gO in block)
                    {
                        if (zombie[i].sHitBox(100, 100).Intersects(gO.hitbox())) { noCol = false; }
                    }
                    if (noCol)
                    {
                        // typeId is 1 to wave+4, capped at 9. Wave 1 gives 1 to 5, all basic; wave
                        // 2 first allows type 6; from wave 5 all five kinds can appear. For wave
                        // 3, typeId is 1 to 7, so five rolls in seven give a basic zombie.
                        int typeRange = stateEngine.wave + 4; if (typeRange > 9) { typeRange = 9; }
                        int typeId = random.Next(typeRange) + 1;
                        // Basic zombie: health 1 to 4 and a whole-number speed of 1 to 3.
                        if (typeId < 6)
                        {
                            zombie[i].alive = true; zombie[i].direction = 0.0f; zombie[i].typeCode = 1;
                            zombie[i].sPointer = 2; zombie[i].health = random.Next(4) + 1; zombie[i].speed = random.Next(3) + 1; placed = true;
                        }
                        if (typeId == 6)
                        {
                            zombie[i].alive = true; zombie[i].direction = 0.0f; zombie[i].typeCode = 1;
                            // Health 8 to 17; speed (1 to 3) / 1.5 gives about 0.67, 1.33 or 2.
                            zombie[i].sPointer = 8; zombie[i].health = random.Next(10) + 8; zombie[i].speed = (random.Next(3) + 1) / 1.5f; placed = true;
                        }
                        if (typeId == 7)
                        {
                            zombie[i].alive = true; zombie[i].direction = 0.0f; zombie[i].typeCode = 1;
                            // random.Next(5) / 2 is integer division, so 0 to 4 become 0, 0, 1, 1,
                            // 2 and speed is 5, 6 or 7, with 5 and 6 each twice as likely as 7.
                            zombie[i].sPointer = 9; zombie[i].health = random.Next(3) + 1; zombie[i].speed = 5 + (random.Next(5) / 2); placed = true;
                        }
                        if (typeId == 8)
                        {
                            zombie[i].alive = true; zombie[i].direction = 0.0f; zombie[i].typeCode = 1;
                            // Health 1 to 5 at a fixed speed of 1.
                            zombie[i].sPointer = 10; zombie[i].health = random.Next(5) + 1; zombie[i].speed = 1.0f; placed = true;
                        }
                        if (typeId == 9)
                        {
                            zombie[i].alive = true; zombie[i].direction = 0.0f; zombie[i].typeCode = 1;
                            // Health 5 to 8 at a fixed speed of 1.5; each of the five branches
                            // sets placed, so any typeId from 1 to 9 ends the retry loop.
                            zombie[i].sPointer = 12; zombie[i].health = random.Next(4) + 5; zombie[i].speed = 1.5f; placed = true;
                        }
                    }
                }
            }
            // The player starts in the start strip's corridor. The camera starts at 12440, the
            // largest Y the camera step in updateImadeaclone allows, 60 pixels above the player.
            player.position = new Vector2(640, 12500); cameraOff = new Vector2(640, 12440);
            // Setting counter1 to 0 hands the next call of updateImadeaclone to normal play; left
            // at 99, that call would rebuild the level again.
            stateEngine.counter1 = 0;
        }

        /// <summary>
        /// A new game from the title, replays included. counter1 = 99 makes the first update build
        /// the level, as level completion does for the later stages.
        /// </summary>
        public void initImadeaclone()
        {
            // Wave 1 gives the smallest horde (60 zombies), a typeId range of 1 to 5 so only basic
            // zombies appear, and the lowest spawn rate.
            stateEngine.wave = 1;
            // updateZombieLevel reads bdrop for the tileset, and nothing else sets it first.
            stateEngine.bdrop = 1;
            stateEngine.score1 = 0;
            stateEngine.lives1 = 3;
            // weapon1 values 1 to 3 are the pickups' typeCode, and the weapon timer only counts
            // down while weapon1 is above 0.
            stateEngine.weapon1 = (int)POWERUPTYPE.POWERUPTYPE_NORMAL;
            stateEngine.wepTimer1 = 0;
            // Fire cooldown 0, so the first trigger pull fires at once.
            player.counter1 = 0;
            player.beenHit = 0;
            // Pi faces up the level, the same facing the right stick gives when held up.
            player.direction = MathHelper.Pi;
            stateEngine.counter1 = 99;
            stateEngine.ready = true;
        }

        /// <summary>
        /// counter1 picks the mode: 99 builds a new level, below that is normal play. The level is
        /// 1280 wide and 12800 tall; the player walks up from the bottom to the "E" tiles.
        /// </summary>
        public void updateImadeaclone()
        {
            // Values above 99 run neither branch. Play needs counter1 below 99, so a call that
            // finds 99 only builds the level through the check at the end.
            if (stateEngine.counter1 < 99) { // normal playfield
                     // the red tint after a death
                     if (player.beenHit>0) { player.beenHit--; }

                     updateExplosions();
                     updateParticles();

                     //Reduce weapon time left within powerup
                     if (stateEngine.weapon1>0) {
                         // wepTimer1 is set to 750 on each pickup, so a weapon lasts 750 calls;
                         // when it runs out, weapon1 drops to 0 and the 15-frame pistol cooldown
                         // applies again.
                         stateEngine.wepTimer1--;
                         if (stateEngine.wepTimer1<=0) { stateEngine.weapon1=0; }
                     }

                     updateInput1();
                     // The pause is set only on the press edge, Start down now and up in oldGP1,
                     // so holding it does not pause again; the rest of this frame still runs.
                     if (nowGP1.Buttons.Start==ButtonState.Pressed) {
                         if (oldGP1.Buttons.Start==ButtonState.Released) { stateEngine.paused=true; }
                     }

                     // Move Player
                     player.velocity = new Vector2( 0, 0 ); // new position, nothing held
                     // Each axis moves 4 pixels and the pair is not normalised, so a diagonal
                     // moves about 5.66 pixels a frame. With opposite directions held, the later
                     // test, right or down, wins.
                     if (mHeldLeft1()) { player.velocity.X = -4; }
                     if (mHeldRight1()) { player.velocity.X = 4; }
                     if (mHeldUp1()) { player.velocity.Y = -4; }
                     if (mHeldDown1()) { player.velocity.Y = 4; }
                     // Each axis is tested one step ahead on its own, so a wall stops only the
                     // axis that runs into it and the player slides along it. "E" tiles have
                     // flag1 false and do not block.
                     Rectangle pXRect = new Rectangle((int)(player.position.X+player.velocity.X - player.sprite.Width/2), (int)(player.position.Y - player.sprite.Height/2), player.sprite.Width, player.sprite.Height);
                     Rectangle pYRect = new Rectangle((int)(player.position.X - player.sprite.Width/2), (int)(player.position.Y+player.velocity.Y - player.sprite.Height/2), player.sprite.Width, player.sprite.Height);
                     foreach (GameObject g in block) {
                             if (g.alive && g.flag1) {
                                 if (g.hitbox().Intersects(pXRect)) { player.velocity.X=0; }
                                 if (g.hitbox().Intersects(pYRect)) { player.velocity.Y=0; }
                             }
                     }
                     player.position+=player.velocity;
                     // "S" cells leave gaps in the side walls, so the player is held inside the
                     // 1280-wide level.
                     player.position.X = MathHelper.Clamp(player.position.X, player.sprite.Width/2, 1280 - player.sprite.Width/2);

                     // Aim with the right stick. Its Y is positive up, so it is turned over for the
                     // screen, and a quarter turn is taken off because (0, 1) is the forward
                     // direction: stick up gives -pi (pi), facing up the level.
                     if (Math.Abs(nowGP1.ThumbSticks.Right.X)>0.2f || Math.Abs(nowGP1.ThumbSticks.Right.Y)>0.2f) {
                         player.direction = (float)Math.Atan2(-nowGP1.ThumbSticks.Right.Y, nowGP1.ThumbSticks.Right.X) - (float)(Math.PI / 2);
                         player.rClamp();
                     }
                     // firePoint is (0, 20) turned to the facing, a point 20 pixels ahead of the
                     // player. It serves as both the muzzle offset and the bullet direction.
                     player.firePoint = Vector2.Transform(new Vector2 ( 0.0f, 20.0f ), Matrix.CreateRotationZ( player.direction ) );

                     //Fire Bullets
                     if (player.counter1>0) { player.counter1--; }
                     // counter1 is the fire cooldown in frames: 15 for the pistol, 5 for the
                     // machine gun, 20 for the shotgun and 10 for the rifle.
                     if ((nowGP1.Triggers.Right>0.2f) && (player.counter1<=0)) {
                         // The sound and the cooldown take effect whenever the trigger is past 0.2
                         // and the cooldown is 0, even if no free bullet slot is found below.
                         PlaySFX(2);
                         // j counts bullets placed by this pull: the first 'shots' dead entries of
                         // pBullet are used, one for most weapons and three for the shotgun.
                         int j = 1;
                         int shots = 1;
                         player.counter1 = 15;
                         if (stateEngine.weapon1==1) { player.counter1 = 5; }
                         if (stateEngine.weapon1==2) { player.counter1 = 20; shots = 3; }
                         if (stateEngine.weapon1==3) { player.counter1 = 10; }
                         foreach (GameObject o in pBullet) {
                             if (!o.alive && j<=shots) {
                                 o.alive = true;
                                 o.position = player.position + player.firePoint;
                                 // The bullet's velocity is 0.75 of the 20-pixel firePoint, a
                                 // length of 15, and is doubled to 30 for the rifle below.
                                 o.velocity = player.firePoint * 0.75f;
                                 o.direction = player.direction;
                                 // Bullets live 50 frames unless a wall stops them first.
                                 o.counter3 = 50;
                                 o.flag1 = false;
                                 // The shotgun's second and third bullets go 0.35 radians
                                 // either side.
                                 if (j==2) { o.velocity = Vector2.Transform( o.velocity, Matrix.CreateRotationZ ( -0.35f ) ); }
                                 if (j==3) { o.velocity = Vector2.Transform( o.velocity, Matrix.CreateRotationZ ( 0.35f ) ); }
                                 // The rifle's bullet is twice as fast and goes through zombies
                                 // (flag1), hitting each one it crosses.
                                 if (stateEngine.weapon1==3) { o.velocity = o.velocity * 2; o.flag1 = true; }
                                 j++;
                             }
                         }
                     }

                     //Update Bullets and cull
                     updatePlayerBullets(1);
                     foreach (GameObject c in pBullet) {
                             if (c.alive) {
                                 c.counter3--;
                                 if (c.counter3<=0) { c.alive=false; }
                             }
                     }
                     // Bullets are checked against walls first, so shots cannot pass through walls
                     // to hit zombies.
                     foreach (GameObject c in pBullet) {
                             if (c.alive) {
                                 foreach (GameObject h in block) {
                                         if (h.alive && h.flag1) {
                                             if (h.hitbox().Intersects(c.hitbox())) { c.alive=false; }
                                         }
                                 }
                             }
                     }
                     // Zombies have no sprite, so their box is given: 64x64 inside the 72x72 they
                     // are drawn at.
                     foreach (GameObject c in pBullet) {
                             if (c.alive) {
                                 foreach (Zombie z in zombie) {
                                         if (c.alive && z.alive) {
                                             // A normal bullet dies on its first hit, and the
                                             // c.alive test above stops it reaching a second
                                             // zombie in the same pass. A piercing bullet stays
                                             // alive, so while it still overlaps a zombie on later
                                             // frames, that zombie loses one health each frame.
                                             if (c.hitbox().Intersects(z.sHitBox(64, 64))) {
                                                 if (!c.flag1) { c.alive=false; }
                                                 z.health--;
                                                 if (z.health<=0) {
                                                     z.alive=false;
                                                     PlaySFX(0);
                                                     createExplosion(z.position, 72, 72);
                                                     createParticles(z.position, 20, 0, 100, 500, Color.DarkRed, 30);
                                                     // basic 10, fast 20, tough 30, the specials 50
                                                     if (z.sPointer==2) { stateEngine.score1+=10; }
                                                     if (z.sPointer==9) { stateEngine.score1+=20; }
                                                     if (z.sPointer==8) { stateEngine.score1+=30; }
                                                     if (z.sPointer==10 || z.sPointer==12) { stateEngine.score1+=50; }
                                                     // Rolls 1..30: 1 drops a machine gun (pow1),
                                                     // 2 a shotgun (powS), 3 a rifle (pow2), so one
                                                     // kill in ten drops a pickup. The first dead
                                                     // slot is taken; with none free the drop is
                                                     // lost.
                                                     int chanceOfPowerUp = random.Next(30) + 1;
                                                     if (chanceOfPowerUp<=3) {
                                                         bool dropped = false;
                                                         foreach (GameObject p in collectable) {
                                                             if (!p.alive && !dropped) {
                                                                 p.alive = true;
                                                                 // typeCode is the roll itself, 1 to 3, which becomes
                                                                 // weapon1 when the pickup is collected.
                                                                 p.typeCode = chanceOfPowerUp;
                                                                 if (chanceOfPowerUp==1) { p.sPointer = 5; }
                                                                 if (chanceOfPowerUp==2) { p.sPointer = 7; }
                                                                 if (chanceOfPowerUp==3) { p.sPointer = 11; }
                                                                 p.sprite = spriteBank[p.sPointer];
                                                                 p.position = z.position;
                                                                 p.direction = 0;
                                                                 dropped = true;
                                                             }
                                                         }
                                                     }
                                                 }
                                             }
                                         }
                                 }
                             }
                     }

                     // do collectable interactions: typeCode is the weapon it gives
                     foreach (GameObject b in collectable) {
                             // Picking up any weapon replaces the current one and restarts the
                             // 750-frame timer, even when it is the same weapon.
                             if (b.alive) {
                                 if (b.hitbox().Intersects(player.hitbox())) {
                                     b.alive=false;
                                     stateEngine.weapon1 = b.typeCode;
                                     stateEngine.wepTimer1 = 750;
                                     PlaySFX(3);
                                 }
                             }
                     }

                     // Zombies within two screens of the camera turn and walk at the player; the
                     // rest wait, or every zombie in the level would converge at once.
                     bool playerDead = false;
                     foreach (Zombie z in zombie) {
                             // The test is distance from the camera's Y. For example, with the
                             // camera at 12440, zombies between y 11000 and 13880 act and all
                             // others stay still.
                             if (z.alive && Math.Abs(z.position.Y-cameraOff.Y)<1440) {
                                 // Columns 0 and 9 hold the side walls (x 0 to 127 and 1152 to
                                 // 1279), so this branch covers zombies in or beyond them, which
                                 // move with no wall checks. A zombie fed from the top spawn at x
                                 // 640 is inside this range and chases at once.
                                 if (z.position.X<128 || z.position.X>1152) {
                                     // Outside the side walls, just fed in from a spawn point: it
                                     // walks straight on through the gap of its "S" cell.
                                     z.position += Vector2.Transform(new Vector2(0, z.speed), Matrix.CreateRotationZ(z.direction));
                                 } else {
                                     Vector2 dVect = player.position - z.position;
                                     // As game 9 aims its turrets: a quarter turn off atan2
                                     // makes (0, speed) point at the player.
                                     z.direction = (float)Math.Atan2(dVect.Y, dVect.X) - (float)(Math.PI / 2);
                                     // Velocity is rebuilt every frame from the new direction, so
                                     // a zombie stopped by a wall on one axis still moves along
                                     // the other.
                                     z.velocity = Vector2.Transform(new Vector2(0, z.speed), Matrix.CreateRotationZ(z.direction));
                                     // Walls stop each axis on its own, as for the player.
                                     Rectangle zXRect = new Rectangle((int)(z.position.X+z.velocity.X-32), (int)(z.position.Y-32), 64, 64);
                                     Rectangle zYRect = new Rectangle((int)(z.position.X-32), (int)(z.position.Y+z.velocity.Y-32), 64, 64);
                                     foreach (GameObject g in block) {
                                             if (g.alive && g.flag1) {
                                                 if (g.hitbox().Intersects(zXRect)) { z.velocity.X=0; }
                                                 if (g.hitbox().Intersects(zYRect)) { z.velocity.Y=0; }
                                             }
                                     }
                                     z.position += z.velocity;
                                 }
                                 // The touch test runs for every active zombie, including those
                                 // still outside the side walls.
                                 if (!playerDead && z.sHitBox(64, 64).Intersects(player.rHitBox(10))) { // player got nailed
                                     playerDead = true;
                                     createExplosion(player.position, 256, 256);
                                     PlaySFX(0);
                                     vibSet(1, up1, 1.0f, 30);
                                     // The dying section takes the life and clears the
                                     // zombies; the tint shows once play is back.
                                     player.beenHit = 30;
                                     stateEngine.dieCount = 50;
                                 }
                             }
                     }

                     // Feed zombies in from the spawn points near the camera. The roll in
                     // 1..300 is at most wave+2, so wave 1 spawns about once in 100 frames.
                     int randomNum = random.Next(300) + 1;
                     // For example, wave 10 gives 12 in 300, one frame in 25.
                     if (randomNum <= stateEngine.wave + 2) {
                         // Counts the active spawn points within 1440 of the camera's Y. The top
                         // spawn at y -1000 counts only while the camera is above y 440; at its
                         // limit of 360 it is 1360 away.
                         int nearOnes = 0;
                         for (int i = 1; i <= specCount; i++) {
                             if (aSpec[i].active && Math.Abs(aSpec[i].position.Y-cameraOff.Y)<1440) { nearOnes++; }
                         }
                         if (nearOnes>0) {
                             // Picks one nearby spawn point uniformly: pick starts at 0 to
                             // nearOnes-1 and the loop below reaches 0 at exactly one eligible
                             // point.
                             int pick = random.Next(nearOnes);
                             for (int i = 1; i <= specCount; i++) {
                                 if (aSpec[i].active && Math.Abs(aSpec[i].position.Y-cameraOff.Y)<1440) {
                                     if (pick==0) {
                                         bool bstop = false;
                                         // The first dead zombie entry is reused; with none free,
                                         // no zombie appears this time.
                                         foreach (Zombie z in zombie) {
                                             if (!bstop && !z.alive) {
                                                 bstop = true;
                                                 // A zombie outside the walls moves by its direction
                                                 // alone, so only position and direction are set
                                                 // here; velocity is computed once the chase branch
                                                 // takes over.
                                                 z.position = aSpec[i].position;
                                                 // var1 1 enters moving right, 2 moving left, 3
                                                 // comes down from above the level.
                                                 if (aSpec[i].var1==1) { z.direction = -(float)(Math.PI / 2); }
                                                 if (aSpec[i].var1==2) { z.direction = (float)(Math.PI / 2); }
                                                 if (aSpec[i].var1==3) { z.direction = 0.0f; }
                                                 // The same type roll as updateZombieLevel.
                                                 int typeRange = stateEngine.wave + 4; if (typeRange > 9) { typeRange = 9; }
                                                 int typeId = random.Next(typeRange) + 1;
                                                 if (typeId < 6) {
                                                     z.alive = true; z.typeCode = 1;
                                                     z.sPointer = 2; z.health = random.Next(4) + 1; z.speed = random.Next(3) + 1;
                                                 }
                                                 if (typeId == 6) {
                                                     z.alive = true; z.typeCode = 1;
                                                     z.sPointer = 8; z.health = random.Next(10) + 8; z.speed = (random.Next(3) + 1) / 1.5f;
                                                 }
                                                 if (typeId == 7) {
                                                     z.alive = true; z.typeCode = 1;
                                                     z.sPointer = 9; z.health = random.Next(3) + 1; z.speed = 5 + (random.Next(5) / 2);
                                                 }
                                                 if (typeId == 8) {
                                                     z.alive = true; z.typeCode = 1;
                                                     z.sPointer = 10; z.health = random.Next(5) + 1; z.speed = 1.0f;
                                                 }
                                                 if (typeId == 9) {
                                                     z.alive = true; z.typeCode = 1;
                                                     z.sPointer = 12; z.health = random.Next(4) + 5; z.speed = 1.5f;
                                                 }
                                             }
                                         }
                                     }
                                     // pick drops at every eligible point, the chosen one
                                     // included, so later points see it below zero and spawn
                                     // nothing.
                                     pick--;
                                 }
                             }
                         }
                     }

                     //Update Camera Offset
                     // The camera's X stays at 640, the level's middle. Its Y follows the player; a
                     // step that would take it above 360 or below 12440 is dropped, which keeps the
                     // view inside the 12800-pixel level.
                     camVel = new Vector2(0, player.position.Y - cameraOff.Y);
                     if ((cameraOff.Y + camVel.Y) < 360) { camVel.Y = 0; }
                     if ((cameraOff.Y + camVel.Y) > 12440) { camVel.Y = 0; }
                     cameraOff += camVel;
                     // The floor tiles move with the blocks.
                     tileOff -= camVel;
                     updateTileClamp();

                     // Touching a live "E" tile (sPointer 6) survives the stage.
                     foreach (GameObject g in block) {
                             // The loop does not stop at the first exit tile, so touching two of
                             // them sets the same two values twice.
                             if (g.alive && g.sPointer==6) {
                                 if (g.hitbox().Intersects(player.hitbox())) { stateEngine.triggerCount=200; stateEngine.section=Gcon.GS_LEVELCOMPLETE; }
                             }
                     }
                     // Death is checked after the stage end, so on a frame where both hold,
                     // section 8 wins.
                     if (playerDead) { stateEngine.section=Gcon.GS_PLAYERDYING; }
            }
            // Runs only when counter1 is exactly 99, which initImadeaclone sets and
            // updateZombieLevel clears, so a level is built once per such request.
            if (stateEngine.counter1==99) { updateZombieLevel(); } // transition state
        }
    }
}
