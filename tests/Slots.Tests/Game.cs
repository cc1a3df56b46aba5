using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the console player does, in a fresh save folder.</summary>
static class Game
{
	public static string DataPath;

	public static void Start(bool freshSave = true)
	{
		if (freshSave || DataPath == null)
		{
			DataPath = Path.Combine(Path.GetTempPath(), "slots-test-" + Guid.NewGuid().ToString("N"));
		}
		Environment.SetEnvironmentVariable(Application.DataPathSetting, DataPath);
		// No server listens on port 1: every request takes the scripts' error path at once.
		Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:1");
		Player.Boot();
	}

	/// <summary>Runs the player's commands and returns what they print.</summary>
	public static string Do(params string[] commands)
	{
		return string.Concat(commands.Select(Player.Command));
	}

	public static T Script<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>The text `show` prints for one object path.</summary>
	public static string Shown(string path)
	{
		string line = Player.Show().Split('\n').FirstOrDefault(l => l.StartsWith(path + ": "));
		return line?.Substring(path.Length + 2);
	}
}
