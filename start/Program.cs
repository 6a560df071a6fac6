// The start: `dotnet run --project start`, then one typed command a line (see README.md).
using System;

public static class Program
{
	public static void Main()
	{
		Boot.Init();
		UnityEngine.Random.seed = Environment.TickCount;	// other rolls each run, as Unity's; tests keep Boot's seed
		string line;
		while(!Commands.quit && (line = Console.ReadLine()) != null)
		{
			string output = Commands.Run(line);
			if(output.Length > 0)
				Console.WriteLine(output);
		}
	}
}
