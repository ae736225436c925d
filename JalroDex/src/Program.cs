/*
 * Starts the game loop and disposes the game once Run returns.
 */
namespace JalroDex
{
    public static class Program
    {
        static void Main()
        {
            using (JalroDexGame game = new JalroDexGame())
            {
                game.Run();
            }
        }
    }
}
