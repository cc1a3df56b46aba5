/*
 * Plays the lobby (Menu) with the game server reached through HTTP_PROXY: level locks, the welcome
 * bonus, the calendar, free gold and gift timers, coupons typed on keypads, the mail badge,
 * interstitial windows, settings and links, and the top bar's view of the save. NewPlayer starts
 * on a fresh save past the welcome bonus. Restart saves the changed FileIO and boots again on the
 * same folder; it returns the new scene's FileIO, so tests reassign file to keep reading the live
 * one. Timed rewards are tested by rewriting a saved time with AYearBefore instead of waiting.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the lobby (Menu), each played through the start's scene with the server.</summary>
public class LobbyTests
{
	/// <summary>A new player with the server, who has taken the welcome bonus (10,000 gold).</summary>
	static FileIO NewPlayer()
	{
		Game.Start(withServer: true);
		Game.Do("wait 4", "click ContinueMode btn_continue_click", "wait 1");
		return Game.Script<FileIO>();
	}

	static FileIO Restart(FileIO file)
	{
		return Game.Restart(file, withServer: true);
	}

	/// <summary>Types a code on the keypad of OWNER (CouponSystem or ShopSystem) and claims it.</summary>
	static void Claim(string sCode, string sOwner = "CouponSystem")
	{
		// One click per character, lowercased to the button names, then the claim and a 1 s wait
		// for the reply: "AB1" clicks btn_a, btn_b, btn_1 and btn_CLAIM.
		Game.Do(sCode.Select(c => "click " + sOwner + " btn_" + char.ToLower(c)).Concat(new[] { "click " + sOwner + " btn_CLAIM", "wait 1" }).ToArray());
	}

	/// <summary>A saved server time a year before the one the game saved, at the last second of a
	/// day whose date is no later in the month: the wait ran over many midnights.</summary>
	static string AYearBefore(string sSaved)
	{
		// The saved time is dash-separated, year first: "Y-M-…" becomes "(Y−1)-M-1-23-59-59", with
		// the fields after the month dropped.
		string[] s = sSaved.Split('-');
		return (int.Parse(s[0]) - 1) + "-" + s[1] + "-1-23-59-59";
	}

	[Fact]
	public void LevelsUnlockByRankAndOnlyUnlockedOnesLoad()
	{
		FileIO file = NewPlayer();
		Assert.Equal("PLAY NOW!", Game.Shown("LobbySystem/level_1/lbl_rankmessage"));
		// At rank 0 level 2 shows the rank it needs.
		Assert.Equal("RANK 1", Game.Shown("LobbySystem/level_2/lbl_rankmessage"));
		// A locked level does not load; the lobby plays its locked sound, whose name Resources
		// takes from the asset path.
		Game.Do("click LobbySystem btn_level_click 2", "wait 1");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal("Audio/SlotBop/ItsLocked", Game.Script<LobbySystem>().obj_sfx5.clip.name);
		file.PlayerRank = 1;
		// Reaching rank 1 shows the unlock window on the next start.
		file = Restart(file);
		Assert.Equal("NEW Slot UNLOCKED!", Game.Shown("InterstitialSystem/lbl_title"));
		Assert.Equal("PLAY NOW!", Game.Shown("LobbySystem/level_2/lbl_rankmessage"));
		Assert.Equal("RANK 3", Game.Shown("LobbySystem/level_3/lbl_rankmessage"));
		// Four fields per level; the last matches the rank the lobby shows for it.
		Assert.StartsWith("0~UNLOCKED~level1~0~1~UNLOCKED~level2~1~2~LOCKED~level3~3", file.sVar21);
		Game.Do("click ContinueMode btn_continue_click", "wait 1");
		Assert.Null(Game.Shown("InterstitialSystem/lbl_title"));
		Game.Do("click LobbySystem btn_level_click 2", "wait 1");
		Assert.Equal("level2", Engine.sceneName);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void WelcomeBonusPaysOnce()
	{
		Game.Start(withServer: true);
		// After 4 s the welcome window covers the lobby.
		Game.Do("wait 4");
		Assert.Equal("WELCOME BONUS", Game.Shown("InterstitialSystem/lbl_title"));
		Assert.Equal("10,000 Gold Coins!", Game.Shown("InterstitialSystem/lbl_message_mini"));
		Assert.False(Game.Script<LobbySystem>().gameObject.activeSelf);
		Game.Do("click ContinueMode btn_continue_click", "wait 1");
		// Player.Command is used because the expected reply, " is not shown", would fail Game.Do;
		// the window cannot pay twice.
		Assert.Equal("ContinueMode is not shown\n", Player.Command("click ContinueMode btn_continue_click"));
		Assert.Equal("10,000", Game.Shown("SlotMachine/moneyLabel"));
		Assert.True(Game.Script<LobbySystem>().gameObject.activeSelf);
		FileIO file = Restart(Game.Script<FileIO>());
		// After the restart sVar22 reads "true", no welcome window opens and the gold stays at
		// 10,000.
		Assert.Equal("true", file.sVar22);
		Assert.Null(Game.Shown("InterstitialSystem/lbl_title"));
		Assert.Equal(10000, file.TotalGold);
	}

	[Fact]
	public void CalendarPaysTheStreakDayOnALaterDateAndStartsAgainAfterDaySeven()
	{
		FileIO file = NewPlayer();
		// With sVar24 at 3 the restarted lobby offers day 4, worth 4,000.
		file.sVar24 = "3";
		file.sVar25 = "1";
		file.sVar37 = "1";
		file.sVar38 = "2000";
		file = Restart(file);
		Game.Do("wait 3");
		Assert.Equal("Day 4: 4,000 Gold!", Game.Shown("CalendarBonus/lbl_MainMessage"));
		Assert.False(Game.Script<LobbySystem>().gameObject.activeSelf);
		Game.Do("click CalendarBonus btn_collect_gold", "wait 4");
		// 10,000 + 4,000 = 14,000, and the lobby comes back once the window closes.
		Assert.Equal(14000, file.TotalGold);
		Assert.Null(Game.Shown("CalendarBonus/lbl_MainMessage"));
		Assert.True(Game.Script<LobbySystem>().gameObject.activeSelf);
		// A later date in the same session opens it again; collected before its reply, it pays
		// nothing, and the next check shows the next day.
		file.sVar38 = "2000";
		file.SaveGameData();
		// Opening and closing the gifts window leads to a new calendar check within 3 s.
		Game.Do("click LobbySystem btn_open_giftsystem", "click GiftsSystem btn_close_window", "wait 3");
		Assert.Equal("Day 4: 4,000 Gold!", Game.Shown("CalendarBonus/lbl_MainMessage"));
		Game.Do("click CalendarBonus btn_collect_gold", "wait 4");
		Assert.Equal(14000, file.TotalGold);
		Assert.Equal("Day 5: 5,000 Gold!", Game.Shown("CalendarBonus/lbl_MainMessage"));
		// With sVar24 at 7 the streak starts again at day 1.
		file.sVar24 = "7";
		file.sVar38 = "2000";
		file = Restart(file);
		Game.Do("wait 3");
		Assert.Equal("Day 1: 1,000 Gold!", Game.Shown("CalendarBonus/lbl_MainMessage"));
		// Closing instead of collecting pays nothing but still sets sVar24 to "1".
		Game.Do("click CalendarBonus btn_close", "wait 1");
		Assert.Equal(14000, file.TotalGold);
		Assert.Equal("1", file.sVar24);
		Assert.True(Game.Script<LobbySystem>().gameObject.activeSelf);
	}

	[Fact]
	public void FreeGoldPaysThenLocksFourHoursAndUnlocksDaysLater()
	{
		FileIO file = NewPlayer();
		// The first click pays 5,000; the second, 2 s later, pays nothing: 10,000 + 5,000 =
		// 15,000.
		Game.Do("click FreeGold btn_click_free_gold", "wait 2", "click FreeGold btn_click_free_gold", "wait 1");
		Assert.Equal(15000, file.TotalGold);
		file = Restart(file);
		// The countdown shows three to four hours left.
		Assert.Matches(@"^0[34]:\d\d:\d\d$", Game.Shown("FreeGold/lbl_countdown_title"));
		Game.Do("click FreeGold btn_click_free_gold", "wait 1");
		Assert.Equal(15000, file.TotalGold);
		// A saved time a year back makes the free gold claimable again at once.
		file.sVar23 = AYearBefore(file.sVar23);
		file = Restart(file);
		Assert.Equal("5000 GOLD FREE!!", Game.Shown("FreeGold/lbl_countdown_title"));
		Game.Do("click FreeGold btn_click_free_gold", "wait 1");
		// 15,000 + 5,000 = 20,000.
		Assert.Equal(20000, file.TotalGold);
	}

	[Fact]
	public void GiftPaysThenLocksAndUnlocksDaysLater()
	{
		FileIO file = NewPlayer();
		Game.Do("click LobbySystem btn_open_giftsystem", "wait 1");
		Assert.False(Game.Script<LobbySystem>().gameObject.activeSelf);
		Assert.Equal("CLAIM: 5,000", Game.Shown("GiftsSystem/lbl_claim_button_text_1"));
		// The second click, made once the first has paid, adds nothing.
		Game.Do("click GiftsSystem btn_click_free_gold_1", "wait 2", "click GiftsSystem btn_click_free_gold_1", "wait 1");
		Assert.Equal(15000, file.TotalGold);
		Assert.Equal("BONUS LOCKED", Game.Shown("GiftsSystem/lbl_claim_button_text_1"));
		// Just claimed, the lock shows about four hours.
		Assert.Matches(@"^03:59:5\d$", Game.Shown("GiftsSystem/lbl_bonus_countdown_timer_1"));
		Game.Do("click GiftsSystem btn_close_window", "wait 1");
		Assert.False(Game.Script<GiftsSystem>().gameObject.activeSelf);
		Assert.True(Game.Script<LobbySystem>().gameObject.activeSelf);
		// Claimed a year ago, late in the day: only the whole days make the wait over.
		file.sVar23 = AYearBefore(file.sVar23);
		file = Restart(file);
		Game.Do("click LobbySystem btn_open_giftsystem", "wait 1");
		Assert.Equal("CLAIM: 5,000", Game.Shown("GiftsSystem/lbl_claim_button_text_1"));
		Game.Do("click GiftsSystem btn_click_free_gold_1", "wait 1");
		// The unlocked gift pays 5,000 more.
		Assert.Equal(20000, file.TotalGold);
	}

	[Fact]
	public void CouponResults()
	{
		FileIO file = NewPlayer();
		Game.Do("click InterstitialSystem btn_coupon_system", "wait 1");
		Assert.False(Game.Script<LobbySystem>().gameObject.activeSelf);
		// Claiming with nothing typed gives ERROR.
		Game.Do("click CouponSystem btn_CLAIM", "wait 1");
		Assert.Equal("ERROR", Game.Shown("CouponSystem/StatusWindowTitle"));
		// "AAA112" with its last character removed and a 1 typed reads "AAA111".
		Game.Do("click CouponSystem btn_a", "click CouponSystem btn_a", "click CouponSystem btn_a", "click CouponSystem btn_1", "click CouponSystem btn_1", "click CouponSystem btn_2", "click CouponSystem btn_backspace", "click CouponSystem btn_1");
		Assert.Equal("AAA111", Game.Shown("CouponSystem/input_coupon"));
		Game.Do("click CouponSystem btn_CLAIM", "wait 1");
		Assert.Equal("10,000 Gold was added to your account!", Game.Shown("CouponSystem/StatusWindowText"));
		// The coupon adds 10,000 to the welcome bonus's 10,000.
		Assert.Equal(20000, file.TotalGold);
		// The same code again, then an expired code and one the server lacks, each give their own
		// title.
		Claim("AAA111");
		Assert.Equal("Already Used!", Game.Shown("CouponSystem/StatusWindowTitle"));
		Claim("EEE000");
		Assert.Equal("EXPIRED!", Game.Shown("CouponSystem/StatusWindowTitle"));
		Claim("ABCDE");
		Assert.Equal("Does Not Exist!", Game.Shown("CouponSystem/StatusWindowTitle"));
		// The first player takes this coupon's only use.
		Claim("ABC123");
		// Another player, whose save holds no codes, claims the coupon whose one use is taken.
		NewPlayer();
		Game.Do("click InterstitialSystem btn_coupon_system", "wait 1");
		Claim("ABC123");
		Assert.Equal("Already Used!", Game.Shown("CouponSystem/StatusWindowTitle"));
		// Refused, the coupon leaves the welcome bonus's 10,000.
		Assert.Equal(10000, Game.Script<FileIO>().TotalGold);
		Game.Do("click CouponSystem btn_close_window", "wait 1");
		Assert.False(Game.Script<CouponSystem>().gameObject.activeSelf);
		Assert.True(Game.Script<LobbySystem>().gameObject.activeSelf);
	}

	[Fact]
	public void CouponTypes()
	{
		FileIO file = NewPlayer();
		Game.Do("click InterstitialSystem btn_coupon_system", "wait 1");
		Claim("BCD123");
		Assert.Equal("Slot3 was unlocked successfully!", Game.Shown("CouponSystem/StatusWindowText"));
		Game.Do("click CouponSystem btn_close_window", "wait 1");
		// The unlocked level shows PLAY NOW! though the rank is still 0.
		Assert.Equal("PLAY NOW!", Game.Shown("LobbySystem/level_3/lbl_rankmessage"));
		Game.Do("click InterstitialSystem btn_coupon_system", "wait 1");
		Claim("EEE444");
		Assert.Equal("Platinum User Status Awarded!", Game.Shown("CouponSystem/StatusWindowText"));
		Assert.True(file.bStarterkitPlatinum);
		// Platinum comes with 100,000 gold on top of the 10,000.
		Assert.Equal(110000, file.TotalGold);
		Claim("BBB222");
		// The rank coupon shows 10 in the top bar as well as in the save.
		Assert.Equal("10", Game.Shown("SlotMachine/lbl_nRank"));
		Assert.Equal(10, file.PlayerRank);
		// The reset leaves only the coupon's gold.
		Claim("DDD444");
		Assert.Equal("25,000 Gold was added to your account!", Game.Shown("CouponSystem/StatusWindowText"));
		// The coupon's 25,000 replaces the 110,000, and rank and platinum are cleared.
		Assert.Equal(25000, file.TotalGold);
		Assert.Equal("25,000", Game.Shown("SlotMachine/moneyLabel"));
		Assert.Equal(0, file.PlayerRank);
		Assert.False(file.bStarterkitPlatinum);
		Claim("CCC333");
		// This coupon closes the coupon window and opens the scratch game.
		Assert.False(Game.Script<CouponSystem>().gameObject.activeSelf);
		Assert.True(Game.Script<minigame_scratch>().gameObject.activeInHierarchy);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void ShopCouponsUnlockALevelAndResetToTheCouponsGold()
	{
		FileIO file = NewPlayer();
		Game.Do("click SlotMachine BtnOpenShop");
		// The shop's keypad uses the same Claim helper with its own button owner.
		Claim("BCD123", "ShopSystem");
		Assert.Equal("Slot3 was unlocked successfully!", Game.Shown("ShopSystem/MessageWindowText"));
		// Level 3 is unlocked while level 2 stays locked at rank 0.
		Assert.StartsWith("0~UNLOCKED~level1~0~1~LOCKED~level2~1~2~UNLOCKED~level3~3", file.sVar21);
		Claim("DDD444", "ShopSystem");
		Assert.Equal(25000, file.TotalGold);
	}

	[Fact]
	public void MailBadgeCountsTheServersMailAndAFinishedTournamentUntilItIsSeen()
	{
		FileIO file = NewPlayer();
		// A name unique to this run keeps the server's mail and tournament rows apart from those
		// of other tests.
		file.sVar26 = "Mail" + Guid.NewGuid().ToString("N").Substring(0, 8);
		file.SaveGameData();
		// The player's row in today's first tournament, made final.
		string sId = null;
		// Three requests in order: the first reply gives today's first tournament id, then the
		// player's position is set and made final.
		foreach (string sPath in new[] { "get_tournaments", "set_player_position", "set_final_player_position" })
		{
			var form = new WWWForm();
			form.AddField("tournament_slot", 1);
			// On the first request sId is null, which AddField sends as an empty string.
			form.AddField("tournament_id", sId);
			form.AddField("username", file.sVar26);
			string[] answer = new WWW("http://game-server.example/" + sPath + ".php", form).text.Split('~');
			Assert.Equal("success", answer[0]);
			// Only the first reply's id is kept.
			sId = sId ?? answer[1];
		}
		// The badge counts the server's mail and the finished tournament: 2.
		Game.Do("wait 16");
		LobbySystem lobby = Game.Script<LobbySystem>();
		Assert.Equal("2", Game.Shown("LobbySystem/lbl_messageindicator"));
		Assert.True(lobby.obj_messageindicator.activeSelf);
		// 15 s later the badge counts 1.
		Game.Do("wait 15");
		Assert.Equal("1", Game.Shown("LobbySystem/lbl_messageindicator"));
	}

	[Fact]
	public void WindowsShowTheirPartsAndContinue()
	{
		NewPlayer();
		InterstitialSystem window = Game.Script<InterstitialSystem>();
		// A text-only window shows its message and hides the lobby until it is continued.
		window.CreateInterstitial("text_only", "NEWS", "Hello.", "OK", "", "", "", 0);
		Assert.Equal("Hello.", Game.Shown("InterstitialSystem/lbl_message_full"));
		Assert.False(Game.Script<LobbySystem>().gameObject.activeSelf);
		Game.Do("click ContinueMode btn_continue_click");
		Assert.Null(Game.Shown("InterstitialSystem/lbl_title"));
		Assert.True(Game.Script<LobbySystem>().gameObject.activeSelf);
		// An image window shows the texture it loads by name; continuing opens its link and closes
		// it.
		window.CreateInterstitial("image_only", "LOOK", "", "GO", "promo_banner", "http://www.studio.example/promo", "", 0);
		Assert.Equal("[texture promo_banner]", Game.Shown("InterstitialSystem/img_full"));
		Assert.Contains("[open url] http://www.studio.example/promo", Game.Printed("click ContinueMode btn_continue_click"));
		Assert.Null(Game.Shown("InterstitialSystem/img_full"));
		// A sale window with a 3 s countdown shows 2 s left after 1.5 s.
		window.CreateInterstitial("sale_announce_style", "SALE", "Half price!", "SHOP", "", "", "", 3);
		Game.Do("wait 1.5");
		Assert.Equal("Half price!", Game.Shown("InterstitialSystem/lbl_message_mini"));
		Assert.Equal("ENDS: 00:00:02", Game.Shown("InterstitialSystem/lbl_countdown_title"));
		// Continuing a sale window opens the shop.
		Game.Do("click ContinueMode btn_continue_click");
		Assert.True(Game.Script<ShopSystem>().gameObject.activeSelf);
		Assert.True(Game.Script<SlotMachine>().obj_storebase.activeSelf);
		Assert.Null(Game.Shown("InterstitialSystem/lbl_title"));
		// A 2 s countdown closes its window without a click within 3 s.
		window.CreateInterstitial("sale_announce_style", "SALE", "Half price!", "SHOP", "", "", "", 2);
		Game.Do("wait 3");
		Assert.Null(Game.Shown("InterstitialSystem/lbl_title"));
		// The ended countdown shows the lobby no more over the next window.
		Game.Do("click LobbySystem btn_open_giftsystem", "wait 2");
		Assert.False(Game.Script<LobbySystem>().gameObject.activeSelf);
	}

	[Fact]
	public void SettingsAccountMessagesAndLinks()
	{
		NewPlayer();
		GameObject lobby = Game.Script<LobbySystem>().gameObject;
		// Each of these windows hides the lobby while open and shows it again on close.
		Game.Do("click InterstitialSystem btn_settings_and_credits");
		Assert.True(Game.Script<SettingsAndCredits>().gameObject.activeSelf);
		Assert.False(lobby.activeSelf);
		Game.Do("click SettingsAndCredits btn_close");
		Assert.False(Game.Script<SettingsAndCredits>().gameObject.activeSelf);
		Assert.True(lobby.activeSelf);
		// Each link button opens its own address, in the order clicked; the lobby's button opens a
		// different page from the settings one.
		string printed = Game.Printed("click InterstitialSystem btn_brilavel_link", "click InterstitialSystem btn_brilavel_games_link", "click InterstitialSystem btn_twitter_link",
			"click InterstitialSystem btn_facebook_link", "click LobbySystem btn_facebook", "click InterstitialSystem btn_privacy_link", "click InterstitialSystem btn_termsofuse_link");
		Assert.Equal(new[] { "http://www.studio.example", "http://www.studio.example/?page_id=2756", "http://www.twitter.com/ExampleStudio", "http://www.facebook.com/ExampleStudio",
			"http://www.facebook.com/ExampleGameStudio", "http://www.studio.example/?page_id=44", "http://www.studio.example/?page_id=41" },
			printed.Split('\n').Where(l => l.StartsWith("[open url] ")).Select(l => l.Substring(11)));
		Game.Do("click LobbySystem btn_show_account_system");
		Assert.True(Game.Script<AccountSystem>().gameObject.activeSelf);
		Assert.False(lobby.activeSelf);
		Assert.Contains("[open url] http://www.studio-site.example/?page_id=41", Game.Printed("click AccountSystem btn_link_to_terms"));
		Game.Do("click AccountSystem btn_close_account_system");
		Assert.False(Game.Script<AccountSystem>().gameObject.activeSelf);
		Assert.True(lobby.activeSelf);
		// The messages window hides the lobby as the others do.
		Game.Do("click LobbySystem btn_open_messages");
		Assert.True(Game.Script<LobbySystem>().messages_window_object.activeSelf);
		Assert.False(lobby.activeSelf);
	}

	[Fact]
	public void LobbyTopShowsTheSave()
	{
		FileIO file = NewPlayer();
		// One amount per level, shown by lbl_progressive_text_1 to _6 with thousands separators.
		file.sVar51 = "1~150000~2~200000~3~300000~4~400000~5~500000~6~1234567";
		file.TotalGold = 98765;
		file.PlayerRank = 2;
		file.nCurrentLevelPoints = 100;
		file.nPointsRequiredForNextLevel = 400;
		Restart(file);
		Assert.Equal(new[] { "150,000", "200,000", "300,000", "400,000", "500,000", "1,234,567" },
			Enumerable.Range(1, 6).Select(n => Game.Shown("SlotMachine/lbl_progressive_text_" + n)));
		Assert.Equal("98,765", Game.Shown("SlotMachine/moneyLabel"));
		Assert.Equal("2", Game.Shown("SlotMachine/lbl_nRank"));
		// Points earned over points needed, as saved.
		Assert.Equal("100 / 400", Game.Shown("SlotMachine/lbl_nRankMessage"));
	}
}
