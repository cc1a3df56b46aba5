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
	static GameServer.Server server;

	/// <summary>The game server stand-in, started once on a free loopback port.</summary>
	public static GameServer.Server Server
	{
		get { return server ?? (server = GameServer.Server.Start(0)); }
	}

	/// <summary>Boots the game. With withServer, every host the scripts name reaches the server
	/// stand-in; without it, no server listens and the scripts' error paths run.</summary>
	public static void Start(bool freshSave = true, bool withServer = false)
	{
		if (freshSave || DataPath == null)
		{
			DataPath = Path.Combine(Path.GetTempPath(), "slots-test-" + Guid.NewGuid().ToString("N"));
		}
		Environment.SetEnvironmentVariable(Application.DataPathSetting, DataPath);
		// No server listens on port 1: there every request fails at once.
		Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + (withServer ? Server.Port : 1));
		Player.Boot();
	}

	/// <summary>Saves the changed save and starts the game again on it, in the lobby.</summary>
	public static FileIO Restart(FileIO file, bool withServer = false)
	{
		file.SaveGameData();
		Start(freshSave: false, withServer: withServer);
		Do("wait 4");
		return Script<FileIO>();
	}

	/// <summary>A new player with gold, who has taken the welcome bonus, in levelN.</summary>
	public static SlotMachine StartLevel(int nLevel, double dGold = 100000, bool withServer = false)
	{
		Start(withServer: withServer);
		Do("wait 4", "click ContinueMode btn_continue_click", "wait 1");
		FileIO file = Script<FileIO>();
		file.TotalGold = dGold;
		file.SaveGameData();
		Do("click LobbySystem btn_level_click " + nLevel, "wait 1");
		return Script<SlotMachine>();
	}

	/// <summary>Runs the player's commands, each on what the game shows, and returns what they
	/// print.</summary>
	public static string Do(params string[] commands)
	{
		string printed = string.Concat(commands.Select(Player.Command));
		Assert.DoesNotContain(" is not shown", printed);
		return printed;
	}

	/// <summary>What the commands print on standard output, where the stand-ins write.</summary>
	public static string Printed(params string[] commands)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			Do(commands);
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>The scene's script of type T, active or not.</summary>
	public static T Script<T>() where T : Component
	{
		return Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null && c.GetType() == typeof(T));
	}

	/// <summary>The text `show` prints for one object path.</summary>
	public static string Shown(string path)
	{
		string line = Player.Show().Split('\n').FirstOrDefault(l => l.StartsWith(path + ": "));
		return line?.Substring(path.Length + 2);
	}
}
