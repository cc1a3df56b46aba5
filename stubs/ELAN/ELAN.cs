// Stand-in for the ELAN local-notifications plugin. As on the device, the scheduled notifications
// outlast the game: they and the last ID are kept in PlayerPrefs, in persistentDataPath. send gives
// each notification a new ID and prints its title and fire date; each cancel is printed.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public enum EnumTimeType
{
	EnumTimeType_Second,
	EnumTimeType_Hour
}

[Serializable]
public class ELANNotification
{
	public int ID;
	public string title = string.Empty;
	public string message = string.Empty;
	public int delay;
	public EnumTimeType delayTypeTime = EnumTimeType.EnumTimeType_Second;
	public int repetition;
	public EnumTimeType repetitionTypeTime = EnumTimeType.EnumTimeType_Second;
	public bool useSound;
	public string soundName = string.Empty;
	public bool useVibration;
	public DateTime FireDate;

	public void setFireDate(DateTime date)
	{
		FireDate = date;
	}

	/// <summary>Schedules it under a new ID, which it returns.</summary>
	public int send()
	{
		ELANManager.Schedule(this);
		Console.Out.WriteLine("[notification] #" + ID + " '" + title + "' at " + FireDate.ToString("yyyy-MM-dd HH:mm:ss"));
		return ID;
	}
}

public static class ELANManager
{
	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	/// <summary>Notifications sent and not cancelled.</summary>
	public static List<ELANNotification> pending
	{
		get { return JsonSerializer.Deserialize<List<ELANNotification>>(PlayerPrefs.GetString("ELAN.pending", "[]"), options); }
	}

	static void Keep(List<ELANNotification> notifications)
	{
		PlayerPrefs.SetString("ELAN.pending", JsonSerializer.Serialize(notifications, options));
	}

	internal static void Schedule(ELANNotification notification)
	{
		notification.ID = PlayerPrefs.GetInt("ELAN.lastID") + 1;
		PlayerPrefs.SetInt("ELAN.lastID", notification.ID);
		List<ELANNotification> kept = pending;
		kept.Add(notification);
		Keep(kept);
	}

	static void Cancel(Predicate<ELANNotification> match)
	{
		List<ELANNotification> kept = pending;
		foreach (ELANNotification notification in kept.FindAll(match))
		{
			Console.Out.WriteLine("[notification] #" + notification.ID + " cancelled");
		}
		if (kept.RemoveAll(match) > 0)
		{
			Keep(kept);
		}
	}

	public static void CancelLocalNotification(int id)
	{
		Cancel(n => n.ID == id);
	}

	public static void CancelRepeatingNotification()
	{
		Cancel(n => n.repetition > 0);
	}

	public static void CancelAllNotifications()
	{
		Cancel(n => true);
	}
}
