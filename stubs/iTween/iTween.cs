// Stand-in for the iTween tweening plugin. Its tweens are only seen, never read back by the
// scripts, so every call here changes nothing.
using System.Collections;
using UnityEngine;

public class iTween
{
	/// <summary>The argument table, which no tween here reads.</summary>
	public static Hashtable Hash(params object[] args)
	{
		return new Hashtable();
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
