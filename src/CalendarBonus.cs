/*
 * Runs a seven-day login reward panel. Each opening hides the lobby, fills the seven gold labels,
 * loads saved progress and posts a request for the server's date. The coroutine splits the reply
 * into year, month and day and compares them with the parts saved in sVar25, sVar37 and sVar38. If
 * any part has moved forward, it advances the streak saved in sVar24, highlights that day and
 * saves. btn_collect_gold then pays the gold for nBonusDay. Both buttons and the no-new-day path
 * return control by reactivating the lobby and deactivating this object.
 */
using UnityEngine;
using System.Collections;

public class CalendarBonus : MonoBehaviour {
	
	public LobbySystem main_lobby;
	public SlotMachine main_game_code;
	/// <summary>
	/// Gold per streak day; nothing in this class changes these values, which are only formatted
	/// into labels and paid out by btn_collect_gold.
	/// </summary>
	public int nGoldDay1Value;
	public int nGoldDay2Value;
	public int nGoldDay3Value;
	public int nGoldDay4Value;
	public int nGoldDay5Value;
	public int nGoldDay6Value;
	public int nGoldDay7Value;
	/// <summary>
	/// Working copies: the saved streak count and day of month read in OnEnable, and today's day of
	/// month taken from the reply.
	/// </summary>
	public string sPreviousBonusDay;
	public string sPreviousDayDate;
	public string sCurrentDayDate;
	public UILabel lbl_nGoldDay1;
	public UILabel lbl_nGoldDay2;
	public UILabel lbl_nGoldDay3;
	public UILabel lbl_nGoldDay4;
	public UILabel lbl_nGoldDay5;
	public UILabel lbl_nGoldDay6;
	public UILabel lbl_nGoldDay7;
	public UILabel lbl_MainMessage;
	/// <summary>
	/// Per-day backgrounds, with the day titles below; each bonus branch recolors all seven of
	/// both, so a highlight from an earlier opening never lingers.
	/// </summary>
	public UISprite sprite_BGDay1;
	public UISprite sprite_BGDay2;
	public UISprite sprite_BGDay3;
	public UISprite sprite_BGDay4;
	public UISprite sprite_BGDay5;
	public UISprite sprite_BGDay6;
	public UISprite sprite_BGDay7;
	public UILabel lbl_DayTitle1;
	public UILabel lbl_DayTitle2;
	public UILabel lbl_DayTitle3;
	public UILabel lbl_DayTitle4;
	public UILabel lbl_DayTitle5;
	public UILabel lbl_DayTitle6;
	public UILabel lbl_DayTitle7;
	
	public bool bSecond;
	/// <summary>
	/// Streak day reached on this opening, 1 to 7 once a bonus is granted, and saved back into
	/// sVar24 as text.
	/// </summary>
	public int nBonusDay;

