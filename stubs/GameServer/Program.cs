// Stand-in for the game's web server: `dotnet run --project stubs/GameServer`, on 127.0.0.1 at the port
// of the setting GAME_SERVER_PORT (8091 by default).
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main()
		{
			int port;
			if (!int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out port)) port = 8091;
			using (new Server(port))
			{
				Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + "/");
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
