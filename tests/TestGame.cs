// Runs the start's scenes and typed commands inside a test: a fresh PlayerPrefs file, then the start's Boot.
using System.Globalization;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class TestGame
{
	// Starts the program on a new save file (or on the given one, as a restart does) and returns that file.
	public static string Start(string prefsFile = null)
	{
		if(prefsFile == null)
			prefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N") + ".txt");
		EngineHost.PlayerPrefsFile = prefsFile;
		saveData.currentBattleQuest = null;	// a new program holds no battle of an earlier test
		Boot.Init();
		return prefsFile;
	}

	public static string Cmd(string line)
	{
		return Commands.Run(line);
	}

	public static string show()
	{
		return Cmd("show");
	}

	// a tap on that object; it must be there and active
	public static void press(string path)
	{
		Xunit.Assert.Equal("", Cmd("press " + path));
	}

	public static void wait(float seconds)
	{
		Cmd("wait " + seconds.ToString(CultureInfo.InvariantCulture));
	}
}
