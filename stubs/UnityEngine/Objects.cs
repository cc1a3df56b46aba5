// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform). Only the members that the game's scripts call; the
// messages, coroutines and scenes they rely on run in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Objects are kept in plain lists: each GameObject has a component list, each Transform has a
	/// list of its children, and every scene object is in Engine.objects. Instantiate copies by
	/// reflection over fields rather than through Unity's serialization.
	/// </summary>
	public class Object
	{
		public string name;

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>Copies a GameObject with its children and its components' fields. References
		/// inside the copied hierarchy point at the copies, as in the engine.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map)
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			Engine.ActivateTree(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			// The copy keeps the original's name exactly, whereas Unity adds "(Clone)" to it.
			var copy = new GameObject(source.name);
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localRotation = source.transform.localRotation;
			if (parent != null)
			{
				copy.transform.parent = parent;
			}
			foreach (Component component in source.components)
			{
				if (component is Transform)
				{
					continue;
				}
				var clone = (Component)Activator.CreateInstance(component.GetType());
				clone.owner = copy;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			// Every instance field is copied as it stands, private or not, so a list or array is
			// shared with the original; Unity copies serialized fields only and gives the copy its
			// own lists. The walk stops before MonoBehaviour, so a copied script is always
			// enabled, even if its original was not.
			for (Type type = from.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(from);
					field.SetValue(to, value != null && map.TryGetValue(value, out object mapped) ? mapped : value);
				}
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in Engine.objects)
			{
				if (type.IsInstanceOfType(gameObject) && gameObject.activeInHierarchy)
				{
					return gameObject;
				}
				foreach (Component component in gameObject.components)
				{
					if (type.IsInstanceOfType(component) && gameObject.activeInHierarchy)
					{
						return component;
					}
				}
			}
			return null;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		readonly Transform ownTransform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		/// <summary>An asset (inScene false) lives outside the scene: it neither updates nor shows.</summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			if (inScene)
			{
				Engine.objects.Add(this);
			}
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			bool parentActive = ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy;
			active = value;
			if (parentActive)
			{
				Engine.HierarchyChanged(this, value);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			if (activeInHierarchy && Engine.objects.Contains(this) && !Engine.loading)
			{
				Engine.Activate(component);
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject gameObject, bool includeInactive, List<T> found) where T : class
		{
			if (!includeInactive && !gameObject.activeInHierarchy)
			{
				return;
			}
			foreach (Component component in gameObject.components)
			{
				if (component is T match)
				{
					found.Add(match);
				}
			}
			foreach (Transform child in gameObject.transform.children)
			{
				Collect(child.gameObject, includeInactive, found);
			}
		}

		/// <summary>As in the engine, an inactive object gets no message.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				received |= Engine.Send(component, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this);
		}
	}

	/// <summary>Position here is the parent's position plus the local one: no rotation or scale
	/// enters it.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			// Setting parent leaves localPosition unchanged, so the world position shifts with the
			// new parent, unlike Unity's parent setter, which keeps the world position.
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void SetAsLastSibling()
		{
			parentTransform.children.Remove(this);
			parentTransform.children.Add(this);
		}

		public void Rotate(Vector3 angles)
		{
			// Only eulerAngles changes, and here it is a separate field; localRotation stays as it
			// was, unlike Unity, where Rotate turns the rotation itself.
			eulerAngles = eulerAngles + angles;
		}
	}
}
