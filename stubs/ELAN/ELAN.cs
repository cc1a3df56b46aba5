// Stand-in for the ELAN local-notifications plugin. send gives each notification a new ID, prints
// its title and fire date, and keeps it in ELANManager.pending; the Cancel calls remove them.
using System;
using System.Collections.Generic;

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

	bool bFireDateSet;
	DateTime fireDate;

	/// <summary>When it fires; without setFireDate, now plus the delay.</summary>
	public DateTime FireDate
	{
		get { return bFireDateSet ? fireDate : DateTime.Now + Span(delay, delayTypeTime); }
	}

	public void setFireDate(DateTime date)
	{
		fireDate = date;
		bFireDateSet = true;
	}

	/// <summary>Schedules it under a new ID, which it returns.</summary>
	public int send()
	{
		ID = ELANManager.NextID();
		ELANManager.pending.Add(this);
		Console.Out.WriteLine("[notification] #" + ID + " '" + title + "' at " + FireDate.ToString("yyyy-MM-dd HH:mm:ss"));
		return ID;
	}

	static TimeSpan Span(int amount, EnumTimeType type)
	{
		return type == EnumTimeType.EnumTimeType_Hour ? TimeSpan.FromHours(amount) : TimeSpan.FromSeconds(amount);
	}
}

public static class ELANManager
{
	/// <summary>Notifications sent and not cancelled.</summary>
	public static readonly List<ELANNotification> pending = new List<ELANNotification>();

	static int nLastID;

	internal static int NextID()
	{
		nLastID++;
		return nLastID;
	}

	public static void CancelLocalNotification(int id)
	{
		pending.RemoveAll(n => n.ID == id);
	}

	public static void CancelRepeatingNotification()
	{
		pending.RemoveAll(n => n.repetition > 0);
	}

	public static void CancelAllNotifications()
	{
		pending.Clear();
	}
}
