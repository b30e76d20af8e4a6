using System;

// Starts the named scene (MainMenu, More, Level1 … Level20), then runs the commands typed on
// standard input, one a line.
public static class Program {
	public static int Main(string[] args) {
		if (args.Length == 0) {
			Console.WriteLine("usage: Example SCENE [--android]   (SCENE: MainMenu, More, Level1 … Level20)");
			return 1;
		}
		Host.Start(args[0], Array.IndexOf(args, "--android") >= 0);
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			try {
				string shown = Host.Run(line);
				if (shown != null) Console.WriteLine(shown);
			} catch (Exception e) {
				Console.WriteLine("Exception: " + e);
			}
		}
		return 0;
	}
}