	/// <summary>
	/// Runs on every activation, so each opening repeats the whole check; the lobby is hidden first
	/// and stays hidden until a path below reactivates it.
	/// </summary>
	void OnEnable()
	{
		main_lobby.gameObject.SetActive(false);
		bSecond = false;
		nBonusDay = 0;
		// The format #,##0 groups digits and drops decimals, e.g. 12500 shows as 12,500 under a
		// culture that groups with commas.
		lbl_nGoldDay1.text = string.Empty + nGoldDay1Value.ToString("#,##0");
		lbl_nGoldDay2.text = string.Empty + nGoldDay2Value.ToString("#,##0");
		lbl_nGoldDay3.text = string.Empty + nGoldDay3Value.ToString("#,##0");
		lbl_nGoldDay4.text = string.Empty + nGoldDay4Value.ToString("#,##0");
		lbl_nGoldDay5.text = string.Empty + nGoldDay5Value.ToString("#,##0");
		lbl_nGoldDay6.text = string.Empty + nGoldDay6Value.ToString("#,##0");
		lbl_nGoldDay7.text = string.Empty + nGoldDay7Value.ToString("#,##0");

		main_lobby.gameObject.SetActive(false);
		// Loaded before sVar24 and sVar25 are read, so the copies come from the latest load.
		main_game_code.file.LoadGameData();
		
		sPreviousBonusDay = main_game_code.file.sVar24;
		sPreviousDayDate = main_game_code.file.sVar25;
		// A missing streak count becomes 0 and is saved at once, so the int.Parse on it in the
		// coroutine gets a number and the first bonus lands on day 1.
		if (sPreviousBonusDay == string.Empty || sPreviousBonusDay == null) {
			sPreviousBonusDay = "0";
			
			main_game_code.file.sVar24 = "0";
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		
		// Get server time here.
		WWWForm form1 = new WWWForm();
		form1.AddField("action", "send");
		// The post starts here and the coroutine waits for it; deactivating this object before the
		// reply, as btn_close does, stops the coroutine, so that opening grants nothing.
		WWW www1 = new WWW("http://game-server.example/server_time_est.php", form1);
		StartCoroutine(get_server_time_and_check(www1));
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	IEnumerator WaitTimer(float dTime)
	{
		yield return new WaitForSeconds(dTime);
		bSecond = false;
	}
	
	/// <summary>
	/// Returns to the lobby without paying, and can be pressed while the request is still pending.
	/// </summary>
	public void btn_close()
	{
		main_lobby.gameObject.SetActive(true);
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Stops whatever sfx3 is playing, which after a bonus is the win sound, then plays the payout
	/// sound and restores music and effects to full volume after the 0.1 set when the bonus was
	/// found.
	/// </summary>
	public void btn_collect_gold()
	{
		string sSoundToPlay = "Audio/Succes_Money_01";
		AudioClip Temp_Player_Audio = (AudioClip) Resources.Load(sSoundToPlay);
		main_game_code.obj_sfx3.Stop();
		main_game_code.obj_sfx3.clip = Temp_Player_Audio;
		main_game_code.obj_sfx3.loop = false;
		main_game_code.obj_sfx3.pitch = 1;
		main_game_code.obj_sfx3.volume = 1;
		main_game_code.obj_sfx3.Play();
		main_game_code.obj_bgmusic.volume = 1;
		main_game_code.obj_sfx.volume = 1;
			
		// nBonusDay is cleared at each opening and set once the reply shows a bonus is due. A value
		// outside 1 to 7 pays nothing.
		if (nBonusDay == 1) {
			main_game_code.PlusMoney(nGoldDay1Value);
		}
		if (nBonusDay == 2) {
			main_game_code.PlusMoney(nGoldDay2Value);
		}
		if (nBonusDay == 3) {
			main_game_code.PlusMoney(nGoldDay3Value);
		}
		if (nBonusDay == 4) {
			main_game_code.PlusMoney(nGoldDay4Value);
		}
		if (nBonusDay == 5) {
			main_game_code.PlusMoney(nGoldDay5Value);
		}
		if (nBonusDay == 6) {
			main_game_code.PlusMoney(nGoldDay6Value);
		}
		if (nBonusDay == 7) {
			main_game_code.PlusMoney(nGoldDay7Value);
		}
		
		main_lobby.gameObject.SetActive(true);
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Decides from the reply whether today is a later date than the saved one; a bonus is granted
	/// at most once per opening.
	/// </summary>
	IEnumerator get_server_time_and_check(WWW w) {
		string message = string.Empty;
		yield return w;
		
		if (w.error == null) {
			message += w.text;
		} else {
			message += "ERROR: " + w.error + "\n";
		}
		
		// An error reply, or one with no dash, ends the coroutine with nothing changed: the panel
		// stays up with the lobby hidden and nBonusDay at 0, so only a button closes it.
		if (message.Contains("ERROR")) {
		} else if (!message.Contains("-")) {
		} else {
			string sInServerTime = message;
			string[] In_sServerTime = null;
			char[] SplitChar2 = {'-'};
			// The reply needs at least three dash-separated parts in year, month, day order, or
			// index 2 throws; int.Parse below accepts surrounding whitespace but throws on any
			// other extra text.
			In_sServerTime = sInServerTime.Split(SplitChar2);
			sCurrentDayDate = In_sServerTime[2];
			string sCurrentMonthDate = In_sServerTime[1];
			string sCurrentYearDate = In_sServerTime[0];
			
			bool bDoBonus = false;
			
			// First, set the initial previous day, month, and year to this date if they are null.
			if(sPreviousDayDate == string.Empty || sPreviousDayDate == null) {
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar25 = sCurrentDayDate;
				main_game_code.file.SaveGameData();		
				sPreviousDayDate = sCurrentDayDate;
			}
			if(main_game_code.file.sVar37 == string.Empty || main_game_code.file.sVar37 == null) {
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar37 = sCurrentMonthDate;
				main_game_code.file.SaveGameData();
			}
			if(main_game_code.file.sVar38 == string.Empty || main_game_code.file.sVar38 == null) {
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar38 = sCurrentYearDate;
				main_game_code.file.SaveGameData();
			}
			
			// Parts are compared as integers in the order day, month, year, and only the first
			// rise counts. E.g. stored day 30 month 4, today day 1 month 5: 1 > 30 fails, 5 > 4
			// passes. At a new year, month 1 > 12 fails and the year rise passes; the same date
			// again passes none.
			if(int.Parse(sCurrentDayDate) > int.Parse(sPreviousDayDate)) {
				bDoBonus = true;
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar25 = sCurrentDayDate;
				main_game_code.file.SaveGameData();		
			}
			else if(int.Parse(sCurrentMonthDate) > int.Parse(main_game_code.file.sVar37)) {
				bDoBonus = true;
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar37 = sCurrentMonthDate;
				main_game_code.file.SaveGameData();
			}
			else if(int.Parse(sCurrentYearDate) > int.Parse(main_game_code.file.sVar38)) {
				bDoBonus = true;
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar38 = sCurrentYearDate;
				main_game_code.file.SaveGameData();
			}
			
			if(bDoBonus) {
				string sSoundToPlay = "Audio/You_Win_Classic_07";
				AudioClip Temp_Player_Audio = (AudioClip) Resources.Load(sSoundToPlay);
				main_game_code.obj_sfx3.clip = Temp_Player_Audio;
				main_game_code.obj_sfx3.loop = false;
				main_game_code.obj_sfx3.pitch = 1;
				main_game_code.obj_sfx3.volume = 1;
				main_game_code.obj_sfx3.Play();
				// Music and effects stay dimmed while the panel waits for collection;
				// btn_collect_gold sets both back to 1.
				main_game_code.obj_bgmusic.volume = 0.1f;
				main_game_code.obj_sfx.volume = 0.1f;
				
				// All three parts are stored together, so the next opening compares against today
				// whichever branch fired.
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar25 = sCurrentDayDate;
				main_game_code.file.sVar37 = sCurrentMonthDate;
				main_game_code.file.sVar38 = sCurrentYearDate;
				// Saved count plus one: a streak saved as 3 gives day 4, and one saved as 7 gives
				// 8, which wraps to 1 below. A non-numeric saved value throws here, leaving
				// nBonusDay at 0 and nothing saved.
				nBonusDay = int.Parse(sPreviousBonusDay);
				nBonusDay++;
				// Every branch resets all seven backgrounds to white and all titles to black, then
				// colors only the current day and writes its message with the formatted amount.
				if(nBonusDay == 1) {
					sprite_BGDay1.color = new Color (0,0,0.54901963f);
					sprite_BGDay2.color = new Color (1,1,1);
					sprite_BGDay3.color = new Color (1,1,1);
					sprite_BGDay4.color = new Color (1,1,1);
					sprite_BGDay5.color = new Color (1,1,1);
					sprite_BGDay6.color = new Color (1,1,1);
					sprite_BGDay7.color = new Color (1,1,1);
					lbl_DayTitle1.color = new Color (0,1,1);
					lbl_DayTitle2.color = new Color (0,0,0);
					lbl_DayTitle3.color = new Color (0,0,0);
					lbl_DayTitle4.color = new Color (0,0,0);
					lbl_DayTitle5.color = new Color (0,0,0);
					lbl_DayTitle6.color = new Color (0,0,0);
					lbl_DayTitle7.color = new Color (0,0,0);
					lbl_MainMessage.text = "Day 1: " + nGoldDay1Value.ToString("#,##0") + " Gold!";
				} else if(nBonusDay == 2) {
					sprite_BGDay1.color = new Color (1,1,1);
					sprite_BGDay2.color = new Color (0,0,0.54901963f);
					sprite_BGDay3.color = new Color (1,1,1);
					sprite_BGDay4.color = new Color (1,1,1);
					sprite_BGDay5.color = new Color (1,1,1);
					sprite_BGDay6.color = new Color (1,1,1);
					sprite_BGDay7.color = new Color (1,1,1);
					lbl_DayTitle1.color = new Color (0,0,0);
					lbl_DayTitle3.color = new Color (0,0,0);
					lbl_DayTitle4.color = new Color (0,0,0);
					lbl_DayTitle5.color = new Color (0,0,0);
					lbl_DayTitle6.color = new Color (0,0,0);
					lbl_DayTitle7.color = new Color (0,0,0);
					lbl_DayTitle2.color = new Color (0,1,1);
					lbl_MainMessage.text = "Day 2: " + nGoldDay2Value.ToString("#,##0") + " Gold!";
				} else if(nBonusDay == 3) {
					sprite_BGDay1.color = new Color (1,1,1);
					sprite_BGDay2.color = new Color (1,1,1);
					sprite_BGDay3.color = new Color (0,0,0.54901963f);
					sprite_BGDay4.color = new Color (1,1,1);
					sprite_BGDay5.color = new Color (1,1,1);
					sprite_BGDay6.color = new Color (1,1,1);
					sprite_BGDay7.color = new Color (1,1,1);
					lbl_DayTitle1.color = new Color (0,0,0);
					lbl_DayTitle2.color = new Color (0,0,0);
					lbl_DayTitle4.color = new Color (0,0,0);
					lbl_DayTitle5.color = new Color (0,0,0);
					lbl_DayTitle6.color = new Color (0,0,0);
					lbl_DayTitle7.color = new Color (0,0,0);
					lbl_DayTitle3.color = new Color (0,1,1);
					lbl_MainMessage.text = "Day 3: " + nGoldDay3Value.ToString("#,##0") + " Gold!";
				} else if(nBonusDay == 4) {
					sprite_BGDay1.color = new Color (1,1,1);
					sprite_BGDay2.color = new Color (1,1,1);
					sprite_BGDay3.color = new Color (1,1,1);
					sprite_BGDay4.color = new Color (0,0,0.54901963f);
					sprite_BGDay5.color = new Color (1,1,1);
					sprite_BGDay6.color = new Color (1,1,1);
					sprite_BGDay7.color = new Color (1,1,1);
					lbl_DayTitle1.color = new Color (0,0,0);
					lbl_DayTitle2.color = new Color (0,0,0);
					lbl_DayTitle3.color = new Color (0,0,0);
					lbl_DayTitle5.color = new Color (0,0,0);
					lbl_DayTitle6.color = new Color (0,0,0);
					lbl_DayTitle7.color = new Color (0,0,0);
					lbl_DayTitle4.color = new Color (0,1,1);
					lbl_MainMessage.text = "Day 4: " + nGoldDay4Value.ToString("#,##0") + " Gold!";
				} else if(nBonusDay == 5) {
					sprite_BGDay1.color = new Color (1,1,1);
					sprite_BGDay2.color = new Color (1,1,1);
					sprite_BGDay3.color = new Color (1,1,1);
					sprite_BGDay4.color = new Color (1,1,1);
					sprite_BGDay5.color = new Color (0,0,0.54901963f);
					sprite_BGDay6.color = new Color (1,1,1);
					sprite_BGDay7.color = new Color (1,1,1);
					lbl_DayTitle1.color = new Color (0,0,0);
					lbl_DayTitle2.color = new Color (0,0,0);
					lbl_DayTitle3.color = new Color (0,0,0);
					lbl_DayTitle4.color = new Color (0,0,0);
					lbl_DayTitle6.color = new Color (0,0,0);
					lbl_DayTitle7.color = new Color (0,0,0);
					lbl_DayTitle5.color = new Color (0,1,1);
					lbl_MainMessage.text = "Day 5: " + nGoldDay5Value.ToString("#,##0") + " Gold!";
				} else if(nBonusDay == 6) {
					sprite_BGDay1.color = new Color (1,1,1);
					sprite_BGDay2.color = new Color (1,1,1);
					sprite_BGDay3.color = new Color (1,1,1);
					sprite_BGDay4.color = new Color (1,1,1);
					sprite_BGDay5.color = new Color (1,1,1);
					sprite_BGDay6.color = new Color (0,0,0.54901963f);
					sprite_BGDay7.color = new Color (1,1,1);
					lbl_DayTitle1.color = new Color (0,0,0);
					lbl_DayTitle2.color = new Color (0,0,0);
					lbl_DayTitle3.color = new Color (0,0,0);
					lbl_DayTitle4.color = new Color (0,0,0);
					lbl_DayTitle5.color = new Color (0,0,0);
					lbl_DayTitle7.color = new Color (0,0,0);
					lbl_DayTitle6.color = new Color (0,1,1);
					lbl_MainMessage.text = "Day 6: " + nGoldDay6Value.ToString("#,##0") + " Gold!";
				} else if(nBonusDay == 7) {
					sprite_BGDay1.color = new Color (1,1,1);
					sprite_BGDay2.color = new Color (1,1,1);
					sprite_BGDay3.color = new Color (1,1,1);
					sprite_BGDay4.color = new Color (1,1,1);
					sprite_BGDay5.color = new Color (1,1,1);
					sprite_BGDay6.color = new Color (1,1,1);
					sprite_BGDay7.color = new Color (0,0,0.54901963f);
					lbl_DayTitle1.color = new Color (0,0,0);
					lbl_DayTitle2.color = new Color (0,0,0);
					lbl_DayTitle3.color = new Color (0,0,0);
					lbl_DayTitle4.color = new Color (0,0,0);
					lbl_DayTitle5.color = new Color (0,0,0);
					lbl_DayTitle6.color = new Color (0,0,0);
					lbl_DayTitle7.color = new Color (0,1,1);
					lbl_MainMessage.text = "CONGRATULATIONS! " + nGoldDay7Value.ToString("#,##0") + " Gold!";
					// Day 7 also plays a crowd sound on sfx2, a separate source, so it sounds
					// alongside the win sound on sfx3.
					string sSoundToPlay1 = "Audio/Succes_Crowd_02";
					AudioClip Temp_Player_Audio1 = (AudioClip) Resources.Load(sSoundToPlay1);
					main_game_code.obj_sfx2.clip = Temp_Player_Audio1;
					main_game_code.obj_sfx2.loop = false;
					main_game_code.obj_sfx2.pitch = 1;
					main_game_code.obj_sfx2.volume = 1;
					main_game_code.obj_sfx2.Play();
				} else if(nBonusDay == 8) {
					// Only 8 wraps; a saved count above 7 would give 9 or more, match no branch
					// and be saved unchanged.
					nBonusDay = 1;
					sprite_BGDay1.color = new Color (0,0,0.54901963f);
					sprite_BGDay2.color = new Color (1,1,1);
					sprite_BGDay3.color = new Color (1,1,1);
					sprite_BGDay4.color = new Color (1,1,1);
					sprite_BGDay5.color = new Color (1,1,1);
					sprite_BGDay6.color = new Color (1,1,1);
					sprite_BGDay7.color = new Color (1,1,1);
					lbl_DayTitle1.color = new Color (0,1,1);
					lbl_DayTitle2.color = new Color (0,0,0);
					lbl_DayTitle3.color = new Color (0,0,0);
					lbl_DayTitle4.color = new Color (0,0,0);
					lbl_DayTitle5.color = new Color (0,0,0);
					lbl_DayTitle6.color = new Color (0,0,0);
					lbl_DayTitle7.color = new Color (0,0,0);
					lbl_MainMessage.text = "Day 1: " + nGoldDay1Value.ToString("#,##0") + " Gold!";
				}
				
				// Saves the new streak along with the date parts set above; because 8 was replaced
				// by 1, the stored count cycles 1 to 7.
				main_game_code.file.sVar24 = string.Empty + nBonusDay;
				main_game_code.file.SaveGameData();
			} else {
				// No later date: the panel closes itself, nothing is paid, and nBonusDay stays 0.
				main_lobby.gameObject.SetActive(true);
				this.gameObject.SetActive(false);
			}
		}
	}
}
