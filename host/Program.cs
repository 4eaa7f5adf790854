using System;
using System.IO;

namespace Host
{
    /// <summary>
    /// Starts the game as Unity would and reads commands from the file given as the argument, or
    /// from standard input.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new GameHost(Console.Out);
            host.BuildScene();
            using (var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In)
            {
                host.Run(input);
            }
            return 0;
        }
    }
}
