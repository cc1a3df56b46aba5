/*
 * Runs a timed free-gold bonus. On enable, the bonus is shown as ready if no claim time is saved.
 * Otherwise the code asks a server for its current time and compares it with the time saved at the
 * last claim, then either unlocks or sets the remaining countdown. A click while unlocked pays the
 * gold, plays two sounds and restarts the countdown, and once the server answers it saves that
 * reply as the new claim time. Update and WaitTimer form a one-second tick loop in which
 * bCountSecond allows only one pending WaitTimer at a time.
 */
using UnityEngine;
using System.Collections;

public class FreeGold : MonoBehaviour {

	/// <summary>
	/// Its tournament, mail and account buttons and its error label are hidden or shown by the
	/// server-time check.
	/// </summary>
	public LobbySystem main_lobby_code;
	public UITexture btn_texture;
	/// <summary>
	/// The route to the game object that owns the save file, the money and the sound sources used
	/// here.
	/// </summary>
	public InterstitialSystem main_interstitial_code;
	public UILabel lbl_countdown_title;
	
	/// <summary>
	/// While this is true, Update keeps starting one-second ticks.
	/// </summary>
	public bool bCountdown;
	/// <summary>
	/// Set when a tick starts and cleared when it ends, so a second WaitTimer cannot overlap the
	/// first.
	/// </summary>
	public bool bCountSecond;
	/// <summary>
	/// Seconds left until unlock, lowered by one on each tick.
	/// </summary>
	public int nCountdownValueInSeconds;
	/// <summary>
	/// A click pays out only while this is true.
	/// </summary>
	public bool bUnlocked;
	
	public string sIN_TIME;
	
	/// <summary>
	/// The seconds required between claims; 14400 is four hours.
	/// </summary>
	public int nBonusUnlockTime;
	public int nBonusGoldAmount;
	
	void OnEnable () 
	{	
		bCountdown = false;
		bCountSecond = false;

	    // These assignments run on every enable, so Inspector values for these two fields are
	    // always replaced.
	    nBonusUnlockTime = 14400;
		nBonusGoldAmount = 5000;
		
		// The data is reloaded so the saved claim time read below is current.
		main_interstitial_code.main_game_code.file.LoadGameData();
		
		// FOR THE FIRST TIME - freebie always in unlocked mode
		if (main_interstitial_code.main_game_code.file.sVar23 == string.Empty || main_interstitial_code.main_game_code.file.sVar23 == null)
		{			
			bCountdown = false;
			lbl_countdown_title.text = nBonusGoldAmount.ToString() + " GOLD FREE!!";
			bUnlocked = true;	
			btn_texture.color = new Color(1.0f, 1.0f, 1.0f);	
		}
		else if (main_interstitial_code.main_game_code.file.sVar23 != string.Empty) 
		{
			bUnlocked =	false;
            // The button stays locked until get_server_time_and_check decides the real state from
            // the server reply.
            WWWForm form = new WWWForm();
            form.AddField("action", "send");
            WWW w = new WWW("http://gameserver.example/server_time_est.php", form);
            StartCoroutine(get_server_time_and_check(w));
            
            btn_texture.color = new Color(1.0f, 1.0f, 1.0f);	
		}
		

	}

