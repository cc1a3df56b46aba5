/*
 * Builds each scene's objects in code, in place of a loaded scene. Build picks the scene by its
 * index in Scenes and runs that scene's builder. The builder creates each script on its own
 * GameObject through Add and sets the references and inspector values the scripts need. Fill then
 * gives every empty public field of every registered script a matching scene script, a child
 * placeholder, an empty string or array, or a new serializable object. Last, Hide deactivates the
 * fields listed in hiddenUntilShown. The static scripts list is reset by each Build, and Add, Fill
 * and Hide all work on it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The build's scene list, and the start that builds each scene the way a loaded scene holds it:
/// a GameObject named after each script, references between the scripts, a placeholder named
/// after every other empty engine or NGUI field, windows and effects left inactive until the code
/// shows them, and the inspector values that no script gives.
/// </summary>
public static class GameStart
{
	/// <summary>
	/// Build and BuildLevel rely on these positions: indices 0 to 2 are the boot, loading and lobby
	/// scenes, and index k from 3 to 8 is level k - 2.
	/// </summary>
	public static readonly string[] Scenes = { "boot", "loading_1", "Menu", "level1", "level2", "level3", "level4", "level5", "level6" };

	/// <summary>The windows, popups and effects that each script shows on an event: they start
	/// inactive.</summary>
	static readonly Dictionary<Type, string> hiddenUntilShown = new Dictionary<Type, string> {
		{ typeof(CouponSystem), "store_object obj_scratch_item StatusWindow" },
		{ typeof(GiftsSystem), "obj_message_1 obj_button_treasure_icon_1 obj_button_lock_icon_1" },
		{ typeof(InterstitialSystem), "obj_coupon_system obj_bottom_window SettingsAndCreditsObject img_main_object lbl_message_mini_object lbl_countdown_title_object img_full_object lbl_message_full_object window_background_object btn_close_object lbl_title_object btn_continue_object" },
		{ typeof(LobbySystem), "GiftSystem obj_messageindicator messages_window_object account_system_object tournament_system_object calendar_bonus_object" },
		{ typeof(MessageBoxSystem), "MessageBoxMainObject" },
		{ typeof(ShopSystem), "obj_firsttimepromo MessageWindow obj_shop_hud shop_sale_fx_1 shop_sale_fx_2 btn_scratch obj_scratch_item item_1_saleobject item_2_saleobject item_3_saleobject item_4_saleobject item_5_saleobject gold_1_saleobject gold_2_saleobject gold_3_saleobject gold_4_saleobject gold_5_saleobject gold_6_saleobject gold_7_saleobject tabdata_items tabdata_coupons" },
		{ typeof(SlotMachine), "obj_firsttimeuserbonus obj_firsttimeuserexperience bottom_window_center obj_bonus1 monsterwin_code obj_bigwincounterbonus obj_progressivewin obj_paytable btn_autospin_true payline_num1 payline_num1_b payline_num2 payline_num3 payline_num4 payline_num5 payline_num6 payline_num7 payline_num8 payline_num9 payline_num10 payline_num11 payline_num12 payline_num13 payline_num14 payline_num15 payline_num16 payline_num17 payline_num18 payline_num19 payline_num20 payline_num21 payline_num22 payline_num23 payline_num24 payline_num25 line_02 line_02_R2 line_02_D2 line_12 line_12_R2 line_12_D2 line_12_U1 line_12_R1 line_22 line_22_R2 line_22_D2 line_22_U1 line_22_R1 line_32 line_32_R2 line_32_D2 line_32_U1 line_32_R1 line_42 line_42_U1 line_42_R1 line_01 line_01_U2 line_01_R2 line_01_D2 line_11 line_11_D1 line_11_U2 line_11_R2 line_11_D2 line_11_U1 line_11_R1 line_21 line_21_D1 line_21_U2 line_21_R2 line_21_D2 line_21_U1 line_21_R1 line_31 line_31_D1 line_31_U2 line_31_R2 line_31_D2 line_31_U1 line_31_R1 line_41 line_41_D1 line_41_U1 line_41_R1 line_00 line_00_U2 line_00_R2 line_10 line_10_D1 line_10_U2 line_10_R2 line_10_R1 line_20 line_20_D1 line_20_U2 line_20_R2 line_20_R1 line_30 line_30_D1 line_30_U2 line_30_R2 line_30_R1 line_40 line_40_D1 line_40_R1 obj_lock_tournament obj_messages_indicator obj_restore_purchases btn_buy_object obj_main_message_tournament tournament_object obj_base_tournament_data_bg place_1 place_2 place_3 place_4 place_5 place_6 place_7 window_exit_confirmation obj_shop_hud upgrade_fx obj_rankincrease fx_bonuswin fx_basicwin fx_bigwin fx_freespins fx_win fx_rank" },
		{ typeof(minigame_scratch), "chest1 chest2 chest3 chest4 chest5 chest6 chest_final" },
		{ typeof(BigWinCounterBonus), "btn_continue" },
		{ typeof(TopBarSystem), "obj_PlayerRank_upgrade_fx" },
		{ typeof(MainMenuSystem), "obj_tournaments_resultsbutton_indicator" },
	};

	/// <summary>
	/// NGUI widgets are MonoBehaviours, but no builder adds one as a scene script, so Fill skips
	/// the script search for these types and gives each such field its own child object with the
	/// widget.
	/// </summary>
	static readonly Type[] widgetTypes = { typeof(UILabel), typeof(UITexture), typeof(UISprite), typeof(UIProgressBar), typeof(UIInput), typeof(UIScrollView) };
	/// <summary>
	/// Every script Add created for the scene being built, in creation order; Find takes the first
	/// match, so the order of the Add calls decides which script fills a field.
	/// </summary>
	static List<MonoBehaviour> scripts;

	public static void Build(int nSceneIndex)
	{
		// Cleared on each build, so no reference can point at a script from a previous scene.
		scripts = new List<MonoBehaviour>();
		switch (Scenes[nSceneIndex])
		{
			case "boot":
				// Boot goes straight to index 1, the loading scene, which loads index 2, the
				// lobby, after its wait of 3.
				Add<LoadLevelImmediate>().nLevelToLoad = 1;
				break;
			case "loading_1":
				spinner_levelload spinner = Add<spinner_levelload>();
				spinner.nLevelToLoad = 2;
				spinner.nTotalWaitTime = 3;
				break;
			case "Menu":
				BuildMenu();
				break;
			default:
				// Level scenes start at index 3, so level3, at index 5, builds with nLevelID 3.
				BuildLevel(nSceneIndex - 2);
				break;
		}
		// Fill runs after the builder so every script already exists when a field looks for one;
		// values the builder set are non-null and kept.
		foreach (MonoBehaviour script in scripts.ToArray())
		{
			Fill(script, script.gameObject);
		}
		// Hiding comes after every Fill, so a listed field already holding a scene object, such as
		// obj_bonus1 holding the Bonus1 object in a level, deactivates that very object.
		foreach (MonoBehaviour script in scripts)
		{
			if (hiddenUntilShown.TryGetValue(script.GetType(), out string sFields))
			{
				// Each space-separated name is looked up by Hide as an exact public field name.
				foreach (string sField in sFields.Split(' '))
				{
					Hide(script, sField);
				}
			}
		}
	}

	/// <summary>The lobby: the slot machine in lobby mode with every lobby system, the shop and
	/// the scratch card.</summary>
	static void BuildMenu()
	{
		SlotMachine slot = AddSlotMachine(true, 0);
		LobbySystem lobby = Add<LobbySystem>();
		string[] sLevelNames = { "level1", "level2", "level3", "level4", "level5", "level6" };
		// The first level is open from the start; each next one unlocks at the slot machine's
		// rank steps 1, 3, 5, 7 and 10.
		int[] nRanksToUnlock = { 0, 1, 3, 5, 7, 10 };
		lobby.user_level_list = new level_list[sLevelNames.Length];
		for (int i = 0; i < sLevelNames.Length; i++)
		{
			// Each level entry is a child named level_1 to level_6 under the lobby, with its lock
			// object and rank label under it.
			GameObject obj_level = Child(lobby.gameObject, "level_" + (i + 1));
			lobby.user_level_list[i] = new level_list {
				obj_level = obj_level,
				obj_lock_object = Child(obj_level, "obj_lock_object"),
				bLocked = nRanksToUnlock[i] > 0,
				sLevelNameToLoad = sLevelNames[i],
				nRankToUnlock = nRanksToUnlock[i],
				lbl_rankmessage = Child(obj_level, "lbl_rankmessage").AddComponent<UILabel>()
			};
		}
		Add<TournamentSystem>();
		CalendarBonus calendar = Add<CalendarBonus>();
		calendar.nGoldDay1Value = 1000;
		calendar.nGoldDay2Value = 2000;
		calendar.nGoldDay3Value = 3000;
		calendar.nGoldDay4Value = 4000;
		calendar.nGoldDay5Value = 5000;
		calendar.nGoldDay6Value = 7500;
		calendar.nGoldDay7Value = 10000;
		GiftsSystem gifts = Add<GiftsSystem>();
		Add<FreeGold>();
		CouponSystem coupons = Add<CouponSystem>();
		InterstitialSystem interstitial = Add<InterstitialSystem>();
		SettingsAndCredits settings = Add<SettingsAndCredits>();
		Add<AccountSystem>().lobby_system_object = lobby.gameObject;
		Add<MembershipRewards>();
		Add<TopBarSystem>().bMainMenuMode = true;
		Add<MainMenuSystem>();
		MessageBoxSystem messagebox = Add<MessageBoxSystem>();
		messagebox.main_script = new[] {
			new script_list { sSpeakerName = "Host", sSpeakerMessage = "Welcome to the lobby!" },
			new script_list { sSpeakerName = "Host", sSpeakerMessage = "Pick a slot and spin to rank up." }
		};
		Add<neon_flasher>();
		Add<SaveTotalOpens>();
		// The shop is built after every lobby system, and the coupon wiring below needs both its
		// object and its scratch item.
		ShopSystem shop = AddShop(slot);
		lobby.GiftSystem = gifts.gameObject;
		gifts.main_lobby_object = lobby.gameObject;
		coupons.obj_lobby_system = lobby.gameObject;
		coupons.obj_settings_and_credits = settings.gameObject;
		coupons.store_object = shop.gameObject;
		coupons.obj_scratch_item = shop.obj_scratch_item;
		coupons.coupon_message_window = coupons.gameObject;
		interstitial.obj_lobby_system = lobby.gameObject;
		interstitial.SettingsAndCreditsObject = settings.gameObject;
		interstitial.obj_coupon_system = coupons.gameObject;
		// Each part of the window that the code shows and hides is the object of its label or texture.
		foreach (string sPart in new[] { "img_main", "lbl_message_mini", "lbl_countdown_title", "img_full", "lbl_message_full", "lbl_title", "window_background" })
		{
			// Takes the field named after the part or, if the class has none, the one with the
			// _texture suffix: img_main resolves to img_main or img_main_texture.
			FieldInfo widget = typeof(InterstitialSystem).GetField(sPart) ?? typeof(InterstitialSystem).GetField(sPart + "_texture");
			// The widget gets a child object named after its field, and the matching _object field
			// points at that same GameObject, which is on the hidden list, so the widget starts
			// inactive.
			var part = (Component)Placeholder(widget.FieldType, widget.Name, interstitial.gameObject);
			widget.SetValue(interstitial, part);
			typeof(InterstitialSystem).GetField(sPart + "_object").SetValue(interstitial, part.gameObject);
		}
		// The continue button is a ContinueMode child of the interstitial object, and its label is
		// a child of the button.
		interstitial.btn_continue_object = Add<ContinueMode>(interstitial.gameObject).gameObject;
		interstitial.lbl_button_continue = Child(interstitial.btn_continue_object, "lbl_button_continue").AddComponent<UILabel>();
	}

	/// <summary>A slot machine level: its reels, the bonus and win windows, the shop and the
	/// scratch card.</summary>
	static void BuildLevel(int nLevelID)
	{
		SlotMachine slot = AddSlotMachine(false, nLevelID);
		// The reels' cell prefab comes from Resources and gets a Tile component, so cells made
		// from it carry the tile script.
		slot.cellItemPrefab = (GameObject)Resources.Load("Prefabs/cellItemPrefab", typeof(GameObject));
		slot.cellItemPrefab.AddComponent<Tile>();
		Add<HighlightLine>();
		// Both windows are set on the slot machine before Fill, and both fields are on
		// SlotMachine's hidden list, so the windows start inactive.
		slot.obj_bonus1 = Add<Bonus1>().gameObject;
		Add<MonsterWinCounter>();
		slot.obj_bigwincounterbonus = Add<BigWinCounterBonus>().gameObject;
		AddShop(slot);
	}

	static SlotMachine AddSlotMachine(bool bLobby, int nLevelID)
	{
		Add<FileIO>();
		SlotMachine slot = Add<SlotMachine>();
		slot.bLobby = bLobby;
		slot.nLevelID = nLevelID;
		return slot;
	}

	/// <summary>The shop, with its panels inside it, and the scratch card it opens.</summary>
	static ShopSystem AddShop(SlotMachine slot)
	{
		ShopSystem shop = Add<ShopSystem>();
		// Seven gold packs: pack i pays sGold[i] at sPrices[i], with base and final gold equal
		// under a multiplier of 1.
		string[] sGold = { "10000", "25000", "60000", "130000", "300000", "700000", "1600000" };
		string[] sPrices = { "$0.99", "$1.99", "$4.99", "$9.99", "$19.99", "$49.99", "$99.99" };
		shop.user_gold_items_data = new gold_items_list[sGold.Length];
		for (int i = 0; i < sGold.Length; i++)
		{
			shop.user_gold_items_data[i] = new gold_items_list { gold_item_basegold = sGold[i], gold_item_multiplier = "1", gold_final_gold = sGold[i], gold_item_price = sPrices[i] };
			// The scene's multiplier labels hold the pack's multiplier before the gold tab loads.
			UILabel multiplier = Child(shop.gameObject, "gold_" + (i + 1) + "_multiplier").AddComponent<UILabel>();
			multiplier.text = "1";
			// The label is also set by name into ShopSystem's gold_1_multiplier to
			// gold_7_multiplier fields, so Fill finds them set and leaves them.
			typeof(ShopSystem).GetField("gold_" + (i + 1) + "_multiplier").SetValue(shop, multiplier);
		}
		shop.user_items_data = new items_list[5];
		for (int i = 0; i < 5; i++)
		{
			// Five items priced 5000, 10000 and so on up to 25000.
			shop.user_items_data[i] = new items_list { item_description = "Power-up " + (i + 1), item_price = ((i + 1) * 5000).ToString() };
		}
		// The HUD is the shop object itself, and it is listed as hidden for both ShopSystem and
		// SlotMachine, so the whole shop starts inactive.
		shop.obj_shop_hud = shop.gameObject;
		shop.obj_scratch_item = Add<minigame_scratch>().gameObject;
		slot.obj_shop_hud = shop.gameObject;
		// These slot panels are children of the shop object, so they cannot show while the shop is
		// inactive.
		slot.obj_storebase = Child(shop.gameObject, "obj_storebase");
		slot.obj_firsttimeuserexperience = Child(shop.gameObject, "obj_firsttimeuserexperience");
		slot.obj_firsttimeuserbonus = Child(shop.gameObject, "obj_firsttimeuserbonus");
		return shop;
	}

	static GameObject Child(GameObject parent, string sName)
	{
		var child = new GameObject(sName);
		child.transform.parent = parent.transform;
		return child;
	}

	static T Add<T>(GameObject parent = null) where T : MonoBehaviour
	{
		// Without a parent the script gets a root object named after its type; with one, a child
		// of that name. Either way it is registered for Fill and Hide.
		GameObject scriptObject = parent == null ? new GameObject(typeof(T).Name) : Child(parent, typeof(T).Name);
		T script = scriptObject.AddComponent<T>();
		scripts.Add(script);
		return script;
	}

	/// <summary>Creates the placeholder of an engine field now and leaves it inactive.</summary>
	static void Hide(MonoBehaviour owner, string sField)
	{
		FieldInfo field = owner.GetType().GetField(sField);
		// After Fill, the field is empty only when Fill found nothing, such as a script-typed
		// field whose script the scene lacks; Hide then makes a placeholder for it.
		if (field.GetValue(owner) == null)
		{
			field.SetValue(owner, Placeholder(field.FieldType, sField, owner.gameObject));
		}
		// A GameObject is deactivated directly; a component deactivates the object it sits on.
		object value = field.GetValue(owner);
		(value as GameObject ?? ((Component)value).gameObject).SetActive(false);
	}

	/// <summary>Gives every empty serialized field what a loaded scene gives it: the scene's script
	/// of its type, a placeholder, an empty string or array, or a new serializable object.</summary>
	static void Fill(object owner, GameObject ownerObject)
	{
		// Walks from the script's own class up its base classes, stopping before MonoBehaviour, so
		// inherited fields are filled too; DeclaredOnly keeps each field to the class that
		// declares it.
		for (Type type = owner.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(object); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				bool serialized = field.IsPublic && !field.IsInitOnly && !field.IsNotSerialized;
				// GetValue boxes value-type fields, so they are never null and keep their defaults
				// or builder values; only null reference fields are filled.
				if (!serialized || field.GetValue(owner) != null)
				{
					continue;
				}
				Type fieldType = field.FieldType;
				object value = null;
				if (fieldType == typeof(string))
				{
					value = string.Empty;
				}
				else if (fieldType.IsArray)
				{
					// An array field becomes a zero-length array of its element type.
					value = Array.CreateInstance(fieldType.GetElementType(), 0);
				}
				else if (typeof(MonoBehaviour).IsAssignableFrom(fieldType) && Array.IndexOf(widgetTypes, fieldType) < 0)
				{
					// Exact type first: in a level, MonsterWinCounter derives from
					// BigWinCounterBonus and is added before it, so a BigWinCounterBonus field
					// would otherwise get the monster window. With no match the field stays null.
					value = scripts.Find(script => script.GetType() == fieldType) ?? scripts.Find(script => fieldType.IsInstanceOfType(script));
				}
				else if (typeof(UnityEngine.Object).IsAssignableFrom(fieldType) && ownerObject != null)
				{
					// Other engine fields get a placeholder under the owner; inside a nested
					// serializable object ownerObject is null, so they stay empty.
					value = Placeholder(fieldType, field.Name, ownerObject);
				}
				else if (fieldType.IsClass && fieldType.IsDefined(typeof(SerializableAttribute)) && !typeof(IEnumerable).IsAssignableFrom(fieldType))
				{
					// A serializable class that is not a collection is created with its default
					// constructor and filled the same way, with no owner object.
					value = Activator.CreateInstance(fieldType);
					Fill(value, null);
				}
				if (value != null)
				{
					field.SetValue(owner, value);
				}
			}
		}
	}

	/// <summary>A blank asset, or a child object of the owner named after the field.</summary>
	static object Placeholder(Type type, string sName, GameObject owner)
	{
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
		{
			// Assets such as clips or materials are looked up in Resources under the field's name;
			// a miss returns null, which leaves the field empty.
			return Resources.Load(sName, type);
		}
		var placeholder = new GameObject(sName);
		placeholder.transform.parent = owner.transform;
		if (type == typeof(GameObject))
		{
			return placeholder;
		}
		// Transform cannot be added as a component, so a Transform field takes the new object's
		// own transform.
		return type == typeof(Transform) ? placeholder.transform : placeholder.AddComponent(type);
	}
}
