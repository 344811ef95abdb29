/*
 * Boots the game with the first argument, or "save", as its save directory, then runs each input
 * line as a command; quitting ends the loop.
 */
using System;

namespace Play
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Session.Boot(args.Length > 0 ? args[0] : "save");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!Session.Run(line)) return;
            }
            Session.Run("quit");
        }
    }
}
