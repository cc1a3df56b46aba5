using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Security.Cryptography;

/// <summary>
/// Lobby screen controller. Level lock state is kept in file.sVar21 as a flat '~' list of four
/// fields per level (index~LOCKED/UNLOCKED~scene name~unlock rank), and file.sVar51 holds a
/// matching index~100000 list in the same level order.
/// </summary>
public class LobbySystem : MonoBehaviour {
	//AUDIO
	public AudioSource obj_sfx5;

	//ARMIES OF NUMBERS ADDITION
	public GameObject GiftSystem;

	public bool bDoMailMessageCheck;
	public int nTotalNewMailMessages;
	public GameObject obj_messageindicator;
	public UILabel lbl_messageindicator;
	public GameObject messages_window_object;

	public bool bNewSlotUnlocked;
	public GameObject btn_mail;
	public GameObject btn_user_account;
	public UILabel lbl_server_error_text;
	public GameObject tournament_button;
	public AccountSystem account_system_object;
	public TournamentSystem tournament_system_object; //TOURNAMENT SYSTEM

	public CalendarBonus calendar_bonus_object;
	
	public string sNameOfLevels;

	//get the main game code for usage
	public SlotMachine main_game_code;
	
	public string sVersionCode;
	public UILabel lbl_version_code;

	public FileIO file;
	
	//Level List
	public level_list[] user_level_list;
	
	public ShopSystem main_shop_code;

	private IEnumerator WaitAndShowUnlockInterstitial(float dTime, string sNameOfLevels)
	{
		yield return new WaitForSeconds(dTime);
	}

	/// <summary>
	/// Runs once per scheduled check. Clearing bDoMailMessageCheck lets Update schedule the next
	/// one, so mail is polled about every 15 seconds while the lobby is active.
	/// </summary>
	private IEnumerator CheckMailMessagesOverTime(float dTime)
	{
		yield return new WaitForSeconds(dTime);
		bDoMailMessageCheck = false;
		CheckMailMessagesAgain();
	}
	
	/// <summary>
	/// Waits before asking the server for its date, so the calendar check runs a few seconds after
	/// the lobby opens and not during OnEnable.
	/// </summary>
	private IEnumerator WaitTimer(float dTime)
	{
		yield return new WaitForSeconds(dTime);
		//Check server time
		WWWForm form5 = new WWWForm(); //here you create a new form connection
		form5.AddField( "action", "send" ); //add your data, just as Dictionary works in .NET
		WWW w5 = new WWW("http://game-server.example/server_time_est.php", form5);
		StartCoroutine(get_server_time_and_check(w5));
	}

