/*
 * Drives a popup window that lies over the lobby and provides the lobby's link and shop buttons.
 * CreateInterstitial sets the labels, images and visible parts for one window kind, hides the
 * lobby, and tells ContinueMode the kind so its button can act on it. HideWindow reverses this and
 * shows the lobby again. Update runs two loops built on coroutines and guard flags. One checks
 * internet reachability every 15 seconds to show or hide the bottom window. The other counts down
 * a sale window once per second, and WaitTimer closes that window when the count reaches zero.
 */
using UnityEngine;
using System.Collections;

public class InterstitialSystem : MonoBehaviour
{
    public GameObject obj_coupon_system;
    public GameObject obj_bottom_window;
    /// <summary>
    /// False means no reachability check is pending, and Update starts a new one. InternetCheck
    /// clears it again after its delay.
    /// </summary>
    public bool bCheckNet;
    public GameObject SettingsAndCreditsObject;
	public SlotMachine main_game_code;
	public GameObject obj_lobby_system;
	public eWindowType sWindowType;
	public enum eWindowType { none, award_gold, slot_unlock, text_only, image_only, welcome_bonus, sale_announce_style, end_of_level };
	public UITexture img_main;
	public GameObject img_main_object;
	public UILabel lbl_title;
	public UILabel lbl_message_mini;
	public GameObject lbl_message_mini_object;
	public UILabel lbl_button_continue;
	public ContinueMode btn_continue_code;
	public UILabel lbl_countdown_title;
	public GameObject lbl_countdown_title_object;
	public UITexture img_full;
	public GameObject img_full_object;
	public UILabel lbl_message_full;
	public GameObject lbl_message_full_object;
	/// <summary>
	/// Opened by ContinueMode and by OpenWebAddress when not empty. Only image_only sets it and
	/// only sale_announce_style clears it, so other kinds keep whatever value was last set.
	/// </summary>
	public string sWebsiteLocationToSendAfterClick;
	public UITexture window_background_texture;
	public GameObject window_background_object;
	public GameObject btn_close_object;
	public GameObject lbl_title_object;
	public GameObject btn_continue_object;
	
	public bool bCountdown;
	/// <summary>
	/// True while a one-second WaitTimer is pending, so at most one tick coroutine runs at a time.
	/// </summary>
	public bool bCountSecond;
	public int nCountdownValueInSeconds;
	/// <summary>
	/// Gold that ContinueMode pays when an award_gold window is continued.
	/// </summary>
	public int nGoldToAward;
	
    public void btn_coupon_system()
    {
        obj_coupon_system.SetActive(true);
    }

    public void btn_brilavel_games_link()
    {
        Application.OpenURL("http://www.studio.example/?page_id=2756");
    }
    
    public void btn_brilavel_link()
    {
        Application.OpenURL("http://www.studio.example");
    }
    
    public void btn_twitter_link()
    {
        Application.OpenURL("http://www.twitter.com/ExampleStudio");
    }
    
    public void btn_facebook_link()
    {
        Application.OpenURL("http://www.facebook.com/ExampleStudio");
    }
    
    public void btn_privacy_link()
    {
        Application.OpenURL("http://www.studio.example/?page_id=44");
    }
    
    public void btn_termsofuse_link()
    {
        Application.OpenURL("http://www.studio.example/?page_id=41");
    }

    public void btn_settings_and_credits()
    {
        SettingsAndCreditsObject.SetActive(true);
    }
    
