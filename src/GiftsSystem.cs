/*
 * Runs one timed gold bonus in a lobby message list. The moment of the last claim is kept as a
 * server time string in the saved field sVar23. When the panel opens, OnEnable compares that stamp
 * with a fresh server time to decide whether the bonus is claimable or how long remains. Claiming
 * adds gold, starts a local four-hour countdown and then saves the new server time as the next
 * stamp. Update and WaitTimer form a one-second loop that redraws the hh:mm:ss label and unlocks
 * the bonus when it reaches zero. A server reply that cannot be read hides this panel and several
 * lobby buttons.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class GiftsSystem : MonoBehaviour
{
    public InterstitialSystem main_interstitial_code;
    public LobbySystem main_lobby_code;
    public SlotMachine main_game_code;
    public GameObject main_lobby_object;
    public UIScrollView main_scroll_view_messages;
    public UILabel lbl_main_title;
	
	public bool bCountdown1;
	/// <summary>
	/// Stays true while a WaitTimer is pending, so Update starts only one tick coroutine at a time.
	/// </summary>
	public bool bCountSecond1;
	/// <summary>
	/// Seconds left before the bonus unlocks. WaitTimer counts it down and Update draws it.
	/// </summary>
	public int nCountdownValueInSeconds1;
	
	public string sIN_TIME1;
	/// <summary>
	/// Gates btn_click_free_gold_1, which does nothing while this is false.
	/// </summary>
	public bool bUnlocked1;
	public int nBonusUnlockTime1;
	public int nBonusGoldAmount1;
	
	public GameObject obj_message_1;
	public UILabel lbl_bonus_details_1;
	public UILabel lbl_bonus_countdown_timer_1;
	public GameObject obj_claim_gold_button_1;
	public GameObject obj_button_treasure_icon_1;
	public GameObject obj_button_lock_icon_1;
	public UILabel lbl_claim_button_text_1;
	public int nAwardAmount1;
	
	/// <summary>
	/// Deactivating this object also stops its running coroutines, so a pending tick or server
	/// request ends here.
	/// </summary>
	public void btn_close_window()
	{
		obj_message_1.SetActive(false);
		main_lobby_object.SetActive(true);
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Runs each time the panel is shown and rebuilds the bonus state from the saved stamp.
	/// </summary>
	void OnEnable()
	{
		obj_message_1.SetActive(true);
		main_scroll_view_messages.ResetPosition();
		
		bCountdown1 = false;
		bCountSecond1 = false;
        // Set here on every enable, so any value given in the inspector is replaced by 14400
        // seconds.
        nBonusUnlockTime1 = 3600 * 4; //4 Hours
        nAwardAmount1 = 5000;
		
		main_interstitial_code.main_game_code.file.LoadGameData();
		
		// No stamp means the bonus has never been claimed, so it is offered at once without asking
		// the server.
		if (
		    main_interstitial_code.main_game_code.file.sVar23 == string.Empty
		    || main_interstitial_code.main_game_code.file.sVar23 == null)
		{
			bCountdown1 = false;
			obj_button_treasure_icon_1.SetActive(true);
		    obj_button_lock_icon_1.SetActive(false);
		    lbl_claim_button_text_1.text = "CLAIM: " + nAwardAmount1.ToString("#,##0");
			bUnlocked1 = true;
		}
		else if (main_interstitial_code.main_game_code.file.sVar23 != string.Empty)
		{
            // The coroutine runs until its first yield, so the locked look set below is in place
            // while the reply is pending. get_server_time_and_check may then switch it to
            // claimable.
            WWWForm return_server_time = new WWWForm();			
			return_server_time.AddField("action","send");
			WWW w = new WWW("http://timeserver.example/server_time_est.php", return_server_time);
			
			StartCoroutine(get_server_time_and_check(w));
			bUnlocked1 = false;
        	obj_button_treasure_icon_1.SetActive(false);
            obj_button_lock_icon_1.SetActive(true);
            lbl_claim_button_text_1.text = "BONUS LOCKED";
		}
	}
	
	public void reset_view()
	{
		main_scroll_view_messages.ResetPosition();
	}
	
	/// <summary>
	/// Adds nAwardAmount1 and plays the coin sound without reading or changing bUnlocked1, the
	/// countdown or the saved stamp.
	/// </summary>
	public void btn_award_gold_1()
	{
        string sThisSound="Audio/Succes_Money_01";
        AudioClip objAudioClip = (AudioClip)Resources.Load(sThisSound);
        
        main_game_code.obj_sfx3.clip = objAudioClip;
        main_game_code.obj_sfx3.loop = false;
        main_game_code.obj_sfx3.pitch = 1;
        main_game_code.obj_sfx3.volume = 1;
        main_game_code.obj_sfx3.Play();
		
		main_game_code.PlusMoney(nAwardAmount1);
	 	main_game_code.file.LoadGameData();
		
		reset_view();
	}
	
	/// <summary>
	/// Claims the bonus only when unlocked. It awards gold, plays coin and crowd sounds on two
	/// separate sources, and locks the button at once so a second click does nothing.
	/// </summary>
	public void btn_click_free_gold_1()
	{
	    if (bUnlocked1 == true)
	    {
	        main_interstitial_code.main_game_code.PlusMoney(nAwardAmount1);
	        
            string sThisSound="Audio/Succes_Money_01";
            AudioClip objAudioClip = (AudioClip)Resources.Load(sThisSound);
            
            main_interstitial_code.main_game_code.obj_sfx3.clip = objAudioClip;
            main_interstitial_code.main_game_code.obj_sfx3.loop = false;
            main_interstitial_code.main_game_code.obj_sfx3.pitch = 1;
            main_interstitial_code.main_game_code.obj_sfx3.volume = 1;
            main_interstitial_code.main_game_code.obj_sfx3.Play();
            string sThisSound2="Audio/Succes_Crowd_02";
            AudioClip objAudioClip2 = (AudioClip)Resources.Load(sThisSound2);
            
            main_interstitial_code.main_game_code.obj_sfx2.clip = objAudioClip2;
            main_interstitial_code.main_game_code.obj_sfx2.loop = false;
            main_interstitial_code.main_game_code.obj_sfx2.pitch = 1;
            main_interstitial_code.main_game_code.obj_sfx2.volume = 1;
            main_interstitial_code.main_game_code.obj_sfx2.Play();
	        
	        
	        bUnlocked1 = false;
	        // The local countdown starts at the full 14400 seconds before the server reply
	        // arrives. It keeps running even if saving the stamp fails.
	        nCountdownValueInSeconds1 = nBonusUnlockTime1;
			
	        obj_button_treasure_icon_1.SetActive(false);
		    obj_button_lock_icon_1.SetActive(true);
		    lbl_claim_button_text_1.text = "BONUS LOCKED";
			
			bCountdown1 = true;
			
            WWWForm return_server_time = new WWWForm();			
			return_server_time.AddField("action","send");
			WWW w = new WWW("http://timeserver.example/server_time_est.php", return_server_time);
			
			StartCoroutine(get_server_time_and_save(w));
	    }
	}
	
    /// <summary>
    /// Waits for the server reply and stores it as the new claim stamp. On a request error nothing
    /// is saved, so the older stamp, or none, stays in place.
    /// </summary>
    IEnumerator get_server_time_and_save(WWW w) 
    {
        StringBuilder sb = new StringBuilder();
            yield return w;
            if (w.error == null)
            {
                sb.Append(w.text);
            }
            else
            {
                sb.Append("ERROR: " + w.error + "\n");
            }
			
			// Any reply containing "ERROR" counts as a failure, both the text built from w.error
			// and a server body that happens to contain that word.
			if (sb.ToString().Contains("ERROR"))
			{
			}
			else
			{
	            main_interstitial_code.main_game_code.file.LoadGameData();
                main_interstitial_code.main_game_code.file.sVar23 = sb.ToString();
                main_interstitial_code.main_game_code.file.SaveGameData();
			}
    }
	
    /// <summary>
    /// Decides from the saved stamp and the current server time whether the bonus is claimable.
    /// Both strings are read as hyphen-separated fields in the order year, month, day, hour,
    /// minute, second.
    /// </summary>
    IEnumerator get_server_time_and_check(WWW w) 
    {
        StringBuilder sb = new StringBuilder();
            yield return w;
            if (w.error == null)
            {
                sb.Append(w.text);
            }
            else
            {
                sb.Append("ERROR: " + w.error + "\n");
            }
			
			// A reply without any hyphen cannot hold a date, so it is treated like an error. The
			// panel and the tournament, mail and account buttons are then hidden, and the error
			// label shows the game name instead.
			if (sb.ToString().Contains("ERROR") || sb.ToString().Contains("-") == false)
			{
				this.gameObject.SetActive(false);
				main_lobby_code.tournament_button.SetActive(false);
				main_lobby_code.btn_mail.SetActive(false);
				main_lobby_code.btn_user_account.SetActive(false);
				main_lobby_code.lbl_server_error_text.text = main_interstitial_code.main_game_code.sGameName + " - Example Studio Inc.";
				main_lobby_code.lbl_server_error_text.gameObject.SetActive(true);
			}
			else
			{
				this.gameObject.SetActive(true);
				main_lobby_code.tournament_button.SetActive(true);
				main_lobby_code.btn_mail.SetActive(true);
				main_lobby_code.btn_user_account.SetActive(true);
				main_lobby_code.lbl_server_error_text.text = string.Empty;
                main_lobby_code.lbl_server_error_text.gameObject.SetActive(false);
	
	            main_interstitial_code.main_game_code.file.LoadGameData();
	            string sSavedTime = main_interstitial_code.main_game_code.file.sVar23;
	            string sInServerTime = sb.ToString();
	            
	            string[] In_sSavedTime = null;
		        char[] SplitChar = {'-'};
		        // Split by '-': index 0 is the year, 1 the month, 2 the day and 3 to 5 the hour,
		        // minute and second, as the DateTime constructor and the second sum below read
		        // them. A missing field raises an exception in the coroutine.
		        In_sSavedTime = sSavedTime.Split(SplitChar);
		        
		        string[] In_sServerTime = null;
		        char[] SplitChar2 = {'-'};
		        In_sServerTime = sInServerTime.Split(SplitChar2);

	            if (In_sServerTime[0] != string.Empty && 
	                In_sServerTime[0] != null && 
	                In_sServerTime[1] != string.Empty && 
	                In_sServerTime[1] != null && 
	                In_sServerTime[2] != string.Empty &&
	                In_sServerTime[2] != null)
	            {
	                // The nested tests compare the year, then the month, then the day. The inner
	                // block runs when the server date is on or after the saved date. When the
	                // server date is earlier at any level, one of the else branches makes the
	                // bonus claimable at once.
	                if (int.Parse(In_sServerTime[0]) >= int.Parse(In_sSavedTime[0]))
	                {
	                    if (int.Parse(In_sServerTime[1]) >= int.Parse(In_sSavedTime[1]) || int.Parse(In_sServerTime[0]) > int.Parse(In_sSavedTime[0]))
	                    {
	                        if (int.Parse(In_sServerTime[2]) >= int.Parse(In_sSavedTime[2]) || int.Parse(In_sServerTime[1]) > int.Parse(In_sSavedTime[1]) || int.Parse(In_sServerTime[0]) > int.Parse(In_sSavedTime[0]))
	                        {
				                int nServerHour = int.Parse(In_sServerTime[3]);
				                int nServerMinute = int.Parse(In_sServerTime[4]);
				                int nServerSecond = int.Parse(In_sServerTime[5]);
				                // Seconds since midnight; for example 01:00:00 gives 3600 and
				                // 22:00:00 gives 79200.
				                int nTotalServerSeconds = (nServerHour*60*60) + (nServerMinute*60) + nServerSecond;
				                
				                int nSavedHour = int.Parse(In_sSavedTime[3]);
				                int nSavedMinute = int.Parse(In_sSavedTime[4]);
				                int nSavedSecond = int.Parse(In_sSavedTime[5]);
				                int nTotalSavedSeconds = (nSavedHour*60*60) + (nSavedMinute*60) + nSavedSecond;
				                
				                int nSecondDifference = nTotalServerSeconds - nTotalSavedSeconds;
				                System.DateTime dtServerDate = new System.DateTime(int.Parse(In_sServerTime[0]), int.Parse(In_sServerTime[1]), int.Parse(In_sServerTime[2]));
				                System.DateTime dtSavedDate = new System.DateTime(int.Parse(In_sSavedTime[0]), int.Parse(In_sSavedTime[1]), int.Parse(In_sSavedTime[2]));
				                // Adds whole days between the two dates. For a stamp at 22:00:00
				                // and a server time of 01:00:00 the next day: 3600 - 79200 + 86400
				                // = 10800 seconds elapsed, which is less than 14400, so the third
				                // branch leaves 3600 seconds to count down.
				                nSecondDifference += (dtServerDate - dtSavedDate).Days * 24*60*60;
				                
				                // A negative gap, such as an earlier clock time on the same date,
				                // replaces the stamp with the current server time and restarts the
				                // full four-hour wait.
				                if (nSecondDifference < 0)
				                {
				                    main_interstitial_code.main_game_code.file.LoadGameData();
			                        main_interstitial_code.main_game_code.file.sVar23 = sb.ToString();
			                        main_interstitial_code.main_game_code.file.SaveGameData();
			                        
	                                bUnlocked1 = false;
	                                nCountdownValueInSeconds1 = nBonusUnlockTime1;
			                        
			                        bCountdown1 = true;
			                        
	                                obj_button_treasure_icon_1.SetActive(false);
		                            obj_button_lock_icon_1.SetActive(true);
		                            lbl_claim_button_text_1.text = "BONUS LOCKED";
				                }
				                else if (nSecondDifference >= nBonusUnlockTime1)
				                {
	                                bUnlocked1 = true;
			                        
			                        bCountdown1 = false;
			                        
	                                obj_button_treasure_icon_1.SetActive(true);
		                            obj_button_lock_icon_1.SetActive(false);
		                            lbl_claim_button_text_1.text = "CLAIM: " + nAwardAmount1.ToString("#,##0");
				                }
				                else if (nSecondDifference >= 0)
				                {
	                                bUnlocked1 = false;
	                                nCountdownValueInSeconds1 = nBonusUnlockTime1 - nSecondDifference;
			                        
			                        bCountdown1 = true;
			                        
	                                obj_button_treasure_icon_1.SetActive(false);
		                            obj_button_lock_icon_1.SetActive(true);
		                            lbl_claim_button_text_1.text = "BONUS LOCKED";
				                }
				                
	                        }
	                        else if (int.Parse(In_sServerTime[2]) < int.Parse(In_sSavedTime[2]))
	                        {
	                            bUnlocked1 = true;
			                    
	                            obj_button_treasure_icon_1.SetActive(true);
		                        obj_button_lock_icon_1.SetActive(false);
		                        lbl_claim_button_text_1.text = "CLAIM: " + nAwardAmount1.ToString("#,##0");
			                    
			                    bCountdown1 = false;
	                        }
	                    }
	                    else if (int.Parse(In_sServerTime[1]) < int.Parse(In_sSavedTime[1]))
	                    {
	                        bUnlocked1 = true;
		                    
	                        obj_button_treasure_icon_1.SetActive(true);
		                    obj_button_lock_icon_1.SetActive(false);
		                    lbl_claim_button_text_1.text = "CLAIM: " + nAwardAmount1.ToString("#,##0");
		                    
		                    bCountdown1 = false;
	                    }
	                }
	                else if (int.Parse(In_sServerTime[0]) < int.Parse(In_sSavedTime[0]))
	                {
	                    bUnlocked1 = true;
	                    
	                    obj_button_treasure_icon_1.SetActive(true);
		                obj_button_lock_icon_1.SetActive(false);
		                lbl_claim_button_text_1.text = "CLAIM: " + nAwardAmount1.ToString("#,##0");
		                
		                bCountdown1 = false;
	                }
	            }
	        }
    }
	
    /// <summary>
    /// Each frame, if counting is on and no tick is pending, this starts one tick and draws the
    /// current value. The label therefore changes about once per second.
    /// </summary>
    void Update()
    {
        if (bCountdown1 == true && bCountSecond1 == false)
        {
            bCountSecond1 = true;
            StartCoroutine(WaitTimer(1));
        
            // For example, 3725 seconds gives 1 hour, 2 minutes and 5 seconds, shown as
            // "01:02:05". Hours are only padded to two digits and are not capped.
            int nHour = nCountdownValueInSeconds1 / 3600;
            int nMin = (nCountdownValueInSeconds1 - (nHour * 3600)) / 60;
            int nSec = nCountdownValueInSeconds1 - (nHour * 3600) - (nMin * 60);
            
            string sHour = string.Empty + nHour;
            if (nHour < 10)
            {
                sHour = "0" + nHour + string.Empty;
            }
            
            string sMin = string.Empty + nMin;
            if (nMin < 10)
            {
                sMin = "0" + nMin + string.Empty;
            }
            
            string sSec = string.Empty + nSec;
            if (nSec < 10)
            {
                sSec = "0" + nSec + string.Empty;
            }
            
            lbl_bonus_countdown_timer_1.text = sHour + ":" + sMin + ":" + sSec;
        }
    } 
    
    /// <summary>
    /// After the delay it removes one second. At zero or below it clamps to 0, stops counting and
    /// shows the claim button with bUnlocked1 set.
    /// </summary>
    IEnumerator WaitTimer(float dTime) 
    {
        yield return new WaitForSeconds(dTime);
        
        nCountdownValueInSeconds1--;
        if (nCountdownValueInSeconds1 <= 0)
        {
            nCountdownValueInSeconds1 = 0;
            bCountdown1 = false;
            obj_button_treasure_icon_1.SetActive(true);
		    obj_button_lock_icon_1.SetActive(false);
		    lbl_claim_button_text_1.text = "CLAIM: " + nAwardAmount1.ToString("#,##0");
		    bUnlocked1 = true;
        }
        
        // Clearing the flag last lets the next Update start the following tick.
        bCountSecond1 = false;
    }
}
