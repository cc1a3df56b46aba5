// Stand-in for the Unity engine's value types, assets and services that the game's scripts call:
// Vector3, Color, Quaternion, Random, Debug, Input, Application, PlayerPrefs, Resources,
// Texture, AudioClip and AudioSource. Each holds its state only; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Set(float newX, float newY, float newZ)
		{
			x = newX;
			y = newY;
			z = newZ;
		}

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
	}

	public struct Quaternion
	{
		public float w;

		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		/// <summary>The maximum is included.</summary>
		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("error: " + message);
		}

		public static void LogException(Exception exception)
		{
			Engine.exceptions++;
			Console.Error.WriteLine("exception: " + exception);
		}
	}

	public enum KeyCode
	{
		Escape,
		Space
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		/// <summary>A key pressed by the player's `key` command: down and up in the next frame.</summary>
		public static void Press(KeyCode key)
		{
			Engine.keysDown.Add(key);
			keysUp.Add(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>The environment variable that names the folder for saves and PlayerPrefs.</summary>
		public const string DataPathSetting = "SLOTS_DATA_PATH";

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable(DataPathSetting);
				path = string.IsNullOrEmpty(path) ? Path.Combine(Environment.CurrentDirectory, "save") : path;
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		/// <summary>The scene changes after the current frame.</summary>
		public static void LoadLevel(int index)
		{
			Engine.RequestLevel(index);
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[open url] " + url);
		}

		public static void Quit()
		{
			Engine.Quit();
		}
	}

	/// <summary>Keys are kept in PlayerPrefs.json in persistentDataPath, written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string loadedFrom;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom))
						: new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out JsonElement value) && value.ValueKind == JsonValueKind.String ? value.GetString() : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out JsonElement value) && value.ValueKind == JsonValueKind.Number ? value.GetInt32() : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}

	/// <summary>The game's art and sound are missing: every path loads a blank asset of the asked
	/// type, named after the path. An untyped load is a sound, as every caller casts it so.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type type)
		{
			if (type == typeof(GameObject))
			{
				return new GameObject(path, false);
			}
			var asset = (Object)Activator.CreateInstance(type == typeof(Object) ? typeof(AudioClip) : type);
			asset.name = path;
			return asset;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		public float volume = 1f;
		bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = clip != null;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