	/// <summary>
	/// The button locks at once, so further clicks before the server answers pay nothing; if the
	/// request then fails, no claim time is saved even though the local countdown runs.
	/// </summary>
	public void btn_click_free_gold()
	{
		if (bUnlocked)
		{
			main_interstitial_code.main_game_code.PlusMoney(nBonusGoldAmount);
			
			string tempString = "Audio/Succes_Money_01";
			AudioClip snd = (AudioClip)Resources.Load(tempString);
			main_interstitial_code.main_game_code.obj_sfx3.clip = snd;
			main_interstitial_code.main_game_code.obj_sfx3.loop = false;
			main_interstitial_code.main_game_code.obj_sfx3.pitch = 1.0f;
			main_interstitial_code.main_game_code.obj_sfx3.volume = 1.0f;
			main_interstitial_code.main_game_code.obj_sfx3.Play();	
			string tempString2 = "Audio/Succes_Crowd_02";
			AudioClip snd2 = (AudioClip)Resources.Load(tempString2);
			main_interstitial_code.main_game_code.obj_sfx2.clip = snd2;
			main_interstitial_code.main_game_code.obj_sfx2.loop = false;
			main_interstitial_code.main_game_code.obj_sfx2.pitch = 1.0f;
			main_interstitial_code.main_game_code.obj_sfx2.volume = 1.0f;
			main_interstitial_code.main_game_code.obj_sfx2.Play();
			
			bUnlocked = false;
			// The countdown starts locally at the full interval without waiting for the server.
			nCountdownValueInSeconds = nBonusUnlockTime;
			bCountdown = true;
			
			WWWForm form = new WWWForm();
            form.AddField("action", "send");
            WWW w = new WWW("http://gameserver.example/server_time_est.php", form);
            StartCoroutine(get_server_time_and_save(w));
			
		}
	}
	
	/// <summary>
	/// Stores the raw server reply as the claim time; on a failed request the save is left
	/// untouched.
	/// </summary>
	IEnumerator get_server_time_and_save(WWW w) 
	{
		string message = string.Empty;
		yield return w;
		if(w.error == null) {
			
			message += w.text;
			
		} else {
			message = message + "ERROR: " + w.error + "\n";
		}
		
		// retrieved response
		if (message.Contains("ERROR")) 
		{
			
		}
		else
		{
		 // Reloading before the write keeps the other saved values that SaveGameData writes back.
		 main_interstitial_code.main_game_code.file.LoadGameData();	
         main_interstitial_code.main_game_code.file.sVar23 = message;
		 main_interstitial_code.main_game_code.file.SaveGameData();
		}
		
	}
	