	/// <summary>
	/// The last argument means two things: countdown seconds for sale_announce_style and the gold
	/// amount for award_gold. Other kinds ignore it. Each branch sets the content first and then
	/// the visibility of every window part.
	/// </summary>
	public void CreateInterstitial(
													string sIN_WindowType,
													string sIN_Title,
													string sIN_MessageText,
													string sIN_ButtonText,
													string sIN_TextureName,
													string sIN_WebLocation,
													string sIN_WindowColor,
													int nIN_SecondsForCountdownOrGoldValue)
	{
		bool bChangeBGColor = false;
		int red = 0;
		int green = 0;
		int blue = 0;

		// While a window is already showing, the whole call is skipped, so the window on screen is
		// not replaced.
		if (window_background_object.activeSelf == false)
		{
			
			if (sIN_WindowColor != string.Empty)
			{
			}
			
			// Cleared first so that only an award_gold window carries gold into ContinueMode.
			nGoldToAward = 0;
			
			if (sIN_WindowType == eWindowType.none.ToString())
			{
				if (bChangeBGColor == true)
				{
					window_background_texture.color = new Color(red / 255f, green / 255f, blue / 255f);
				}
				
				// ContinueMode receives the same string and matches it against its own enum of
				// identical names, so the two enums must list the same names.
				btn_continue_code.set_button_type(sIN_WindowType);
				lbl_button_continue.text = "CONTINUE";
				lbl_title.alignment = NGUIText.Alignment.Center;
				lbl_title.text = "No Information...";
				lbl_message_full.text = "It seems we have no information to share with you.  Please click continue.";
				
				bCountdown = false;
		        nCountdownValueInSeconds = 0;
				lbl_countdown_title.text = string.Empty;
				
                window_background_object.SetActive(true);
	            btn_close_object.SetActive(true);
	            lbl_title_object.SetActive(true);
	            btn_continue_object.SetActive(true);
                img_main_object.SetActive(false);
	            lbl_message_mini_object.SetActive(false);
	            lbl_countdown_title_object.SetActive(false);
                img_full_object.SetActive(false);
                lbl_message_full_object.SetActive(true);
			}
			else if (sIN_WindowType == eWindowType.text_only.ToString())
			{
				if (bChangeBGColor == true)
				{
					window_background_texture.color = new Color(red / 255f, green / 255f, blue / 255f);
				}
				
				btn_continue_code.set_button_type(sIN_WindowType);
				lbl_button_continue.text = sIN_ButtonText;
				lbl_title.alignment = NGUIText.Alignment.Center;
				lbl_title.text = sIN_Title;
				lbl_message_full.text = sIN_MessageText;
				
				bCountdown = false;
		        nCountdownValueInSeconds = 0;
				lbl_countdown_title.text = string.Empty;
	            
                window_background_object.SetActive(true);
	            btn_close_object.SetActive(true);
	            lbl_title_object.SetActive(true);
	            btn_continue_object.SetActive(true);
                img_main_object.SetActive(false);
	            lbl_message_mini_object.SetActive(false);
	            lbl_countdown_title_object.SetActive(false);
                img_full_object.SetActive(false);
                lbl_message_full_object.SetActive(true);
			}
			else if (sIN_WindowType == eWindowType.image_only.ToString())
			{
				if (bChangeBGColor == true)
				{
					window_background_texture.color = new Color(red / 255f, green / 255f, blue / 255f);
				}
				
				btn_continue_code.set_button_type(sIN_WindowType);
				lbl_button_continue.text = sIN_ButtonText;
				lbl_title.alignment = NGUIText.Alignment.Center;
				lbl_title.text = sIN_Title;
				// Loads the texture by name from a Resources folder. A name that is not found
				// gives a null texture.
				img_full.mainTexture = (Texture2D)Resources.Load(sIN_TextureName, typeof(Texture2D));
				lbl_message_full.text = string.Empty;
				sWebsiteLocationToSendAfterClick = sIN_WebLocation;
				
				bCountdown = false;
		        nCountdownValueInSeconds = 0;
				lbl_countdown_title.text = string.Empty;
	            
                window_background_object.SetActive(true);
	            btn_close_object.SetActive(true);
	            lbl_title_object.SetActive(true);
	            btn_continue_object.SetActive(true);
                img_main_object.SetActive(false);
	            lbl_message_mini_object.SetActive(false);
	            lbl_countdown_title_object.SetActive(false);
                img_full_object.SetActive(true);
                lbl_message_full_object.SetActive(false);
			}
			else if (sIN_WindowType == eWindowType.sale_announce_style.ToString())
			{
				if (bChangeBGColor == true)
				{
					window_background_texture.color = new Color(red / 255f, green / 255f, blue / 255f);
				}
				
				btn_continue_code.set_button_type(sIN_WindowType);
				lbl_button_continue.text = sIN_ButtonText;
				lbl_title.alignment = NGUIText.Alignment.Center;
				lbl_title.text = sIN_Title;
				lbl_message_full.text = string.Empty;
				lbl_message_mini.text = sIN_MessageText;
				img_main.mainTexture = (Texture2D)Resources.Load(sIN_TextureName, typeof(Texture2D));
				
	            window_background_object.SetActive(true);
	            btn_close_object.SetActive(true);
	            lbl_title_object.SetActive(true);
	            btn_continue_object.SetActive(true);
                img_main_object.SetActive(true);
	            lbl_message_mini_object.SetActive(true);
	            lbl_countdown_title_object.SetActive(true);
                img_full_object.SetActive(false);
                lbl_message_full_object.SetActive(false);

				// Starts the per-second countdown in Update. With 90 seconds, the label reads
				// "ENDS: 00:01:30", and the window closes itself when the count reaches 0.
				bCountdown = true;
		        nCountdownValueInSeconds = nIN_SecondsForCountdownOrGoldValue;
		        lbl_countdown_title.text = string.Empty;

				sWebsiteLocationToSendAfterClick = string.Empty;
			}
			else if (sIN_WindowType == eWindowType.award_gold.ToString())
			{
				if (bChangeBGColor == true)
				{
					window_background_texture.color = new Color(red / 255f, green / 255f, blue / 255f);
				}
				
				btn_continue_code.set_button_type(sIN_WindowType);
				lbl_button_continue.text = sIN_ButtonText;
				lbl_title.alignment = NGUIText.Alignment.Center;
				lbl_title.text = sIN_Title;
				lbl_message_full.text = string.Empty;
				lbl_message_mini.text = sIN_MessageText;
				
	            window_background_object.SetActive(true);
	            // The award window has no close button, so gold is given only through the continue
	            // button.
	            btn_close_object.SetActive(false);
	            lbl_title_object.SetActive(true);
	            btn_continue_object.SetActive(true);
                img_main_object.SetActive(true);
	            lbl_message_mini_object.SetActive(true);
	            lbl_countdown_title_object.SetActive(false);
                img_full_object.SetActive(false);
                lbl_message_full_object.SetActive(false);
                
                bCountdown = false;
		        nCountdownValueInSeconds = 0;
				lbl_countdown_title.text = string.Empty;
                
				// Here the shared integer argument becomes the gold amount instead of a number of
				// seconds.
				nGoldToAward = nIN_SecondsForCountdownOrGoldValue;
			}
			else if (sIN_WindowType == eWindowType.slot_unlock.ToString())
			{
				if (bChangeBGColor == true)
				{
					window_background_texture.color = new Color(red / 255f, green / 255f, blue / 255f);
				}
				
				btn_continue_code.set_button_type(sIN_WindowType);
				lbl_button_continue.text = sIN_ButtonText;
				lbl_title.alignment = NGUIText.Alignment.Center;
				lbl_title.text = sIN_Title;
				lbl_message_full.text = sIN_MessageText;
				
				bCountdown = false;
		        nCountdownValueInSeconds = 0;
				lbl_countdown_title.text = string.Empty;
	            
                window_background_object.SetActive(true);
	            btn_close_object.SetActive(true);
	            lbl_title_object.SetActive(true);
	            btn_continue_object.SetActive(true);
                img_main_object.SetActive(false);
	            lbl_message_mini_object.SetActive(false);
	            lbl_countdown_title_object.SetActive(false);
                img_full_object.SetActive(false);
                lbl_message_full_object.SetActive(true);

                // Loads and plays the unlock sound on obj_sfx3, which the award paths in the other
                // classes also use.
                string sThisSound="Audio/Succes_Western_12";
                AudioClip objAudioClip = (AudioClip)Resources.Load(sThisSound);
                
                main_game_code.obj_sfx3.clip = objAudioClip;
                main_game_code.obj_sfx3.loop = false;
                main_game_code.obj_sfx3.pitch = 1;
                main_game_code.obj_sfx3.volume = 1;
                main_game_code.obj_sfx3.Play();
			}
			
			// Runs after any branch while no window was showing, so the lobby is hidden behind the
			// new window.
			obj_lobby_system.SetActive(false);
		}
	}
	
