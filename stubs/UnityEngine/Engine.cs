// Stand-in for the Unity engine's player loop: the scene list, scene loading, the messages it
// sends to scripts (Awake, OnEnable, OnDisable, Start, Update, OnApplicationQuit) and coroutines.
// Every frame is one fixed step of game time, and the frame count is the clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Frames run only when RunFrame is called, and each adds the fixed FrameTime, so game time is
	/// the frame count times 0.02 seconds; in Unity, frames take real and varying time. Scenes are
	/// built by sceneBuilder code rather than loaded from scene files, and a requested scene loads
	/// at the end of RunFrame.
	/// </summary>
	public static class Engine
	{
		/// <summary>Game time that one frame adds.</summary>
		public const float FrameTime = 0.02f;

		public static string[] sceneNames = new string[0];
		/// <summary>Builds a scene's objects by its index; set by the game's start.</summary>
		public static Action<int> sceneBuilder;
		public static int sceneIndex = -1;
		public static int exceptions;
		public static bool quitting;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool loading;
		internal static int frame;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int pendingLevel = -1;

		public static IEnumerable<GameObject> Objects
		{
			get { return objects; }
		}

		public static string sceneName
		{
			get { return sceneIndex < 0 ? string.Empty : sceneNames[sceneIndex]; }
		}

		internal static void RequestLevel(int index)
		{
			pendingLevel = index;
		}

		internal static void RequestLevel(string name)
		{
			int index = Array.IndexOf(sceneNames, name);
			if (index < 0)
			{
				Debug.LogError("Scene '" + name + "' is not in the build");
				return;
			}
			pendingLevel = index;
		}

		/// <summary>Unloads the scene and builds the one at index, then wakes its active objects.</summary>
		public static void LoadScene(int index)
		{
			// Unloading only deactivates the old roots, so their scripts get OnDisable but, unlike
			// in Unity, no OnDestroy, and every old object is then dropped from the scene.
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.activeInHierarchy && gameObject.transform.parent == null)
				{
					gameObject.SetActive(false);
				}
			}
			objects = new List<GameObject>();
			coroutines.Clear();
			sceneIndex = index;
			pendingLevel = -1;
			loading = true;
			try
			{
				sceneBuilder(index);
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.transform.parent == null)
				{
					ActivateTree(gameObject);
				}
			}
		}

		/// <summary>Runs one frame: Start where due, Update, the coroutines, then a requested scene
		/// change.</summary>
		public static void RunFrame()
		{
			frame++;
			List<MonoBehaviour> scripts = ActiveScripts();
			foreach (MonoBehaviour script in scripts)
			{
				if (!script.started && IsLive(script))
				{
					script.started = true;
					Call(script, "Start", null);
				}
			}
			foreach (MonoBehaviour script in scripts)
			{
				if (script.started && IsLive(script))
				{
					Call(script, "Update", null);
				}
			}
			foreach (Coroutine routine in coroutines.ToArray())
			{
				// IsLive requires the owner script to be enabled, so a disabled script's
				// coroutines pause until it is enabled again. In Unity, disabling a script does
				// not pause its coroutines; only deactivating its object stops them.
				if (!routine.done && routine.lastFrame != frame && IsLive(routine.owner) && routine.Ready())
				{
					Step(routine);
				}
			}
			coroutines.RemoveAll(routine => routine.done);
			keysDown.Clear();
			Input.keysUp.Clear();
			if (pendingLevel >= 0 && !quitting)
			{
				LoadScene(pendingLevel);
			}
		}

		static bool IsLive(MonoBehaviour script)
		{
			return script.enabled && script.gameObject.activeInHierarchy && objects.Contains(script.gameObject);
		}

		static List<MonoBehaviour> ActiveScripts()
		{
			var scripts = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.activeInHierarchy)
				{
					foreach (Component component in gameObject.components)
					{
						if (component is MonoBehaviour script && script.enabled)
						{
							scripts.Add(script);
						}
					}
				}
			}
			return scripts;
		}

		/// <summary>Sends OnApplicationQuit to every active script and ends the player.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour script in ActiveScripts())
			{
				Call(script, "OnApplicationQuit", null);
			}
			quitting = true;
		}

		internal static void ActivateTree(GameObject root)
		{
			if (root.activeInHierarchy && objects.Contains(root))
			{
				HierarchyChanged(root, true);
			}
		}

		/// <summary>root's activeInHierarchy changed: wake or send OnEnable/OnDisable to every script
		/// below it that follows.</summary>
		internal static void HierarchyChanged(GameObject root, bool nowActive)
		{
			if (loading)
			{
				return;
			}
			foreach (Component component in root.components.ToArray())
			{
				if (nowActive)
				{
					Activate(component);
				}
				else if (component is MonoBehaviour script && script.enabled)
				{
					Call(script, "OnDisable", null);
					StopCoroutines(script);
				}
			}
			foreach (Transform child in root.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					HierarchyChanged(child.gameObject, nowActive);
				}
			}
		}

		internal static void Activate(Component component)
		{
			if (component is MonoBehaviour script)
			{
				if (!script.awoken)
				{
					script.awoken = true;
					Call(script, "Awake", null);
				}
				if (script.enabled && script.gameObject.activeInHierarchy)
				{
					Call(script, "OnEnable", null);
				}
			}
		}

		/// <summary>SendMessage for one component: true when it has the method.</summary>
		internal static bool Send(Component component, string methodName, object value)
		{
			MethodInfo method = Find(component.GetType(), methodName);
			if (method == null)
			{
				return false;
			}
			Call(component, methodName, value);
			return true;
		}

		static MethodInfo Find(Type type, string methodName)
		{
			if (!methods.TryGetValue((type, methodName), out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (method.Name == methodName && method.GetParameters().Length <= 1)
						{
							found = method;
							break;
						}
					}
				}
				methods[(type, methodName)] = found;
			}
			return found;
		}

		/// <summary>Calls a message by name. An exception is logged, as the engine does, and the
		/// frame goes on.</summary>
		internal static void Call(Component target, string methodName, object value)
		{
			MethodInfo method = Find(target.GetType(), methodName);
			if (method == null)
			{
				return;
			}
			ParameterInfo[] parameters = method.GetParameters();
			try
			{
				object[] args = parameters.Length == 0 ? null : new[] { Convert(value, parameters[0].ParameterType) };
				object result = method.Invoke(target, args);
				if (result is IEnumerator routine && target is MonoBehaviour script)
				{
					StartCoroutine(script, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (Exception e)
			{
				Debug.LogError("Failed to call " + methodName + " of " + target.GetType().Name + ": " + e.Message);
			}
		}

		/// <summary>The whole frames that a span of game time takes, so that a wait of a whole
		/// number of frames takes exactly that many at any game time.</summary>
		internal static int Frames(float seconds)
		{
			return (int)Math.Ceiling(seconds / FrameTime - 0.001f);
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
			{
				return value ?? (type.IsValueType ? Activator.CreateInstance(type) : null);
			}
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine(owner, routine);
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				coroutine.done = true;
				return coroutine;
			}
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine routine in coroutines)
			{
				if (routine.owner == owner)
				{
					routine.done = true;
				}
			}
		}

		static void Step(Coroutine routine)
		{
			routine.lastFrame = frame;
			try
			{
				if (!routine.routine.MoveNext())
				{
					routine.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				routine.done = true;
				Debug.LogException(e);
				return;
			}
			object current = routine.routine.Current;
			// A WaitForSeconds resumes after a whole number of fixed frames with no time scale,
			// unlike Unity, which measures it in scaled game time.
			routine.resumeFrame = current is WaitForSeconds wait ? frame + Frames(wait.seconds) : frame;
			routine.waitingOn = current is IEnumerator nested ? StartCoroutine(routine.owner, nested) : current;
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		internal int lastFrame;
		internal int resumeFrame;
		internal object waitingOn;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Ready()
		{
			switch (waitingOn)
			{
				case WaitForSeconds _:
					return Engine.frame >= resumeFrame;
				case Coroutine other:
					return other.done;
				case WWW request:
					return request.isDone;
				default:
					return true;
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