	/// <summary>
	/// Decides the lobby state and the bonus state from the server time; the reply is expected to
	/// split on '-' into year, month, day, hour, minute and second.
	/// </summary>
	IEnumerator get_server_time_and_check(WWW w) 
	{
		string message = string.Empty;
		yield return w;
		if(w.error == null) {
			
			message += w.text;
			
		} else {
			message = message + "ERROR: " + w.error + "\n";
		}
		
		// retrieved response
		if (message.Contains("ERROR") || message.Contains("-") == false) 
		{
			// A failed or unusable reply hides this bonus and several lobby buttons and shows the
			// game name in the error label instead.
			this.gameObject.SetActive(false);
			main_lobby_code.tournament_button.SetActive(false);
			main_lobby_code.btn_mail.SetActive(false);
			main_lobby_code.btn_user_account.SetActive(false);
			
			main_lobby_code.lbl_server_error_text.text = main_interstitial_code.main_game_code.sGameName +" - Sample Studios";
			main_lobby_code.lbl_server_error_text.gameObject.SetActive(true);
			
			
		}
		else
		{
			// A usable reply restores the buttons that a failed check hides.
			this.gameObject.SetActive(true);
			main_lobby_code.tournament_button.SetActive(true);
			
			main_lobby_code.btn_mail.SetActive(true);
			main_lobby_code.btn_user_account.SetActive(true);
			
			main_lobby_code.lbl_server_error_text.text = string.Empty;
			main_lobby_code.lbl_server_error_text.gameObject.SetActive(false);
			
			main_interstitial_code.main_game_code.file.LoadGameData();
			// The saved value is an earlier reply from this same server, so both strings split
			// into the same six fields.
			string sSavedTime = main_interstitial_code.main_game_code.file.sVar23;
			string sInServerTime = message;
			string[] In_sSavedTime = null;
			char[] SplitChar = {'-'};
			In_sSavedTime = sSavedTime.Split(SplitChar);
			
			string[] In_sServerTime = null;
			char[] SplitChar2 = {'-'};
			In_sServerTime = sInServerTime.Split(SplitChar2);
			
			// Only the three date fields are checked for emptiness; the time fields are parsed
			// without a check.
			if (In_sServerTime[0] != string.Empty && In_sServerTime[0] != null && In_sServerTime[1] != string.Empty && In_sServerTime[1] != null && In_sServerTime[2] != string.Empty && In_sServerTime[2] != null)
			{
			
			   // The exact gap is computed only when the server date is not before the saved one, so
			   // a later month or year with a smaller day still counts the whole days between; an
			   // earlier date unlocks the bonus.
			   if ( int.Parse( In_sServerTime[0] ) >= int.Parse( In_sSavedTime[0] ))
			   {
					if ( int.Parse( In_sServerTime[1] ) >= int.Parse( In_sSavedTime[1] ) || int.Parse( In_sServerTime[0] ) > int.Parse( In_sSavedTime[0] ))
					{
						if (int.Parse( In_sServerTime[2] ) >= int.Parse( In_sSavedTime[2] ) || int.Parse( In_sServerTime[1] ) > int.Parse( In_sSavedTime[1] ) || int.Parse( In_sServerTime[0] ) > int.Parse( In_sSavedTime[0] ))
						{
							// compare time
						int nServerHour 	= int.Parse( In_sServerTime[3] );
						int nServerMinute 	= int.Parse( In_sServerTime[4] );
						int nServerSecond	= int.Parse( In_sServerTime[5] );
					
						// For example, 13:30:05 gives 13*3600 + 30*60 + 5 = 48605.
						int nTotalServerSeconds = (nServerHour*60*60) + (nServerMinute*60) +(nServerSecond);
					
						int nSavedHour 		= int.Parse( In_sSavedTime[3] );
						int nSavedMinute 	= int.Parse( In_sSavedTime[4] );
						int nSavedSecond	= int.Parse( In_sSavedTime[5] );
					
						int nTotalSavedSeconds = (nSavedHour*60*60) + (nSavedMinute*60) +(nSavedSecond);
					
						// This time-of-day difference alone is negative whenever the server's
						// clock time is earlier than the saved one; the whole-day count added next
						// corrects that.
						int nSecondDifference = nTotalServerSeconds - nTotalSavedSeconds;
						
						System.DateTime dtServerDate = new System.DateTime(int.Parse( In_sServerTime[0] ), int.Parse( In_sServerTime[1] ), int.Parse( In_sServerTime[2] ));
						System.DateTime dtSavedDate = new System.DateTime(int.Parse( In_sSavedTime[0] ), int.Parse( In_sSavedTime[1] ), int.Parse( In_sSavedTime[2] ));
						// Example: saved at 22:00:00 on day 1 and server at 01:00:00 on day 2
						// gives 3600 - 79200 = -75600, plus 86400 = 10800 seconds elapsed.
						nSecondDifference += (dtServerDate - dtSavedDate).Days * 24*60*60;
						
							if (nSecondDifference < 0)
							{
                              // might be a cheating-trial so start the new countdown since
							  // will give advantage to longer earlier comers.
								main_interstitial_code.main_game_code.file.LoadGameData();
								// The current server time becomes the new claim time, and a full
								// countdown follows.
								main_interstitial_code.main_game_code.file.sVar23 = message;
								main_interstitial_code.main_game_code.file.SaveGameData();
							bUnlocked = false;
					        nCountdownValueInSeconds = nBonusUnlockTime;
							bCountdown = true;
							btn_texture.color = new Color(1.0f, 1.0f, 1.0f);					
							}
							else if (nSecondDifference >= nBonusUnlockTime)
							{
							// At least a full interval has passed since the claim.
							bUnlocked = true;
						    lbl_countdown_title.text = nBonusGoldAmount.ToString() + " GOLD FREE!!";
							bCountdown = false;
							btn_texture.color = new Color(1.0f, 1.0f, 1.0f);
							}
							else if (nSecondDifference >= 0)
							{
							bUnlocked = false;
							// With 10800 seconds elapsed, 14400 - 10800 = 3600 seconds remain.
							nCountdownValueInSeconds = nBonusUnlockTime - nSecondDifference;
							bCountdown = true;
							btn_texture.color = new Color(1.0f, 1.0f, 1.0f);
							}
						}
						else if ( int.Parse( In_sServerTime[2] ) < int.Parse( In_sSavedTime[2] ))
						{
							// This branch is reached only with the same year and month and an
							// earlier server day, and it unlocks the bonus.
							bUnlocked = true;
						    lbl_countdown_title.text = nBonusGoldAmount.ToString() + " GOLD FREE!!";
							bCountdown = false;
							btn_texture.color = new Color(1.0f, 1.0f, 1.0f);
						}
						
					}
					else if ( int.Parse( In_sServerTime[1] ) < int.Parse( In_sSavedTime[1] ))
					{
						// This branch is reached only with the same year and an earlier server
						// month.
						bUnlocked = true;
						lbl_countdown_title.text = nBonusGoldAmount.ToString() + " GOLD FREE!!";
						bCountdown = false;
						btn_texture.color = new Color(1.0f, 1.0f, 1.0f);
					}
			   }
			   else if ( int.Parse( In_sServerTime[0] ) < int.Parse( In_sSavedTime[0] ))
			   {
				    // The server year is earlier than the saved year.
				    bUnlocked = true;
					lbl_countdown_title.text = nBonusGoldAmount.ToString() + " GOLD FREE!!";
					bCountdown = false;
					btn_texture.color = new Color(1.0f, 1.0f, 1.0f);
			   }
			   
			   
			}
			
		}
		
	}
	