	public void btn_open_giftsystem()
	{
		GiftSystem.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Rank is read fresh from the save file on every tap. With rank 1 or more the tournament
	/// screen opens; below that the error sound plays and, in the lobby, the shop HUD opens on the
	/// first-time-user panel.
	/// </summary>
	public void btn_open_tournaments()
	{
		//CHECK IF THE PLAYER'S RANK IS 1
		//by default their rank is already 1
		file.LoadGameData();
		int nPlayerRank = file.PlayerRank;
		
		//Open the Tournament System
		if(nPlayerRank >= 1)
		{
			tournament_system_object.gameObject.SetActive(true);
		}
		else
		{
			//play the error sound since the person tapped this when it wasnt actually activated
			string SFX_FILE_PATH_5 = "Audio/error_main";
			AudioClip sound_file_5 = (AudioClip) Resources.Load(SFX_FILE_PATH_5);
			main_game_code.obj_sfx3.clip = sound_file_5;
			main_game_code.obj_sfx3.loop = false;
			main_game_code.obj_sfx3.pitch = 1;
			main_game_code.obj_sfx3.volume = 1;
			main_game_code.obj_sfx3.Play();
			
			//open first time user experience
			//the main shop object, only displayed the FTUE
			if(main_game_code.bLobby)
			{
				//SHOP HUD
				main_game_code.obj_shop_hud.SetActive(true);
				//STORE BASE
				main_game_code.obj_storebase.SetActive(false);
				//TOURNAMENT EXPERIENCE
				main_game_code.obj_firsttimeuserexperience.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Compares the server date with the day, month and year kept in the save data and opens the
	/// calendar bonus when any of them has gone up.
	/// </summary>
	private IEnumerator get_server_time_and_check(WWW w) {
		string message = string.Empty;
		yield return w;
		// A failed request is turned into text holding "ERROR", which the check below treats as no
		// date.
		if (w.error == null){
			message += w.text;
		}
		else {
			message += "ERROR: " + w.error + "\n";
		}
		
		//if message doesnt have ERROR, and have the - then it is valid content enough to try
		string sInServerTime = message;
		// The date needs at least three '-' separated parts (year-month-day); fewer throws on
		// indexing, and parts that are not numbers make int.Parse throw below.
		if(!message.Contains("ERROR") && sInServerTime.Contains("-"))
		{
			//message is like 17-647-7 (y-m-day)
			string[] In_sServerTime = null;
			char[] SplitChar2 = { '-' };
			In_sServerTime = sInServerTime.Split(SplitChar2);
			
			bool bDoBonus = false;
			string sCurrentDayDate;
			//compare the date data
			string sPreviousDayDate;
			string sPreviousMonthDate;
			string sPreviousYearDate;
			
			//update the current date info
			sCurrentDayDate = In_sServerTime[2];
			//CALENDAR BONUS NEED TO PULL UP OFF OF SERVER TIME
			main_game_code.file.LoadGameData();
			sPreviousDayDate = main_game_code.file.sVar25;
			sPreviousMonthDate = main_game_code.file.sVar37;
			sPreviousYearDate = main_game_code.file.sVar38;
			//not enough data exists
			
			if(sPreviousDayDate == string.Empty || sPreviousDayDate == null)
			{
				//Day of the month
				//ARMIES OF NUMBERS ADDITION
				//data not existing, update both dates with the current date, dont do the gift system
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar25 = sCurrentDayDate;
				main_game_code.file.SaveGameData();
				sPreviousDayDate = sCurrentDayDate;
			}
			
			// Month and year are seeded the same way on their first use.
			if(main_game_code.file.sVar37 == string.Empty || main_game_code.file.sVar37 == null)
			{
				//Month of the year
				//data not existing, update both dates with the current date, dont do the gift system
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar37 = In_sServerTime[1];
				main_game_code.file.SaveGameData();
			}
			
			if(main_game_code.file.sVar38 == string.Empty || main_game_code.file.sVar38 == null)
			{
				//Year of the month
				//data not existing, update both dates with the current date, dont do the gift system
				main_game_code.file.LoadGameData();
				main_game_code.file.sVar38 = In_sServerTime[0];
				main_game_code.file.SaveGameData();
			}

			//YEAR AND MONTH DONT MATTER, BUT ADDED IN THE EVENT TO BURN THE DAY'S BONUS IF THE MONTH CHANGES
			
			//check day, if it is greater
			if(int.Parse(sCurrentDayDate) > int.Parse(sPreviousDayDate))
			{
				bDoBonus = true;
			}
			else if(int.Parse(In_sServerTime[1]) > int.Parse(main_game_code.file.sVar37))
			{
				bDoBonus = true;
			}
			else if(int.Parse(In_sServerTime[0]) > int.Parse(main_game_code.file.sVar38))
			{
				bDoBonus = true;
			}
			
			if(bDoBonus)
			{
				calendar_bonus_object.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Runs each time the lobby is shown. It starts the server time check, builds or upgrades the
	/// saved level list, refreshes each level's lock and may unlock levels by rank.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine(WaitTimer(3f));

		sNameOfLevels = "Slot";
		sVersionCode = "ver. 1.0.4";
		file.LoadGameData();
		
		//update version code
		lbl_version_code.text = sVersionCode;
		
		if(user_level_list.Length <= 0)
		{
			Debug.Log("SETUP LOBBY LEVEL DATA - IT IS LOCATED IN LEVEL SCROLL SCRIPT. MAKE SURE YOU ADD THE VARIOUS LEVELS CORRECTLY!");
		}
		else
		{
				file.LoadGameData();
				string sLevelData = file.sVar21;
				
				// No saved level data: every level is written with its bLocked default from the
				// inspector, and the lock icons are set to match.
				if(sLevelData == string.Empty || sLevelData == null)
				{
					//we have no level data to download at all, initialize everything with defaults
					string sLevelOrder = string.Empty;
					for(int i = 0; i < user_level_list.Length; i++)
					{
						string sLevelIsLocked = string.Empty;
						if(user_level_list[i].bLocked)
						{
							sLevelIsLocked = "LOCKED";
							user_level_list[i].obj_lock_object.SetActive(true);
						}
						else if(!user_level_list[i].bLocked)
						{
							sLevelIsLocked = "UNLOCKED";
							user_level_list[i].obj_lock_object.SetActive(false);
						}
						
						//Level Order data, which repeats twice because it needs to be in the same order as this data
						if(i == 0)
						{
							sLevelOrder = "0~100000";
							sLevelData = "0" + 
										"~" + sLevelIsLocked +
										"~" + user_level_list[i].sLevelNameToLoad +
										"~" + user_level_list[i].nRankToUnlock;
						}
						else
						{
							// Example for three levels: order becomes
							// "0~100000~1~100000~2~100000".
							sLevelOrder = sLevelOrder + "~" + i + "~100000";
							sLevelData = sLevelData + 
										"~" + i + 
										"~" + sLevelIsLocked +
										"~" + user_level_list[i].sLevelNameToLoad +
										"~" + user_level_list[i].nRankToUnlock;
						}
					}
					file.sVar21 = sLevelData;
					file.sVar51 = sLevelOrder;
					file.SaveGameData();
				}
				string[] In_sLevelData = null;
				char[] SplitChar1 = { '~' };
				In_sLevelData = sLevelData.Split(SplitChar1);
				
				//compare the amount of levels, how many levels exist in the save data, if it is less than
				//the amount of total levels, it means new levels were uploaded (very likely) and we need to build
				//the previous save data with the newly saved level data. index + 1 and record return to "0" with current data order
				if(user_level_list.Length > In_sLevelData.Length/4) //levels have increased, because data is 4 bits per, item
				{
					string sLDT2 = sLevelData;
					string sLOD2 = file.sVar51;
					int nOriginalSize = In_sLevelData.Length/4;
					int nChangedSize = user_level_list.Length;
					int nIncrease = nChangedSize - nOriginalSize;
					
					for(int i = nOriginalSize; i < (nOriginalSize + nIncrease); i++)
					{
						string sLevelIsLocked = string.Empty;
						if(user_level_list[i].bLocked)
						{
							sLevelIsLocked = "LOCKED";
						}
						else if(!user_level_list[i].bLocked)
						{
							sLevelIsLocked = "UNLOCKED";
						}
						
						//Level Order data, which repeats twice because it needs to be in the same order as this data
						sLDT2 = sLDT2 + 
									"~" + i + 
									"~" + sLevelIsLocked +
									"~" + user_level_list[i].sLevelNameToLoad +
									"~" + user_level_list[i].nRankToUnlock;
						sLOD2 = sLOD2 + 
									"~" + i + 
									"~100000";
					}

					sLevelData = sLDT2;
					file.sVar21 = sLevelData; //LOCKED STATUS
					file.sVar51 = sLOD2; //LOD IS ORDER DATA
					file.SaveGameData();
				}
			
			
				if(sLevelData != string.Empty)
				{
					string sResetRecord = string.Empty;
					string[] In_sLevelData1 = null;
					char[] SplitChar2 = { '~' };
					In_sLevelData1 = sLevelData.Split(SplitChar2);
					
					//if not equal to 1, then we are using a previous version of the save data (from 'before LOCKED IN 7.1.13 at 11:20 PM'),
					//so we need to make adjustments based on the previous forms
					if(int.Parse(In_sLevelData1[4]) != 1)
					{
						for(int i = 0; i < user_level_list.Length; i++)
						{					
							string sLevelIsLocked = string.Empty;
							if(user_level_list[i].bLocked)
							{
								sLevelIsLocked = "LOCKED";
								user_level_list[i].obj_lock_object.SetActive(true);
							}
							else if(!user_level_list[i].bLocked)
							{
								sLevelIsLocked = "UNLOCKED";
								user_level_list[i].obj_lock_object.SetActive(false);
							}
							//Level Order data, which repeats twice because it needs to be in the same order as this data
							if(i == 0)
							{
								sResetRecord = "0" + 
											"~UNLOCKED" + 
											"~" + user_level_list[i].sLevelNameToLoad +
											"~" + user_level_list[i].nRankToUnlock;
							}
							else
							{
								sResetRecord = sResetRecord + 
											"~" + i + 
											"~" + sLevelIsLocked +
											"~" + user_level_list[i].sLevelNameToLoad +
											"~" + user_level_list[i].nRankToUnlock;
							}
						}

						file.sVar21 = sResetRecord;
						file.SaveGameData();
					}
					else
					{
						for(int i = 0; i < user_level_list.Length; i++)
						{
							//LOCKED IN ORDER DATA
							//need to open v2 of save data here
							int nDataSegments = 4; //5 is old
							// Reads in four-field steps. If the saved list has fewer levels than
							// user_level_list, this indexing throws.
							string sIndex 				= In_sLevelData1[(i*nDataSegments)];
							string sIsLocked 			= In_sLevelData1[(i*nDataSegments)+1];
							string sLevelToLoad 		= In_sLevelData1[(i*nDataSegments)+2];
							int nLevelRankToUnlock 		= user_level_list[i].nRankToUnlock;
							
							//first get the index that the data is meant for. Then retrieve the sIsLocked data
							if(int.Parse(sIndex) == i)
							{
								//Store playerrank
								int nPlayerRank = file.PlayerRank;
								//get the locked or unlocked status
								if(sIsLocked == "LOCKED")
								{
									//unlock if greater than or equal to the amount
									if(nPlayerRank >= nLevelRankToUnlock)
									{
										//open
										user_level_list[i].obj_lock_object.SetActive(false);
										user_level_list[i].bLocked = false;
										user_level_list[i].lbl_rankmessage.text = "PLAY NOW!";
										sIsLocked = "UNLOCKED";
										main_game_code.bLevelUnlocked = true;
										bNewSlotUnlocked = true;
										main_game_code.main_interstitial_system.CreateInterstitial("slot_unlock", "NEW " + sNameOfLevels + " UNLOCKED!", "You have successfully unlocked a new " + sNameOfLevels
										                                                           , "CONTINUE"
										                                                           , string.Empty
										                                                           , string.Empty
										                                                           , string.Empty
										                                                           , 0);
									}
									else
									{
										//Locked still
										user_level_list[i].obj_lock_object.SetActive(true);
										user_level_list[i].bLocked = true;
										user_level_list[i].lbl_rankmessage.text = "RANK " + nLevelRankToUnlock;
									}
								}
								else if(sIsLocked == "UNLOCKED")
								{
									//open
									user_level_list[i].obj_lock_object.SetActive(false);
									user_level_list[i].bLocked = false;
									user_level_list[i].lbl_rankmessage.text = "PLAY NOW!";
								}
							}
							
							//SAVE DATA
							if(i == 0)
							{
								sResetRecord = "0" + 
											"~" + sIsLocked + 
											"~" + user_level_list[i].sLevelNameToLoad +
											"~" + user_level_list[i].nRankToUnlock;
							}
							else
							{
								sResetRecord = sResetRecord + 
											"~" + i + 
											"~" + sIsLocked +
											"~" + user_level_list[i].sLevelNameToLoad +
											"~" + user_level_list[i].nRankToUnlock;
							}
						}

						file.sVar21 = sResetRecord;
						file.SaveGameData();
					}
				}
		}

		// Clearing the flag lets Update start mail polling again after the lobby is re-enabled.
		bDoMailMessageCheck = false;
	}

	void Start(){
		file.LoadGameData();
		
		// An empty sVar22 is taken as a new player. The bonus amount depends on sMonetizationType,
		// and no interstitial is raised when that type is empty.
		if(file.sVar22 == string.Empty)
		{
			if(main_game_code.sMonetizationType == "noiap_noads")
			{
				file.bStarterkitPlatinum = true;
				file.SaveGameData();
				
				main_game_code.main_interstitial_system.CreateInterstitial("award_gold", "WELCOME BONUS", "100,000 Gold Coins!"
				                                                           , "CLAIM!"
				                                                           , string.Empty
				                                                           , string.Empty
				                                                           , "175~255~255"
				                                                           , 100000);
			}
			else if(main_game_code.sMonetizationType != "noiap_noads" && main_game_code.sMonetizationType != string.Empty)
			{
				main_game_code.main_interstitial_system.CreateInterstitial("award_gold", "WELCOME BONUS", "10,000 Gold Coins!"
				                                                           , "CLAIM!"
				                                                           , string.Empty
				                                                           , string.Empty
				                                                           , "175~255~255"
				                                                           , 10000);
			}
		}
		
		//default unlock slot to false
		bNewSlotUnlocked = false;
	}

	public void CheckMailMessagesAgain()
	{
		//CHECK MESSAGES
		WWWForm form5 = new WWWForm(); //here you create a new form connection
		form5.AddField( "action", "send" ); //add your data, just as Dictionary works in .NET
		form5.AddField( "game_name", "slot_bop");
		WWW w5 = new WWW("http://game-server.example/check_message_data.php", form5);
		StartCoroutine(CheckMailMessages(w5));
	}

	//In 2 sections, the local saved messages and the json server messages
	private IEnumerator CheckMailMessages(WWW w) {
		string message = string.Empty;
		yield return w;
		if (w.error == null){
			message += w.text;
		}
		else {
			message += "ERROR: " + w.error + "\n";
		}
		
		//JSON MAIL MESSAGES, INITIATE REQUEST FROM LISTENER DATA
		WWWForm form5 = new WWWForm(); //here you create a new form connection
		form5.AddField( "action", "send" ); //add your data, just as Dictionary works in .NET
		form5.AddField( "game_name", main_game_code.sGameNameForServer);
		// The username comes from sVar26 when present, otherwise sVar32; with neither, the request
		// goes out with no username.
		if(main_game_code.file.sVar26 != string.Empty && main_game_code.file.sVar26 != null)
		{
			form5.AddField( "username", main_game_code.file.sVar26 ); //add your data, just as Dictionary works in .NET
		}
		else if(main_game_code.file.sVar32 != string.Empty && main_game_code.file.sVar32 != null)
		{
			form5.AddField( "username", main_game_code.file.sVar32 ); //add your data, just as Dictionary works in .NET
		}
		WWW w5 = new WWW("http://game-server.example/get_final_tournament_data.php", form5);
		// The tournament request is started before this method sets the badge. Its handler reads
		// the badge text, so what it adds to depends on which reply arrives first.
		StartCoroutine(check_tournament_data(w5));
		
		//begin checks
		if(message == string.Empty || message == null || message == "no_messages" 
		   || message.Contains("ERROR") || !message.Contains("~"))
		{
			//NO MESSAGES
			obj_messageindicator.SetActive(false);
			lbl_messageindicator.text = string.Empty;
			lbl_messageindicator.gameObject.SetActive(false);
		}
		else
		{
			//Data on server: 1_1_2~10, message_id_1 ~ message_id_2 ~ message_id_3 ~ total_number_of_messages
			//Saved data: 2_2, message_id ~ claimed or viewed
			//Compare message_id of server with the message_id in the save game data, if no match, its a new message,
			//if there is a match, compare the status value, if it doesnt say claimed (acknowledged) or viewed(you took the message 
			//data from the server, not a reward (claim button)), then it is new, don't add it to the total
			
			string[] In_sMessage = null;
			char[] SplitChar = { '~' };
			In_sMessage = message.Split(SplitChar);
			
			int nTotalMessages = 0;
			string sMessageID_1 = string.Empty;
			string sMessageID_2 = string.Empty;
			string sMessageID_3 = string.Empty;
			string sMessageIDFILE_1 = string.Empty;
			string sMessageIDFILE_ClaimedOrViewed_1 = string.Empty;
			string sMessageIDFILE_2 = string.Empty;
			string sMessageIDFILE_ClaimedOrViewed_2 = string.Empty;
			string sMessageIDFILE_3 = string.Empty;
			string sMessageIDFILE_ClaimedOrViewed_3 = string.Empty;
			file.LoadGameData();
			
			//Amount as listed on the server
			if(In_sMessage[0] == "success")
			{
				sMessageID_1 = In_sMessage[1];
				sMessageID_2 = In_sMessage[2];
				sMessageID_3 = In_sMessage[3];
				//Store and load the 3 items into arrays for processing (message stored on server is 4 total items, 4th is message count, so 3 + 1)
				string[] sMessageDataOnFile = null;
				char[] SplitChar2 = { '~' };
				
				//Load slot 1 - sMessageIDFILE_1 = 1, sMessageIDFILE_ClaimedOrViewed_1 = CLAIMED
				if(file.sVar48 == string.Empty || file.sVar48 == null)
				{
					sMessageIDFILE_1 = "0";
					sMessageIDFILE_ClaimedOrViewed_1 = string.Empty;
				}
				else
				{
					// A saved slot with no '~' throws when field 1 is read.
					sMessageDataOnFile = file.sVar48.Split(SplitChar2);
					sMessageIDFILE_1 = sMessageDataOnFile[0];
					sMessageIDFILE_ClaimedOrViewed_1 = sMessageDataOnFile[1];
				}
				
				//Load slot 2 - sMessageIDFILE_2 = 2, sMessageIDFILE_ClaimedOrViewed_2 = VIEWED
				string[] sMessageDataOnFile2 = null;
				if(file.sVar49 == string.Empty || file.sVar49 == null)
				{
					sMessageIDFILE_2 = "0";
					sMessageIDFILE_ClaimedOrViewed_2 = string.Empty;
				}
				else
				{
					sMessageDataOnFile2 = file.sVar49.Split(SplitChar2);
					sMessageIDFILE_2 = sMessageDataOnFile2[0];
					sMessageIDFILE_ClaimedOrViewed_2 = sMessageDataOnFile2[1];
				}
				
				//Load slot 3 - sMessageIDFILE_3 = 3, sMessageIDFILE_ClaimedOrViewed_3 = claimed
				string[] sMessageDataOnFile3 = null;
				if(file.sVar50 == string.Empty || file.sVar50 == null)
				{
					sMessageIDFILE_3 = "0";
					sMessageIDFILE_ClaimedOrViewed_3 = string.Empty;
				}
				else
				{
					sMessageDataOnFile3 = file.sVar50.Split(SplitChar2);
					sMessageIDFILE_3 = sMessageDataOnFile3[0];
					sMessageIDFILE_ClaimedOrViewed_3 = sMessageDataOnFile3[1];
				}
				
				//SLOT 1
				//if sMessageID_1 (server) is equal to sMessageIDFILE_1 (local)				if 1 is equal to 1
				if(sMessageID_1 == sMessageIDFILE_1)
				{
					//then check sMessageIDFILE_1 (local) status and if slot 1 (server) is claimed or viewed			if claimed is not claimed, if viewed not viewed
					if(sMessageIDFILE_ClaimedOrViewed_1 != "CLAIMED" && sMessageIDFILE_ClaimedOrViewed_1 != "VIEWED")
					{
						//check total messages
						nTotalMessages+= 1;
					}
				}
				//SLOT 2
				//if sMessageID_1 (server) is equal to sMessageIDFILE_2 (local)				if 1 is equal to 2
				else if(sMessageID_1 == sMessageIDFILE_2)
				{
					//then check sMessageIDFILE_2 (local) status			if claimed is not claimed, if viewed not viewed
					if(sMessageIDFILE_ClaimedOrViewed_2 != "CLAIMED" && sMessageIDFILE_ClaimedOrViewed_2 != "VIEWED")
					{
						//check total messages
						nTotalMessages+= 1;
					}
				}
				//SLOT 3
				//if sMessageID_1 (server) is equal to sMessageIDFILE_3 (local)				if 1 is equal to 3
				else if(sMessageID_1 == sMessageIDFILE_3)
				{
					//then check sMessageIDFILE_3 (local) status			if claimed is not claimed, if viewed not viewed
					if(sMessageIDFILE_ClaimedOrViewed_3 != "CLAIMED" && sMessageIDFILE_ClaimedOrViewed_3 != "VIEWED")
					{
						//check total messages
						nTotalMessages+= 1;
					}
				}
				//ALSO COVER THE CASE THAT THERE IS NOT A MATCH
				else if(sMessageID_1 != string.Empty && sMessageID_1 != null)
				{
					nTotalMessages+= 1;
				}
			}
			
			nTotalNewMailMessages = nTotalMessages;
			// Any count above zero shows "1" on the badge; both branches do the same thing.
			if(nTotalMessages > 0)
			{
				//3 or more messages
				if(nTotalMessages >= 3)
				{
					//show 1 messages
					obj_messageindicator.SetActive(true);
					lbl_messageindicator.text = "1";
					lbl_messageindicator.gameObject.SetActive(true);
				}
				else if(nTotalMessages < 3)
				{
					//show 1 messages
					obj_messageindicator.SetActive(true);
					lbl_messageindicator.text = "1";
					lbl_messageindicator.gameObject.SetActive(true);
				}
			}
			else if(nTotalMessages <= 0)
			{
				obj_messageindicator.SetActive(false);
				lbl_messageindicator.text = string.Empty;
				lbl_messageindicator.gameObject.SetActive(false);
			}			
		}
	}

	//Tournament Status Checks
	private IEnumerator check_tournament_data(WWW w) {
		string message = string.Empty;
		yield return w;
		if (w.error == null){
			message += w.text;
		}
		else {
			message += "ERROR: " + w.error + "\n";
		}
		
		int nTotalSavedMailMessages = 0;
		if(!message.Contains("ERROR") && message.Contains("~"))
		{
			string[] In_sMessage = null;
			char[] SplitChar = { '~' };
			In_sMessage = message.Split(SplitChar);
			
			int nTotalMessages = 0;
			
			//Amount as listed on the server
			if(In_sMessage[0] == "success")
			{
				// The first record counts when it is finalized and field 5 is not "yes"; records
				// after it count when they are not finalized.
				if(In_sMessage[1] != string.Empty && In_sMessage[1] != null && In_sMessage[5] != "yes" && In_sMessage[8] == "finalized")
				{
					//check total messages
					nTotalMessages+= 1;
				}
				
				int nIndexItem = 9;
				if(In_sMessage[nIndexItem] != string.Empty && In_sMessage[nIndexItem] != null && In_sMessage[nIndexItem + 4] != "yes" && In_sMessage[nIndexItem + 7] != "finalized")
				{
					//check total messages
					nTotalMessages+= 1;
				}
				
				nIndexItem = 17;
				if(In_sMessage[nIndexItem] != string.Empty && In_sMessage[nIndexItem] != null && In_sMessage[nIndexItem + 4] != "yes" && In_sMessage[nIndexItem + 7] != "finalized")
				{
					//check total messages
					nTotalMessages+= 1;
				}
				
				nIndexItem = 25;
				if(In_sMessage[nIndexItem] != string.Empty && In_sMessage[nIndexItem] != null && In_sMessage[nIndexItem + 4] != "yes" && In_sMessage[nIndexItem + 7] != "finalized")
				{
					//check total messages
					nTotalMessages+= 1;
				}
				
				nIndexItem = 33;
				if(In_sMessage[nIndexItem] != string.Empty && In_sMessage[nIndexItem] != null && In_sMessage[nIndexItem + 4] != "yes" && In_sMessage[nIndexItem + 7] != "finalized")
				{
					//check total messages
					nTotalMessages+= 1;
				}
				
				nIndexItem = 41;
				if(In_sMessage[nIndexItem] != string.Empty && In_sMessage[nIndexItem] != null && In_sMessage[nIndexItem + 4] != "yes" && In_sMessage[nIndexItem + 7] != "finalized")
				{
					//check total messages
					nTotalMessages+= 1;
				}
				
				nIndexItem = 49;
				if(In_sMessage[nIndexItem] != string.Empty && In_sMessage[nIndexItem] != null && In_sMessage[nIndexItem + 4] != "yes" && In_sMessage[nIndexItem + 7] != "finalized")
				{
					//check total messages
					nTotalMessages+= 1;
				}
				
				nIndexItem = 57;
				if(In_sMessage[nIndexItem] != string.Empty && In_sMessage[nIndexItem] != null && In_sMessage[nIndexItem + 4] != "yes" && In_sMessage[nIndexItem + 7] != "finalized")
				{
					//check total messages
					nTotalMessages+= 1;
				}
				
				nIndexItem = 65;
				if(In_sMessage[nIndexItem] != string.Empty && In_sMessage[nIndexItem] != null && In_sMessage[nIndexItem + 4] != "yes" && In_sMessage[nIndexItem + 7] != "finalized")
				{
					//check total messages
					nTotalMessages+= 1;
				}
				
				nIndexItem = 73;
				if(In_sMessage[nIndexItem] != string.Empty && In_sMessage[nIndexItem] != null && In_sMessage[nIndexItem + 4] != "yes" && In_sMessage[nIndexItem + 7] != "finalized")
				{
					//check total messages
					nTotalMessages+= 1;
				}
			}
			// An empty badge is read as 0 so int.Parse does not throw. A badge already showing
			// "9+" would make it throw.
			if(lbl_messageindicator.text == string.Empty || lbl_messageindicator.text == null)
			{
				lbl_messageindicator.text = "0";
			}
			int nCurrentIndicatorValue = int.Parse(lbl_messageindicator.text);
			// The badge shows the mail badge value plus the tournament count. Example: mail 1 and
			// two tournaments gives a badge of "3".
			nTotalNewMailMessages = nTotalMessages + nCurrentIndicatorValue;

			if(nTotalNewMailMessages > 0)
			{
				//9 or more messages
				if(nTotalNewMailMessages >= 9)
				{
					//show 9+ messages
					obj_messageindicator.SetActive(true);
					lbl_messageindicator.text = "9+";
					lbl_messageindicator.gameObject.SetActive(true);
				}
				else if(nTotalNewMailMessages < 9)
				{
					//show the number of total messages
					obj_messageindicator.SetActive(true);
					lbl_messageindicator.text = string.Empty + nTotalNewMailMessages;
					lbl_messageindicator.gameObject.SetActive(true);
				}
			}
			else if(nTotalNewMailMessages <= 0)
			{
				obj_messageindicator.SetActive(false);
				lbl_messageindicator.text = string.Empty;
				lbl_messageindicator.gameObject.SetActive(false);
			}			
		}
	}
	
	/*******************************************
	 * Update Level List
	 * ****************************************/
	public void UpdateLevelList()
	{
		file.LoadGameData();
		string sLevelData = file.sVar21;

		if(sLevelData != string.Empty)
		{
			string sResetRecord = string.Empty;
			string[] In_sLevelData = null;
			char[] SplitChar2 = { '~' };
			In_sLevelData = sLevelData.Split(SplitChar2);

			//if not equal to 1, then we are using a previous version of the save data (from 'before LOCKED IN 7.1.13 at 11:20 PM'),
			//so we need to make adjustments based on the previous forms
			if(int.Parse(In_sLevelData[4]) != 1)
			{
				// Older layout read at five fields per level. Example: level 2 starts at field 10.
				for(int i = 0; i < user_level_list.Length; i++)
				{
					int nDataSegments = 5; //5 is old
					string sIndex 				= In_sLevelData[(i*nDataSegments)];
					string sIsLocked 			= In_sLevelData[(i*nDataSegments)+1];
					string sLevelToLoad 		= In_sLevelData[(i*nDataSegments)+2];
					string sOldRankToUnlock 	= In_sLevelData[(i*nDataSegments)+3];
					int nLevelRankToUnlock 		= user_level_list[i].nRankToUnlock;

					//first get the index that the data is meant for. Then retrieve the sIsLocked data
					if(int.Parse(sIndex) == i)
					{
						//Store playerrank
						int nPlayerRank = file.PlayerRank;
						//get the locked or unlocked status
						if(sIsLocked == "LOCKED")
						{
							//unlock if greater than or equal to the amount
							if(nPlayerRank >= nLevelRankToUnlock)
							{
								//open
								user_level_list[i].obj_lock_object.SetActive(false);
								user_level_list[i].bLocked = false;
								user_level_list[i].lbl_rankmessage.text = "PLAY NOW!";
								sIsLocked = "UNLOCKED";
							}
							else
							{
								//Locked still
								user_level_list[i].obj_lock_object.SetActive(true);
								user_level_list[i].bLocked = true;
								user_level_list[i].lbl_rankmessage.text = "RANK " + nLevelRankToUnlock;
							}
						}
						else if(sIsLocked == "UNLOCKED")
						{
							//open
							user_level_list[i].obj_lock_object.SetActive(false);
							user_level_list[i].bLocked = false;
							user_level_list[i].lbl_rankmessage.text = "PLAY NOW!";
						}
					}

					//SAVE DATA
					if(i == 0)
					{
						sResetRecord = "0" + 
									"~" + sIsLocked + 
									"~" + user_level_list[i].sLevelNameToLoad +
									"~" + user_level_list[i].nRankToUnlock;
					}
					else
					{
						sResetRecord = sResetRecord + 
									"~" + i + 
									"~" + sIsLocked +
									"~" + user_level_list[i].sLevelNameToLoad +
									"~" + user_level_list[i].nRankToUnlock;
					}
				}

				file.sVar21 = sResetRecord;
				file.SaveGameData();
			}
			else
			{
				//LOCKED IN ORDER DATA
				//need to open v2 of save data here
				for(int i = 0; i < user_level_list.Length; i++)
				{
					int nDataSegments = 4; //4 is NEW
					string sIndex 				= In_sLevelData[(i*nDataSegments)];
					string sIsLocked 			= In_sLevelData[(i*nDataSegments)+1];
					string sLevelToLoad 		= In_sLevelData[(i*nDataSegments)+2];
					int nSlotUnlockRankLevel 	= user_level_list[i].nRankToUnlock;

					//first get the index that the data is meant for. Then retrieve the sIsLocked data
					if(int.Parse(sIndex) == i)
					{
						//Store playerrank
						int nPlayerRank = file.PlayerRank;
						//get the locked or unlocked status
						if(sIsLocked == "LOCKED")
						{
							//unlock if greater than or equal to the amount
							if(nPlayerRank >= nSlotUnlockRankLevel)
							{
								//open
								user_level_list[i].obj_lock_object.SetActive(false);
								user_level_list[i].bLocked = false;
								user_level_list[i].lbl_rankmessage.text = "PLAY NOW!";
								sIsLocked = "UNLOCKED";
							}
							else
							{
								//Locked still
								user_level_list[i].obj_lock_object.SetActive(true);
								user_level_list[i].bLocked = true;
								user_level_list[i].lbl_rankmessage.text = "RANK " + nSlotUnlockRankLevel;
							}
						}
						else if(sIsLocked == "UNLOCKED")
						{
							//open
							user_level_list[i].obj_lock_object.SetActive(false);
							user_level_list[i].bLocked = false;
							user_level_list[i].lbl_rankmessage.text = "PLAY NOW!";
						}
					}

					//SAVE DATA
					if(i == 0)
					{
						sResetRecord = "0" + 
									"~" + sIsLocked + 
									"~" + user_level_list[i].sLevelNameToLoad +
									"~" + user_level_list[i].nRankToUnlock;
					}
					else
					{
						sResetRecord = sResetRecord + 
									"~" + i + 
									"~" + sIsLocked +
									"~" + user_level_list[i].sLevelNameToLoad +
									"~" + user_level_list[i].nRankToUnlock;
					}
				}

				file.sVar21 = sResetRecord;
				file.SaveGameData();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Only one polling coroutine is kept pending; the flag stays set until that coroutine
		// clears it.
		if(!bDoMailMessageCheck)
		{
			bDoMailMessageCheck = true; //for performance
			StartCoroutine(CheckMailMessagesOverTime(15f));
		}
	}

	/*********************************************
	 * Level Functions
	 * *******************************************/
	public void btn_level_click(int nLevelID)
	{
		// Level IDs start at 1, and 0 or less is ignored. An ID above the list length throws.
		if(nLevelID > 0)
		{
			int levelIndex = nLevelID-1;
			if(user_level_list[levelIndex].bLocked == false)
			{
				Application.LoadLevel(user_level_list[levelIndex].sLevelNameToLoad);
			} 
			//play the error sound since the person tapped this when it wasnt actually activated
			else if(user_level_list[levelIndex].bLocked == true)
			{
				string SFX_FILE_PATH_5 = "Audio/SlotBop/ItsLocked";
				AudioClip sound_file_5 = (AudioClip) Resources.Load(SFX_FILE_PATH_5);
				obj_sfx5.clip = sound_file_5;
				obj_sfx5.loop = false;
				obj_sfx5.pitch = 1;
				obj_sfx5.volume = 1; 
				obj_sfx5.Play();
			}
		}
	}

	/*******************************************
	 * Object Mangement
	 * ****************************************/
	public void btn_show_account_system()
	{
		account_system_object.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}

	public void btn_facebook()
	{
		Application.OpenURL("http://www.facebook.com/ExampleGameStudio");
	}

	public void btn_open_messages()
	{
		messages_window_object.SetActive(true);

		//close this object
		gameObject.SetActive(false);
	}
}
