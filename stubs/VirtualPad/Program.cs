// The game's start with the stand-in controller plugged in, for a machine without a real one.
namespace IxneVex
{
    static class VirtualPadProgram
    {
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Components.Add(new VirtualPad(game));
                game.Run();
            }
        }
    }
}
