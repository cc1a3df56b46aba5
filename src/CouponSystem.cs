/*
 * Runs a coupon-code entry screen that takes a code, checks it against this device's records and a
 * remote server, and applies the reward to the save data. On-screen buttons build a code in a
 * label, and claiming hands it to DoCouponCheck, which raises a request that Update picks up on a
 * later frame. Update rejects empty codes and codes found in the locally recorded used list, and
 * posts any other code to a server. The couponcodecheck coroutine splits the reply on '~' into
 * result, type and amount, changes the save file held by the SlotMachine reference, and records
 * the code in a rolling list of twenty used-code slots. Each outcome is reported in the status
 * window with a title, text and sound, and error outcomes also shake the window.
 */
using UnityEngine;
using System.Collections;

public class CouponSystem : MonoBehaviour
{
	/// <summary>
	/// Set only when a level_unlock coupon rewrites the stored lobby data, and cleared in OnEnable;
	/// it is public so code outside this class can read it.
	/// </summary>
	public bool bUpdateLobbyLevelList;
	/// <summary>
	/// Supplies the save file (file), the sound source obj_sfx3, the money methods and the rank
	/// widgets that every coupon outcome reads or changes.
	/// </summary>
	public SlotMachine main_game_code;
	/// <summary>
	/// May be null; when it is, OnEnable and btn_close_window leave both the lobby and the settings
	/// object untouched, because obj_settings_and_credits is only toggled inside that null check.
	/// </summary>
	public GameObject obj_lobby_system;
	public GameObject obj_settings_and_credits;
	public GameObject store_object;
	public GameObject obj_scratch_item;
	public GameObject obj_claim_button;
	public GameObject coupon_message_window;
	
	public GameObject StatusWindow;
	public UILabel StatusWindowTitle;
	public UILabel StatusWindowText;
	
	public UILabel ClaimButton;
	
	public string CouponResult;
	
	public UILabel input_coupon;
	
	/// <summary>
	/// Raised by DoCouponCheck; Update does nothing while it is false.
	/// </summary>
	public bool bCouponCheckRequested;
	/// <summary>
	/// The code under check; the coroutine reads it again when it records a redeemed code, so it
	/// must not change while a check is in flight.
	/// </summary>
	public string sCouponCodeRequested;
	/// <summary>
	/// One-shot latch: Update sets it before doing any work, so each request is handled on a single
	/// frame even though the request flag stays raised.
	/// </summary>
	public bool bDoCheckCouponCode;
	public bool bDoShowErrorMessage;
	
	
	
	
	
	/// <summary>
	/// Hides the lobby and settings if a lobby exists, and resets the claim button and status
	/// window. Clearing both request flags means a request left raised when the window was last
	/// hidden will not start a check.
	/// </summary>
	void OnEnable()
	{
		if(obj_lobby_system != null)
		{
			obj_lobby_system.SetActive(false);
			obj_settings_and_credits.SetActive(false);
		}
		obj_claim_button.SetActive(true);
		ClaimButton.text = "CLAIM";
		StatusWindow.SetActive(true);
		StatusWindowText.text = string.Empty;
		StatusWindowTitle.text = "STATUS";
		bDoCheckCouponCode = false;
		bCouponCheckRequested = false;
		bUpdateLobbyLevelList = false;
	}
	
	
	
