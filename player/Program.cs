// Stands in for the Unity player: the console start. Reads the options, then one typed command a line from standard input.
using System;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var options = new Options();
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--prefs": options.prefsFile = args[++i]; break;
					case "--android": options.android = true; break;
					case "--cheats": options.cheats = true; break;
					case "--scene": options.scene = args[++i]; break;
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}
			var host = new Host(options);
			host.Start();
			Console.WriteLine(host.Show());
			string line;
			while (!host.Quit && (line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
				Console.WriteLine("> " + line.Trim());
				string output = host.Command(line);
				if (output.Length > 0) Console.WriteLine(output);
			}
			return 0;
		}
	}
}
