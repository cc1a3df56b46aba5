/*
 * Handles the continue button of the interstitial window. InterstitialSystem.CreateInterstitial
 * passes the window kind as a string to set_button_type, which stores the matching enum value.
 * btn_continue_click then acts on that stored kind through main_interstitial_code: it may open a
 * link, open the shop or award gold, and then hides the window.
 */
using UnityEngine;

public class ContinueMode : MonoBehaviour
{
    public InterstitialSystem main_interstitial_code;
    public eWindowType sWindowType;
    public enum eWindowType { none, award_gold, slot_unlock, text_only, image_only, welcome_bonus, sale_announce_style, end_of_level };
    	
	/// <summary>
	/// Matches the string against each enum name and stores the match. A string that matches no
	/// name leaves the previous sWindowType unchanged, so the button keeps acting on the last kind
	/// that matched.
	/// </summary>
	public void set_button_type(string sType)
	{
		if (sType == eWindowType.none.ToString())
		{
			sWindowType = eWindowType.none;
		}
		
		if (sType == eWindowType.award_gold.ToString())
		{
			sWindowType = eWindowType.award_gold;
		}
		
		if (sType == eWindowType.slot_unlock.ToString())
		{
			sWindowType = eWindowType.slot_unlock;
		}
		
		if (sType == eWindowType.text_only.ToString())
		{
			sWindowType = eWindowType.text_only;
		}
		
		if (sType == eWindowType.image_only.ToString())
		{
			sWindowType = eWindowType.image_only;
		}
		
		if (sType == eWindowType.welcome_bonus.ToString())
		{
			sWindowType = eWindowType.welcome_bonus;
		}
		
		if (sType == eWindowType.sale_announce_style.ToString())
		{
			sWindowType = eWindowType.sale_announce_style;
		}
		
		if (sType == eWindowType.end_of_level.ToString())
		{
			sWindowType = eWindowType.end_of_level;
		}
	}
	
	public void btn_continue_click()
	{
		if (sWindowType == eWindowType.none)
		{
			main_interstitial_code.HideWindow();
		}
		else if (sWindowType == eWindowType.text_only)
		{
			main_interstitial_code.HideWindow();
		}
		else if (sWindowType == eWindowType.image_only)
		{
			// The address was set by CreateInterstitial for image_only windows; an empty value
			// skips the browser and only hides the window.
			if (main_interstitial_code.sWebsiteLocationToSendAfterClick != string.Empty)
			{
				Application.OpenURL(main_interstitial_code.sWebsiteLocationToSendAfterClick);
			}
			
			main_interstitial_code.HideWindow();
		}
		else if (sWindowType == eWindowType.sale_announce_style)
		{
			main_interstitial_code.main_game_code.BtnOpenShop();
			main_interstitial_code.HideWindow();
		}
		else if (sWindowType == eWindowType.award_gold)
		{
			// The amount comes from nGoldToAward, which CreateInterstitial sets only for
			// award_gold windows and resets to 0 for every other call.
			main_interstitial_code.main_game_code.PlusMoney(main_interstitial_code.nGoldToAward);
			
            string sThisSound="Audio/Succes_Money_01";
            AudioClip objAudioClip = (AudioClip)Resources.Load(sThisSound);
            
            main_interstitial_code.main_game_code.obj_sfx3.clip = objAudioClip;
            main_interstitial_code.main_game_code.obj_sfx3.loop = false;
            main_interstitial_code.main_game_code.obj_sfx3.pitch = 1;
            main_interstitial_code.main_game_code.obj_sfx3.volume = 1;
            main_interstitial_code.main_game_code.obj_sfx3.Play();
			
			main_interstitial_code.HideWindow();
			
			// Reloads before the write so the save keeps the current values of the other fields
			// while sVar22 is set.
			main_interstitial_code.main_game_code.file.LoadGameData();
			main_interstitial_code.main_game_code.file.sVar22 = "true";
			main_interstitial_code.main_game_code.file.SaveGameData();
		}
		else if (sWindowType == eWindowType.slot_unlock)
		{
			main_interstitial_code.HideWindow();
		}
	}
}
