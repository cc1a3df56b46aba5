// Stand-in for the iTween tweening plugin. Its tweens are only seen, never read back by the
// scripts, so every call here changes nothing.
using System.Collections;
using UnityEngine;

public class iTween
{
	/// <summary>Builds the argument table from name, value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void Stop(GameObject target)
	{
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
	}

	public static void PunchScale(GameObject target, Hashtable args)
	{
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
	}
}