	/// <summary>
	/// Polled every frame, but the latch lets each request pass only once. An empty code or one
	/// matching any used slot fails here without a network call. For example, "AB12" is refused
	/// locally when sCouponCodeUsed5 holds "AB12". Both early returns leave the flags raised, so
	/// nothing more runs until DoCouponCheck resets the latch.
	/// </summary>
	void Update()
	{
		if(bCouponCheckRequested == true)
		{
			if(bDoCheckCouponCode == false)
			{
				bDoCheckCouponCode = true;
				
				// Checked before the slot comparison because empty slots hold string.Empty; once
				// empty input is refused, an empty slot can never match a real code.
				if(sCouponCodeRequested == string.Empty)
				{
					string sSoundToPlay = "Audio/error_main";
					AudioClip Temp_Coupon_Error_Audio = (AudioClip)Resources.Load(sSoundToPlay);
					main_game_code.obj_sfx3.clip = Temp_Coupon_Error_Audio;
					main_game_code.obj_sfx3.loop = false;
					main_game_code.obj_sfx3.volume = 1.0f;
					main_game_code.obj_sfx3.Play();
					ClaimButton.text = "CLAIM";
					// Shakes the window 0.5 units along x for 0.5 seconds, the error cue used by
					// every failure branch.
					iTween.ShakePosition(StatusWindow, new Vector3(0.5f,0,0), 0.5f);
					StatusWindowTitle.text = "ERROR";
					StatusWindowText.text = "You have entered an empty coupon code.  Please try again.";
					StatusWindow.SetActive(true);
					return;
				}
				
				// Passes only when the code differs from all twenty recorded slots. Codes pushed
				// out of the rolling list by UpdateCouponCodeUsedInFile no longer match, which
				// leaves the decision to the server.
				if( main_game_code.file.sCouponCodeUsed1 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed2 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed3 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed4 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed5 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed6 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed7 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed8 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed9 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed10 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed11 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed12 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed13 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed14 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed15 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed16 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed17 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed18 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed19 != sCouponCodeRequested &&
				    main_game_code.file.sCouponCodeUsed20 != sCouponCodeRequested )
				{
					WWWForm form;
					WWW www;
					// Posts the action, the coupon code and the game name taken from
					// main_game_code; the coroutine owns the reply and clears the request flags
					// when it finishes.
					form = new WWWForm();
					form.AddField("action", "send");
					form.AddField("coupon", sCouponCodeRequested);
					form.AddField("gamename", main_game_code.sGameNameForServer);
						
					www = new WWW("http://coupons.example/couponcheck.php", form);
					StartCoroutine(couponcodecheck(www));
				}
				else
				{
					string sSoundToPlay = "Audio/error_main";
					AudioClip Temp_Coupon_Error_Audio = (AudioClip)Resources.Load(sSoundToPlay);
					main_game_code.obj_sfx3.clip = Temp_Coupon_Error_Audio;
					main_game_code.obj_sfx3.loop = false;
					main_game_code.obj_sfx3.volume = 1.0f;
					main_game_code.obj_sfx3.Play();
					iTween.ShakePosition(StatusWindow, new Vector3(0.5f,0,0), 0.5f);
					ClaimButton.text = "CLAIM";
					StatusWindowTitle.text = "Already Used!";
					StatusWindowText.text = "SORRY! This coupon has already been used!";
					StatusWindow.SetActive(true);
					return;
				}
				
			}
		}
	}
	
	
	/// <summary>
	/// The keypad offers only A–E and 0–4, each button appending one character to the input label.
	/// </summary>
	public void btn_a()
	{
		input_coupon.text += "A";
	}
	public void btn_b()
	{
		input_coupon.text += "B";
	}
	public void btn_c()
	{
		input_coupon.text += "C";
	}
	public void btn_d()
	{
		input_coupon.text += "D";
	}
	public void btn_e()
	{
		input_coupon.text += "E";
	}
	public void btn_0()
	{
		input_coupon.text += "0";
	}
	public void btn_1()
	{
		input_coupon.text += "1";
	}
	public void btn_2()
	{
		input_coupon.text += "2";
	}
	public void btn_3()
	{
		input_coupon.text += "3";
	}
	public void btn_4()
	{
		input_coupon.text += "4";
	}
	/// <summary>
	/// Drops the last character; the length guard keeps Substring from being called with a negative
	/// length on an empty label.
	/// </summary>
	public void btn_backspace()
	{
		if(input_coupon.text.Length > 0)
		{
			input_coupon.text = input_coupon.text.Substring(0,input_coupon.text.Length-1);
		}
	}
	