	/// <summary>
	/// Each tick shows the value before it is decremented. For example, 3725 seconds gives 1 hour
	/// and 125 seconds, so 2 minutes and 5 seconds, shown as "01:02:05".
	/// </summary>
	void Update () 
	{

		// start countdown
		if (bCountdown && bCountSecond == false)
		{
			bCountSecond = true;
			
			StartCoroutine(WaitTimer(1.0f));
			
			int nTmpHours = (nCountdownValueInSeconds / 60)/60;
			int nTmpSeconds = nCountdownValueInSeconds - (nTmpHours*60*60);
			int nTmpMinutes = nTmpSeconds / 60;
			nTmpSeconds = nCountdownValueInSeconds - (nTmpHours*60*60) - (nTmpMinutes*60);
			
			string sHourString = string.Empty + nTmpHours;
			// Values under ten get a leading zero; hours of 100 or more show three digits.
			if (nTmpHours < 10)
			sHourString = "0" + nTmpHours;
			
			string sMinString = string.Empty + nTmpMinutes;
			if (nTmpMinutes < 10)
			sMinString = "0" + nTmpMinutes;
			
			string sSecString = string.Empty + nTmpSeconds;
			if (nTmpSeconds < 10)
			sSecString = "0" + nTmpSeconds;
			
			lbl_countdown_title.text = sHourString + ":" + sMinString + ":" + sSecString;
			
		}


	}

	/// <summary>
	/// Started by Update; after dTime seconds it decrements the countdown, and when the count
	/// reaches zero it clamps the value and unlocks the bonus.
	/// </summary>
	IEnumerator WaitTimer(float dTime)
	{
		// wait dTime seconds
		yield return new WaitForSeconds(dTime);

		
		nCountdownValueInSeconds = nCountdownValueInSeconds - 1;
			
		// 	if countdown is <=0 then set count down to 0 and set
		//  count down bool to false and set unlock bool to true
		if (nCountdownValueInSeconds <= 0)
		{
			nCountdownValueInSeconds = 0;
			bCountdown = false;
			//change text
			lbl_countdown_title.text = nBonusGoldAmount.ToString() + " GOLD FREE!!";
			bUnlocked = true;
			btn_texture.color = new Color(1.0f, 1.0f, 1.0f);
		}
		
		// Clearing the flag lets the next frame's Update start the following tick, so the count
		// drops by about one per second.
		bCountSecond = false;
	}	
	
}
