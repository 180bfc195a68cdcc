// The start: `dotnet run --project start [-- SCENE]` loads the scene (the farm by default), runs frames
// at a steady rate and plays the commands typed on standard input, one per line.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace FarmStart
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Player player = Boot.NewGame(args.Length > 0 ? args[0] : Scenes.Farm);
			BlockingCollection<string> lines = new BlockingCollection<string>();
			Thread reader = new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null) lines.Add(line);
				lines.CompleteAdding();
			}) { IsBackground = true };
			reader.Start();
			while (!player.Done)
			{
				string line;
				if (lines.TryTake(out line, (int)(Player.FrameSeconds * 1000))) player.Run(line);
				else if (lines.IsCompleted) break;
				else player.Frame();
			}
			return 0;
		}
	}
}
