// The host example: starts the game at its first scene and plays it by commands read from
// standard input, one a line, until the input ends.
using System;

namespace GameHost
{
	public static class Program
	{
		public static void Main()
		{
			var runner = new CommandRunner(Console.Out);
			runner.StartGame();
			string line;
			while ((line = Console.ReadLine()) != null) runner.Run(line);
		}
	}
}
