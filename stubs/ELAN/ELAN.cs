// Stand-in for the ELAN local-notifications plugin. As on the device, the scheduled notifications
// outlast the game: they and the last ID are kept in notifications.json in persistentDataPath.
// send gives each notification a new ID and prints its title and fire date; each cancel is printed.
using System;
using System.Collections.Generic;
using System.IO;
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
	sealed class Device
	{
		public int nLastID;
		public List<ELANNotification> pending = new List<ELANNotification>();
	}

	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	static string FilePath
	{
		get { return Path.Combine(Application.persistentDataPath, "notifications.json"); }
	}

	/// <summary>Notifications sent and not cancelled.</summary>
	public static List<ELANNotification> pending
	{
		get { return Load().pending; }
	}

	static Device Load()
	{
		return File.Exists(FilePath) ? JsonSerializer.Deserialize<Device>(File.ReadAllText(FilePath), options) : new Device();
	}

	internal static void Schedule(ELANNotification notification)
	{
		Device device = Load();
		device.nLastID++;
		notification.ID = device.nLastID;
		device.pending.Add(notification);
		File.WriteAllText(FilePath, JsonSerializer.Serialize(device, options));
	}

	static void Cancel(Predicate<ELANNotification> match)
	{
		Device device = Load();
		foreach (ELANNotification notification in device.pending.FindAll(match))
		{
			Console.Out.WriteLine("[notification] #" + notification.ID + " cancelled");
		}
		device.pending.RemoveAll(match);
		File.WriteAllText(FilePath, JsonSerializer.Serialize(device, options));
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
