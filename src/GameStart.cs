using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The build's scene list, and the start that builds each scene the way a loaded scene holds it:
/// a GameObject named after each script, references between the scripts, a placeholder named
/// after every other empty engine or NGUI field, windows and effects left inactive until the code
/// shows them, and the inspector values that no script gives.
/// </summary>
public static class GameStart
{
	public static readonly string[] Scenes = { "boot", "loading_1", "Menu", "level1", "level2", "level3", "level4", "level5", "level6" };

	static readonly Type[] widgetTypes = { typeof(UILabel), typeof(UITexture), typeof(UISprite), typeof(UIProgressBar), typeof(UIInput), typeof(UIScrollView) };
	static List<MonoBehaviour> scripts;

	public static void Build(int nSceneIndex)
	{
		scripts = new List<MonoBehaviour>();
		switch (Scenes[nSceneIndex])
		{
			case "boot":
				Add<LoadLevelImmediate>().nLevelToLoad = 1;
				break;
			case "loading_1":
				spinner_levelload spinner = Add<spinner_levelload>();
				spinner.nLevelToLoad = 2;
				spinner.nTotalWaitTime = 3;
				break;
			case "Menu":
				BuildMenu();
				break;
		}
		foreach (MonoBehaviour script in scripts.ToArray())
		{
			Fill(script, script.gameObject);
		}
	}

	static void BuildMenu()
	{
		Add<FileIO>();
		Add<TopBarSystem>().bMainMenuMode = true;
		Add<MainMenuSystem>();
		Add<MembershipRewards>();
		Add<neon_flasher>();
		Add<SaveTotalOpens>();
		MessageBoxSystem messagebox = Add<MessageBoxSystem>();
		messagebox.main_script = new[] {
			new script_list { sSpeakerName = "Host", sSpeakerMessage = "Welcome to the lobby!" },
			new script_list { sSpeakerName = "Host", sSpeakerMessage = "Pick a slot and spin to rank up." }
		};
		Hide(messagebox, "MessageBoxMainObject");
		Hide(Find<TopBarSystem>(), "obj_PlayerRank_upgrade_fx");
		Hide(Find<MainMenuSystem>(), "obj_tournaments_resultsbutton_indicator");
	}

	static T Add<T>() where T : MonoBehaviour
	{
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		scripts.Add(script);
		return script;
	}

	static T Find<T>() where T : MonoBehaviour
	{
		return (T)scripts.Find(script => script is T);
	}

	/// <summary>Creates the placeholder of an engine field now and leaves it inactive.</summary>
	static void Hide(MonoBehaviour owner, string sField)
	{
		FieldInfo field = owner.GetType().GetField(sField);
		if (field.GetValue(owner) == null)
		{
			field.SetValue(owner, Placeholder(field.FieldType, sField, owner.gameObject));
		}
		object value = field.GetValue(owner);
		(value as GameObject ?? ((Component)value).gameObject).SetActive(false);
	}

	/// <summary>Gives every empty serialized field what a loaded scene gives it: the scene's script
	/// of its type, a placeholder, an empty string or array, or a new serializable object.</summary>
	static void Fill(object owner, GameObject ownerObject)
	{
		for (Type type = owner.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(object); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				bool serialized = field.IsPublic && !field.IsInitOnly && !field.IsNotSerialized;
				if (!serialized || field.GetValue(owner) != null)
				{
					continue;
				}
				Type fieldType = field.FieldType;
				object value = null;
				if (fieldType == typeof(string))
				{
					value = string.Empty;
				}
				else if (fieldType.IsArray)
				{
					value = Array.CreateInstance(fieldType.GetElementType(), 0);
				}
				else if (typeof(MonoBehaviour).IsAssignableFrom(fieldType) && Array.IndexOf(widgetTypes, fieldType) < 0)
				{
					value = scripts.Find(script => fieldType.IsInstanceOfType(script));
				}
				else if (typeof(UnityEngine.Object).IsAssignableFrom(fieldType) && ownerObject != null)
				{
					value = Placeholder(fieldType, field.Name, ownerObject);
				}
				else if (fieldType.IsClass && fieldType.IsDefined(typeof(SerializableAttribute)) && !typeof(IEnumerable).IsAssignableFrom(fieldType))
				{
					value = Activator.CreateInstance(fieldType);
					Fill(value, null);
				}
				if (value != null)
				{
					field.SetValue(owner, value);
				}
			}
		}
	}

	/// <summary>A blank asset, or a child object of the owner named after the field.</summary>
	static object Placeholder(Type type, string sName, GameObject owner)
	{
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
		{
			return Resources.Load(sName, type);
		}
		var placeholder = new GameObject(sName);
		placeholder.transform.parent = owner.transform;
		if (type == typeof(GameObject))
		{
			return placeholder;
		}
		return type == typeof(Transform) ? placeholder.transform : placeholder.AddComponent(type);
	}
}