	/// <summary>
	/// Re-shows the claim button after dTime seconds, whether or not the server has answered by
	/// then.
	/// </summary>
	IEnumerator DelayShowButton(float dTime)
	{
		yield return new WaitForSeconds(dTime);
		obj_claim_button.SetActive(true);
	}
	
	/// <summary>
	/// Takes the typed code before clearing the label, so the request gets the code while the field
	/// empties at once. The button is hidden and returns after one second, which limits repeated
	/// taps.
	/// </summary>
	public void btn_CLAIM()
	{
		string cc = string.Empty;
		cc = input_coupon.text;
		input_coupon.text = string.Empty;
		ClaimButton.text = "Wait...";
		DoCouponCheck(cc);
		obj_claim_button.SetActive(false);
		StartCoroutine(DelayShowButton(1.0f));
	}
	
	/// <summary>
	/// Restores the claim caption, returns to the lobby when one is set, and hides the coupon
	/// window.
	/// </summary>
	public void btn_close_window()
	{
		ClaimButton.text = "CLAIM";
		if(obj_lobby_system != null)
		{
			obj_settings_and_credits.SetActive(false);
			obj_lobby_system.SetActive(true);
		}
		coupon_message_window.SetActive(false);
	}
	
	
	/// <summary>
	/// Waits for the posted request to finish. A transport error becomes an "ERROR: ..." message,
	/// so it falls into the same connection-error branch as any reply that contains "ERROR" or has
	/// no '~'. A reply such as "success~goldcoin~5000" splits into result "success", type
	/// "goldcoin" and amount "5000".
	/// </summary>
	IEnumerator couponcodecheck(WWW w)
	{
		string couponresult = string.Empty;
		string coupontype = string.Empty;
		string couponamount = string.Empty;
		
		string message = string.Empty;
		yield return w;
		if (w.error == null)
		{
			message += w.text;
		}
		else
		{
			message = message+"ERROR: "+w.error+"\n";
		}
		
		
		// This branch exits with yield break before the flag reset at the end, so the flags stay
		// raised until the next DoCouponCheck.
		if((message.Contains("ERROR") == true || message.Contains("~") == false))
		{
			string sSoundToPlay = "Audio/error_main";
			AudioClip Temp_Coupon_Error_Audio = (AudioClip)Resources.Load(sSoundToPlay);
			main_game_code.obj_sfx3.clip = Temp_Coupon_Error_Audio;
			main_game_code.obj_sfx3.loop = false;
			main_game_code.obj_sfx3.volume = 1.0f;
			main_game_code.obj_sfx3.Play();
			iTween.ShakePosition(StatusWindow, new Vector3(0.5f,0,0), 0.5f);
			ClaimButton.text = "CLAIM";
			StatusWindowTitle.text = "CONNECTION ERROR!";
			StatusWindowText.text = "Please check your connection and try again!";
			StatusWindow.SetActive(true);
			yield break;
		}
		
		string[] InMessage = null;
		System.Char[] CharArray={'~'};
		InMessage = message.Split(CharArray);
		
		
		couponresult = InMessage[0];
		coupontype = InMessage[1];
		couponamount = InMessage[2];
		
		// An empty or unrecognised result skips every branch and shows nothing new; control goes
		// straight to the flag reset. Coupon types are tested with separate ifs, so a type that
		// matches none of them only clears the flags.
		if (couponresult != string.Empty)
		{
			if(couponresult == "success")
			{
				if(coupontype == "goldcoin")
				{
					// Adds the amount, then saves and reloads before recording the code. The text
					// is formatted with "#,##0", so an amount of 5000 shows as "5,000 Gold was
					// added to your account!".
					main_game_code.PlusMoney(double.Parse(string.Empty+couponamount));
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
					
					UpdateCouponCodeUsedInFile(sCouponCodeRequested);
					
					string sSoundToPlay = "Audio/Event_Money_01";
					AudioClip Temp_Player_Audio_Coupon_Success = (AudioClip)Resources.Load(sSoundToPlay);
					main_game_code.obj_sfx3.clip = Temp_Player_Audio_Coupon_Success;
					main_game_code.obj_sfx3.loop = false;
					main_game_code.obj_sfx3.volume = 1.0f;
					main_game_code.obj_sfx3.Play();
					
					ClaimButton.text = "CLAIM";
					StatusWindowTitle.text = "SUCCESS!";
					double dNewCouponAmount = double.Parse(couponamount);
					StatusWindowText.text = dNewCouponAmount.ToString ("#,##0")+" Gold was added to your account!";
					StatusWindow.SetActive(true);
				}
				if(coupontype == "datareset_withgold")
				{
					// Loads fresh data, then zeroes gold and rank, drops platinum, empties all
					// twenty used-code slots and sets sVar1–sVar20 to "0" before saving. sVar21,
					// which level_unlock uses for lobby data, is not reset. Because the slots were
					// just emptied, the redeemed code is then recorded in slot 1.
					main_game_code.file.LoadGameData();
					//here we want to just wipe out everything and give base gold amount and start them off fresh
						main_game_code.file.TotalGold = 0;
						main_game_code.file.PlayerRank = 0;
					
						main_game_code.file.bStarterkitPlatinum = false;
					
						main_game_code.file.sCouponCodeUsed1 = string.Empty;
						main_game_code.file.sCouponCodeUsed2 = string.Empty;
						main_game_code.file.sCouponCodeUsed3 = string.Empty;
						main_game_code.file.sCouponCodeUsed4 = string.Empty;
						main_game_code.file.sCouponCodeUsed5 = string.Empty;
						main_game_code.file.sCouponCodeUsed6 = string.Empty;
						main_game_code.file.sCouponCodeUsed7 = string.Empty;
						main_game_code.file.sCouponCodeUsed8 = string.Empty;
						main_game_code.file.sCouponCodeUsed9 = string.Empty;
						main_game_code.file.sCouponCodeUsed10 = string.Empty;
						main_game_code.file.sCouponCodeUsed11 = string.Empty;
						main_game_code.file.sCouponCodeUsed12 = string.Empty;
						main_game_code.file.sCouponCodeUsed13 = string.Empty;
						main_game_code.file.sCouponCodeUsed14 = string.Empty;
						main_game_code.file.sCouponCodeUsed15 = string.Empty;
						main_game_code.file.sCouponCodeUsed16 = string.Empty;
						main_game_code.file.sCouponCodeUsed17 = string.Empty;
						main_game_code.file.sCouponCodeUsed18 = string.Empty;
						main_game_code.file.sCouponCodeUsed19 = string.Empty;
						main_game_code.file.sCouponCodeUsed20 = string.Empty;
					
						main_game_code.file.sVar1 = "0";
						main_game_code.file.sVar2 = "0";
						main_game_code.file.sVar3 = "0";
						main_game_code.file.sVar4 = "0";
						main_game_code.file.sVar5 = "0";
						main_game_code.file.sVar6 = "0";
						main_game_code.file.sVar7 = "0";
						main_game_code.file.sVar8 = "0";
						main_game_code.file.sVar9 = "0";
						main_game_code.file.sVar10 = "0";
						main_game_code.file.sVar11 = "0";
						main_game_code.file.sVar12 = "0";
						main_game_code.file.sVar13 = "0";
						main_game_code.file.sVar14 = "0";
						main_game_code.file.sVar15 = "0";
						main_game_code.file.sVar16 = "0";
						main_game_code.file.sVar17 = "0";
						main_game_code.file.sVar18 = "0";
						main_game_code.file.sVar19 = "0";
						main_game_code.file.sVar20 = "0";
					
				
					main_game_code.file.SaveGameData();
				
					//then do what we would normall do
					main_game_code.SetMoney(double.Parse(string.Empty+couponamount));
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
					
					UpdateCouponCodeUsedInFile(sCouponCodeRequested);
					
					string sSoundToPlay = "Audio/Event_Money_01";
					AudioClip Temp_Player_Audio_Coupon_Success = (AudioClip)Resources.Load(sSoundToPlay);
					main_game_code.obj_sfx3.clip = Temp_Player_Audio_Coupon_Success;
					main_game_code.obj_sfx3.loop = false;
					main_game_code.obj_sfx3.volume = 1.0f;
					main_game_code.obj_sfx3.Play();
					
					ClaimButton.text = "CLAIM";
					StatusWindowTitle.text = "SUCCESS!";
					double dNewCouponAmount = double.Parse(couponamount);
					StatusWindowText.text = dNewCouponAmount.ToString ("#,##0")+" Gold was added to your account!";
					StatusWindow.SetActive(true);
				}
				
				if(coupontype == "rank_set")
				{
					// Sets the rank from the amount and restarts level progress at zero. Points
					// needed are (rank+1)*360 multiplied by (rank+1)/4: rank 3 gives 1440*1 =
					// 1440, rank 5 gives 2160*1.5 = 3240, rank 0 gives 360*0.25 = 90. The bar then
					// reads 0 and the label reads "0 / 1440" for rank 3.
					main_game_code.file.PlayerRank = int.Parse(couponamount);
					main_game_code.file.nCurrentLevelPoints = 0;
					main_game_code.file.nPointsRequiredForNextLevel = (int)(((main_game_code.file.PlayerRank+1)*360)*(((float)main_game_code.file.PlayerRank+1f)/4f));
					main_game_code.prg_nRank.value = (float)main_game_code.file.nCurrentLevelPoints / (float)main_game_code.file.nPointsRequiredForNextLevel;
					int nPointsLeftToNextLevel = main_game_code.file.nPointsRequiredForNextLevel-main_game_code.file.nCurrentLevelPoints;
					main_game_code.lbl_nRankMessage.text = main_game_code.file.nCurrentLevelPoints+" / "+nPointsLeftToNextLevel;
					main_game_code.lbl_nRank.text = string.Empty+main_game_code.file.PlayerRank;
					// The rank widgets are updated directly before saving, so the screen shows the
					// new rank without waiting for a reload.
					main_game_code.file.SaveGameData();
					
					main_game_code.file.LoadGameData();
					
					UpdateCouponCodeUsedInFile(sCouponCodeRequested);
					
					string sSoundToPlay = "Audio/Event_Money_01";
					AudioClip Temp_Player_Audio_Coupon_Success = (AudioClip)Resources.Load(sSoundToPlay);
					main_game_code.obj_sfx3.clip = Temp_Player_Audio_Coupon_Success;
					main_game_code.obj_sfx3.loop = false;
					main_game_code.obj_sfx3.volume = 1.0f;
					main_game_code.obj_sfx3.Play();
					
					ClaimButton.text = "CLAIM";
					StatusWindowTitle.text = "SUCCESS!";
					double dNewCouponAmount = double.Parse(couponamount);
					StatusWindowText.text = "Your rank has now been set to: "+dNewCouponAmount.ToString ("#,##0")+"";
					StatusWindow.SetActive(true);
				}
				
				if(coupontype == "free_scratch")
				{
					// Changes no save data; it only records the code and opens the store with the
					// scratch item, then closes the coupon window.
					UpdateCouponCodeUsedInFile(sCouponCodeRequested);
					
					string sSoundToPlay = "Audio/Event_Money_01";
					AudioClip Temp_Player_Audio_Coupon_Success = (AudioClip)Resources.Load(sSoundToPlay);
					main_game_code.obj_sfx3.clip = Temp_Player_Audio_Coupon_Success;
					main_game_code.obj_sfx3.loop = false;
					main_game_code.obj_sfx3.volume = 1.0f;
					main_game_code.obj_sfx3.Play();
					
					ClaimButton.text = "CLAIM";
					StatusWindowTitle.text = "SUCCESS!";
					StatusWindowText.text = "Scratch Bonus Awarded!";
					StatusWindow.SetActive(true);
					store_object.SetActive(true);
					obj_scratch_item.SetActive(true);
					coupon_message_window.SetActive(false);
				}
				
				if(coupontype == "platinumuser")
				{
					// The code is recorded before the platinum flag is tested, so it counts as
					// used even when the player is refused as already platinum.
					UpdateCouponCodeUsedInFile(sCouponCodeRequested);
					main_game_code.file.LoadGameData();
					if(main_game_code.file.bStarterkitPlatinum == false)
					{
						string sSoundToPlay = "Audio/Event_Money_01";
						AudioClip Temp_Player_Audio_Coupon_Success = (AudioClip)Resources.Load(sSoundToPlay);
						main_game_code.obj_sfx3.clip = Temp_Player_Audio_Coupon_Success;
						main_game_code.obj_sfx3.loop = false;
						main_game_code.obj_sfx3.volume = 1.0f;
						main_game_code.obj_sfx3.Play();
						
						ClaimButton.text = "CLAIM";
						StatusWindowTitle.text = "SUCCESS!";
						StatusWindowText.text = "Platinum User Status Awarded!";
						
						StatusWindow.SetActive(true);
						
						// The flag is saved before PlusMoney adds the 100000 bonus.
						main_game_code.file.bStarterkitPlatinum = true;
						main_game_code.file.SaveGameData();
						main_game_code.PlusMoney(100000);
					}
					else if(main_game_code.file.bStarterkitPlatinum == true)
					{
						string sSoundToPlay = "Audio/error_main";
						AudioClip Temp_Coupon_Error_Audio = (AudioClip)Resources.Load(sSoundToPlay);
						main_game_code.obj_sfx3.clip = Temp_Coupon_Error_Audio;
						main_game_code.obj_sfx3.loop = false;
						main_game_code.obj_sfx3.volume = 1.0f;
						main_game_code.obj_sfx3.Play();
						iTween.ShakePosition(StatusWindow, new Vector3(0.5f,0,0), 0.5f);
						ClaimButton.text = "CLAIM";
						StatusWindowTitle.text = "ALREADY PLATINUM!";
						StatusWindowText.text = "You already are a Platinum User! Coupon Code cannot be used.";
						StatusWindow.SetActive(true);
					}
				}
				
				if(coupontype == "level_unlock")
				{
					// The amount is a 1-based level number, so amount 2 unlocks record index 1.
					int nLevelNumberToUnlock = int.Parse(couponamount);
					main_game_code.file.LoadGameData();
					// sVar21 holds '~'-joined records of four fields each: id, lock status, level
					// name and the rank that unlocks it.
					string sLobbyData = main_game_code.file.sVar21;
					
					if(sLobbyData != string.Empty)
					{
						string sNewLobbyData = string.Empty;
						string[] InMessage2 = null;
						System.Char[] CharArray2={'~'};
						InMessage2 = sLobbyData.Split(CharArray2);
						// Rebuilds the string record by record, writing the loop index as each id
						// and replacing only the chosen record's status with "UNLOCKED". With
						// amount 2, "0~X~lvlA~0~1~X~lvlB~5" becomes
						// "0~X~lvlA~0~1~UNLOCKED~lvlB~5". The integer division by 4 drops any
						// trailing fields that do not make a full record.
						for(int i = 0; i < InMessage2.Length/4; i++)
						{
							int nTotalElementsToParse = 4;
							string sID = InMessage2[(i*nTotalElementsToParse)+0];
							string sLockedStatus = InMessage2[(i*nTotalElementsToParse)+1];
							string sIN_LevelNameToLoad = InMessage2[(i*nTotalElementsToParse)+2];
							int nIN_RankToUnlock = int.Parse(InMessage2[(i*nTotalElementsToParse)+3]);
							if((nLevelNumberToUnlock-1) == i)
							{
								sLockedStatus = "UNLOCKED";
							}
							
							// The first record has no leading '~'; every later one is prefixed
							// with '~' so the fields stay evenly spaced for the next split.
							if(i == 0)
							{
								sNewLobbyData = "0~"+sLockedStatus+"~"+sIN_LevelNameToLoad+"~"+nIN_RankToUnlock;
							}
							else
							{
								sNewLobbyData = sNewLobbyData+"~"+i+"~"+sLockedStatus+"~"+sIN_LevelNameToLoad+"~"+nIN_RankToUnlock;
							}
						}
			
						bUpdateLobbyLevelList = true;
						main_game_code.file.sVar21 = sNewLobbyData;
						main_game_code.file.SaveGameData();
					}
					
					// When sVar21 is empty nothing is rewritten, yet the code is still recorded
					// and success is still shown. This branch plays no sound.
					UpdateCouponCodeUsedInFile(sCouponCodeRequested);
					
					ClaimButton.text = "CLAIM";
					StatusWindowTitle.text = "SUCCESS!";
					// The message joins the lobby system's level-name prefix with the raw amount
					// string.
					StatusWindowText.text = main_game_code.main_lobby_system.sNameOfLevels+couponamount+" was unlocked successfully!";
					StatusWindow.SetActive(true);
				}
			}
			else if(couponresult == "alreadyused")
			{
				// Server answer for a code redeemed elsewhere; the local used list is left
				// unchanged.
				string sSoundToPlay = "Audio/error_main";
				AudioClip Temp_Coupon_Error_Audio = (AudioClip)Resources.Load(sSoundToPlay);
				main_game_code.obj_sfx3.clip = Temp_Coupon_Error_Audio;
				main_game_code.obj_sfx3.loop = false;
				main_game_code.obj_sfx3.volume = 1.0f;
				main_game_code.obj_sfx3.Play();
				iTween.ShakePosition(StatusWindow, new Vector3(0.5f,0,0), 0.5f);
				ClaimButton.text = "CLAIM";
				StatusWindowTitle.text = "Already Used!";
				StatusWindowText.text = "SORRY! This coupon has already been used!";
				StatusWindow.SetActive(true);
			}
			else if(couponresult == "doesnotexist")
			{
				string sSoundToPlay = "Audio/error_main";
				AudioClip Temp_Coupon_Error_Audio = (AudioClip)Resources.Load(sSoundToPlay);
				main_game_code.obj_sfx3.clip = Temp_Coupon_Error_Audio;
				main_game_code.obj_sfx3.loop = false;
				main_game_code.obj_sfx3.volume = 1.0f;
				main_game_code.obj_sfx3.Play();
				iTween.ShakePosition(StatusWindow, new Vector3(0.5f,0,0), 0.5f);
				ClaimButton.text = "CLAIM";
				StatusWindowTitle.text = "Does Not Exist!";
				StatusWindowText.text = "SORRY! The coupon you entered DOES NOT EXIST!";
				StatusWindow.SetActive(true);
			}
			else if(couponresult == "expired")
			{
				string sSoundToPlay = "Audio/error_main";
				AudioClip Temp_Coupon_Error_Audio = (AudioClip)Resources.Load(sSoundToPlay);
				main_game_code.obj_sfx3.clip = Temp_Coupon_Error_Audio;
				main_game_code.obj_sfx3.loop = false;
				main_game_code.obj_sfx3.volume = 1.0f;
				main_game_code.obj_sfx3.Play();
				iTween.ShakePosition(StatusWindow, new Vector3(0.5f,0,0), 0.5f);
				ClaimButton.text = "CLAIM";
				StatusWindowTitle.text = "EXPIRED!";
				StatusWindowText.text = "SORRY! The coupon you entered has already expired!";
				StatusWindow.SetActive(true);
			}
		}
		
		// Reached after every parsed reply, handled or not, so Update can accept the next request.
		bDoCheckCouponCode = false;
		bCouponCheckRequested = false;
		ClaimButton.text = "CLAIM";
	}
	
	
	/// <summary>
	/// Records a redeemed code in the first empty slot of twenty. For example, with slots 1–3
	/// filled the code goes into slot 4. When every slot is full, the list acts as a rolling window
	/// that keeps only the latest twenty codes. Each branch saves and then reloads, so the file on
	/// disk matches memory.
	/// </summary>
	private void UpdateCouponCodeUsedInFile(string sCoupon)
	{
				//because this one worked, need to add this coupon to our long list of coupons this account has used
				if(main_game_code.file.sCouponCodeUsed1 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed1 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed2 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed2 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed3 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed3 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed4 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed4 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed5 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed5 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed6 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed6 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed7 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed7 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed8 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed8 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed9 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed9 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed10 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed10 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed11 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed11 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed12 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed12 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed13 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed13 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed14 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed14 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed15 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed15 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed16 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed16 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed17 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed17 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed18 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed18 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed19 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed19 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else if(main_game_code.file.sCouponCodeUsed20 == string.Empty)
				{
					main_game_code.file.sCouponCodeUsed20 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
				else //if they are all filled, 
				{
					// Slots are copied from the lowest index upward, so each slot is read before
					// it is overwritten. Slot 1's code is dropped and the new code lands in slot
					// 20.
					main_game_code.file.sCouponCodeUsed1 = main_game_code.file.sCouponCodeUsed2;
					main_game_code.file.sCouponCodeUsed2 = main_game_code.file.sCouponCodeUsed3;
					main_game_code.file.sCouponCodeUsed3 = main_game_code.file.sCouponCodeUsed4;
					main_game_code.file.sCouponCodeUsed4 = main_game_code.file.sCouponCodeUsed5;
					main_game_code.file.sCouponCodeUsed5 = main_game_code.file.sCouponCodeUsed6;
					main_game_code.file.sCouponCodeUsed6 = main_game_code.file.sCouponCodeUsed7;
					main_game_code.file.sCouponCodeUsed7 = main_game_code.file.sCouponCodeUsed8;
					main_game_code.file.sCouponCodeUsed8 = main_game_code.file.sCouponCodeUsed9;
					main_game_code.file.sCouponCodeUsed9 = main_game_code.file.sCouponCodeUsed10;
					main_game_code.file.sCouponCodeUsed10 = main_game_code.file.sCouponCodeUsed11;
					main_game_code.file.sCouponCodeUsed11 = main_game_code.file.sCouponCodeUsed12;
					main_game_code.file.sCouponCodeUsed12 = main_game_code.file.sCouponCodeUsed13;
					main_game_code.file.sCouponCodeUsed13 = main_game_code.file.sCouponCodeUsed14;
					main_game_code.file.sCouponCodeUsed14 = main_game_code.file.sCouponCodeUsed15;
					main_game_code.file.sCouponCodeUsed15 = main_game_code.file.sCouponCodeUsed16;
					main_game_code.file.sCouponCodeUsed16 = main_game_code.file.sCouponCodeUsed17;
					main_game_code.file.sCouponCodeUsed17 = main_game_code.file.sCouponCodeUsed18;
					main_game_code.file.sCouponCodeUsed18 = main_game_code.file.sCouponCodeUsed19;
					main_game_code.file.sCouponCodeUsed19 = main_game_code.file.sCouponCodeUsed20;
					main_game_code.file.sCouponCodeUsed20 = sCoupon;
					main_game_code.file.SaveGameData();
					main_game_code.file.LoadGameData();
				}
	}
	
	/// <summary>
	/// Stores the code, resets the latch and raises the request, in that order, for Update to act
	/// on during a later frame. Resetting the latch lets a new request run even after an earlier
	/// one ended in an early return that left the latch set.
	/// </summary>
	public void DoCouponCheck(string sCouponCode)
	{
		sCouponCodeRequested = sCouponCode;
		bDoCheckCouponCode = false;
		bCouponCheckRequested = true;
	}
	
}
