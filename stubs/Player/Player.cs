// Stand-in for the engine's player: a console program that loads scene 0, runs a frame, then
// takes one command a line from standard input (click, type, key, wait, show, quit) and runs at
// least one frame after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Unlike Unity's player, which runs frames continuously in real time, this program runs frames
/// only when Boot is called, after each command, and during a wait command. Input comes as text
/// commands, and Show prints each shown widget's content as a line of text instead of drawing it.
/// </summary>
public static class Player
{
	public static void Main(string[] args)
	{
		Boot();
		string line;
		while (!Engine.quitting && (line = Console.ReadLine()) != null)
		{
			Console.Write(Command(line));
			Console.Out.Flush();
		}
	}

	/// <summary>Starts the game afresh: scene 0 and its first frame.</summary>
	public static void Boot()
	{
		Engine.quitting = false;
		Engine.exceptions = 0;
		Engine.frame = 0;
		Engine.sceneNames = GameStart.Scenes;
		Engine.sceneBuilder = GameStart.Build;
		Engine.LoadScene(0);
		Engine.RunFrame();
	}

	/// <summary>Runs one command and returns what it prints.</summary>
	public static string Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return string.Empty;
		}
		string output = string.Empty;
		switch (words[0])
		{
			case "click" when words.Length >= 3:
				output = Click(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
				break;
			case "type" when words.Length >= 2:
				output = Type(words[1], string.Join(" ", words.Skip(2)));
				break;
			case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
				Input.Press(key);
				break;
			case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				for (int frames = Engine.Frames(seconds); frames > 1 && !Engine.quitting; frames--)
				{
					Engine.RunFrame();
				}
				break;
			case "show":
				return Show();
			case "quit":
				Application.Quit();
				return string.Empty;
			default:
				return "commands: click OBJECT METHOD [ARG] | type OBJECT TEXT | key KEYCODE | wait SECONDS | show | quit\n";
		}
		if (!Engine.quitting)
		{
			Engine.RunFrame();
		}
		return output;
	}

	static string Click(string objectName, string method, string arg)
	{
		GameObject target = Find(objectName, out string problem);
		if (target == null || !target.activeInHierarchy)
		{
			return problem ?? objectName + " is not shown\n";
		}
		object value = arg;
		if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number))
		{
			value = number;
		}
		target.SendMessage(method, value);
		return string.Empty;
	}

	static string Type(string objectName, string text)
	{
		GameObject target = Find(objectName, out string problem);
		UIInput input = target == null ? null : target.GetComponent<UIInput>();
		if (input == null)
		{
			return problem ?? objectName + " has no input\n";
		}
		input.value = text;
		return string.Empty;
	}

	/// <summary>Finds an object by its name or by the end of its path (Owner/field).</summary>
	public static GameObject Find(string name, out string problem)
	{
		List<GameObject> matches = Engine.Objects.Where(o => Path(o) == name || Path(o).EndsWith("/" + name)).ToList();
		if (matches.Count > 1)
		{
			matches = matches.Where(o => o.activeInHierarchy).ToList();
		}
		problem = matches.Count == 1 ? null : matches.Count == 0
			? "no object " + name + "\n"
			: name + " is ambiguous: " + string.Join(", ", matches.Select(Path)) + "\n";
		return matches.Count == 1 ? matches[0] : null;
	}

	static string Path(GameObject gameObject)
	{
		Transform parent = gameObject.transform.parent;
		return parent == null ? gameObject.name : Path(parent.gameObject) + "/" + gameObject.name;
	}

	/// <summary>The scene's name, then a line for each active object a player would see.</summary>
	public static string Show()
	{
		var screen = new StringBuilder(Engine.sceneName + "\n");
		foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null).ToList())
		{
			ShowTree(root, screen);
		}
		return screen.ToString();
	}

	static void ShowTree(GameObject gameObject, StringBuilder screen)
	{
		if (!gameObject.activeSelf)
		{
			return;
		}
		string seen = Describe(gameObject);
		if (seen != null)
		{
			screen.Append(Path(gameObject)).Append(seen).Append('\n');
		}
		foreach (Transform child in gameObject.transform.children.ToList())
		{
			ShowTree(child.gameObject, screen);
		}
	}

	static string Describe(GameObject gameObject)
	{
		UILabel label = gameObject.GetComponent<UILabel>();
		UITexture texture = gameObject.GetComponent<UITexture>();
		UISprite sprite = gameObject.GetComponent<UISprite>();
		UIProgressBar bar = gameObject.GetComponent<UIProgressBar>();
		UIInput input = gameObject.GetComponent<UIInput>();
		if (label != null)
		{
			return ": " + label.text.Replace("\n", " | ");
		}
		if (texture != null)
		{
			return ": [texture " + (texture.mainTexture == null ? "none" : texture.mainTexture.name) + "]";
		}
		if (sprite != null)
		{
			return ": [" + sprite.spriteName + "]";
		}
		if (bar != null)
		{
			return ": [bar " + bar.value.ToString("0.00", CultureInfo.InvariantCulture) + "]";
		}
		if (input != null)
		{
			return ": [input " + input.value + "]";
		}
		return null;
	}
}