	public void OpenWebAddress()
	{
		if (sWebsiteLocationToSendAfterClick != string.Empty)
		{
			Application.OpenURL(sWebsiteLocationToSendAfterClick);
		}
	}
	
	/// <summary>
	/// Used by ContinueMode after every continue action and by WaitTimer when a sale countdown
	/// ends. It hides each part that CreateInterstitial may have shown and brings the lobby back.
	/// </summary>
	public void HideWindow()
	{
		// A sale countdown ends with its window, so it does not hide the window again each second.
		bCountdown = false;
		window_background_object.SetActive(false);
        btn_close_object.SetActive(false);
        lbl_title_object.SetActive(false);
        btn_continue_object.SetActive(false);
        img_main_object.SetActive(false);
        lbl_message_mini_object.SetActive(false);
        lbl_countdown_title_object.SetActive(false);
        img_full_object.SetActive(false);
        lbl_message_full_object.SetActive(false);
		obj_lobby_system.SetActive(true);
	}
	
	void OnEnable()
	{
	}
	
	public void OnDisable()
	{
	}
	
    public void btn_open_shop()
    {
        main_game_code.BtnOpenShop();
    }
    
    /// <summary>
    /// Sets the restore flag on the game code before opening the shop, so BtnOpenShop can read it.
    /// </summary>
    public void btn_open_shop_and_restore_purchases()
    {
        SettingsAndCreditsObject.SetActive(false);
        main_game_code.bRestorePurchases = true;
        main_game_code.BtnOpenShop();
    }
    
