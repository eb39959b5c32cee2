using System;
using System.IO;

namespace Host
{
    /// <summary>
    /// dotnet run --project Host -- [scene] [input file]: boots the game and reads input lines
    /// (press KEY, hold KEY N, call Object.Method [args], click Name, wait N, text Name, quit) from the file or stdin.
    /// The newsletter form posts to a list server that the Host starts on loopback, or to NEWSLETTER_URL when set.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = args.Length > 0 ? args[0] : SceneTable.Names[0];
            TextReader input = args.Length > 1 ? new StreamReader(args[1]) : Console.In;
            using var listServer = new ListServer.ListServer();
            SceneTable.NewsletterUrl = Environment.GetEnvironmentVariable("NEWSLETTER_URL") ?? listServer.Url;
            var player = new Player().Start(scene);
            var commands = new Commands(player, Console.Out);
            string line;
            while (!player.Quit && (line = input.ReadLine()) != null)
            {
                if (!commands.Run(line)) break;
            }
            return 0;
        }
    }
}
