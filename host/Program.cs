// The host's start: builds 1_Cover, then reads one command a line until the input ends, `quit`
// or Application.Quit.
using System;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main()
		{
			Game game = new Game(Console.Out);
			game.Load("1_Cover");
			string line;
			while (!game.Ended && (line = Console.ReadLine()) != null)
			{
				Console.WriteLine("> " + line);
				game.Do(line);
			}
			// Unity writes the saved values when the application ends.
			PlayerPrefs.Save();
			return 0;
		}
	}
}
