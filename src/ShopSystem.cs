/*
 * Runs the in-game shop panel, which has gold, item and coupon tabs, and credits whatever the
 * player buys or redeems. When the object is enabled, it picks two or three tabs from the main
 * game's IAP setting, fills rows from the inspector data arrays, asks a server for gold
 * multipliers and subscribes to Unibiller purchase events. Gold packs are bought through Unibiller
 * and credited in onPurchased as the multiplier shown on each row times that row's base gold.
 * Items are paid for with in-game money and counted in the save file's sVar1 to sVar5 strings. A
 * coupon travels from the keypad through btn_CLAIM and DoCouponCheck, which only set flags; Update
 * then checks the twenty locally stored used codes and posts the code, and couponcodecheck applies
 * the reply. Most state lives in main_game_code and its file object, which is reloaded and saved
 * around nearly every change.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// MonoBehaviour that needs main_game_code assigned before it is first enabled, because OnEnable
/// reads bShowIAP, sGameNameForServer and the save file from it straight away.
/// </summary>
public class ShopSystem : MonoBehaviour {
	
    // FIRST TIME PROMOTION
    public GameObject obj_firsttimepromo;
	/// <summary>
	/// Set true after a level_unlock coupon rewrites the lobby data in sVar21, and reset to false
	/// in OnEnable; this class only writes it.
	/// </summary>
	public bool bUpdateLobbyLevelList;
	
	// Public Settings
	public SlotMachine main_game_code;
	/// <summary>
	/// Gold pack data for rows 1 to 7, where array index n-1 feeds row n. Its string fields go
	/// through int.Parse, so non-numeric text throws when a row is loaded or a pack is credited.
	/// </summary>
	public gold_items_list[] user_gold_items_data;
	/// <summary>
	/// Item data for rows 1 to 5. The owned counters run in reverse: index 0 is counted in sVar5,
	/// index 1 in sVar4, and so on down to index 4 in sVar1.
	/// </summary>
	public items_list[] user_items_data;
	/// <summary>
	/// Latch that Update sets when it starts a coupon check, so a single request leads to one check
	/// and not one per frame. DoCouponCheck and a parsed reply clear it.
	/// </summary>
	public bool bDoCheckCouponCode;
	public bool bDoShowErrorMessage;
	public string CouponResult;
	/// <summary>
	/// Set by DoCouponCheck and cleared once a reply with a tilde has been handled; Update acts
	/// only while this is true and the latch above is false.
	/// </summary>
	public bool bCouponCheckRequested;
	/// <summary>
	/// Code that is being checked. It is kept here so couponcodecheck can record it as used after
	/// the server answers.
	/// </summary>
	public string sCouponCodeRequested;
	/// <summary>
	/// Reads "Wait..." while a claim is in flight and goes back to "CLAIM" when a reply is parsed
	/// or the message window is closed.
	/// </summary>
	public UILabel ClaimButton;
	
	// COUPON MESSAGE WINDOW
	public GameObject MessageWindow;
	public UILabel MessageWindowTitle;
	public UILabel MessageWindowText;
	
	// Gold Total
	public UILabel lbl_total_gold;

    // Scroll Panels
    public UIScrollView scroll_gold;
    public UIScrollView scroll_items;

    // 2D HUD
    public GameObject obj_main_ngui_hud;
    public GameObject obj_shop_hud;
	
	// Other 2D GUI
	public GameObject shop_sale_fx_1;
	public GameObject shop_sale_fx_2;

    // Audio
    public AudioSource obj_sfx3;
	/// <summary>
	/// Plays coupon results, item purchases, errors and the close sound, with the same
	/// clip-swapping behaviour as obj_sfx3.
	/// </summary>
	public AudioSource obj_sfx4;

    // Power Point Items
    public GameObject btn_scratch;

    // Power Points
    public GameObject obj_scratch_item;
    public GameObject coupon_message_window;
    public UILabel coupon_message_text;

    // Coupon Input
    public UIInput input_coupon;
	
	// Item Tab Data
	public GameObject item_1;
	public UITexture item_1_icon;
	public UILabel item_1_description;
    public UILabel item_1_finalgoldtotal;
	public GameObject item_1_saleobject;
	
	public GameObject item_2;
	public UITexture item_2_icon;
	public UILabel item_2_description;
    public UILabel item_2_finalgoldtotal;
	public GameObject item_2_saleobject;
	
	public GameObject item_3;
	public UITexture item_3_icon;
	public UILabel item_3_description;
    public UILabel item_3_finalgoldtotal;
	public GameObject item_3_saleobject;

    public GameObject item_4;
    public UITexture item_4_icon;
    public UILabel item_4_description;
    public UILabel item_4_finalgoldtotal;
    public GameObject item_4_saleobject;

    public GameObject item_5;
    public UITexture item_5_icon;
    public UILabel item_5_description;
    public UILabel item_5_finalgoldtotal;
    public GameObject item_5_saleobject;

    public GameObject item_6;
    public UITexture item_6_icon;
    public UILabel item_6_description;
    public UILabel item_6_finalgoldtotal;
    public GameObject item_6_saleobject;

    public GameObject item_7;
    public UITexture item_7_icon;
    public UILabel item_7_description;
    public UILabel item_7_finalgoldtotal;
    public GameObject item_7_saleobject;

    public GameObject item_8;
    public UITexture item_8_icon;
    public UILabel item_8_description;
    public UILabel item_8_finalgoldtotal;
    public GameObject item_8_saleobject;

    public GameObject item_9;
    public UITexture item_9_icon;
    public UILabel item_9_description;
    public UILabel item_9_finalgoldtotal;
    public GameObject item_9_saleobject;

    public GameObject item_10;
    public UITexture item_10_icon;
    public UILabel item_10_description;
    public UILabel item_10_finalgoldtotal;
    public GameObject item_10_saleobject;

    public GameObject item_11;
    public UITexture item_11_icon;
    public UILabel item_11_description;
    public UILabel item_11_finalgoldtotal;
    public GameObject item_11_saleobject;

    public GameObject item_12;
    public UITexture item_12_icon;
    public UILabel item_12_description;
    public UILabel item_12_finalgoldtotal;
    public GameObject item_12_saleobject;

    public GameObject item_13;
    public UITexture item_13_icon;
    public UILabel item_13_description;
    public UILabel item_13_finalgoldtotal;
    public GameObject item_13_saleobject;

    public GameObject item_14;
    public UITexture item_14_icon;
    public UILabel item_14_description;
    public UILabel item_14_finalgoldtotal;
    public GameObject item_14_saleobject;

    public GameObject item_15;
    public UITexture item_15_icon;
    public UILabel item_15_description;
    public UILabel item_15_finalgoldtotal;
    public GameObject item_15_saleobject;

    public GameObject item_16;
    public UITexture item_16_icon;
    public UILabel item_16_description;
    public UILabel item_16_finalgoldtotal;
    public GameObject item_16_saleobject;

    public GameObject item_17;
    public UITexture item_17_icon;
    public UILabel item_17_description;
    public UILabel item_17_finalgoldtotal;
    public GameObject item_17_saleobject;

    public GameObject item_18;
    public UITexture item_18_icon;
    public UILabel item_18_description;
    public UILabel item_18_finalgoldtotal;
    public GameObject item_18_saleobject;

    public GameObject item_19;
    public UITexture item_19_icon;
    public UILabel item_19_description;
    public UILabel item_19_finalgoldtotal;
    public GameObject item_19_saleobject;

    public GameObject item_20;
    public UITexture item_20_icon;
    public UILabel item_20_description;
    public UILabel item_20_finalgoldtotal;
    public GameObject item_20_saleobject;


    // Gold Tab Data
    public GameObject gold_1;
    public UITexture gold_1_icon;
    public UILabel gold_1_description;
    public UILabel gold_1_multiplier;
    public UILabel gold_1_finalgoldtotal;
    public GameObject gold_1_saleobject;
    public UILabel gold_1_buy_text;

    public GameObject gold_2;
    public UITexture gold_2_icon;
    public UILabel gold_2_description;
    public UILabel gold_2_multiplier;
    public UILabel gold_2_finalgoldtotal;
    public GameObject gold_2_saleobject;
    public UILabel gold_2_buy_text;

    public GameObject gold_3;
    public UITexture gold_3_icon;
    public UILabel gold_3_description;
    public UILabel gold_3_multiplier;
    public UILabel gold_3_finalgoldtotal;
    public GameObject gold_3_saleobject;
    public UILabel gold_3_buy_text;

    public GameObject gold_4;
    public UITexture gold_4_icon;
    public UILabel gold_4_description;
    public UILabel gold_4_multiplier;
    public UILabel gold_4_finalgoldtotal;
    public GameObject gold_4_saleobject;
    public UILabel gold_4_buy_text;

    public GameObject gold_5;
    public UITexture gold_5_icon;
    public UILabel gold_5_description;
    public UILabel gold_5_multiplier;
    public UILabel gold_5_finalgoldtotal;
    public GameObject gold_5_saleobject;
    public UILabel gold_5_buy_text;

    public GameObject gold_6;
    public UITexture gold_6_icon;
    public UILabel gold_6_description;
    public UILabel gold_6_multiplier;
    public UILabel gold_6_finalgoldtotal;
    public GameObject gold_6_saleobject;
    public UILabel gold_6_buy_text;

    public GameObject gold_7;
    public UITexture gold_7_icon;
    public UILabel gold_7_description;
    public UILabel gold_7_multiplier;
    public UILabel gold_7_finalgoldtotal;
    public GameObject gold_7_saleobject;
    public UILabel gold_7_buy_text;

    public GameObject gold_8;
    public UITexture gold_8_icon;
    public UILabel gold_8_description;
    public UILabel gold_8_multiplier;
    public UILabel gold_8_finalgoldtotal;
    public GameObject gold_8_saleobject;
    public UILabel gold_8_buy_text;

    public GameObject gold_9;
    public UITexture gold_9_icon;
    public UILabel gold_9_description;
    public UILabel gold_9_multiplier;
    public UILabel gold_9_finalgoldtotal;
    public GameObject gold_9_saleobject;
    public UILabel gold_9_buy_text;

    public GameObject gold_10;
    public UITexture gold_10_icon;
    public UILabel gold_10_description;
    public UILabel gold_10_multiplier;
    public UILabel gold_10_finalgoldtotal;
    public GameObject gold_10_saleobject;
    public UILabel gold_10_buy_text;

    public GameObject gold_11;
    public UITexture gold_11_icon;
    public UILabel gold_11_description;
    public UILabel gold_11_multiplier;
    public UILabel gold_11_finalgoldtotal;
    public GameObject gold_11_saleobject;
    public UILabel gold_11_buy_text;

    public GameObject gold_12;
    public UITexture gold_12_icon;
    public UILabel gold_12_description;
    public UILabel gold_12_multiplier;
    public UILabel gold_12_finalgoldtotal;
    public GameObject gold_12_saleobject;
    public UILabel gold_12_buy_text;

    public GameObject gold_13;
    public UITexture gold_13_icon;
    public UILabel gold_13_description;
    public UILabel gold_13_multiplier;
    public UILabel gold_13_finalgoldtotal;
    public GameObject gold_13_saleobject;
    public UILabel gold_13_buy_text;

    public GameObject gold_14;
    public UITexture gold_14_icon;
    public UILabel gold_14_description;
    public UILabel gold_14_multiplier;
    public UILabel gold_14_finalgoldtotal;
    public GameObject gold_14_saleobject;
    public UILabel gold_14_buy_text;

    public GameObject gold_15;
    public UITexture gold_15_icon;
    public UILabel gold_15_description;
    public UILabel gold_15_multiplier;
    public UILabel gold_15_finalgoldtotal;
    public GameObject gold_15_saleobject;
    public UILabel gold_15_buy_text;

    public GameObject gold_16;
    public UITexture gold_16_icon;
    public UILabel gold_16_description;
    public UILabel gold_16_multiplier;
    public UILabel gold_16_finalgoldtotal;
    public GameObject gold_16_saleobject;
    public UILabel gold_16_buy_text;

    public GameObject gold_17;
    public UITexture gold_17_icon;
    public UILabel gold_17_description;
    public UILabel gold_17_multiplier;
    public UILabel gold_17_finalgoldtotal;
    public GameObject gold_17_saleobject;
    public UILabel gold_17_buy_text;

    public GameObject gold_18;
    public UITexture gold_18_icon;
    public UILabel gold_18_description;
    public UILabel gold_18_multiplier;
    public UILabel gold_18_finalgoldtotal;
    public GameObject gold_18_saleobject;
    public UILabel gold_18_buy_text;

    public GameObject gold_19;
    public UITexture gold_19_icon;
    public UILabel gold_19_description;
    public UILabel gold_19_multiplier;
    public UILabel gold_19_finalgoldtotal;
    public GameObject gold_19_saleobject;
    public UILabel gold_19_buy_text;

    public GameObject gold_20;
    public UITexture gold_20_icon;
    public UILabel gold_20_description;
    public UILabel gold_20_multiplier;
    public UILabel gold_20_finalgoldtotal;
    public GameObject gold_20_saleobject;
    public UILabel gold_20_buy_text;

    // Tabs
    public GameObject tabdata_gold;
    public GameObject tabdata_items;
    public GameObject tabdata_coupons;

    // Tab Buttons
    public GameObject btn_gold;
    public GameObject btn_items;
    public GameObject btn_coupons;
	
	// Company Logo
	public GameObject company_logo;

    // Define Variables
    PurchasableItem[] items;
    /// <summary>
    /// Lets onPurchased credit at most one reward per purchase that is started. Every Do...Purchase
    /// method sets it to false before calling Unibiller, and each reward branch sets it to true
    /// first, so later completion events are ignored until a new purchase begins.
    /// </summary>
    bool bDoSaleOnce = false;
	string sOSName;
	
	/// <summary>
	/// 3 when the main game shows IAP and 2 otherwise. It decides which tab buttons appear and
	/// which tab several fallbacks open.
	/// </summary>
	public int nTabs;
	public string sGameName;

    /// <summary>
    /// Runs each time the shop object is activated, so the tab choice, multiplier request, flag
    /// resets, Unibiller subscriptions and promotion check are all repeated on every opening.
    /// </summary>
    void OnEnable()
    {
		sOSName = "google";
		
		nTabs = 3;
		
		// With IAP hidden, the gold tab and the scratch purchase button are dropped and the shop
		// works with items and coupons only.
		if (main_game_code.bShowIAP == false)
		{
			nTabs = 2;
		}
		
		sGameName = main_game_code.sGameNameForServer;

        // Two-tab mode opens on the item tab.
        if (nTabs == 2)
        {
            btn_gold.SetActive(false);
            btn_coupons.SetActive(true);
            btn_items.SetActive(true);
			btn_scratch.SetActive(false);
            LoadItemTab();
        }
        else if (nTabs == 3)
        {
            btn_gold.SetActive(true);
            btn_coupons.SetActive(true);
            btn_items.SetActive(true);
			btn_scratch.SetActive(true);
            // The gold tab is drawn first from the inspector values, and the multiplier reply then
            // overwrites the multiplier and total labels when it arrives. Because of this order,
            // server values replace the local ones and not the other way round.
            LoadGoldTab();

            // Get GOLD MULTIPLIERS
            WWWForm popForm = new WWWForm();
            popForm.AddField("action", "send");
            popForm.AddField("get_action", "get_gold_multipliers");
            popForm.AddField("game_name", main_game_code.sGameNameForServer);
            // Passing a form makes WWW send a POST. The coroutine yields on it, so the rows update
            // a few frames later.
            WWW w = new WWW("http://shop-server.example/get_data.php", popForm);
            StartCoroutine(get_gold_multipliers(w));
        }
		
		// Clears any coupon state left from a previous opening so Update stays idle until a fresh
		// claim.
		bDoCheckCouponCode = false;
		bCouponCheckRequested = false;

        bUpdateLobbyLevelList = false;
		
			if(Resources.Load("unibillInventory.json") == null)
			{
			}

        // Event handlers for the purchases
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onTransactionsRestored += onTransactionsRestored;
        Unibiller.onPurchaseCancelled += onCancelled;
        Unibiller.onPurchaseFailed += onFailed;
        Unibiller.onPurchaseCompleteEvent += onPurchased;
        Unibiller.onPurchaseDeferred += onDeferred;

        // Starts Unibiller with a null argument; completion events arrive later through the
        // handlers above.
        Unibiller.Initialise(null);

        items = Unibiller.AllPurchasableItems;

        // Do Sale Check (so as to only do the sale once)
        bDoSaleOnce = false;
		
		// One-shot request from the main game: the flag is cleared before the restore call so the
		// next opening does not repeat the restore. In this branch the promotion check below is
		// skipped.
		if (main_game_code.bRestorePurchases == true)
		{
			main_game_code.bRestorePurchases = false;
			ButtonRestorePurchases();
		}
		else if (main_game_code.bRestorePurchases == false)
		{
			// First, Let us load our save game data for our super duper save game file.
			main_game_code.file.LoadGameData();
			
			// Firstly, see if we have fired off the first time player promotion, if we have NOT,
			// we will pop open the competition promotion screen.
		   if (main_game_code.file.bStarterkitPlatinum == false && main_game_code.bShowIAP == true && main_game_code.file.sVar22 != string.Empty)
		   {
				// Deactivate the lobby system
				if (main_game_code.bLobby == true)
				{
					// Turn off the LOBBY System actions and visuals
					main_game_code.main_interstitial_system.obj_lobby_system.SetActive(false);
		
					// Show the promotion which was activated in the game settings!
					obj_firsttimepromo.SetActive(true);
					// The promotion opens only when the platinum starter kit is not owned, IAP is
					// shown and sVar22 is not empty. With the lobby on, the lobby is hidden, the
					// promo is shown, and the coupons tab is loaded behind it.
					LoadCouponsTab();
				}
				else if (main_game_code.bLobby == false)
				{
					// Without the lobby the promo stays hidden and only the tab changes, replacing
					// the tab chosen earlier in OnEnable.
					if (nTabs == 2)
					{
						LoadCouponsTab();
					}
					else if (nTabs == 3)
					{
						LoadGoldTab();
					}
				}
		   }
		}
    }
	
	/// <summary>
	/// Closing the promo returns to the gold tab in three-tab mode and to the coupons tab
	/// otherwise. The tab is switched before the promo is hidden.
	/// </summary>
	public void btn_close_promo()
	{
		if (nTabs == 3)
		{
			LoadGoldTab();
		}
		else if (nTabs == 2)
		{
			LoadCouponsTab();
		}
		
		obj_firsttimepromo.SetActive(false);
	}

    void onBillerReady(UnibillState state)
    {
    }
    void onTransactionsRestored(bool success)
    {
    }
    /// <summary>
    /// Turns a completed purchase into a reward by matching the product id. For the seven gold
    /// packs, reward = int.Parse(row multiplier label) × int.Parse(base gold of the matching data
    /// entry); for example, label "3" with base "5000" gives PlusMoney(15000). The label holds the
    /// last multiplier written by the server reply or by LoadGoldTab, so whichever of those ran
    /// last decides the credit.
    /// </summary>
    void onPurchased(PurchaseEvent e)
    {
        // Row 1 and data index 0. The order of product ids here must match the ids DoGoldPurchase
        // sends for buttons 1 to 7.
        if (e.PurchasedItem.Id == "com.brilavel.gigantic_gold" && bDoSaleOnce == false)
        {
            bDoSaleOnce = true;

            // Loads the clip by path from a Resources folder and plays it once at normal pitch and
            // volume.
            string sSoundToPlay = "Audio/Succes_Money_01";
            AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
            obj_sfx3.clip = Temp_Player_Audio;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            int nAmountToPlusMinus = 0;
            // int.Parse throws if the label is empty or not a whole number, and then no money is
            // added even though bDoSaleOnce is already true.
            int nMultiplier = int.Parse(gold_1_multiplier.text);
            int nBase = int.Parse(user_gold_items_data[0].gold_item_basegold);

            nAmountToPlusMinus = nMultiplier * nBase;

            main_game_code.PlusMoney(nAmountToPlusMinus);
        }
        else if (e.PurchasedItem.Id == "com.brilavel.monster_gold" && bDoSaleOnce == false)
        {
            bDoSaleOnce = true;

            string sSoundToPlay = "Audio/Succes_Money_01";
            AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
            obj_sfx3.clip = Temp_Player_Audio;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            int nAmountToPlusMinus = 0;
            int nMultiplier = int.Parse(gold_2_multiplier.text);
            int nBase = int.Parse(user_gold_items_data[1].gold_item_basegold);

            nAmountToPlusMinus = nMultiplier * nBase;

            main_game_code.PlusMoney(nAmountToPlusMinus);
        }
        else if (e.PurchasedItem.Id == "com.brilavel.massive_gold" && bDoSaleOnce == false)
        {
            bDoSaleOnce = true;

            string sSoundToPlay = "Audio/Succes_Money_01";
            AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
            obj_sfx3.clip = Temp_Player_Audio;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            int nAmountToPlusMinus = 0;
            int nMultiplier = int.Parse(gold_3_multiplier.text);
            int nBase = int.Parse(user_gold_items_data[2].gold_item_basegold);

            nAmountToPlusMinus = nMultiplier * nBase;

            main_game_code.PlusMoney(nAmountToPlusMinus);
        }
        else if (e.PurchasedItem.Id == "com.brilavel.chest_of_gold" && bDoSaleOnce == false)
        {
            bDoSaleOnce = true;

            string sSoundToPlay = "Audio/Succes_Money_01";
            AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
            obj_sfx3.clip = Temp_Player_Audio;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            int nAmountToPlusMinus = 0;
            int nMultiplier = int.Parse(gold_4_multiplier.text);
            int nBase = int.Parse(user_gold_items_data[3].gold_item_basegold);

            nAmountToPlusMinus = nMultiplier * nBase;

            main_game_code.PlusMoney(nAmountToPlusMinus);
        }
        else if (e.PurchasedItem.Id == "com.brilavel.platinum" && bDoSaleOnce == false)
        {
            obj_firsttimepromo.SetActive(false);

            bDoSaleOnce = true;

            string sSoundToPlay = "Audio/Succes_Money_01";
            AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
            obj_sfx3.clip = Temp_Player_Audio;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();
			
			// Set the STARTER KIT PLATINUM flag to TRUE.
			main_game_code.file.LoadGameData();
			main_game_code.file.bStarterkitPlatinum = true;
			main_game_code.file.SaveGameData();
			
			// Give additional gold.
			main_game_code.PlusMoney(100000);
			
			// Now, Give the Power Ups
			main_game_code.file.LoadGameData();

			main_game_code.file.sVar1 = "" + (int.Parse(main_game_code.file.sVar1) + 2);
			main_game_code.file.sVar2 = "" + (int.Parse(main_game_code.file.sVar2) + 2);
			main_game_code.file.sVar3 = "" + (int.Parse(main_game_code.file.sVar3) + 2);
			main_game_code.file.sVar4 = "" + (int.Parse(main_game_code.file.sVar4) + 2);
			main_game_code.file.sVar5 = "" + (int.Parse(main_game_code.file.sVar5) + 2);
			
			main_game_code.file.SaveGameData();
        }
		else if (e.PurchasedItem.Id == "com.brilavel.big_gold" && bDoSaleOnce == false)
        {
            bDoSaleOnce = true;

            string sSoundToPlay = "Audio/Succes_Money_01";
            AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
            obj_sfx3.clip = Temp_Player_Audio;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            int nAmountToPlusMinus = 0;
            int nMultiplier = int.Parse(gold_5_multiplier.text);
            int nBase = int.Parse(user_gold_items_data[4].gold_item_basegold);

            nAmountToPlusMinus = nMultiplier * nBase;

            main_game_code.PlusMoney(nAmountToPlusMinus);
        }
		else if (e.PurchasedItem.Id == "com.brilavel.little_gold" && bDoSaleOnce == false)
        {
            bDoSaleOnce = true;

            string sSoundToPlay = "Audio/Succes_Money_01";
            AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
            obj_sfx3.clip = Temp_Player_Audio;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            int nAmountToPlusMinus = 0;
            int nMultiplier = int.Parse(gold_6_multiplier.text);
            int nBase = int.Parse(user_gold_items_data[5].gold_item_basegold);

            nAmountToPlusMinus = nMultiplier * nBase;

            main_game_code.PlusMoney(nAmountToPlusMinus);
        }
		else if (e.PurchasedItem.Id == "com.brilavel.tiny_gold" && bDoSaleOnce == false)
        {
            bDoSaleOnce = true;

            string sSoundToPlay = "Audio/Succes_Money_01";
            AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
            obj_sfx3.clip = Temp_Player_Audio;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            int nAmountToPlusMinus = 0;
            int nMultiplier = int.Parse(gold_7_multiplier.text);
            int nBase = int.Parse(user_gold_items_data[6].gold_item_basegold);

            nAmountToPlusMinus = nMultiplier * nBase;

            main_game_code.PlusMoney(nAmountToPlusMinus);
        }
		else if (e.PurchasedItem.Id == "com.brilavel.scratch_bonus" && bDoSaleOnce == false)
        {
            bDoSaleOnce = true;

            string sSoundToPlay = "Audio/Succes_Money_01";
            AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
            obj_sfx3.clip = Temp_Player_Audio;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            obj_scratch_item.SetActive(true);
        }
    }

    void onCancelled(PurchasableItem item)
    {
    }

    void onDeferred(PurchasableItem item)
    {
    }
    void onFailed(PurchasableItem item)
    {
        
    }
    // POWER UPS
    public void Buy3PowerPoints()
    {

    }

    public void BuyFULLPowerPoints()
    {

    }

	// RESTORE PURCHASES
	public void ButtonRestorePurchases()
	{
		// Asks Unibiller to restore earlier transactions. Results come back through the handlers
		// subscribed in OnEnable. OnEnable calls this when main_game_code.bRestorePurchases is
		// set.
		Unibiller.restoreTransactions();
	}
	
    /// <summary>
    /// Same restore call as ButtonRestorePurchases, under a second public name.
    /// </summary>
    public void RestorePurchases()
    {
        Unibiller.restoreTransactions();
    }

    // Gold Multipliers
    IEnumerator get_gold_multipliers(WWW w)
    {
        // Expects a tilde-separated reply with at least eight fields. Field 0 is ignored and
        // fields 1 to 7 are the multipliers for gold rows 1 to 7; for example, "x~1~2~1~1~3~1~1"
        // puts rows 2 and 5 on sale. A reply with fewer fields stops with an exception at the
        // first missing index, and the rows before it keep their new values.
        string msg = string.Empty;

        // Suspends the coroutine until the download finishes; w.error and w.text are read only
        // after that.
        yield return w;

        if (w.error == null)
        {
            msg += w.text;
        }
        else
        {
            // Marks a transport failure with "ERROR" so the check below drops it. A successful
            // body that contains "ERROR" is dropped in the same way.
            msg += "ERROR: " + w.error + "\n";
        }

        if (!msg.Contains("ERROR"))
        {
            // A reply without a tilde changes nothing, so the inspector values from LoadGoldTab
            // stay on screen.
            if (msg.Contains("~"))
            {
                string[] Answ = null;
                char[] splitter = { '~' };

                Answ = msg.Split(splitter);

                int n = 0;

                if (msg != string.Empty && Answ.Length > 1)
                {

                n = 1;
                // Values of zero or below are raised to "1" so a row is never shown or credited at
                // zero gold; for example, "-2" becomes "1". Non-numeric text throws here.
                if (int.Parse(Answ[n]) <= 0) { Answ[n] = "1"; }
                gold_1_multiplier.text = Answ[n];
                // A multiplier above 1 means a sale. It turns on the row badge and both shared
                // sale effects, and restarts the sale sound on obj_sfx3, so several sale rows play
                // it back to back.
                if (int.Parse(Answ[n]) > 1)
                {
                    gold_1_saleobject.SetActive(true);

					shop_sale_fx_1.SetActive(true);
					shop_sale_fx_2.SetActive(true);
					
					string sSoundToPlay = "Audio/Succes_Classic_00";
					AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
					obj_sfx3.clip = Temp_Player_Audio;
					obj_sfx3.loop = false;
					obj_sfx3.pitch = 1.0f;
					obj_sfx3.volume = 1.0f;
					obj_sfx3.Play();
					
                }
                else
                {
                    // Only the row badge is cleared. The shared sale effects stay as other rows
                    // set them and are turned off in CloseShop.
                    gold_1_saleobject.SetActive(false);
                }
                // Row total = base gold × multiplier, formatted with grouping; base "5000" and
                // multiplier "3" give "15,000". n-1 converts the 1-based reply field to the
                // 0-based data index.
                gold_1_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[n - 1].gold_item_basegold) * int.Parse(Answ[n])));
				
                n = 2;
                if (int.Parse(Answ[n]) <= 0) { Answ[n] = "1"; }
                gold_2_multiplier.text = Answ[n];
                if (int.Parse(Answ[n]) > 1)
                {
                    gold_2_saleobject.SetActive(true);
					
					shop_sale_fx_1.SetActive(true);
					shop_sale_fx_2.SetActive(true);
					
					string sSoundToPlay = "Audio/Succes_Classic_00";
					AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
					obj_sfx3.clip = Temp_Player_Audio;
					obj_sfx3.loop = false;
					obj_sfx3.pitch = 1.0f;
					obj_sfx3.volume = 1.0f;
					obj_sfx3.Play();
					
                }
                else
                {
                    gold_2_saleobject.SetActive(false);
                }
                // Same steps for row 2: reply field 2, data index 1.
                gold_2_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[n - 1].gold_item_basegold) * int.Parse(Answ[n])));
				
                n = 3;
                if (int.Parse(Answ[n]) <= 0) { Answ[n] = "1"; }
                gold_3_multiplier.text = Answ[n];
                if (int.Parse(Answ[n]) > 1)
                {
                    gold_3_saleobject.SetActive(true);
					
					shop_sale_fx_1.SetActive(true);
					shop_sale_fx_2.SetActive(true);
					
					string sSoundToPlay = "Audio/Succes_Classic_00";
					AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
					obj_sfx3.clip = Temp_Player_Audio;
					obj_sfx3.loop = false;
					obj_sfx3.pitch = 1.0f;
					obj_sfx3.volume = 1.0f;
					obj_sfx3.Play();
					
                }
                else
                {
                    gold_3_saleobject.SetActive(false);
                }
                // Row 3: reply field 3, data index 2.
                gold_3_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[n - 1].gold_item_basegold) * int.Parse(Answ[n])));
				
                n = 4;
                if (int.Parse(Answ[n]) <= 0) { Answ[n] = "1"; }
                gold_4_multiplier.text = Answ[n];
                if (int.Parse(Answ[n]) > 1)
                {
                    gold_4_saleobject.SetActive(true);
					
					shop_sale_fx_1.SetActive(true);
					shop_sale_fx_2.SetActive(true);
					
					string sSoundToPlay = "Audio/Succes_Classic_00";
					AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
					obj_sfx3.clip = Temp_Player_Audio;
					obj_sfx3.loop = false;
					obj_sfx3.pitch = 1.0f;
					obj_sfx3.volume = 1.0f;
					obj_sfx3.Play();
					
                }
                else
                {
                    gold_4_saleobject.SetActive(false);
                }
                // Row 4: reply field 4, data index 3.
                gold_4_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[n - 1].gold_item_basegold) * int.Parse(Answ[n])));
				
                n = 5;
                if (int.Parse(Answ[n]) <= 0) { Answ[n] = "1"; }
                gold_5_multiplier.text = Answ[n];
                if (int.Parse(Answ[n]) > 1)
                {
                    gold_5_saleobject.SetActive(true);
					
					shop_sale_fx_1.SetActive(true);
					shop_sale_fx_2.SetActive(true);
					
					string sSoundToPlay = "Audio/Succes_Classic_00";
					AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
					obj_sfx3.clip = Temp_Player_Audio;
					obj_sfx3.loop = false;
					obj_sfx3.pitch = 1.0f;
					obj_sfx3.volume = 1.0f;
					obj_sfx3.Play();
					
                }
                else
                {
                    gold_5_saleobject.SetActive(false);
                }
                // Row 5: reply field 5, data index 4.
                gold_5_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[n - 1].gold_item_basegold) * int.Parse(Answ[n])));
				
                n = 6;
                if (int.Parse(Answ[n]) <= 0) { Answ[n] = "1"; }
                gold_6_multiplier.text = Answ[n];
                if (int.Parse(Answ[n]) > 1)
                {
                    gold_6_saleobject.SetActive(true);
					
					shop_sale_fx_1.SetActive(true);
					shop_sale_fx_2.SetActive(true);
					
					string sSoundToPlay = "Audio/Succes_Classic_00";
					AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
					obj_sfx3.clip = Temp_Player_Audio;
					obj_sfx3.loop = false;
					obj_sfx3.pitch = 1.0f;
					obj_sfx3.volume = 1.0f;
					obj_sfx3.Play();
					
                }
                else
                {
                    gold_6_saleobject.SetActive(false);
                }
                // Row 6: reply field 6, data index 5.
                gold_6_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[n - 1].gold_item_basegold) * int.Parse(Answ[n])));
				
                n = 7;
                if (int.Parse(Answ[n]) <= 0) { Answ[n] = "1"; }
                gold_7_multiplier.text = Answ[n];
                if (int.Parse(Answ[n]) > 1)
                {
                    gold_7_saleobject.SetActive(true);
					
					shop_sale_fx_1.SetActive(true);
					shop_sale_fx_2.SetActive(true);
					
					string sSoundToPlay = "Audio/Succes_Classic_00";
					AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
					obj_sfx3.clip = Temp_Player_Audio;
					obj_sfx3.loop = false;
					obj_sfx3.pitch = 1.0f;
					obj_sfx3.volume = 1.0f;
					obj_sfx3.Play();
					
                }
                else
                {
                    gold_7_saleobject.SetActive(false);
                }
                // Row 7: reply field 7, data index 6, the last row this reply fills.
                gold_7_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[n - 1].gold_item_basegold) * int.Parse(Answ[n])));
                }
            }
        }
    }
	
	/// <summary>
	/// Handles the coupon server's reply in the form result~type~amount and applies the reward. If
	/// the reply is an error or has no tilde, the method ends without resetting the flags or the
	/// button text; the next claim resets them through DoCouponCheck, and btn_continue resets the
	/// text.
	/// </summary>
	IEnumerator couponcodecheck(WWW w)
    {
		string couponresult = string.Empty;
		string coupontype = string.Empty;
		string couponamount = string.Empty;
		
		string message = string.Empty;

        // Waits for the POST that Update started; the reply fields are parsed only after it
        // completes.
        yield return w;

        if (w.error == null)
        {
            message += w.text;
        }
        else
        {
            message += "ERROR: " + w.error + "\n";
        }

        if (!message.Contains("ERROR"))
        {
            if (message.Contains("~"))
            {
                string[] InMessage = null;
                char[] splitter = { '~' };

                // A reply with only one tilde (two fields) throws when InMessage[2] is read,
                // before the flags are reset.
                InMessage = message.Split(splitter);
				
				couponresult = InMessage[0];
				coupontype = InMessage[1];
				couponamount = InMessage[2];
				
				// An empty result field skips every branch and goes straight to the flag reset
				// below.
				if (couponresult != string.Empty)
				{
					// Valid coupon code
					if (couponresult == "success")
					{
						// Gold coupon: adds the amount, saves, reloads and records the code. For
						// example, amount "2500" shows "2,500 Gold was added to your account!".
						// The amount is parsed as a double, so a decimal value is also accepted.
						if (coupontype == "goldcoin")
						{
							main_game_code.PlusMoney(double.Parse("" + couponamount));
							// Saved and reloaded before the code is recorded, so
							// UpdateCouponCodeUsedInFile starts from the updated save; that method
							// saves and reloads again itself.
							main_game_code.file.SaveGameData();
							main_game_code.file.LoadGameData();
							
							UpdateCouponCodeUsedInFile(sCouponCodeRequested);
							
							string sSoundToPlay = "Audio/Event_Money_01";
							AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
							obj_sfx4.clip = Temp_Player_Audio;
							obj_sfx4.loop = false;
							obj_sfx4.volume = 1.0f;
							obj_sfx4.Play();
							
							MessageWindowTitle.text = "SUCCESS!";
							
							double dNewCouponAmount = double.Parse(couponamount);
							
							MessageWindowText.text = dNewCouponAmount.ToString("#,##0") + " Gold was added to your account!";
							MessageWindow.SetActive(true);
						}
						else if (coupontype == "datareset_withgold")
						{
							// Reset coupon: clears gold, rank, the platinum flag, all twenty
							// used-coupon slots and sVar1 to sVar20, then sets money to the coupon
							// amount. sVar21 and sVar22 are left as they were.
							main_game_code.file.LoadGameData();
							
							// Reset Save Game File
			
							main_game_code.file.TotalGold = 0.0;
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
							
							// SetMoney runs after the reset is saved, so the coupon amount
							// replaces the balance and is not added to it. Because the slots were
							// just emptied, this code lands in slot 1.
							main_game_code.SetMoney(double.Parse("" + couponamount));
							main_game_code.file.SaveGameData();
							main_game_code.file.LoadGameData();
							
							UpdateCouponCodeUsedInFile(sCouponCodeRequested);
							
							string sSoundToPlay = "Audio/Event_Money_01";
							AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
							obj_sfx4.clip = Temp_Player_Audio;
							obj_sfx4.loop = false;
							obj_sfx4.volume = 1.0f;
							obj_sfx4.Play();
							
							MessageWindowTitle.text = "SUCCESS!";
							
							double dNewCouponAmount = double.Parse(couponamount);
							
							MessageWindowText.text = dNewCouponAmount.ToString("#,##0") + " Gold was added to your account!";
							MessageWindow.SetActive(true);
						}
						else if (coupontype == "rank_set")
						{
							// Rank coupon: sets the rank from the amount, zeroes the level points
							// and recomputes the points needed. Unlike the other branches, it
							// edits the in-memory file without reloading it first.
							main_game_code.file.PlayerRank = int.Parse(couponamount);
							
							main_game_code.file.nCurrentLevelPoints = 0;
							
							// required = (rank+1) × 360 × ((rank+1)/4), truncated to int. Rank 0
							// gives 1×360×0.25 = 90, rank 1 gives 2×360×0.5 = 360, and rank 3
							// gives 4×360×1.0 = 1440.
							main_game_code.file.nPointsRequiredForNextLevel = (int)((main_game_code.file.PlayerRank + 1) * 360 * (((float)main_game_code.file.PlayerRank + 1f) / 4f));
							
							// The progress bar starts at 0 because the points were just zeroed.
							main_game_code.prg_nRank.value = ((float)(main_game_code.file.nCurrentLevelPoints)/((float)(main_game_code.file.nPointsRequiredForNextLevel)));
							
							int nPointsLeftToNextLevel = (main_game_code.file.nPointsRequiredForNextLevel - main_game_code.file.nCurrentLevelPoints);
							
							// The label shows current points over points still needed, so right
							// after this coupon it reads "0 / required".
							main_game_code.lbl_nRankMessage.text = "" + main_game_code.file.nCurrentLevelPoints + " / " + nPointsLeftToNextLevel;

							main_game_code.lbl_nRank.text = "" + main_game_code.file.PlayerRank;

							main_game_code.file.SaveGameData();
							main_game_code.file.LoadGameData();
							
							UpdateCouponCodeUsedInFile(sCouponCodeRequested);
							
							string sSoundToPlay = "Audio/Event_Money_01";
							AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
							obj_sfx4.clip = Temp_Player_Audio;
							obj_sfx4.loop = false;
							obj_sfx4.volume = 1.0f;
							obj_sfx4.Play();
							
							MessageWindowTitle.text = "SUCCESS!";
							
							double dNewCouponAmount = double.Parse(couponamount);
							
							// The amount is re-parsed as a double only to format the rank in the
							// message; for example, "12" shows as "12".
							MessageWindowText.text = "Your rank has now been set to: " + dNewCouponAmount.ToString("#,##0");
							MessageWindow.SetActive(true);
						}
						else if (coupontype == "free_scratch")
						{
							// Scratch coupon: the code is recorded first, then the success message
							// shows and the scratch bonus object is activated. Nothing else is
							// saved.
							UpdateCouponCodeUsedInFile(sCouponCodeRequested);
							
							string sSoundToPlay = "Audio/Event_Money_01";
							AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
							obj_sfx4.clip = Temp_Player_Audio;
							obj_sfx4.loop = false;
							obj_sfx4.volume = 1.0f;
							obj_sfx4.Play();
							
							MessageWindowTitle.text = "SUCCESS!";
							
							MessageWindowText.text = "Scratch Bonus Awarded!";
							MessageWindow.SetActive(true);
							
							// Success! Give the item!
                            obj_scratch_item.SetActive(true);
						}
						else if (coupontype == "level_unlock")
						{
							// Level to unlock!
							int nLevelNumberToUnlock = int.Parse(couponamount);
							
							// sVar21 holds the lobby data as groups of four tilde fields: id~lock
							// status~level name~unlock rank. The coupon amount is a 1-based level
							// number that selects group number (amount).
							main_game_code.file.LoadGameData();
							string sLobbyData = main_game_code.file.sVar21;

							// Build Single Page Display
							if (sLobbyData != string.Empty)
							{
								string sNewLobbyData = string.Empty;

								string[] InMessage2 = null;
								char[] splitter2 = { '~' };

								// The loop runs Length/4 times, so any trailing fields that do not
								// fill a whole group are dropped from the rebuilt string. The rank
								// field goes through int.Parse and must be numeric.
								InMessage2 = sLobbyData.Split(splitter2);

								// Get Lobby/Levels List Data
								for (int z = 0; z < ((InMessage2.Length) / 4); z++)
								{
									int nTotalElementsToParse = 4;

									string sID = InMessage2[z * nTotalElementsToParse];
									string sLockedStatus = InMessage2[(z * nTotalElementsToParse) + 1];
									string sIN_LevelNameToLoad = InMessage2[(z * nTotalElementsToParse) + 2];
									int nIN_RankToUnlock = int.Parse(InMessage2[(z * nTotalElementsToParse) + 3]);

									// Group z is level z+1. With amount "2", the data
									// "0~LOCKED~A~0~1~LOCKED~B~5" becomes
									// "0~LOCKED~A~0~1~UNLOCKED~B~5". An amount with no matching
									// group leaves every status unchanged.
									if (nLevelNumberToUnlock == (z+1))
									{
										sLockedStatus = "UNLOCKED";
									}

									if (z == 0)
									{
										// The first group is written without a leading tilde.
										// Every later group starts with one and carries its loop
										// index as its id, so ids are renumbered 0, 1, 2 … by
										// position.
										sNewLobbyData = 0 + "~" + sLockedStatus + "~" + sIN_LevelNameToLoad + "~" + nIN_RankToUnlock;
									}
									else
									{
										sNewLobbyData = sNewLobbyData + "~" + z + "~" + sLockedStatus + "~" + sIN_LevelNameToLoad + "~" + nIN_RankToUnlock;
									}
								}
								
								// Turn on the FLAG which will TRIGGER the modifying of the page...
								bUpdateLobbyLevelList = true;

								// Save the changed data
								main_game_code.file.sVar21 = sNewLobbyData;
								// Saved only when the lobby data was not empty. With empty data
								// the code is still recorded and the success message is still
								// shown.
								main_game_code.file.SaveGameData();
							}
							
							UpdateCouponCodeUsedInFile(sCouponCodeRequested);
							
							MessageWindowTitle.text = "SUCCESS!";
							
							// The message starts with the lobby system's level-name text followed
							// by the raw amount string.
							MessageWindowText.text = main_game_code.main_lobby_system.sNameOfLevels + couponamount + " was unlocked successfully!";
							MessageWindow.SetActive(true);
						}
					}
					else if (couponresult == "alreadyused")
					{
						// The server says the code was already used. Only an error sound and a
						// message are shown, and the code is not recorded locally.
						string sSoundToPlay = "Audio/error_main";
						AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
						obj_sfx4.clip = Temp_Player_Audio;
						obj_sfx4.loop = false;
						obj_sfx4.volume = 1.0f;
						obj_sfx4.Play();
						
						MessageWindowTitle.text = "Already Used!";
						MessageWindowText.text = "SORRY! This coupon has already been used!";
						MessageWindow.SetActive(true);
					}
					else if (couponresult == "doesnotexist")
					{
						// Unknown code; handled the same way as the already-used case, with its
						// own text.
						string sSoundToPlay = "Audio/error_main";
						AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
						obj_sfx4.clip = Temp_Player_Audio;
						obj_sfx4.loop = false;
						obj_sfx4.volume = 1.0f;
						obj_sfx4.Play();
						
						MessageWindowTitle.text = "Does Not Exist!";
						MessageWindowText.text = "SORRY! The coupon you entered DOES NOT EXIST!";
						MessageWindow.SetActive(true);
					}
					else if (couponresult == "expired")
					{
						// Expired code; handled the same way, with its own text. A result string
						// that matches none of the cases shows nothing but still reaches the reset
						// below.
						string sSoundToPlay = "Audio/error_main";
						AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
						obj_sfx4.clip = Temp_Player_Audio;
						obj_sfx4.loop = false;
						obj_sfx4.volume = 1.0f;
						obj_sfx4.Play();
						
						MessageWindowTitle.text = "EXPIRED!";
						MessageWindowText.text = "SORRY! The coupon you entered has already expired!";
						MessageWindow.SetActive(true);
					}
				}
				
				// Clearing both flags returns Update to idle until the next claim, and the claim
				// button label goes back to "CLAIM".
				bDoCheckCouponCode = false;
				bCouponCheckRequested = false;
				
				ClaimButton.text = "CLAIM";
            }
        }
    }

    // Coupon Code Used Method
    void UpdateCouponCodeUsedInFile(string sCoupon)
	{
		// Keeps the last twenty redeemed codes in sCouponCodeUsed1 to sCouponCodeUsed20. The code
		// goes into the first empty slot; when every slot is full, the oldest code drops out and
		// the new one goes into slot 20. Every path saves and then reloads.
		if (main_game_code.file.sCouponCodeUsed1 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed1 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed2 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed2 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed3 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed3 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed4 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed4 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed5 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed5 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed6 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed6 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed7 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed7 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed8 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed8 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed9 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed9 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed10 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed10 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed11 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed11 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}	
		else if (main_game_code.file.sCouponCodeUsed12 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed12 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed13 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed13 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed14 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed14 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed15 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed15 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed16 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed16 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed17 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed17 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed18 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed18 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed19 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed19 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else if (main_game_code.file.sCouponCodeUsed20 == string.Empty)
		{
			main_game_code.file.sCouponCodeUsed20 = sCoupon;
			main_game_code.file.SaveGameData();
			main_game_code.file.LoadGameData();
		}
		else
		{
			// Else, it is obviously full, so lets LET THE OLDEST ITEM GO OUT, and let the newest one in!
			main_game_code.file.sCouponCodeUsed1 = main_game_code.file.sCouponCodeUsed2;
			// Slots are shifted from low to high so each slot copies its neighbour before that
			// neighbour is overwritten. With codes C1 to C20 stored, adding C21 leaves C2 to C21.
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

    // Do Coupon Check!
    public void DoCouponCheck(string sCouponCode)
	{
		// Only records the code and sets the flags; the check itself starts on the next Update.
		// Clearing the latch here lets a new claim run even if an earlier reply never came back.
		sCouponCodeRequested = sCouponCode;
		
		bDoCheckCouponCode = false;
		bCouponCheckRequested = true;
	}

    // Load Tabs
    public void LoadCouponsTab()
	{
		// Shows only the coupon content and plays the tab-switch sound. Nothing else is loaded for
		// this tab.
		tabdata_gold.SetActive(false);
		tabdata_coupons.SetActive(true);
        tabdata_items.SetActive(false);
		
		// Play the SFX..
        string sSoundToPlay = "Audio/button_switch";
        AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
        obj_sfx3.clip = Temp_Player_Audio;
        obj_sfx3.loop = false;
        obj_sfx3.pitch = 1.0f;
        obj_sfx3.volume = 1.0f;
        obj_sfx3.Play();
	}

    /// <summary>
    /// Reloads the save first so the Owned counts in the descriptions are current; DoItemPurchase
    /// calls this after each purchase to show the new count.
    /// </summary>
    public void LoadItemTab()
    {
		// First, Let us load our save game data for our super duper save game file.
		main_game_code.file.LoadGameData();
		
        // Show Tab 1
		tabdata_gold.SetActive(false);
		tabdata_coupons.SetActive(false);
        tabdata_items.SetActive(true);
		
		// Play the SFX..
        string sSoundToPlay = "Audio/button_switch";
        AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
        obj_sfx3.clip = Temp_Player_Audio;
        obj_sfx3.loop = false;
        obj_sfx3.pitch = 1.0f;
        obj_sfx3.volume = 1.0f;
        obj_sfx3.Play();

        // Scrolls the item list back to its start each time the tab is opened.
        scroll_items.ResetPosition();

        int n = 0;

        // Load Data For Item List

		n = 0;
        // A row appears only when its entry exists and its price parses above 0. A row that fails
        // the test is not deactivated here; it keeps whatever active state it already had.
        if (user_items_data[n] != null && int.Parse(user_items_data[n].item_price) > 0)
        {
               item_1.SetActive(true);
               item_1_icon.mainTexture = user_items_data[n].item_icon;
               item_1_description.text = user_items_data[n].item_description + " (Owned: " + main_game_code.file.sVar5 + ")";
               // The price is shown with grouping, so "1500" becomes "1,500".
               item_1_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_items_data[n].item_price)));
               if (user_items_data[n].bItem_sale_status == true) { item_1_saleobject.SetActive(true); }
               else if (user_items_data[n].bItem_sale_status == false) { item_1_saleobject.SetActive(false); }
        }
		
        n = 1;
		// Row 2, data index 1, owned count from sVar4.
		if (user_items_data[n] != null && int.Parse(user_items_data[n].item_price) > 0)
        {
               item_2.SetActive(true);
               item_2_icon.mainTexture = user_items_data[n].item_icon;
               item_2_description.text = user_items_data[n].item_description + " (Owned: " + main_game_code.file.sVar4 + ")";
               item_2_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_items_data[n].item_price)));
               if (user_items_data[n].bItem_sale_status == true) { item_2_saleobject.SetActive(true); }
               else if (user_items_data[n].bItem_sale_status == false) { item_2_saleobject.SetActive(false); }
        }

        n = 2;
		// Row 3, data index 2, owned count from sVar3.
		if (user_items_data[n] != null && int.Parse(user_items_data[n].item_price) > 0)
        {
               item_3.SetActive(true);
               item_3_icon.mainTexture = user_items_data[n].item_icon;
               item_3_description.text = user_items_data[n].item_description + " (Owned: " + main_game_code.file.sVar3 + ")";
               item_3_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_items_data[n].item_price)));
               if (user_items_data[n].bItem_sale_status == true) { item_3_saleobject.SetActive(true); }
               else if (user_items_data[n].bItem_sale_status == false) { item_3_saleobject.SetActive(false); }
        }
		
        n = 3;
		// Row 4, data index 3, owned count from sVar2.
		if (user_items_data[n] != null && int.Parse(user_items_data[n].item_price) > 0)
        {
               item_4.SetActive(true);
               item_4_icon.mainTexture = user_items_data[n].item_icon;
               item_4_description.text = user_items_data[n].item_description + " (Owned: " + main_game_code.file.sVar2 + ")";
               item_4_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_items_data[n].item_price)));
               if (user_items_data[n].bItem_sale_status == true) { item_4_saleobject.SetActive(true); }
               else if (user_items_data[n].bItem_sale_status == false) { item_4_saleobject.SetActive(false); }
        }

        n = 4;
		// Row 5, data index 4, owned count from sVar1.
		if (user_items_data[n] != null && int.Parse(user_items_data[n].item_price) > 0)
        {
               item_5.SetActive(true);
               item_5_icon.mainTexture = user_items_data[n].item_icon;
               item_5_description.text = user_items_data[n].item_description + " (Owned: " + main_game_code.file.sVar1 + ")";
               item_5_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_items_data[n].item_price)));
               if (user_items_data[n].bItem_sale_status == true) { item_5_saleobject.SetActive(true); }
               else if (user_items_data[n].bItem_sale_status == false) { item_5_saleobject.SetActive(false); }
        }
		
		// END ITEM 5 EXTENSION
		// ======================
    }

    // Method That Updates The Gold For The Shop System
    public void LoadGoldTab()
    {
		// Shows the gold tab and fills rows 1 to 7 from the inspector data. The multiplier labels
		// are set back to the stored values, replacing any value the server reply wrote, and
		// onPurchased then credits gold using those stored values.
		tabdata_gold.SetActive(true);
		tabdata_coupons.SetActive(false);
        tabdata_items.SetActive(false);
		
		// Play the SFX..
        string sSoundToPlay = "Audio/button_switch";
        AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
        obj_sfx3.clip = Temp_Player_Audio;
        obj_sfx3.loop = false;
        obj_sfx3.pitch = 1.0f;
        obj_sfx3.volume = 1.0f;
        obj_sfx3.Play();
		
        scroll_gold.ResetPosition();

		// Load Data For Gold List
		
        // GOLD 1
		if (user_gold_items_data[0] != null && int.Parse(user_gold_items_data[0].gold_final_gold) > 0)
        {
            gold_1.SetActive(true);
			gold_1_icon.mainTexture = user_gold_items_data[0].gold_item_icon;
			gold_1_description.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[0].gold_item_basegold)));
			gold_1_multiplier.text = user_gold_items_data[0].gold_item_multiplier;
			gold_1_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[0].gold_final_gold)));
			if (user_gold_items_data[0].bGold_item_sale_status == true) { gold_1_saleobject.SetActive(true); }
            else if (user_gold_items_data[0].bGold_item_sale_status == false) { gold_1_saleobject.SetActive(false); }
			// The buy label shows the price string unchanged.
			gold_1_buy_text.text = user_gold_items_data[0].gold_item_price;
        }
		
		// GOLD 2
		if (user_gold_items_data[1] != null && int.Parse(user_gold_items_data[1].gold_final_gold) > 0)
        {
            gold_2.SetActive(true);
			gold_2_icon.mainTexture = user_gold_items_data[1].gold_item_icon;
			gold_2_description.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[1].gold_item_basegold)));
			gold_2_multiplier.text = user_gold_items_data[1].gold_item_multiplier;
			gold_2_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[1].gold_final_gold)));
			if (user_gold_items_data[1].bGold_item_sale_status == true) { gold_2_saleobject.SetActive(true); }
            else if (user_gold_items_data[1].bGold_item_sale_status == false) { gold_2_saleobject.SetActive(false); }
			gold_2_buy_text.text = user_gold_items_data[1].gold_item_price;
        }
		
		// GOLD 3
		if (user_gold_items_data[2] != null && int.Parse(user_gold_items_data[2].gold_final_gold) > 0)
        {
            gold_3.SetActive(true);
			gold_3_icon.mainTexture = user_gold_items_data[2].gold_item_icon;
			gold_3_description.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[2].gold_item_basegold)));
			gold_3_multiplier.text = user_gold_items_data[2].gold_item_multiplier;
			gold_3_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[2].gold_final_gold)));
			if (user_gold_items_data[2].bGold_item_sale_status == true) { gold_3_saleobject.SetActive(true); }
            else if (user_gold_items_data[2].bGold_item_sale_status == false) { gold_3_saleobject.SetActive(false); }
			gold_3_buy_text.text = user_gold_items_data[2].gold_item_price;
        }
		
		// GOLD 4
		if (user_gold_items_data[3] != null && int.Parse(user_gold_items_data[3].gold_final_gold) > 0)
        {
            gold_4.SetActive(true);
			gold_4_icon.mainTexture = user_gold_items_data[3].gold_item_icon;
			gold_4_description.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[3].gold_item_basegold)));
			gold_4_multiplier.text = user_gold_items_data[3].gold_item_multiplier;
			gold_4_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[3].gold_final_gold)));
			if (user_gold_items_data[3].bGold_item_sale_status == true) { gold_4_saleobject.SetActive(true); }
            else if (user_gold_items_data[3].bGold_item_sale_status == false) { gold_4_saleobject.SetActive(false); }
			gold_4_buy_text.text = user_gold_items_data[3].gold_item_price;
        }
		
		// GOLD 5
		if (user_gold_items_data[4] != null && int.Parse(user_gold_items_data[4].gold_final_gold) > 0)
        {
            gold_5.SetActive(true);
			gold_5_icon.mainTexture = user_gold_items_data[4].gold_item_icon;
			gold_5_description.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[4].gold_item_basegold)));
			gold_5_multiplier.text = user_gold_items_data[4].gold_item_multiplier;
			gold_5_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[4].gold_final_gold)));
			if (user_gold_items_data[4].bGold_item_sale_status == true) { gold_5_saleobject.SetActive(true); }
            else if (user_gold_items_data[4].bGold_item_sale_status == false) { gold_5_saleobject.SetActive(false); }
			gold_5_buy_text.text = user_gold_items_data[4].gold_item_price;
        }
		
		// GOLD 6
		if (user_gold_items_data[5] != null && int.Parse(user_gold_items_data[5].gold_final_gold) > 0)
        {
            gold_6.SetActive(true);
			gold_6_icon.mainTexture = user_gold_items_data[5].gold_item_icon;
			gold_6_description.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[5].gold_item_basegold)));
			gold_6_multiplier.text = user_gold_items_data[5].gold_item_multiplier;
			gold_6_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[5].gold_final_gold)));
			if (user_gold_items_data[5].bGold_item_sale_status == true) { gold_6_saleobject.SetActive(true); }
            else if (user_gold_items_data[5].bGold_item_sale_status == false) { gold_6_saleobject.SetActive(false); }
			gold_6_buy_text.text = user_gold_items_data[5].gold_item_price;
        }
		
		// GOLD 7
		if (user_gold_items_data[6] != null && int.Parse(user_gold_items_data[6].gold_final_gold) > 0)
        {
            gold_7.SetActive(true);
			gold_7_icon.mainTexture = user_gold_items_data[6].gold_item_icon;
			gold_7_description.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[6].gold_item_basegold)));
			gold_7_multiplier.text = user_gold_items_data[6].gold_item_multiplier;
			gold_7_finalgoldtotal.text = string.Format("{0:#,###0}", (int.Parse(user_gold_items_data[6].gold_final_gold)));
			if (user_gold_items_data[6].bGold_item_sale_status == true) { gold_7_saleobject.SetActive(true); }
            else if (user_gold_items_data[6].bGold_item_sale_status == false) { gold_7_saleobject.SetActive(false); }
			gold_7_buy_text.text = user_gold_items_data[6].gold_item_price;
        }
		
		// END GOLD 7 EXTENSION
		// ======================
    }

    /// <summary>
    /// Runs the coupon check once per request, then every frame mirrors the gold total and punches
    /// the logo.
    /// </summary>
    void Update()
    {
        // Setting the latch first means this block runs only once, even though
        // bCouponCheckRequested stays true while the reply is pending or after a local error.
        if (bCouponCheckRequested == true && bDoCheckCouponCode == false)
        {
            bDoCheckCouponCode = true;
			
			// Check To See If The Coupon IS EMPTY
			if (sCouponCodeRequested == string.Empty)
			{
				// Empty code: an error is shown and no request is sent. The flags stay set, so the
				// block does not repeat, and the button keeps "Wait..." until btn_continue.
				string sSoundToPlay = "Audio/error_main";
				AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
				obj_sfx4.clip = Temp_Player_Audio;
				obj_sfx4.loop = false;
				obj_sfx4.volume = 1.0f;
				obj_sfx4.Play();
				
				MessageWindowTitle.text = "ERROR";
				MessageWindowText.text = "You have entered an empty coupon code.  Please try again.";
				MessageWindow.SetActive(true);
			}
			else if (main_game_code.file.sCouponCodeUsed1 != sCouponCodeRequested &&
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
				main_game_code.file.sCouponCodeUsed20 != sCouponCodeRequested)
			{
				// GOOD TO PROCEED!
				// Check Coupon Code
				WWWForm popForm = new WWWForm();
				// The code is posted only if it differs from all twenty stored codes. Empty slots
				// cannot match because the empty code was handled above. The comparison uses the
				// file as it is in memory, without reloading it.
				popForm.AddField("action", "send");
				popForm.AddField("coupon", sCouponCodeRequested);
				popForm.AddField("gamename", main_game_code.sGameNameForServer);
				// Form POST to the coupon server; couponcodecheck yields on it and applies the
				// reply.
				WWW w = new WWW("http://shop-server.example/couponcheck.php", popForm);
				StartCoroutine(couponcodecheck(w));
			}
			else
			{
				// Code found among the stored used codes. The message is shown locally and no
				// request is made.
				string sSoundToPlay = "Audio/error_main";
				AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
				obj_sfx4.clip = Temp_Player_Audio;
				obj_sfx4.loop = false;
				obj_sfx4.volume = 1.0f;
				obj_sfx4.Play();
				
				MessageWindowTitle.text = "Already Used!";
				MessageWindowText.text = "SORRY! This coupon has already been used!";
				MessageWindow.SetActive(true);
			}
        }

		// Update the gold total every cycle...
		lbl_total_gold.text = main_game_code.moneyLabel.text;
		
		// DO COMPANY LOGO MOVEMENT
		iTween.PunchScale(company_logo, new Vector3(-1f, -1f), 10.0f);
    }

    // Close Shop Method
    public void CloseShop()
    {
        // Play the SFX..
        string sSoundToPlay = "Audio/Event_Synth_11";
        // Plays the close sound on obj_sfx4 at normal pitch and volume.
        AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
        obj_sfx4.clip = Temp_Player_Audio;
        obj_sfx4.loop = false;
        obj_sfx4.pitch = 1.0f;
        obj_sfx4.volume = 1.0f;
        obj_sfx4.Play();
		
		// Close Specific Off ScreenX Elements:
		if (main_game_code.bLobby == true)
		{
			// In lobby mode, closing the shop hides the tournament and messages windows and brings
			// the lobby back.
			main_game_code.main_lobby_system.tournament_system_object.gameObject.SetActive(false); // Tournament
			main_game_code.main_lobby_system.messages_window_object.SetActive(false); // Messages
			main_game_code.main_lobby_system.gameObject.SetActive(true); // Profile and Lobby
		}

        // Turns off the shared sale effects so the next opening starts without them until a
        // multiplier reply turns them on again.
        shop_sale_fx_1.SetActive(false);
        shop_sale_fx_2.SetActive(false);

        // Close the 2D GUI
        obj_main_ngui_hud.SetActive(true);
        // The main HUD is shown and the shop HUD hidden, which deactivates this component if it
        // sits under that HUD.
        obj_shop_hud.SetActive(false);
    }
	
	// DO GOLD PURCHASE
	public void DoGoldPurchase(int nGoldItemID)
	{
		// Maps buttons 1 to 7 to product ids. The order must match the rows in onPurchased: 5 is
		// big, 6 is little and 7 is tiny. Any other number does nothing.
		if (nGoldItemID == 1)
		{
			// Reset before starting so the coming completion event can be credited once.
			bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.gigantic_gold", string.Empty);
		}
        else if (nGoldItemID == 2)
		{
			bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.monster_gold", string.Empty);
		}
		else if (nGoldItemID == 3)
		{
			bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.massive_gold", string.Empty);
		}
        else if (nGoldItemID == 4)
		{
			bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.chest_of_gold", string.Empty);
		}
		else if (nGoldItemID == 5)
		{
			bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.big_gold", string.Empty);
		}
        else if (nGoldItemID == 6)
		{
			bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.little_gold", string.Empty);
		}
		else if (nGoldItemID == 7)
		{
			bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.tiny_gold", string.Empty);
		}
	}

    // DO SCRATCH PURCHASE
    public void DoScratchPurchase()
    {
        // Starts the scratch bonus purchase; onPurchased then activates the scratch object.
        bDoSaleOnce = false;
        Unibiller.initiatePurchase("com.brilavel.scratch_bonus", string.Empty);
    }
	
	// SCRATCH FREE SCRATCH
	
	public void FreeScratchBonus()
    {
		// Success! Give the item!
		
		string sSoundToPlay = "Audio/Succes_Money_01";
		// Awards the scratch bonus straight away, without a purchase and without recording
		// anything in the save.
		AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
		obj_sfx3.clip = Temp_Player_Audio;
		obj_sfx3.loop = false;
		obj_sfx3.pitch = 1.0f;
		obj_sfx3.volume = 1.0f;
		obj_sfx3.Play();
		
        obj_scratch_item.SetActive(true);
    }
	
	// SHOW PURCHASE STARTER KIT
	
	public void DoPromotionPurchase()
    {
        // Starts the starter-kit purchase; on completion onPurchased hides the promo, saves the
        // platinum flag and grants the gold and counters.
        bDoSaleOnce = false;
        Unibiller.initiatePurchase("com.brilavel.platinum", string.Empty);
    }
	
	// SHOW PURCHASE STARTER KIT - FREE BECAUSE RESTORE PRODUCT
	
	public void DoPromotionPurchaseRestore()
    {
		// Resets the guard and asks Unibiller to restore transactions instead of buying; results
		// return through the subscribed handlers.
		bDoSaleOnce = false;
		Unibiller.restoreTransactions();
    }

    // DO ITEM PURCHASE
    public void DoItemPurchase(int nItemID)
    {
        // Item purchases use in-game money. The parsed price is compared with
        // main_game_code.money; for example, price "1500" against money 2000 passes and
        // MinusMoney(1500) is called. The five blocks are separate ifs, but only the one matching
        // nItemID runs, and numbers outside 1 to 5 do nothing.
        if (nItemID == 1)
        {
            if (main_game_code.money >= int.Parse(user_items_data[nItemID-1].item_price))
            {
                main_game_code.MinusMoney(int.Parse(user_items_data[nItemID - 1].item_price));

                // Reloads the save, adds 1 to the item's counter string (sVar5 "3" becomes "4"),
                // then saves; a non-numeric counter throws after the money is already taken.
                main_game_code.file.LoadGameData();
				main_game_code.file.sVar5 = "" + (int.Parse(main_game_code.file.sVar5) + 1);
				main_game_code.file.SaveGameData();

                // Play the SFX..
                string sSoundToPlay = "Audio/Event_Money_00";
                AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
                // Stops the current clip before playing the purchase sound, so rapid purchases
                // restart it.
                obj_sfx4.Stop();
                obj_sfx4.clip = Temp_Player_Audio;
                obj_sfx4.loop = false;
                obj_sfx4.pitch = 1.0f;
                obj_sfx4.volume = 1.0f;
                obj_sfx4.Play();

                // Redraws the item tab so the description shows the new Owned count.
                LoadItemTab();
            }
            else
            {
                // Play the SFX..
                string sSoundToPlay = "Audio/error_main";
                // Not enough money: an error sound plays, and in three-tab mode the shop switches
                // to the gold tab.
                AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
                obj_sfx4.clip = Temp_Player_Audio;
                obj_sfx4.loop = false;
                obj_sfx4.pitch = 1.0f;
                obj_sfx4.volume = 1.0f;
                obj_sfx4.Play();
				
				// Check Tabs
				if (nTabs == 3)
				{
					LoadGoldTab();
				}
            }
        }

        // Item 2: data index 1, counter sVar4.
        if (nItemID == 2)
        {
			if (main_game_code.money >= int.Parse(user_items_data[nItemID-1].item_price))
            {
                main_game_code.MinusMoney(int.Parse(user_items_data[nItemID - 1].item_price));

                main_game_code.file.LoadGameData();
				main_game_code.file.sVar4 = "" + (int.Parse(main_game_code.file.sVar4) + 1);
				main_game_code.file.SaveGameData();

                // Play the SFX..
                string sSoundToPlay = "Audio/Event_Money_00";
                AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
                obj_sfx4.Stop();
                obj_sfx4.clip = Temp_Player_Audio;
                obj_sfx4.loop = false;
                obj_sfx4.pitch = 1.0f;
                obj_sfx4.volume = 1.0f;
                obj_sfx4.Play();

                LoadItemTab();
            }
            else
            {
                // Play the SFX..
                string sSoundToPlay = "Audio/error_main";
                AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
                obj_sfx4.clip = Temp_Player_Audio;
                obj_sfx4.loop = false;
                obj_sfx4.pitch = 1.0f;
                obj_sfx4.volume = 1.0f;
                obj_sfx4.Play();
				
				// Check Tabs
				if (nTabs == 3)
				{
					LoadGoldTab();
				}
            }
        }

        // Item 3: data index 2, counter sVar3.
        if (nItemID == 3)
        {
		   if (main_game_code.money >= int.Parse(user_items_data[nItemID-1].item_price))
            {
                main_game_code.MinusMoney(int.Parse(user_items_data[nItemID - 1].item_price));

                main_game_code.file.LoadGameData();
				main_game_code.file.sVar3 = "" + (int.Parse(main_game_code.file.sVar3) + 1);
				main_game_code.file.SaveGameData();

                // Play the SFX..
                string sSoundToPlay = "Audio/Event_Money_00";
                AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
                obj_sfx4.Stop();
                obj_sfx4.clip = Temp_Player_Audio;
                obj_sfx4.loop = false;
                obj_sfx4.pitch = 1.0f;
                obj_sfx4.volume = 1.0f;
                obj_sfx4.Play();

                LoadItemTab();
            }
            else
            {
                // Play the SFX..
                string sSoundToPlay = "Audio/error_main";
                AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
                obj_sfx4.clip = Temp_Player_Audio;
                obj_sfx4.loop = false;
                obj_sfx4.pitch = 1.0f;
                obj_sfx4.volume = 1.0f;
                obj_sfx4.Play();
				
				// Check Tabs
				if (nTabs == 3)
				{
					LoadGoldTab();
				}
            }
        }

        // Item 4: data index 3, counter sVar2.
        if (nItemID == 4)
        {
		   if (main_game_code.money >= int.Parse(user_items_data[nItemID-1].item_price))
            {
                main_game_code.MinusMoney(int.Parse(user_items_data[nItemID - 1].item_price));

				main_game_code.file.LoadGameData();
				main_game_code.file.sVar2 = "" + (int.Parse(main_game_code.file.sVar2) + 1);
				main_game_code.file.SaveGameData();

                // Play the SFX..
                string sSoundToPlay = "Audio/Event_Money_00";
                AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
                obj_sfx4.Stop();
                obj_sfx4.clip = Temp_Player_Audio;
                obj_sfx4.loop = false;
                obj_sfx4.pitch = 1.0f;
                obj_sfx4.volume = 1.0f;
                obj_sfx4.Play();

                LoadItemTab();
            }
            else
            {
                // Play the SFX..
                string sSoundToPlay = "Audio/error_main";
                AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
                obj_sfx4.clip = Temp_Player_Audio;
                obj_sfx4.loop = false;
                obj_sfx4.pitch = 1.0f;
                obj_sfx4.volume = 1.0f;
                obj_sfx4.Play();
				
				// Check Tabs
				if (nTabs == 3)
				{
					LoadGoldTab();
				}
            }
        }

        // Item 5: data index 4, counter sVar1.
        if (nItemID == 5)
        {
			if (main_game_code.money >= int.Parse(user_items_data[nItemID-1].item_price))
            {
                main_game_code.MinusMoney(int.Parse(user_items_data[nItemID - 1].item_price));

				main_game_code.file.LoadGameData();
				main_game_code.file.sVar1 = "" + (int.Parse(main_game_code.file.sVar1) + 1);
				main_game_code.file.SaveGameData();

                // Play the SFX..
                string sSoundToPlay = "Audio/Event_Money_00";
                AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
                obj_sfx4.Stop();
                obj_sfx4.clip = Temp_Player_Audio;
                obj_sfx4.loop = false;
                obj_sfx4.pitch = 1.0f;
                obj_sfx4.volume = 1.0f;
                obj_sfx4.Play();

                LoadItemTab();
            }
            else
            {
                // Play the SFX..
                string sSoundToPlay = "Audio/error_main";
                AudioClip Temp_Player_Audio = (AudioClip)Resources.Load(sSoundToPlay);
                obj_sfx4.clip = Temp_Player_Audio;
                obj_sfx4.loop = false;
                obj_sfx4.pitch = 1.0f;
                obj_sfx4.volume = 1.0f;
                obj_sfx4.Play();
				
				// Check Tabs
				if (nTabs == 3)
				{
					LoadGoldTab();
				}
            }
        }
    }

    // Coupon Code Buttons

    public void btn_a()
    {
        // Keypad key; appends its character to the coupon input. These handlers put no limit on
        // length.
        input_coupon.value += "A";
    }

    public void btn_b()
    {
        input_coupon.value += "B";
    }

    public void btn_c()
    {
        input_coupon.value += "C";
    }

    public void btn_d()
    {
        input_coupon.value += "D";
    }

    public void btn_e()
    {
        input_coupon.value += "E";
    }

    public void btn_0()
    {
        input_coupon.value += "0";
    }

    public void btn_1()
    {
        input_coupon.value += "1";
    }

    public void btn_2()
    {
        input_coupon.value += "2";
    }

    public void btn_3()
    {
        input_coupon.value += "3";
    }

    public void btn_4()
    {
        input_coupon.value += "4";
    }

    public void btn_backspace()
    {
        // Removes the last character; an empty input is left as it is.
        if (!string.IsNullOrEmpty(input_coupon.value))
        {
            input_coupon.value = input_coupon.value.Substring(0, input_coupon.value.Length - 1);
        }
    }
	
	public void btn_CLAIM()
	{
		// If empty string, flash up MESSAGE
		// Otherwise, let's roll with sending the coupon to the server for checking!
		
		// Get String
		string sCoupon = string.Empty;
		// The input is copied and then cleared, so the field is empty while the check runs. An
		// empty input is still passed on, and Update reports it as an error.
		sCoupon = input_coupon.value;
		input_coupon.value = string.Empty;
		
		// Shows the waiting label until the reply is handled or the message window is closed.
		ClaimButton.text = "Wait...";
		
		DoCouponCheck(sCoupon);
	}
	
	public void btn_continue()
	{
		// Closes the coupon popup and restores the claim label, including after errors where the
		// reply path did not reset it.
		ClaimButton.text = "CLAIM";
		MessageWindow.SetActive(false);
	}
}