    /// <summary>
    /// Drives two independent timers each frame, each guarded by its own flag, so each has at most
    /// one coroutine pending.
    /// </summary>
    void Update()
    {
        if (bCheckNet == false)
        {
            bCheckNet = true;
            StartCoroutine(InternetCheck(15));
        }
        
        if (bCountdown == true && bCountSecond == false)
        {
            bCountSecond = true;
            StartCoroutine(WaitTimer(1));
        
            // For example, 7384 seconds gives 2 hours, 3 minutes and 4 seconds, shown as "ENDS:
            // 02:03:04".
            int nHour = nCountdownValueInSeconds / 3600;
            int nMin = (nCountdownValueInSeconds - (nHour * 3600)) / 60;
            int nSec = nCountdownValueInSeconds - (nHour * 3600) - (nMin * 60);
            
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
            
            lbl_countdown_title.text = "ENDS: " + sHour + ":" + sMin + ":" + sSec;
        }
    }
    
    /// <summary>
    /// After the delay it clears bCheckNet so Update schedules the next check. The bottom window is
    /// only changed while the lobby is active.
    /// </summary>
    IEnumerator InternetCheck(float dTime) 
    {
        yield return new WaitForSeconds(dTime);
        
        bCheckNet = false;
        
        // Carrier data and local network both count as online. Any other reachability value leaves
        // the bottom window as it is.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
            Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            if (obj_lobby_system.activeSelf == true)
            {
                obj_bottom_window.SetActive(true);
            }
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (obj_lobby_system.activeSelf == true)
            {
                obj_bottom_window.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Removes one second after the delay. At zero or below it clamps the value and closes the
    /// window, which also turns the countdown off.
    /// </summary>
    IEnumerator WaitTimer(float dTime) 
    {
        yield return new WaitForSeconds(dTime);
        
        nCountdownValueInSeconds--;
        if (nCountdownValueInSeconds <= 0)
        {
            nCountdownValueInSeconds = 0;
            HideWindow();
        }
        
        bCountSecond = false;
    }
}
