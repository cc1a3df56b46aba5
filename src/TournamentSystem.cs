/*
 * Drives a tournament window with five fixed slots. On enable it hides the lobby and sends one
 * POST request per slot. Each slot's coroutine parses a '~'-separated reply, fills that slot's
 * labels and icon, stores level data in the save file and starts a per-slot countdown. Update
 * turns each running countdown into an HH:MM:SS label, and a WaitTimer coroutine lowers the count
 * by one a second later, so a slot ticks at most once per second. The entry handlers read the
 * countdown and the fee label back, charge the fee through the slot machine, record the chosen
 * tournament in the save file and load the level scene. The slots share only the lobby, the slot
 * machine and the save files; each has its own numbered copy of the fields, coroutines and
 * handlers.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Members come in numbered groups, one per slot. Slot N uses the fields ending in N, the ID field
/// sTournamentID_Main (slot 1) or sTournamentID_MainN, and the save field sVar(26+N), so slot 1
/// uses sVar27 and slot 5 uses sVar31.
/// </summary>
public class TournamentSystem : MonoBehaviour {
	
	/// <summary>
	/// Slot machine component. Its save file supplies the username for the requests and receives
	/// the entry flags, and it charges the fee, plays the sounds and opens the shop.
	/// </summary>
	public SlotMachine main_game_code;
	/// <summary>
	/// Lobby that is hidden while this window is open and shown again on close. Its file gives the
	/// gold total and receives each slot's level data.
	/// </summary>
	public LobbySystem main_lobby;
	/// <summary>
	/// Shows the gold total; Update rewrites it every frame, so spending made elsewhere shows up at
	/// once.
	/// </summary>
	public UILabel lbl_totalgold;
	/// <summary>
	/// Tournament IDs taken from field 1 of each slot's reply; the entry handler for that slot
	/// copies the matching one into sVar34.
	/// </summary>
	public string sTournamentID_Main, sTournamentID_Main2, sTournamentID_Main3, sTournamentID_Main4, sTournamentID_Main5;
	
	/// <summary>
	/// Slot 1 widgets. OnEnable hides the panel, and only a valid reply shows it again. The entry
	/// button is hidden when the countdown ends or when the reply says the user has already
	/// entered.
	/// </summary>
	public GameObject TournamentObject_1;
	public UILabel lbl_prize_1;
	public UILabel lbl_endsin_1;
	public UILabel lbl_fee_1;
	public UILabel lbl_levelname_1;
	public UILabel lbl_tournamentid_1;
	public UITexture img_tournamenticon_1;
	public GameObject btn_entry_tournament_1;
	
	/// <summary>
	/// Slot 2 widgets, used the same way as slot 1's.
	/// </summary>
	public GameObject TournamentObject_2;
	public UILabel lbl_prize_2;
	public UILabel lbl_endsin_2;
	public UILabel lbl_fee_2;
	public UILabel lbl_levelname_2;
	public UILabel lbl_tournamentid_2;
	public UITexture img_tournamenticon_2;
	public GameObject btn_entry_tournament_2;
	
	/// <summary>
	/// Slot 3 widgets, used the same way as slot 1's.
	/// </summary>
	public GameObject TournamentObject_3;
	public UILabel lbl_prize_3;
	public UILabel lbl_endsin_3;
	public UILabel lbl_fee_3;
	public UILabel lbl_levelname_3;
	public UILabel lbl_tournamentid_3;
	public UITexture img_tournamenticon_3;
	public GameObject btn_entry_tournament_3;
	
	/// <summary>
	/// Slot 4 widgets, used the same way as slot 1's.
	/// </summary>
	public GameObject TournamentObject_4;
	public UILabel lbl_prize_4;
	public UILabel lbl_endsin_4;
	public UILabel lbl_fee_4;
	public UILabel lbl_levelname_4;
	public UILabel lbl_tournamentid_4;
	public UITexture img_tournamenticon_4;
	public GameObject btn_entry_tournament_4;
	
	/// <summary>
	/// Slot 5 widgets, used the same way as slot 1's.
	/// </summary>
	public GameObject TournamentObject_5;
	public UILabel lbl_prize_5;
	public UILabel lbl_endsin_5;
	public UILabel lbl_fee_5;
	public UILabel lbl_levelname_5;
	public UILabel lbl_tournamentid_5;
	public UITexture img_tournamenticon_5;
	public GameObject btn_entry_tournament_5;
	
	/// <summary>
	/// Level numbers from field 2 of each reply. Each picks the icon resource
	/// level_image_&lt;level&gt; and is shown after sNameOfLevels in the level label.
	/// </summary>
	public string sLevelForTournament_1, sLevelForTournament_2, sLevelForTournament_3, sLevelForTournament_4, sLevelForTournament_5;
	/// <summary>
	/// Copied from the lobby in OnEnable and used as the prefix of every slot's level label.
	/// </summary>
	public string sNameOfLevels;
	
	/// <summary>
	/// Per-slot countdown state. bCountdown_N marks a slot that is counting. bCountSecond_N is true
	/// while a one-second WaitTimer is pending, so Update starts only one at a time.
	/// nCountdownValueInSeconds_N holds the seconds left, which the entry handlers also read.
	/// </summary>
	public bool bCountdown_1, bCountSecond_1;
	public int nCountdownValueInSeconds_1;
	public bool bCountdown_2, bCountSecond_2;
	public int nCountdownValueInSeconds_2;
	public bool bCountdown_3, bCountSecond_3;
	public int nCountdownValueInSeconds_3;
	public bool bCountdown_4, bCountSecond_4;
	public int nCountdownValueInSeconds_4;
	public bool bCountdown_5, bCountSecond_5;
	public int nCountdownValueInSeconds_5;
	
	/// <summary>
	/// Runs every time the window is activated, so each opening resets all five slots and fetches
	/// them again from the server. Panels stay hidden until their own reply arrives and passes
	/// validation.
	/// </summary>
	void OnEnable ()
    {
		sNameOfLevels = main_lobby.sNameOfLevels;
		lbl_totalgold.text = main_lobby.file.TotalGold.ToString("#,##0");
		// The lobby is hidden here and shown again by btn_close_window.
		main_lobby.gameObject.SetActive(false);
		TournamentObject_1.SetActive(false);
		TournamentObject_2.SetActive(false);
		TournamentObject_3.SetActive(false);
		TournamentObject_4.SetActive(false);
		TournamentObject_5.SetActive(false);
		// Countdowns are cleared before the requests go out, so a slot whose reply fails or is
		// rejected does not tick with values from an earlier opening. bCountSecond_N is not reset
		// here; the reply handler resets it when it starts a countdown.
		bCountdown_1 = false;
		bCountdown_2 = false;
		bCountdown_3 = false;
		bCountdown_4 = false;
		bCountdown_5 = false;
		nCountdownValueInSeconds_1 = 0;
		nCountdownValueInSeconds_2 = 0;
		nCountdownValueInSeconds_3 = 0;
		nCountdownValueInSeconds_4 = 0;
		nCountdownValueInSeconds_5 = 0;
		
		// Each slot gets its own form and request, differing only in tournament_slot, and all five
		// are sent at once. Replies may arrive in any order because each coroutine writes only its
		// own slot's fields and save field.
		WWWForm form = new WWWForm();
		form.AddField("action", "send");
		form.AddField("game_name", main_game_code.sGameNameForServer);
		form.AddField("tournament_slot", "1");
		// The username comes from sVar26 when that is non-empty, otherwise from sVar32. When both
		// are null or empty, the username field is left out of the form.
		if (main_game_code.file.sVar26 != string.Empty && main_game_code.file.sVar26 != null) {
			form.AddField("username", main_game_code.file.sVar26);
		} else if (main_game_code.file.sVar32 != string.Empty && main_game_code.file.sVar32 != null) {
			form.AddField("username", main_game_code.file.sVar32);
		}
		// Building a WWW with a form sends a POST; the coroutine started next yields on it until
		// the reply or an error is in.
		WWW w = new WWW("http://game-server.example/get_tournaments.php", form);
		StartCoroutine(get_tournament_1(w));
		
		// Slot 2 request, the same as slot 1's except tournament_slot 2 and the get_tournament_2
		// handler.
		WWWForm form2 = new WWWForm();
		form2.AddField("action", "send");
		form2.AddField("game_name", main_game_code.sGameNameForServer);
		form2.AddField("tournament_slot", "2");
		if (main_game_code.file.sVar26 != string.Empty && main_game_code.file.sVar26 != null) {
			form2.AddField("username", main_game_code.file.sVar26);
		} else if (main_game_code.file.sVar32 != string.Empty && main_game_code.file.sVar32 != null) {
			form2.AddField("username", main_game_code.file.sVar32);
		}
		WWW w2 = new WWW("http://game-server.example/get_tournaments.php", form2);
		StartCoroutine(get_tournament_2(w2));
		
		// Slot 3 request, the same as slot 1's except tournament_slot 3 and the get_tournament_3
		// handler.
		WWWForm form3 = new WWWForm();
		form3.AddField("action", "send");
		form3.AddField("game_name", main_game_code.sGameNameForServer);
		form3.AddField("tournament_slot", "3");
		if (main_game_code.file.sVar26 != string.Empty && main_game_code.file.sVar26 != null) {
			form3.AddField("username", main_game_code.file.sVar26);
		} else if (main_game_code.file.sVar32 != string.Empty && main_game_code.file.sVar32 != null) {
			form3.AddField("username", main_game_code.file.sVar32);
		}
		WWW w3 = new WWW("http://game-server.example/get_tournaments.php", form3);
		StartCoroutine(get_tournament_3(w3));
		
		// Slot 4 request, the same as slot 1's except tournament_slot 4 and the get_tournament_4
		// handler.
		WWWForm form4 = new WWWForm();
		form4.AddField("action", "send");
		form4.AddField("game_name", main_game_code.sGameNameForServer);
		form4.AddField("tournament_slot", "4");
		if (main_game_code.file.sVar26 != string.Empty && main_game_code.file.sVar26 != null) {
			form4.AddField("username", main_game_code.file.sVar26);
		} else if (main_game_code.file.sVar32 != string.Empty && main_game_code.file.sVar32 != null) {
			form4.AddField("username", main_game_code.file.sVar32);
		}
		WWW w4 = new WWW("http://game-server.example/get_tournaments.php", form4);
		StartCoroutine(get_tournament_4(w4));
		
		// Slot 5 request, the same as slot 1's except tournament_slot 5 and the get_tournament_5
		// handler.
		WWWForm form5 = new WWWForm();
		form5.AddField("action", "send");
		form5.AddField("game_name", main_game_code.sGameNameForServer);
		form5.AddField("tournament_slot", "5");
		if (main_game_code.file.sVar26 != string.Empty && main_game_code.file.sVar26 != null) {
			form5.AddField("username", main_game_code.file.sVar26);
		} else if (main_game_code.file.sVar32 != string.Empty && main_game_code.file.sVar32 != null) {
			form5.AddField("username", main_game_code.file.sVar32);
		}
		WWW w5 = new WWW("http://game-server.example/get_tournaments.php", form5);
		StartCoroutine(get_tournament_5(w5));
    }
	
	/// <summary>
	/// Every frame it refreshes the gold label. For each counting slot with no tick pending, it
	/// schedules the next one-second tick and redraws the remaining time.
	/// </summary>
	void Update () {
		
		lbl_totalgold.text = main_lobby.file.TotalGold.ToString("#,##0");
		
		// The flag is set before the timer starts, so later frames skip this block until
		// WaitTimer_1 clears it. The label is drawn from the count before that timer's decrement,
		// so the frame after a reply replaces the 00:00:00 placeholder with the full remaining
		// time.
		if (bCountdown_1 && !bCountSecond_1) {
			bCountSecond_1 = true;
			StartCoroutine(WaitTimer_1(1f));
			// Splits seconds by integer division. For 3725 this gives 3725 / 3600 = 1 hour, (3725
			// - 3600) / 60 = 2 minutes and 3725 - 3600 - 120 = 5 seconds.
			int nHours = nCountdownValueInSeconds_1 / 3600;
			int nMinutes = (nCountdownValueInSeconds_1 - (nHours*3600))/60;
			int nSeconds = nCountdownValueInSeconds_1 - (nHours*3600) - (nMinutes*60);
			string sHourCounter = string.Empty + nHours;
			// Each part below 10 gets a leading zero, so 3725 shows as 01:02:05. Hours have no
			// cap, so 360000 seconds shows as 100:00:00.
			if (nHours < 10) { sHourCounter = "0" + nHours; }
			string sMinuteCounter = string.Empty + nMinutes;
			if (nMinutes < 10) { sMinuteCounter = "0" + nMinutes; }
			string sSecondsCounter = string.Empty + nSeconds;
			if (nSeconds < 10) { sSecondsCounter = "0" + nSeconds; }
			lbl_endsin_1.text = sHourCounter + ":" + sMinuteCounter + ":" + sSecondsCounter;
		}
		
		// Slot 2's copy of the slot 1 block, using the _2 countdown fields, WaitTimer_2 and
		// lbl_endsin_2.
		if (bCountdown_2 && !bCountSecond_2) {
			bCountSecond_2 = true;
			StartCoroutine(WaitTimer_2(1f));
			int nHours = nCountdownValueInSeconds_2 / 3600;
			int nMinutes = (nCountdownValueInSeconds_2 - (nHours*3600))/60;
			int nSeconds = nCountdownValueInSeconds_2 - (nHours*3600) - (nMinutes*60);
			string sHourCounter = string.Empty + nHours;
			if (nHours < 10) { sHourCounter = "0" + nHours; }
			string sMinuteCounter = string.Empty + nMinutes;
			if (nMinutes < 10) { sMinuteCounter = "0" + nMinutes; }
			string sSecondsCounter = string.Empty + nSeconds;
			if (nSeconds < 10) { sSecondsCounter = "0" + nSeconds; }
			lbl_endsin_2.text = sHourCounter + ":" + sMinuteCounter + ":" + sSecondsCounter;
		}
		
		// Slot 3's copy of the slot 1 block, using the _3 countdown fields, WaitTimer_3 and
		// lbl_endsin_3.
		if (bCountdown_3 && !bCountSecond_3) {
			bCountSecond_3 = true;
			StartCoroutine(WaitTimer_3(1f));
			int nHours = nCountdownValueInSeconds_3 / 3600;
			int nMinutes = (nCountdownValueInSeconds_3 - (nHours*3600))/60;
			int nSeconds = nCountdownValueInSeconds_3 - (nHours*3600) - (nMinutes*60);
			string sHourCounter = string.Empty + nHours;
			if (nHours < 10) { sHourCounter = "0" + nHours; }
			string sMinuteCounter = string.Empty + nMinutes;
			if (nMinutes < 10) { sMinuteCounter = "0" + nMinutes; }
			string sSecondsCounter = string.Empty + nSeconds;
			if (nSeconds < 10) { sSecondsCounter = "0" + nSeconds; }
			lbl_endsin_3.text = sHourCounter + ":" + sMinuteCounter + ":" + sSecondsCounter;
		}
		
		// Slot 4's copy of the slot 1 block, using the _4 countdown fields, WaitTimer_4 and
		// lbl_endsin_4.
		if (bCountdown_4 && !bCountSecond_4) {
			bCountSecond_4 = true;
			StartCoroutine(WaitTimer_4(1f));
			int nHours = nCountdownValueInSeconds_4 / 3600;
			int nMinutes = (nCountdownValueInSeconds_4 - (nHours*3600))/60;
			int nSeconds = nCountdownValueInSeconds_4 - (nHours*3600) - (nMinutes*60);
			string sHourCounter = string.Empty + nHours;
			if (nHours < 10) { sHourCounter = "0" + nHours; }
			string sMinuteCounter = string.Empty + nMinutes;
			if (nMinutes < 10) { sMinuteCounter = "0" + nMinutes; }
			string sSecondsCounter = string.Empty + nSeconds;
			if (nSeconds < 10) { sSecondsCounter = "0" + nSeconds; }
			lbl_endsin_4.text = sHourCounter + ":" + sMinuteCounter + ":" + sSecondsCounter;
		}
		
		// Slot 5's copy of the slot 1 block, using the _5 countdown fields, WaitTimer_5 and
		// lbl_endsin_5.
		if (bCountdown_5 && !bCountSecond_5) {
			bCountSecond_5 = true;
			StartCoroutine(WaitTimer_5(1f));
			int nHours = nCountdownValueInSeconds_5 / 3600;
			int nMinutes = (nCountdownValueInSeconds_5 - (nHours*3600))/60;
			int nSeconds = nCountdownValueInSeconds_5 - (nHours*3600) - (nMinutes*60);
			string sHourCounter = string.Empty + nHours;
			if (nHours < 10) { sHourCounter = "0" + nHours; }
			string sMinuteCounter = string.Empty + nMinutes;
			if (nMinutes < 10) { sMinuteCounter = "0" + nMinutes; }
			string sSecondsCounter = string.Empty + nSeconds;
			if (nSeconds < 10) { sSecondsCounter = "0" + nSeconds; }
			lbl_endsin_5.text = sHourCounter + ":" + sMinuteCounter + ":" + sSecondsCounter;
		}
	}
	
	/// <summary>
	/// Completes one tick for slot 1. It waits dTime seconds and lowers the count by one. When the
	/// count reaches zero it stops the countdown, shows Awaiting Result and hides the entry button.
	/// Clearing bCountSecond_1 at the end lets Update schedule the next tick.
	/// </summary>
	IEnumerator WaitTimer_1(float dTime) {
        yield return new WaitForSeconds(dTime);
		nCountdownValueInSeconds_1--;
		// The <= check also catches a count that was already zero before the decrement, which goes
		// to -1 and is clamped back to 0.
		if (nCountdownValueInSeconds_1 <= 0) {
			nCountdownValueInSeconds_1 = 0;
			bCountdown_1 = false;
			lbl_endsin_1.text = "Awaiting Result";
			btn_entry_tournament_1.SetActive(false);
		}
		bCountSecond_1 = false;
    }
	
	/// <summary>
	/// Slot 2's version of WaitTimer_1, acting on the _2 countdown fields, label and entry button.
	/// </summary>
	IEnumerator WaitTimer_2(float dTime) {
        yield return new WaitForSeconds(dTime);
		nCountdownValueInSeconds_2--;
		if (nCountdownValueInSeconds_2 <= 0) {
			nCountdownValueInSeconds_2 = 0;
			bCountdown_2 = false;
			lbl_endsin_2.text = "Awaiting Result";
			btn_entry_tournament_2.SetActive(false);
		}
		bCountSecond_2 = false;
    }
	
	/// <summary>
	/// Slot 3's version of WaitTimer_1, acting on the _3 countdown fields, label and entry button.
	/// </summary>
	IEnumerator WaitTimer_3(float dTime) {
        yield return new WaitForSeconds(dTime);
		nCountdownValueInSeconds_3--;
		if (nCountdownValueInSeconds_3 <= 0) {
			nCountdownValueInSeconds_3 = 0;
			bCountdown_3 = false;
			lbl_endsin_3.text = "Awaiting Result";
			btn_entry_tournament_3.SetActive(false);
		}
		bCountSecond_3 = false;
    }
	
	/// <summary>
	/// Slot 4's version of WaitTimer_1, acting on the _4 countdown fields, label and entry button.
	/// </summary>
	IEnumerator WaitTimer_4(float dTime) {
        yield return new WaitForSeconds(dTime);
		nCountdownValueInSeconds_4--;
		if (nCountdownValueInSeconds_4 <= 0) {
			nCountdownValueInSeconds_4 = 0;
			bCountdown_4 = false;
			lbl_endsin_4.text = "Awaiting Result";
			btn_entry_tournament_4.SetActive(false);
		}
		bCountSecond_4 = false;
    }
	
	/// <summary>
	/// Slot 5's version of WaitTimer_1, acting on the _5 countdown fields, label and entry button.
	/// </summary>
	IEnumerator WaitTimer_5(float dTime) {
        yield return new WaitForSeconds(dTime);
		nCountdownValueInSeconds_5--;
		if (nCountdownValueInSeconds_5 <= 0) {
			nCountdownValueInSeconds_5 = 0;
			bCountdown_5 = false;
			lbl_endsin_5.text = "Awaiting Result";
			btn_entry_tournament_5.SetActive(false);
		}
		bCountSecond_5 = false;
    }
	
	/// <summary>
	/// Waits for slot 1's reply. Only when the reply passes the checks does it fill slot 1's panel,
	/// start its countdown, store level data in sVar27 and show the panel. On any failure the panel
	/// stays hidden from OnEnable and nothing is saved.
	/// </summary>
	IEnumerator get_tournament_1(WWW w) {
        string message = string.Empty;
		yield return w;
		
        // A transport error becomes an ERROR string, so the check below rejects it the same way as
        // error text sent by the server.
        if (w.error == null) {
            message += w.text;
        } else {
            message = "ERROR: " + w.error + "\n";
        }
		
		bool bSuccess = true;
		// A reply containing ERROR anywhere, or with no '~' at all, is dropped without touching
		// the slot.
		if (message.Contains("ERROR") || !message.Contains("~")) { bSuccess = false; }
		
		if (bSuccess) {
			string[] In_sMessage = null;
			char[] SplitChar = { '~' };
			// Expected fields after splitting on '~': 0 is success, 1 the tournament ID, 2 the
			// level, 3 the start and 4 the end as year-month-day-hour-minute-second, 5 the prize,
			// 6 the fee, 7 and 8 are stored with the level, and 9 is true when the user has
			// already entered.
			In_sMessage = message.Split(SplitChar);
			if (IsTournamentMessageValid(In_sMessage)) {
				sTournamentID_Main = In_sMessage[1];
				lbl_tournamentid_1.text = "TOURNAMENT ID: " + In_sMessage[1];
				sLevelForTournament_1 = In_sMessage[2];
				lbl_levelname_1.text = sNameOfLevels + " " + sLevelForTournament_1;
				// Resources.Load returns null when no texture named level_image_<level> exists,
				// and the cast then leaves the icon without a texture.
				img_tournamenticon_1.mainTexture = (Texture2D) Resources.Load("level_image_" + sLevelForTournament_1, typeof(Texture2D));
				
				string sStartDateTime = In_sMessage[3];
				string sEndDateTime = In_sMessage[4];
				
				string[] p_StartTime = null;
				char[] SplitChar2 = { '-' };
				p_StartTime = sStartDateTime.Split(SplitChar2);
				string[] p_EndTime = null;
				char[] SplitChar3 = { '-' };
				p_EndTime = sEndDateTime.Split(SplitChar3);
				
				// Only year, month and day build these DateTime values; the time-of-day parts are
				// combined separately below.
				System.DateTime dtEndDate = new System.DateTime(int.Parse(p_EndTime[0]), int.Parse(p_EndTime[1]), int.Parse(p_EndTime[2]));
				System.DateTime dtStartDate = new System.DateTime(int.Parse(p_StartTime[0]), int.Parse(p_StartTime[1]), int.Parse(p_StartTime[2]));
				// When the end date is before the start date, no countdown starts, the end label
				// keeps its earlier text and the count stays 0 from OnEnable.
				if (dtEndDate >= dtStartDate) {
				
					int nServerHour		= int.Parse(p_EndTime[3]);
					int nServerMinute	= int.Parse(p_EndTime[4]);
					int nServerSecond	= int.Parse(p_EndTime[5]);
					int nTotalServerSeconds = (nServerHour * 60 * 60) + (nServerMinute * 60) + nServerSecond;
					
					int nSavedHour		= int.Parse(p_StartTime[3]);
					int nSavedMinute	= int.Parse(p_StartTime[4]);
					int nSavedSecond	= int.Parse(p_StartTime[5]);
					int nTotalSavedSeconds = (nSavedHour * 60 * 60) + (nSavedMinute * 60) + nSavedSecond;
					
					// The seconds left are the end time of day minus the start time of day, plus
					// whole days between the dates times 86400. For a start at 22:00:00 and an end
					// at 01:30:00 one day later: 5400 - 79200 + 86400 = 12600, shown as 03:30:00.
					int nSecondDifference = nTotalServerSeconds - nTotalSavedSeconds;
					nSecondDifference += (dtEndDate - dtStartDate).Days * 24 * 60 * 60;
					
					// Zero or less means the end has already passed, so the slot shows Awaiting
					// Result and never counts.
					if (nSecondDifference <= 0) {
						lbl_endsin_1.text = "Awaiting Result";
					} else if (nSecondDifference > 0) {
						// bCountSecond_1 is reset here, so Update schedules the first tick on the
						// next frame even if a timer from an earlier opening had left the flag
						// set.
						nCountdownValueInSeconds_1 = nSecondDifference;
						bCountdown_1 = true;
						bCountSecond_1 = false;
						lbl_endsin_1.text = "00:00:00";
					}
				}
				
				// Prize and fee are shown with group separators. btn_enter_tournament_1 strips the
				// separator from this fee label to get the number back, so the format here and the
				// parsing there must stay in step.
				int nPrize = int.Parse(In_sMessage[5]);
				lbl_prize_1.text = nPrize.ToString("#,##0");
				int nFee = int.Parse(In_sMessage[6]);
				lbl_fee_1.text = nFee.ToString("#,##0");
				// Reloads the save before writing and saves right after. The level and fields 7
				// and 8 are joined with '~' in that order, which is the order
				// btn_enter_tournament_1 reads back from sVar27.
				main_lobby.file.LoadGameData();
				main_lobby.file.sVar27 = In_sMessage[2] + "~" + In_sMessage[7] + "~" + In_sMessage[8];
				main_lobby.file.SaveGameData();
				
				// The panel and entry button appear only now, after every parse above has
				// succeeded.
				TournamentObject_1.SetActive(true);
				btn_entry_tournament_1.SetActive(true);
				
				string sUserAlreadyInTournament = In_sMessage[9];
				// A user who has already entered loses the entry button and the count is set to 0.
				// If a countdown was started above, its next tick finds the count at or below zero
				// and ends it with the same text.
				if (sUserAlreadyInTournament == "true") {
					btn_entry_tournament_1.SetActive(false);
					lbl_endsin_1.text = "Awaiting Result";
					nCountdownValueInSeconds_1 = 0;
				}
				
			}
		}
    }
	
	/// <summary>
	/// Slot 2's version of get_tournament_1, with the same checks and parsing. It writes
	/// sTournamentID_Main2, the _2 labels and countdown, and sVar28.
	/// </summary>
	IEnumerator get_tournament_2(WWW w) {
        string message = string.Empty;
		yield return w;
		
        if (w.error == null) {
            message += w.text;
        } else {
            message = "ERROR: " + w.error + "\n";
        }
		
		bool bSuccess = true;
		if (message.Contains("ERROR") || !message.Contains("~")) { bSuccess = false; }
		
		if (bSuccess) {
			string[] In_sMessage = null;
			char[] SplitChar = { '~' };
			In_sMessage = message.Split(SplitChar);
			if (IsTournamentMessageValid(In_sMessage)) {
				sTournamentID_Main2 = In_sMessage[1];
				lbl_tournamentid_2.text = "TOURNAMENT ID: " + In_sMessage[1];
				sLevelForTournament_2 = In_sMessage[2];
				lbl_levelname_2.text = sNameOfLevels + " " + sLevelForTournament_2;
				img_tournamenticon_2.mainTexture = (Texture2D) Resources.Load("level_image_" + sLevelForTournament_2, typeof(Texture2D));
				
				string sStartDateTime = In_sMessage[3];
				string sEndDateTime = In_sMessage[4];
				
				string[] p_StartTime = null;
				char[] SplitChar2 = { '-' };
				p_StartTime = sStartDateTime.Split(SplitChar2);
				string[] p_EndTime = null;
				char[] SplitChar3 = { '-' };
				p_EndTime = sEndDateTime.Split(SplitChar3);
				
				System.DateTime dtEndDate = new System.DateTime(int.Parse(p_EndTime[0]), int.Parse(p_EndTime[1]), int.Parse(p_EndTime[2]));
				System.DateTime dtStartDate = new System.DateTime(int.Parse(p_StartTime[0]), int.Parse(p_StartTime[1]), int.Parse(p_StartTime[2]));
				if (dtEndDate >= dtStartDate) {
				
					int nServerHour		= int.Parse(p_EndTime[3]);
					int nServerMinute	= int.Parse(p_EndTime[4]);
					int nServerSecond	= int.Parse(p_EndTime[5]);
					int nTotalServerSeconds = (nServerHour * 60 * 60) + (nServerMinute * 60) + nServerSecond;
					
					int nSavedHour		= int.Parse(p_StartTime[3]);
					int nSavedMinute	= int.Parse(p_StartTime[4]);
					int nSavedSecond	= int.Parse(p_StartTime[5]);
					int nTotalSavedSeconds = (nSavedHour * 60 * 60) + (nSavedMinute * 60) + nSavedSecond;
					
					int nSecondDifference = nTotalServerSeconds - nTotalSavedSeconds;
					nSecondDifference += (dtEndDate - dtStartDate).Days * 24 * 60 * 60;
					
					if (nSecondDifference <= 0) {
						lbl_endsin_2.text = "Awaiting Result";
					} else if (nSecondDifference > 0) {
						nCountdownValueInSeconds_2 = nSecondDifference;
						bCountdown_2 = true;
						bCountSecond_2 = false;
						lbl_endsin_2.text = "00:00:00";
					}
				}
				
				int nPrize = int.Parse(In_sMessage[5]);
				lbl_prize_2.text = nPrize.ToString("#,##0");
				int nFee = int.Parse(In_sMessage[6]);
				lbl_fee_2.text = nFee.ToString("#,##0");
				
				main_lobby.file.LoadGameData();
				// Slot 2's level and fields 7 and 8 go to sVar28, which btn_enter_tournament_2
				// splits to pick the scene.
				main_lobby.file.sVar28 = In_sMessage[2] + "~" + In_sMessage[7] + "~" + In_sMessage[8];
				main_lobby.file.SaveGameData();
				
				TournamentObject_2.SetActive(true);
				btn_entry_tournament_2.SetActive(true);
				
				string sUserAlreadyInTournament = In_sMessage[9];
				if (sUserAlreadyInTournament == "true") {
					btn_entry_tournament_2.SetActive(false);
					lbl_endsin_2.text = "Awaiting Result";
					nCountdownValueInSeconds_2 = 0;
				}
				
			}
		}
    }
	
	/// <summary>
	/// Slot 3's version of get_tournament_1, with the same checks and parsing. It writes
	/// sTournamentID_Main3, the _3 labels and countdown, and sVar29.
	/// </summary>
	IEnumerator get_tournament_3(WWW w) {
        string message = string.Empty;
		yield return w;
		
        if (w.error == null) {
            message += w.text;
        } else {
            message = "ERROR: " + w.error + "\n";
        }
		
		bool bSuccess = true;
		if (message.Contains("ERROR") || !message.Contains("~")) { bSuccess = false; }
		
		if (bSuccess) {
			string[] In_sMessage = null;
			char[] SplitChar = { '~' };
			In_sMessage = message.Split(SplitChar);
			if (IsTournamentMessageValid(In_sMessage)) {
				sTournamentID_Main3 = In_sMessage[1];
				lbl_tournamentid_3.text = "TOURNAMENT ID: " + In_sMessage[1];
				sLevelForTournament_3 = In_sMessage[2];
				lbl_levelname_3.text = sNameOfLevels + " " + sLevelForTournament_3;
				img_tournamenticon_3.mainTexture = (Texture2D) Resources.Load("level_image_" + sLevelForTournament_3, typeof(Texture2D));
				
				string sStartDateTime = In_sMessage[3];
				string sEndDateTime = In_sMessage[4];
				
				string[] p_StartTime = null;
				char[] SplitChar2 = { '-' };
				p_StartTime = sStartDateTime.Split(SplitChar2);
				string[] p_EndTime = null;
				char[] SplitChar3 = { '-' };
				p_EndTime = sEndDateTime.Split(SplitChar3);
				
				System.DateTime dtEndDate = new System.DateTime(int.Parse(p_EndTime[0]), int.Parse(p_EndTime[1]), int.Parse(p_EndTime[2]));
				System.DateTime dtStartDate = new System.DateTime(int.Parse(p_StartTime[0]), int.Parse(p_StartTime[1]), int.Parse(p_StartTime[2]));
				if (dtEndDate >= dtStartDate) {
				
					int nServerHour		= int.Parse(p_EndTime[3]);
					int nServerMinute	= int.Parse(p_EndTime[4]);
					int nServerSecond	= int.Parse(p_EndTime[5]);
					int nTotalServerSeconds = (nServerHour * 60 * 60) + (nServerMinute * 60) + nServerSecond;
					
					int nSavedHour		= int.Parse(p_StartTime[3]);
					int nSavedMinute	= int.Parse(p_StartTime[4]);
					int nSavedSecond	= int.Parse(p_StartTime[5]);
					int nTotalSavedSeconds = (nSavedHour * 60 * 60) + (nSavedMinute * 60) + nSavedSecond;
					
					int nSecondDifference = nTotalServerSeconds - nTotalSavedSeconds;
					nSecondDifference += (dtEndDate - dtStartDate).Days * 24 * 60 * 60;
					
					if (nSecondDifference <= 0) {
						lbl_endsin_3.text = "Awaiting Result";
					} else if (nSecondDifference > 0) {
						nCountdownValueInSeconds_3 = nSecondDifference;
						bCountdown_3 = true;
						bCountSecond_3 = false;
						lbl_endsin_3.text = "00:00:00";
					}
				}
				
				int nPrize = int.Parse(In_sMessage[5]);
				lbl_prize_3.text = nPrize.ToString("#,##0");
				int nFee = int.Parse(In_sMessage[6]);
				lbl_fee_3.text = nFee.ToString("#,##0");
				
				main_lobby.file.LoadGameData();
				// Slot 3's level and fields 7 and 8 go to sVar29, which btn_enter_tournament_3
				// splits to pick the scene.
				main_lobby.file.sVar29 = In_sMessage[2] + "~" + In_sMessage[7] + "~" + In_sMessage[8];
				main_lobby.file.SaveGameData();
				
				TournamentObject_3.SetActive(true);
				btn_entry_tournament_3.SetActive(true);
				
				string sUserAlreadyInTournament = In_sMessage[9];
				if (sUserAlreadyInTournament == "true") {
					btn_entry_tournament_3.SetActive(false);
					lbl_endsin_3.text = "Awaiting Result";
					nCountdownValueInSeconds_3 = 0;
				}
				
			}
		}
    }
	
	/// <summary>
	/// Slot 4's version of get_tournament_1, with the same checks and parsing. It writes
	/// sTournamentID_Main4, the _4 labels and countdown, and sVar30.
	/// </summary>
	IEnumerator get_tournament_4(WWW w) {
        string message = string.Empty;
		yield return w;
		
        if (w.error == null) {
            message += w.text;
        } else {
            message = "ERROR: " + w.error + "\n";
        }
		
		bool bSuccess = true;
		if (message.Contains("ERROR") || !message.Contains("~")) { bSuccess = false; }
		
		if (bSuccess) {
			string[] In_sMessage = null;
			char[] SplitChar = { '~' };
			In_sMessage = message.Split(SplitChar);
			if (IsTournamentMessageValid(In_sMessage)) {
				sTournamentID_Main4 = In_sMessage[1];
				lbl_tournamentid_4.text = "TOURNAMENT ID: " + In_sMessage[1];
				sLevelForTournament_4 = In_sMessage[2];
				lbl_levelname_4.text = sNameOfLevels + " " + sLevelForTournament_4;
				img_tournamenticon_4.mainTexture = (Texture2D) Resources.Load("level_image_" + sLevelForTournament_4, typeof(Texture2D));
				
				string sStartDateTime = In_sMessage[3];
				string sEndDateTime = In_sMessage[4];
				
				string[] p_StartTime = null;
				char[] SplitChar2 = { '-' };
				p_StartTime = sStartDateTime.Split(SplitChar2);
				string[] p_EndTime = null;
				char[] SplitChar3 = { '-' };
				p_EndTime = sEndDateTime.Split(SplitChar3);
				
				System.DateTime dtEndDate = new System.DateTime(int.Parse(p_EndTime[0]), int.Parse(p_EndTime[1]), int.Parse(p_EndTime[2]));
				System.DateTime dtStartDate = new System.DateTime(int.Parse(p_StartTime[0]), int.Parse(p_StartTime[1]), int.Parse(p_StartTime[2]));
				if (dtEndDate >= dtStartDate) {
				
					int nServerHour		= int.Parse(p_EndTime[3]);
					int nServerMinute	= int.Parse(p_EndTime[4]);
					int nServerSecond	= int.Parse(p_EndTime[5]);
					int nTotalServerSeconds = (nServerHour * 60 * 60) + (nServerMinute * 60) + nServerSecond;
					
					int nSavedHour		= int.Parse(p_StartTime[3]);
					int nSavedMinute	= int.Parse(p_StartTime[4]);
					int nSavedSecond	= int.Parse(p_StartTime[5]);
					int nTotalSavedSeconds = (nSavedHour * 60 * 60) + (nSavedMinute * 60) + nSavedSecond;
					
					int nSecondDifference = nTotalServerSeconds - nTotalSavedSeconds;
					nSecondDifference += (dtEndDate - dtStartDate).Days * 24 * 60 * 60;
					
					if (nSecondDifference <= 0) {
						lbl_endsin_4.text = "Awaiting Result";
					} else if (nSecondDifference > 0) {
						nCountdownValueInSeconds_4 = nSecondDifference;
						bCountdown_4 = true;
						bCountSecond_4 = false;
						lbl_endsin_4.text = "00:00:00";
					}
				}
				
				int nPrize = int.Parse(In_sMessage[5]);
				lbl_prize_4.text = nPrize.ToString("#,##0");
				int nFee = int.Parse(In_sMessage[6]);
				lbl_fee_4.text = nFee.ToString("#,##0");
				
				main_lobby.file.LoadGameData();
				// Slot 4's level and fields 7 and 8 go to sVar30, which btn_enter_tournament_4
				// splits to pick the scene.
				main_lobby.file.sVar30 = In_sMessage[2] + "~" + In_sMessage[7] + "~" + In_sMessage[8];
				main_lobby.file.SaveGameData();
				
				TournamentObject_4.SetActive(true);
				btn_entry_tournament_4.SetActive(true);
				
				string sUserAlreadyInTournament = In_sMessage[9];
				if (sUserAlreadyInTournament == "true") {
					btn_entry_tournament_4.SetActive(false);
					lbl_endsin_4.text = "Awaiting Result";
					nCountdownValueInSeconds_4 = 0;
				}
				
			}
		}
    }
	
	/// <summary>
	/// Slot 5's version of get_tournament_1, with the same checks and parsing. It writes
	/// sTournamentID_Main5, the _5 labels and countdown, and sVar31.
	/// </summary>
	IEnumerator get_tournament_5(WWW w) {
        string message = string.Empty;
		yield return w;
		
        if (w.error == null) {
            message += w.text;
        } else {
            message = "ERROR: " + w.error + "\n";
        }
		
		bool bSuccess = true;
		if (message.Contains("ERROR") || !message.Contains("~")) { bSuccess = false; }
		
		if (bSuccess) {
			string[] In_sMessage = null;
			char[] SplitChar = { '~' };
			In_sMessage = message.Split(SplitChar);
			if (IsTournamentMessageValid(In_sMessage)) {
				sTournamentID_Main5 = In_sMessage[1];
				lbl_tournamentid_5.text = "TOURNAMENT ID: " + In_sMessage[1];
				sLevelForTournament_5 = In_sMessage[2];
				lbl_levelname_5.text = sNameOfLevels + " " + sLevelForTournament_5;
				img_tournamenticon_5.mainTexture = (Texture2D) Resources.Load("level_image_" + sLevelForTournament_5, typeof(Texture2D));
				
				string sStartDateTime = In_sMessage[3];
				string sEndDateTime = In_sMessage[4];
				
				string[] p_StartTime = null;
				char[] SplitChar2 = { '-' };
				p_StartTime = sStartDateTime.Split(SplitChar2);
				string[] p_EndTime = null;
				char[] SplitChar3 = { '-' };
				p_EndTime = sEndDateTime.Split(SplitChar3);
				
				System.DateTime dtEndDate = new System.DateTime(int.Parse(p_EndTime[0]), int.Parse(p_EndTime[1]), int.Parse(p_EndTime[2]));
				System.DateTime dtStartDate = new System.DateTime(int.Parse(p_StartTime[0]), int.Parse(p_StartTime[1]), int.Parse(p_StartTime[2]));
				if (dtEndDate >= dtStartDate) {
				
					int nServerHour		= int.Parse(p_EndTime[3]);
					int nServerMinute	= int.Parse(p_EndTime[4]);
					int nServerSecond	= int.Parse(p_EndTime[5]);
					int nTotalServerSeconds = (nServerHour * 60 * 60) + (nServerMinute * 60) + nServerSecond;
					
					int nSavedHour		= int.Parse(p_StartTime[3]);
					int nSavedMinute	= int.Parse(p_StartTime[4]);
					int nSavedSecond	= int.Parse(p_StartTime[5]);
					int nTotalSavedSeconds = (nSavedHour * 60 * 60) + (nSavedMinute * 60) + nSavedSecond;
					
					int nSecondDifference = nTotalServerSeconds - nTotalSavedSeconds;
					nSecondDifference += (dtEndDate - dtStartDate).Days * 24 * 60 * 60;
					
					if (nSecondDifference <= 0) {
						lbl_endsin_5.text = "Awaiting Result";
					} else if (nSecondDifference > 0) {
						nCountdownValueInSeconds_5 = nSecondDifference;
						bCountdown_5 = true;
						bCountSecond_5 = false;
						lbl_endsin_5.text = "00:00:00";
					}
				}
				
				int nPrize = int.Parse(In_sMessage[5]);
				lbl_prize_5.text = nPrize.ToString("#,##0");
				int nFee = int.Parse(In_sMessage[6]);
				lbl_fee_5.text = nFee.ToString("#,##0");
				
				main_lobby.file.LoadGameData();
				// Slot 5's level and fields 7 and 8 go to sVar31, which btn_enter_tournament_5
				// splits to pick the scene.
				main_lobby.file.sVar31 = In_sMessage[2] + "~" + In_sMessage[7] + "~" + In_sMessage[8];
				main_lobby.file.SaveGameData();
				
				TournamentObject_5.SetActive(true);
				btn_entry_tournament_5.SetActive(true);
				
				string sUserAlreadyInTournament = In_sMessage[9];
				if (sUserAlreadyInTournament == "true") {
					btn_entry_tournament_5.SetActive(false);
					lbl_endsin_5.text = "Awaiting Result";
					nCountdownValueInSeconds_5 = 0;
				}
				
			}
		}
    }
	
	/// <summary>
	/// Guards every index and parse the reply handlers perform: at least ten parts, parts[0]
	/// exactly success, an int prize and fee, and six integer parts in both date fields. A
	/// nine-part reply returns false before any field is read.
	/// </summary>
	private bool IsTournamentMessageValid(string[] parts) {
		if (parts.Length < 10 || parts[0] != "success") { return false; }
		int nValue;
		// nValue is only a parse target; the handlers parse fields 5 and 6 again with int.Parse
		// once this check passes.
		if (!int.TryParse(parts[5], out nValue) || !int.TryParse(parts[6], out nValue)) { return false; }
		return HasDateTimeFields(parts[3]) && HasDateTimeFields(parts[4]);
	}
	
	/// <summary>
	/// Splits on '-' and needs at least six parts, the first six of which must each parse as int.
	/// Extra parts are ignored. A negative number splits into an empty part that fails parsing.
	/// Values are checked for parsing only, not for range.
	/// </summary>
	private bool HasDateTimeFields(string sDateTime) {
		string[] p_Fields = sDateTime.Split('-');
		if (p_Fields.Length < 6) { return false; }
		int nValue;
		for (int i = 0; i < 6; i++) {
			if (!int.TryParse(p_Fields[i], out nValue)) { return false; }
		}
		return true;
	}
	
	/// <summary>
	/// Shows the lobby and deactivates this window. In Unity, deactivating the GameObject stops
	/// coroutines started on it, so pending replies and ticks are dropped, and the next activation
	/// starts over in OnEnable.
	/// </summary>
	public void btn_close_window ()
    {
		main_lobby.gameObject.SetActive(true);
		gameObject.SetActive(false);
    }
	
    /// <summary>
    /// Entry for slot 1. With more than 300 seconds left, it charges the fee if the gold covers it,
    /// saves the entry flags and loads the slot's level scene; if the gold falls short, it plays an
    /// error sound and opens the shop. With 300 seconds or less, which includes a count of 0 after
    /// the end, an expired reply or an earlier entry, it shows a not-available message instead.
    /// </summary>
    public void btn_enter_tournament_1 ()
    {
		if (nCountdownValueInSeconds_1 > 300) {
			// Undoes the #,##0 format from the reply handler by removing the current culture's
			// group separator; with a comma separator, 1,500 becomes 1500.
			string trim_fee = lbl_fee_1.text.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, string.Empty);
			// Gold exactly equal to the fee is enough to enter.
			if (main_game_code.file.TotalGold >= int.Parse(trim_fee)) {
				main_game_code.MinusMoney(int.Parse(trim_fee));
				
				// Success sound: stops whatever obj_sfx2 is playing and plays Audio/Event_Money_00
				// once at full pitch and volume.
				string sFinalSfxName = "Audio/Event_Money_00";
				AudioClip sfx_r = (AudioClip)Resources.Load(sFinalSfxName);
				main_game_code.obj_sfx2.Stop();
				main_game_code.obj_sfx2.clip = sfx_r;
				main_game_code.obj_sfx2.loop = false;
				main_game_code.obj_sfx2.pitch = 1f;
				main_game_code.obj_sfx2.volume = 1f;
				main_game_code.obj_sfx2.Play();
				
				// Reload, set, then save: sVar33 and sVar40 become true, sVar34 takes slot 1's
				// tournament ID and sVar41 the slot number 1, all before the scene changes.
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar33 = "true";
				main_game_code.file.sVar34 = sTournamentID_Main;
				main_game_code.file.sVar40 = "true";
				main_game_code.file.sVar41 = "1";
				main_game_code.file.SaveGameData();
				string[] In_sMessage = null;
				char[] SplitChar = { '~' };
				// sVar27 holds level~field7~field8 as written by get_tournament_1. Only the level
				// part is used, to build the scene name, so level 3 loads scene level3.
				In_sMessage = main_game_code.file.sVar27.Split(SplitChar);
				string sReturnedLevel	 = In_sMessage[0];
				string sReturnedBetMulti = In_sMessage[1];
				string sReturnedLinesMax = In_sMessage[2];
				string sReturnedTourneyC = lbl_tournamentid_1.text;
				Application.LoadLevel("level" + sReturnedLevel);
			} else {
				// Gold falls short: error sound, then the slot machine's shop opens; nothing is
				// charged or saved.
				string sFinalSfxName = "Audio/error_main";
				AudioClip sfx_r	= (AudioClip)Resources.Load(sFinalSfxName);
				main_game_code.obj_sfx2.clip	= sfx_r;
				main_game_code.obj_sfx2.loop	= false;
				main_game_code.obj_sfx2.pitch	= 1f;
				main_game_code.obj_sfx2.volume	= 1f;
				main_game_code.obj_sfx2.Play();
				main_game_code.BtnOpenShop();
			}
		} else if (nCountdownValueInSeconds_1 <= 300) {
			// The lobby and this window are both hidden, so only the message from the slot
			// machine's interstitial system stays on screen.
			main_lobby.gameObject.SetActive(false);
			main_lobby.main_game_code.main_interstitial_system.CreateInterstitial("text_only", "NOT AVAILABLE!", "There are less than 5 minutes remaining in this tournament. You cannot enter at this time.", "CONTINUE", string.Empty, string.Empty, string.Empty, 0);
			gameObject.SetActive(false);
		}
    }
	
	/// <summary>
	/// Slot 2's version of btn_enter_tournament_1. It uses lbl_fee_2, sTournamentID_Main2, slot
	/// number 2 in sVar41 and sVar28 for the scene.
	/// </summary>
	public void btn_enter_tournament_2 ()
    {
		if (nCountdownValueInSeconds_2 > 300) {
			string trim_fee = lbl_fee_2.text.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, string.Empty);
			if (main_game_code.file.TotalGold >= int.Parse(trim_fee)) {
				main_game_code.MinusMoney(int.Parse(trim_fee));
				
				string sFinalSfxName = "Audio/Event_Money_00";
				AudioClip sfx_r = (AudioClip)Resources.Load(sFinalSfxName);
				main_game_code.obj_sfx2.Stop();
				main_game_code.obj_sfx2.clip = sfx_r;
				main_game_code.obj_sfx2.loop = false;
				main_game_code.obj_sfx2.pitch = 1f;
				main_game_code.obj_sfx2.volume = 1f;
				main_game_code.obj_sfx2.Play();
				
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar33 = "true";
				main_game_code.file.sVar34 = sTournamentID_Main2;
				main_game_code.file.sVar40 = "true";
				main_game_code.file.sVar41 = "2";
				main_game_code.file.SaveGameData();
				string[] In_sMessage = null;
				char[] SplitChar = { '~' };
				In_sMessage = main_game_code.file.sVar28.Split(SplitChar);
				string sReturnedLevel	 = In_sMessage[0];
				string sReturnedBetMulti = In_sMessage[1];
				string sReturnedLinesMax = In_sMessage[2];
				string sReturnedTourneyC = lbl_tournamentid_2.text;
				Application.LoadLevel("level" + sReturnedLevel);
			} else {
				string sFinalSfxName = "Audio/error_main";
				AudioClip sfx_r	= (AudioClip)Resources.Load(sFinalSfxName);
				main_game_code.obj_sfx2.clip	= sfx_r;
				main_game_code.obj_sfx2.loop	= false;
				main_game_code.obj_sfx2.pitch	= 1f;
				main_game_code.obj_sfx2.volume	= 1f;
				main_game_code.obj_sfx2.Play();
				main_game_code.BtnOpenShop();
			}
		} else if (nCountdownValueInSeconds_2 <= 300) {
			main_lobby.gameObject.SetActive(false);
			main_lobby.main_game_code.main_interstitial_system.CreateInterstitial("text_only", "NOT AVAILABLE!", "There are less than 5 minutes remaining in this tournament. You cannot enter at this time.", "CONTINUE", string.Empty, string.Empty, string.Empty, 0);
			gameObject.SetActive(false);
		}
    }
	
	/// <summary>
	/// Slot 3's version of btn_enter_tournament_1. It uses lbl_fee_3, sTournamentID_Main3, slot
	/// number 3 in sVar41 and sVar29 for the scene.
	/// </summary>
	public void btn_enter_tournament_3 ()
    {
		if (nCountdownValueInSeconds_3 > 300) {
			string trim_fee = lbl_fee_3.text.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, string.Empty);
			if (main_game_code.file.TotalGold >= int.Parse(trim_fee)) {
				main_game_code.MinusMoney(int.Parse(trim_fee));
				
				string sFinalSfxName = "Audio/Event_Money_00";
				AudioClip sfx_r = (AudioClip)Resources.Load(sFinalSfxName);
				main_game_code.obj_sfx2.Stop();
				main_game_code.obj_sfx2.clip = sfx_r;
				main_game_code.obj_sfx2.loop = false;
				main_game_code.obj_sfx2.pitch = 1f;
				main_game_code.obj_sfx2.volume = 1f;
				main_game_code.obj_sfx2.Play();
				
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar33 = "true";
				main_game_code.file.sVar34 = sTournamentID_Main3;
				main_game_code.file.sVar40 = "true";
				main_game_code.file.sVar41 = "3";
				main_game_code.file.SaveGameData();
				string[] In_sMessage = null;
				char[] SplitChar = { '~' };
				In_sMessage = main_game_code.file.sVar29.Split(SplitChar);
				string sReturnedLevel	 = In_sMessage[0];
				string sReturnedBetMulti = In_sMessage[1];
				string sReturnedLinesMax = In_sMessage[2];
				string sReturnedTourneyC = lbl_tournamentid_3.text;
				Application.LoadLevel("level" + sReturnedLevel);
			} else {
				string sFinalSfxName = "Audio/error_main";
				AudioClip sfx_r	= (AudioClip)Resources.Load(sFinalSfxName);
				main_game_code.obj_sfx2.clip	= sfx_r;
				main_game_code.obj_sfx2.loop	= false;
				main_game_code.obj_sfx2.pitch	= 1f;
				main_game_code.obj_sfx2.volume	= 1f;
				main_game_code.obj_sfx2.Play();
				main_game_code.BtnOpenShop();
			}
		} else if (nCountdownValueInSeconds_3 <= 300) {
			main_lobby.gameObject.SetActive(false);
			main_lobby.main_game_code.main_interstitial_system.CreateInterstitial("text_only", "NOT AVAILABLE!", "There are less than 5 minutes remaining in this tournament. You cannot enter at this time.", "CONTINUE", string.Empty, string.Empty, string.Empty, 0);
			gameObject.SetActive(false);
		}
    }
	
	/// <summary>
	/// Slot 4's version of btn_enter_tournament_1. It uses lbl_fee_4, sTournamentID_Main4, slot
	/// number 4 in sVar41 and sVar30 for the scene.
	/// </summary>
	public void btn_enter_tournament_4 ()
    {
		if (nCountdownValueInSeconds_4 > 300) {
			string trim_fee = lbl_fee_4.text.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, string.Empty);
			if (main_game_code.file.TotalGold >= int.Parse(trim_fee)) {
				main_game_code.MinusMoney(int.Parse(trim_fee));
				
				string sFinalSfxName = "Audio/Event_Money_00";
				AudioClip sfx_r = (AudioClip)Resources.Load(sFinalSfxName);
				main_game_code.obj_sfx2.Stop();
				main_game_code.obj_sfx2.clip = sfx_r;
				main_game_code.obj_sfx2.loop = false;
				main_game_code.obj_sfx2.pitch = 1f;
				main_game_code.obj_sfx2.volume = 1f;
				main_game_code.obj_sfx2.Play();
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar33 = "true";
				main_game_code.file.sVar34 = sTournamentID_Main4;
				main_game_code.file.sVar40 = "true";
				main_game_code.file.sVar41 = "4";
				main_game_code.file.SaveGameData();
				string[] In_sMessage = null;
				char[] SplitChar = { '~' };
				In_sMessage = main_game_code.file.sVar30.Split(SplitChar);
				string sReturnedLevel	 = In_sMessage[0];
				string sReturnedBetMulti = In_sMessage[1];
				string sReturnedLinesMax = In_sMessage[2];
				string sReturnedTourneyC = lbl_tournamentid_4.text;
				Application.LoadLevel("level" + sReturnedLevel);
			} else {
				string sFinalSfxName = "Audio/error_main";
				AudioClip sfx_r	= (AudioClip)Resources.Load(sFinalSfxName);
				main_game_code.obj_sfx2.clip	= sfx_r;
				main_game_code.obj_sfx2.loop	= false;
				main_game_code.obj_sfx2.pitch	= 1f;
				main_game_code.obj_sfx2.volume	= 1f;
				main_game_code.obj_sfx2.Play();
				main_game_code.BtnOpenShop();
			}
		} else if (nCountdownValueInSeconds_4 <= 300) {
			main_lobby.gameObject.SetActive(false);
			main_lobby.main_game_code.main_interstitial_system.CreateInterstitial("text_only", "NOT AVAILABLE!", "There are less than 5 minutes remaining in this tournament. You cannot enter at this time.", "CONTINUE", string.Empty, string.Empty, string.Empty, 0);
			gameObject.SetActive(false);
		}
    }
	
	/// <summary>
	/// Slot 5's version of btn_enter_tournament_1. It uses lbl_fee_5, sTournamentID_Main5, slot
	/// number 5 in sVar41 and sVar31 for the scene.
	/// </summary>
	public void btn_enter_tournament_5 ()
    {
		if (nCountdownValueInSeconds_5 > 300) {
			string trim_fee = lbl_fee_5.text.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, string.Empty);
			if (main_game_code.file.TotalGold >= int.Parse(trim_fee)) {
				main_game_code.MinusMoney(int.Parse(trim_fee));
				
				string sFinalSfxName = "Audio/Event_Money_00";
				AudioClip sfx_r = (AudioClip)Resources.Load(sFinalSfxName);
				main_game_code.obj_sfx2.Stop();
				main_game_code.obj_sfx2.clip = sfx_r;
				main_game_code.obj_sfx2.loop = false;
				main_game_code.obj_sfx2.pitch = 1f;
				main_game_code.obj_sfx2.volume = 1f;
				main_game_code.obj_sfx2.Play();
				
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar33 = "true";
				main_game_code.file.sVar34 = sTournamentID_Main5;
				main_game_code.file.sVar40 = "true";
				main_game_code.file.sVar41 = "5";
				main_game_code.file.SaveGameData();
				string[] In_sMessage = null;
				char[] SplitChar = { '~' };
				In_sMessage = main_game_code.file.sVar31.Split(SplitChar);
				string sReturnedLevel	 = In_sMessage[0];
				string sReturnedBetMulti = In_sMessage[1];
				string sReturnedLinesMax = In_sMessage[2];
				string sReturnedTourneyC = lbl_tournamentid_5.text;
				Application.LoadLevel("level" + sReturnedLevel);
			} else {
				string sFinalSfxName = "Audio/error_main";
				AudioClip sfx_r	= (AudioClip)Resources.Load(sFinalSfxName);
				main_game_code.obj_sfx2.clip	= sfx_r;
				main_game_code.obj_sfx2.loop	= false;
				main_game_code.obj_sfx2.pitch	= 1f;
				main_game_code.obj_sfx2.volume	= 1f;
				main_game_code.obj_sfx2.Play();
				main_game_code.BtnOpenShop();
			}
		} else if (nCountdownValueInSeconds_5 <= 300) {
			main_lobby.gameObject.SetActive(false);
			main_lobby.main_game_code.main_interstitial_system.CreateInterstitial("text_only", "NOT AVAILABLE!", "There are less than 5 minutes remaining in this tournament. You cannot enter at this time.", "CONTINUE", string.Empty, string.Empty, string.Empty, 0);
			gameObject.SetActive(false);
		}
    }
	
}
