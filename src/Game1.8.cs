using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace IxneVex
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Rebuilds the whole level: resetAll first, then tileset, room strips, side spawners,
        /// zombies, and finally player and camera. The order matters because blocks must exist
        /// before zombies are placed, since placement tests against every block.
        /// </summary>
        public void updateZombieLevel()
        {
            resetAll();
            // bdrop selects the tileset. Values outside 1..5 leave backTile and spriteBank as they
            // were.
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

            int blockCount = 0; 
            // Slot 1 is a fixed spawner above the top of the level at y=-1000 with var1 3.
            // specCount starts at 1 so that the side spawners found later are appended after it.
            aSpec[1].active = true; aSpec[1].position = new Vector2(640, -1000); aSpec[1].var1 = 3; specCount = 1;

            // This first roll is overwritten for each strip before it is read.
            int val = (random.Next(4)) + 1;
            // The strip sequence starts with "E" at index 0 (top), has eight random room codes
            // "1".."6" at indices 1..8, and ends with "S" at index 9. That makes exactly 10
            // characters, which the Substring(i, 1) loop below reads.
            string levelset = "E"; 
            // Starting at 2 and stopping before 10 runs eight times, which is what keeps levelset
            // at 10 characters.
            for (int i = 2; i < 10; i++) 
            {
                int val1 = (random.Next(6) + 1) ;
                if (val1 == 1) { levelset += "1"; }
                if (val1 == 2) { levelset += "2"; }
                if (val1 == 3) { levelset += "3"; }
                if (val1 == 4) { levelset += "4"; }
                if (val1 == 5) { levelset += "5"; }
                if (val1 == 6) { levelset += "6"; }
            }
            levelset += "S";
            for (int i = 0; i <= 9; i++)
            {
                string val1 = (string)levelset.Substring(i, 1); 
                // Each strip is 1280 pixels tall: 10 rows of 128. Strip i starts at y = i*1280, so
                // strip 9 ("S") covers 11520..12799, where the player starts.
                float val2 = (float)(i*1280);
                string[] array1 = new string[10];
                // Every strip defaults to open rows framed by a "6" on the left and a "4" on the
                // right. Any row a layout does not overwrite keeps this frame. Each row must stay
                // exactly 10 characters, because the tile loop reads columns 0..9.
                for(int i1 = 0; i1 < 10; i1++) {array1[i1] = "6000000004";}
                // The variant is rolled again for each strip, so rooms of the same code can
                // differ. It only ranges over 1..4, so the "val == 5" and "val == 9" layouts are
                // never chosen. Code "5" uses its val 1 layout for both 1 and 3.
                val = (random.Next(4)) + 1;
                if (val1 == "E") { array1[0] = "6EEEEEEEE4"; array1[1]="6EEEEEEEE4"; array1[2]="6EEEEEEEE4"; }
                // Code "x" is never produced by the levelset generator, so this layout is not
                // used.
                if (val1 == "x") { array1[0] = "1000000001"; array1[1] = "1000000001"; array1[2] = "1000000001"; array1[3]="1000000001"; array1[4]="1000000001"; array1[5]="1000000001";
                    array1[6] = "1000000001"; array1[7] = "1000000001"; array1[8]="1000000001"; array1[9]="1000000001"; }
                if (val1 == "1")
                {
                    if (val == 1) {array1[0] = "6000000004"; array1[1]="6000000004"; array1[2] ="600U00U004"; array1[3]="600V00V004"; array1[4] = "600V00V004";
                        array1[5] = "600V00V004"; array1[6] = "600V00V004"; array1[7] = "600D00D004"; array1[8] ="6000000004"; array1[9] = "6000000004";
                    }
                    if (val == 2)
                    {
                        array1[0] = "6000000004"; array1[1] = "30X0000001"; array1[2] = "S0000X000S"; array1[3] = "9000000X07"; array1[4] = "6000X00004";
                        array1[5] = "60000X0004"; array1[6] = "300X000001"; array1[7] = "S0000X000S"; array1[8] = "90X0000007"; array1[9] = "6000000004";
                    }
                    if (val == 3)
                    {
                        array1[0] = "5HHR00LHH5"; array1[1] = "3000000001"; array1[2] = "S00000000S"; array1[3] = "9000000007"; array1[4] = "6000000004";
                        array1[5] = "6000000004"; array1[6] = "3000000001"; array1[7] = "S00000000S"; array1[8] = "9000000007"; array1[9] = "6000000004";
                    }
                    if (val == 4) {
                        array1[0] = "3000000001";array1[1] = "S00000000S";array1[2] = "9000000007";array1[3] = "3000000001";
                        array1[4] = "S00000000S"; array1[5] = "9000000007"; array1[6] = "3000000001"; array1[7] = "S00000000S";
                        array1[8] = "9000000007"; array1[9] = "6000000004";
                    }
                    // On backdrop 5, this overrides any variant with the plain side-spawner
                    // layout, so rooms on that backdrop have no interior obstacles.
                    if (stateEngine.bdrop == 5)
                    {
                        array1[0] = "3000000001"; array1[1] = "S00000000S"; array1[2] = "9000000007"; array1[3] = "3000000001";
                        array1[4] = "S00000000S"; array1[5] = "9000000007"; array1[6] = "3000000001"; array1[7] = "S00000000S";
                        array1[8] = "9000000007"; array1[9] = "6000000004";
                    }
                }
                if (val1 == "2")
                {
                    if (val == 1) 
                    { array1[0] = "588900LHH5"; array1[1] = "5556000004"; array1[2] = "5556000004"; array1[3] = "5555889004"; 
                        array1[4] = "5555556004"; array1[5] = "5555556004"; array1[6] = "2222223004"; array1[7] = "S000000004"; 
                        array1[8] = "9000000004"; array1[9] = "6000000004"; }
                    if (val == 2)
                    {array1[0] = "6000000004";array1[1] = "300000X001";array1[2] = "S000000X0S";array1[3] = "9000000007";array1[4] = "6000X00X04";
                        array1[5] = "60X0000004";array1[6] = "3000X00001";array1[7] = "S00000X00S";array1[8] = "90X0000007";array1[9] = "6000000004";
                    }
                    if (val == 3) {
                        array1[0] = "600LHHHHH5";array1[1] = "3000000001";array1[2] = "S00000000S";array1[3] = "9000000007";array1[4] = "6000000004";
                        array1[5] = "6000000004";array1[6] = "3000000001";array1[7] = "S00000000S";array1[8] = "9000000007";array1[9] = "6000000004";
                    }
                    if (val == 4) {
                        array1[0] = "3000000001";array1[1] = "S00000000S";array1[2] = "9000000007";array1[3] = "3000000001";
                        array1[4] = "S00000000S";array1[5] = "9000000007";array1[6] = "3000000001";array1[7] = "S00000000S";
                        array1[8] = "9000000007";array1[9] = "6000000004";
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        array1[0] = "3000000001";array1[1] = "S00000000S";array1[2] = "9000000007";array1[3] = "3000000001";
                        array1[4] = "S00000000S";array1[5] = "9000000007";array1[6] = "3000000001";array1[7] = "S00000000S";
                        array1[8] = "9000000007";array1[9] = "6000000004";
                    }
                }
                if (val1 == "3")
                {
                    if (val == 1) { array1[0] = "3000000x01"; array1[1] = "S00000000S"; array1[2] = "900x000x07"; array1[3] = "3000000001"; array1[4] = "S000x0000S"; array1[5] = "9000000007";
                        array1[6]="6000000x04";array1[7]="60x0000004";array1[8]="6000000x04";array1[9]="60x0000004";
                    }
                    if (val == 2) { array1[0] = "6000000004"; array1[1] = "300X000X01"; array1[2] = "S00000000S"; array1[3] = "90U0LR0U07"; array1[4] = "60V0000V04";
                        array1[5]="60V0000V04";array1[6]="30D0LR0D01";array1[7]="S00000000S";array1[8]="90X0000X07";array1[9]="6000000004";
                    }
                    if (val == 3) {
                        array1[0] = "5HHHHHR004"; array1[1] = "3000000001"; array1[2] = "S00000000S"; array1[3] = "9000000007"; array1[4] = "6000000004";
                        array1[5] = "6000000004"; array1[6] = "3000000001"; array1[7] = "S00000000S"; array1[8] = "9000000007"; array1[9] = "6000000004";
                    }
                    if (val == 4) { array1[0] = "3000000001"; array1[1] = "S00000000S"; array1[2] = "9000000007"; array1[3] = "3000000001"; array1[4] = "S00000000S";
                        array1[5] = "9000000007"; array1[6] = "3000000001"; array1[7] = "S00000000S"; array1[8] = "9000000007"; array1[9] = "6000000004";
                    }
                    if (val == 5)
                    {array1[0] = "3000000001";array1[1] = "S00000000S";array1[2] = "9000000007";array1[3] = "3000000001";array1[4] = "S00000000S";
                        array1[5] = "9000000007";array1[6] = "3000000001";array1[7] = "S00000000S";array1[8] = "9000000007";array1[9] = "6000000004";
                    }
                }
                if (val1 == "4")
                {
                    if (val == 1) 
                    {
                        array1[0]="588900LHH5";array1[1]="5556000004";array1[2]="5222HHH904";array1[3]="6000000V04";
                        array1[4]="3000000D04";array1[5]="S000000004";array1[6]="9000000U04";array1[7]="6000000V04";array1[8]="5HHHHHH304";array1[9]="6000000004";
                    }
                    if (val == 2) { array1[0] = "6000000004"; array1[1] = "3000000001"; array1[2] = "S00000000S"; array1[3] = "9000000007"; array1[4] = "6000000004";
                        array1[5] = "6000000004"; array1[6] = "3000000001"; array1[7] = "S00000000S"; array1[8] = "9000000007"; array1[9] = "6000000004";
                    }
                    if (val == 3)
                    {array1[0] = "5HHR00LHH5";array1[1] = "3000000001";array1[2] = "S00000000S";array1[3] = "9000000001";array1[4] = "5HHR00LHH5";
                        array1[5] = "6000000004";array1[6] = "3000000001";array1[7] = "S00000000S";array1[8] = "9000000007";array1[9] = "6000000004";
                    }
                    if (val == 4) {array1[0] = "3000000001";array1[1] = "S00000000S";array1[2] = "9000000007";array1[3] = "3000000001";array1[4] = "S00000000S";
                        array1[5] = "9000000007";array1[6] = "3000000001";array1[7] = "S00000000S";array1[8] = "9000000007";array1[9] = "6000000004";
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        array1[0] = "3000000001";array1[1] = "S00000000S";array1[2] = "9000000007";array1[3] = "3000000001";array1[4] = "S00000000S";
                        array1[5] = "9000000007";array1[6] = "3000000001";array1[7] = "S00000000S";array1[8] = "9000000007";array1[9] = "6000000004";
                    }
                }
                if (val1 == "5")
                {
                    if (val == 1 || val == 3)
                    {
                        array1[0] = "6000000004"; array1[1] = "5889007885"; array1[2] = "5556004555"; array1[3] = "5556004555"; array1[4] = "5556004555";
                        array1[5] = "5556004555"; array1[6] = "5556004555"; array1[7] = "5556004555"; array1[8] = "5226001225"; array1[9] = "6000000004";
                    
                    }
                    if (val == 2)
                    {
                        array1[0] = "6000000004"; array1[1] = "3000790001"; array1[2] = "S00013000S"; array1[3] = "9000000007"; array1[4] = "6000790004";
                        array1[5] = "6000130004"; array1[6] = "3000000001"; array1[7] = "S00079000S"; array1[8] = "9000130007"; array1[9] = "6000000004";
                    }
                    if (val == 9)
                    {
                        array1[0] = "5900000075"; array1[1] = "2300000012"; array1[2] = "S00000000S"; array1[3] = "8900000078"; array1[4] = "5600000045";
                        array1[5] = "5600000045"; array1[6] = "2300000012";  array1[7] = "S00000000S"; array1[8] = "8R000000L8"; array1[9] = "6000000004";

                    }
                    if (val == 4)
                    {
                        array1[0] = "3000000001"; array1[1] = "S00000000S"; array1[2] = "9000000007"; array1[3] = "3000000001";
                        array1[4] = "S00000000S"; array1[5] = "9000000007"; array1[6] = "3000000001"; array1[7] = "S00000000S";
                        array1[8] = "9000000007"; array1[9] = "6000000004";
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        array1[0] = "3000000001"; array1[1] = "S00000000S"; array1[2] = "9000000007"; array1[3] = "3000000001";
                        array1[4] = "S00000000S"; array1[5] = "9000000007"; array1[6] = "3000000001"; array1[7] = "S00000000S";
                        array1[8] = "9000000007"; array1[9] = "6000000004";
                    }
                }
                if (val1 == "S")
                {
                    {array1[0] = "5889007885";array1[1] = "5556004555";array1[2] = "5556004555";array1[3] = "5556004555";array1[4] = "5556004555";
                        array1[5] = "5556004555";array1[6] = "5556004555";array1[7] = "5556004555";array1[8] = "5556004555";array1[9] = "5555885555";
                    }
                }
                if (val1 == "6")
                {
                    if (val == 1) 
                    {array1[0] = "2HHR00LHH2";array1[1] = "S00000000S";array1[2] = "900LHHHHH8";array1[3] = "3000000004";array1[4] = "S00U000001";
                        array1[5] = "900D00000S";array1[6] = "6000000007";array1[7] = "600U000004";array1[8] = "6001HHHHH5";array1[9] = "6000000004";
                    }
                    if (val == 2) {
                        array1[0] = "6000000004";array1[1] = "3000000001";array1[2] = "S000X0000S";array1[3] = "90X0000LH8";array1[4] = "6000000004";
                        array1[5] = "60000X0X04";array1[6] = "3000000001";array1[7] = "S00X00000S";array1[8] = "900000X007";array1[9] = "6000000004";
                    }
                    if (val == 3) {
                        array1[0] = "5HHR00LHH5";array1[1] = "6000000001";array1[2] = "2HHHHHR00S";array1[3] = "S000000009";
                        array1[4] = "900LHHHHH5";array1[5] = "6000000004";array1[6] = "2HHHHHR001";array1[7] = "S00000000S";
                        array1[8] = "9000000007";array1[9] = "6000000004";
                    }
                    if (val == 4) {
                        array1[0] = "3000000001";array1[1] = "S00000000S";array1[2] = "9000000007";array1[3] = "3000000001";
                        array1[4] = "S00000000S";array1[5] = "9000000007";array1[6] = "3000000001";
                        array1[7] = "S00000000S";array1[8] = "9000000007";array1[9] = "6000000004";
                    }
                    if (stateEngine.bdrop == 5)
                    {
                        array1[0] = "3000000001";array1[1] = "S00000000S";array1[2] = "9000000007";array1[3] = "3000000001";
                        array1[4] = "S00000000S";array1[5] = "9000000007";array1[6] = "3000000001";
                        array1[7] = "S00000000S";array1[8] = "9000000007";array1[9] = "6000000004";
                    }
                }
                // Each character becomes one block centred in its 128px cell. X = 64 + col*128
                // spans 64..1216, and Y adds the strip offset. For example, row 2, column 3 of
                // strip 1 is at (448, 1472). "0" and "X" make no block.
                for (int i1 = 0; i1 < 10; i1++)
                {
                    for (int j1 = 0; j1 < 10; j1++)
                    {
                        // counter1..counter4 are per-tile flags distinguishing the wall codes. The
                        // digits and letters differ only in their 0/1 pattern, except "x"
                        // (sPointer 4) and "E" (sPointer 6, flag1 false).
                        if (array1[i1].Substring(j1, 1) == "1") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2+128*i1+64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        // blockCount grows with no bound check, so the block array must be large
                        // enough for every tile across all ten strips.
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 0; block[blockCount].counter3 = 1; block[blockCount].counter4 = 1; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "2") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 0; block[blockCount].counter3 = 1; block[blockCount].counter4 = 0; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "3") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 1; block[blockCount].counter3 = 1; block[blockCount].counter4 = 0; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "4") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 0; block[blockCount].counter3 = 0; block[blockCount].counter4 = 1; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "5") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 0; block[blockCount].counter3 = 0; block[blockCount].counter4 = 0; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "6") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 1; block[blockCount].counter3 = 0; block[blockCount].counter4 = 0; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "7") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 0; block[blockCount].counter3 = 0; block[blockCount].counter4 = 1; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "8") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 0; block[blockCount].counter3 = 0; block[blockCount].counter4 = 0; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "9") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 1; block[blockCount].counter3 = 0; block[blockCount].counter4 = 0; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "U") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 1; block[blockCount].counter3 = 0; block[blockCount].counter4 = 1; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "V") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 1; block[blockCount].counter3 = 0; block[blockCount].counter4 = 1; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "D") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1+64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 0; block[blockCount].counter2 = 1; block[blockCount].counter3 = 1; block[blockCount].counter4 = 1; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "H") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 0; block[blockCount].counter3 = 1; block[blockCount].counter4 = 0; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "L") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 0; block[blockCount].counter3 = 1; block[blockCount].counter4 = 1; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "R") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 0; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 1; block[blockCount].counter3 = 1; block[blockCount].counter4 = 0; blockCount++; }
                        if (array1[i1].Substring(j1, 1) == "x") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 4; block[blockCount].flag1 = true;
                        block[blockCount].counter1 = 1; block[blockCount].counter2 = 1; block[blockCount].counter3 = 1; block[blockCount].counter4 = 1; blockCount++; }
                        // "E" tiles skip the counter fields, so these keep whatever values
                        // resetAll or earlier use left in them.
                        if (array1[i1].Substring(j1, 1) == "E") { block[blockCount].alive = true; block[blockCount].position = new Vector2(64 + j1 * 128, val2 + 128 * i1 + 64);
                        block[blockCount].direction = 0.0f; block[blockCount].sPointer = 6; block[blockCount].flag1 = false; blockCount++; }
                        // An "S" cell makes no block. It adds an off-screen spawner beside that
                        // row instead. Columns below 4 put it at x=-128 with var1 1, and columns
                        // above 4 put it at x=1408 with var1 2. An "S" in column 4 adds nothing.
                        if (array1[i1].Substring(j1, 1) == "S")
                        {
                            // specCount is incremented before use. Slot 1 is already taken by the
                            // fixed spawner set above, so side spawners start at slot 2.
                            if (j1 < 4) { specCount++; aSpec[specCount].active = true; aSpec[specCount].position = 
                                  new Vector2(-128, val2 + 128 * i1 + 64); aSpec[specCount].var1 = 1; }
                            if (j1 > 4) { specCount++; aSpec[specCount].active = true; aSpec[specCount].position = 
                                  new Vector2(1408, val2 + 128 * i1 + 64); aSpec[specCount].var1 = 2; }
                        }
                    }
                }
            }

            // Zombie count grows by 10 per wave from a base of 50 and is capped at MAXPOWERUP. For
            // example, wave 3 gives 80. The zombie array must hold at least this many entries.
            int div1 = 50 + stateEngine.wave * 10; if (div1 > MAXPOWERUP) { div1 = MAXPOWERUP; }
            for (int i = 0; i < div1; i++)
            {
                bool flag1 = false;
                while (!flag1)
                {
                    // Retries random positions until the 100x100 hitbox clears every block. X
                    // falls in 150..1149 and Y in 0..11499, which covers the nine strips above the
                    // start strip. There is no retry limit, so this loop only ends while some free
                    // spot is reachable.
                    zombie[i].position = new Vector2(random.Next(1000) + 150, random.Next(11500));
                    bool noCol = true;
                    // Every block slot is tested, not just the first blockCount ones, so slots
                    // left over from earlier levels count as obstacles unless resetAll clears
                    // them.
                    foreach (GameObject gO in block)
                    {
                        if (zombie[i].sHitBox(100, 100).Intersects(gO.hitbox())) { noCol = false; }
                    }
                    if (noCol)
                    {
                        // The wave sets how many zombie types can appear. The range is wave+4
                        // capped at 9, so wave 1 rolls typeId 1..5 (only the basic type). Types
                        // 6..9 unlock one per wave from wave 2 to wave 5.
                        int val1 = stateEngine.wave + 4; if (val1 > 9) { val1 = 9; }
                        int typeId = random.Next(val1) + 1;
                        // typeIds 1..5 all map to the basic zombie, so the basic type stays the
                        // most common even once all nine ids are possible.
                        if (typeId < 6)
                        {
                            zombie[i].alive = true; zombie[i].direction = 0.0f; zombie[i].typeCode = 1;
                            zombie[i].sPointer = 2; zombie[i].health = random.Next(4) + 1; zombie[i].speed = random.Next(3) + 1; flag1 = true;
                        }
                        if (typeId == 6)
                        {
                            zombie[i].alive = true; zombie[i].direction = 0.0f; zombie[i].typeCode = 1;
                            // Speed is (1..3)/1.5, which gives about 0.67, 1.33 or 2.0. This type
                            // is slower but much tougher, with 8..17 health.
                            zombie[i].sPointer = 8; zombie[i].health = random.Next(10) + 8; zombie[i].speed = (random.Next(3) + 1) / 1.5f; flag1 = true;
                        }
                        if (typeId == 7)
                        {
                            zombie[i].alive = true; zombie[i].direction = 0.0f; zombie[i].typeCode = 1;
                            // Integer division makes random.Next(5)/2 equal to 0, 0, 1, 1 or 2, so
                            // speed is 5..7. This type is the fastest and has low health.
                            zombie[i].sPointer = 9; zombie[i].health = random.Next(3) + 1; zombie[i].speed = 5 + (random.Next(5) / 2); flag1 = true;
                        }
                        if (typeId == 8)
                        {
                            zombie[i].alive = true; zombie[i].direction = 0.0f; zombie[i].typeCode = 1;
                            zombie[i].sPointer = 10; zombie[i].health = random.Next(5) + 1; zombie[i].speed = 1.0f; flag1 = true;
                        }
                        if (typeId == 9)
                        {
                            zombie[i].alive = true; zombie[i].direction = 0.0f; zombie[i].typeCode = 1;
                            zombie[i].sPointer = 12; zombie[i].health = random.Next(4) + 5; zombie[i].speed = 1.5f; flag1 = true;
                        }
                    }
                }
            }
            // The player starts in the bottom "S" strip at y=12500. The camera offset sits 60px
            // above the player.
            player.position = new Vector2(640, 12500); cameraOff = new Vector2(640, 12440);
            // counter1 is cleared last so the new level starts from zero on it.
            stateEngine.counter1 = 0;
        }

        public void initImadeaclone()
        {
        }

        public void updateImadeaclone()
        {
        }
    }
}
