/*
 * Drives the shop with scripted clicks against the game server: opening it, gold packs that fail
 * unpaid and pay when armed, the platinum promo, scratch cards, restores, item buys and coupons.
 * Paid buys run through static billing events, so each test arms one payment with PayNextPurchase
 * and compares gold with a value read just before.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The shop, with the server. Every shop that ever opened in this test process keeps its
/// handlers on Unibiller's static events, so a paid purchase also runs earlier scenes' shops: the
/// tests read the current scene's values relative to before, with the current shop's handler
/// running last.</summary>
public class ShopTests
{
	/// <summary>A new player in the lobby who has claimed the welcome bonus, with the shop that
	/// opened for the first-time player closed.</summary>
	static ShopSystem Lobby()
	{
		// Waiting 4 s clears the loading scene before continuing; the first-time shop then opens,
		// and CloseShop dismisses it.
		Game.Start(withServer: true);
		Game.Do("wait 4", "click ContinueMode btn_continue_click", "wait 1", "click ShopSystem CloseShop", "wait 1");
		return Game.Script<ShopSystem>();
	}

	/// <summary>
	/// Parses a shown gold label by dropping thousands separators, e.g. "120,000" becomes 120000; a
	/// label with any other text throws FormatException.
	/// </summary>
	static int Gold(string label)
	{
		return int.Parse(Game.Shown(label).Replace(",", ""));
	}

	[Fact]
	public void OpeningShowsTheServersMultipliersAndThePromoFirstAndCloseShopBringsBackTheLobby()
	{
		ShopSystem shop = Lobby();
		// Opening from the lobby shows the first-time promo and hides the lobby; totals and sale
		// badges come from the server's pack data.
		Game.Do("click SlotMachine BtnOpenShop", "wait 2");
		Assert.True(shop.obj_firsttimepromo.activeSelf);
		Assert.False(shop.main_game_code.main_lobby_system.gameObject.activeSelf);
		Assert.Equal("2", Game.Shown("ShopSystem/gold_3_multiplier"));
		Assert.Equal("120,000", Game.Shown("ShopSystem/gold_3_finalgoldtotal"));
		Assert.Equal("2,100,000", Game.Shown("ShopSystem/gold_6_finalgoldtotal"));
		Assert.Equal("10,000", Game.Shown("ShopSystem/gold_1_finalgoldtotal"));
		Assert.True(shop.gold_3_saleobject.activeSelf && shop.gold_6_saleobject.activeSelf);
		Assert.False(shop.gold_1_saleobject.activeSelf);
		Game.Do("click ShopSystem CloseShop");
		Assert.False(shop.gameObject.activeSelf);
		Assert.True(shop.main_game_code.main_lobby_system.gameObject.activeSelf);

		Game.Do("click LobbySystem btn_level_click 1", "wait 1", "click SlotMachine BtnOpenShop", "wait 1");
		// Each scene has its own shop, so it is fetched again after loading level 1, where it
		// opens on the gold tab.
		shop = Game.Script<ShopSystem>();
		Assert.True(shop.gameObject.activeSelf && shop.tabdata_gold.activeSelf);
		Game.Do("click ShopSystem CloseShop");
		Assert.False(shop.gameObject.activeSelf);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void AnUnpaidPackGrantsNothingAndEachPaidPackAddsAndSavesItsShownTotal()
	{
		SlotMachine slot = Game.StartLevel(1, withServer: true);
		Game.Do("click SlotMachine BtnOpenShop", "wait 1");
		// Collects failed product IDs from the static event and detaches right after, so the
		// handler does not outlive this test.
		var failed = new List<string>();
		System.Action<PurchasableItem> onFailed = item => failed.Add(item.Id);
		Unibiller.onPurchaseFailed += onFailed;
		Game.Do("click ShopSystem DoGoldPurchase 3");
		Unibiller.onPurchaseFailed -= onFailed;
		Assert.Contains("com.brilavel.massive_gold", failed);
		// Unarmed, pack 3 fails and the level's starting 100,000 gold is unchanged.
		Assert.Equal(100000, slot.money);
		for (int n = 1; n <= 7; n++)
		{
			double dBefore = slot.money;
			// One armed payment per click; the gain must equal that pack's shown total, and
			// reloading the save shows it was written, not only held in memory.
			Unibiller.PayNextPurchase();
			Game.Do("click ShopSystem DoGoldPurchase " + n);
			Assert.Equal(dBefore + Gold("ShopSystem/gold_" + n + "_finalgoldtotal"), slot.money);
			slot.file.LoadGameData();
			Assert.Equal(slot.money, slot.file.TotalGold);
		}
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void PaidPlatinumFromTheLobbysPromoGrantsPlatinumGoldAndTwoOfEachItem()
	{
		ShopSystem shop = Lobby();
		FileIO file = shop.main_game_code.file;
		// Earlier shops' handlers each take the first paid purchase they see: use them up.
		Unibiller.PayNextPurchase();
		Unibiller.initiatePurchase("com.brilavel.tiny_gold");
		file.LoadGameData();
		double dGold = file.TotalGold;
		string[] sItems = { file.sVar1, file.sVar2, file.sVar3, file.sVar4, file.sVar5 };
		Unibiller.PayNextPurchase();
		Game.Do("click SlotMachine btn_DoPromotionPurchase", "wait 1.5");
		file.LoadGameData();
		Assert.True(file.bStarterkitPlatinum);
		Assert.Equal(dGold + 100000, file.TotalGold);
		string[] sNow = { file.sVar1, file.sVar2, file.sVar3, file.sVar4, file.sVar5 };
		// Item counts are saved as strings; each must have risen by two.
		Assert.Equal(sItems.Select(s => int.Parse(s) + 2), sNow.Select(int.Parse));
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void APaidOrFreeScratchCardOpensAndThreeMatchesPayTheirPrize()
	{
		SlotMachine slot = Game.StartLevel(1, withServer: true);
		Game.Do("click SlotMachine BtnOpenShop", "wait 1");
		minigame_scratch scratch = Game.Script<minigame_scratch>();
		Unibiller.PayNextPurchase();
		Game.Do("click ShopSystem DoScratchPurchase");
		Assert.True(scratch.gameObject.activeSelf);
		for (int n = 1; n <= 6; n++)
		{
			Game.Do("click minigame_scratch btn_scratch_" + n);
		}
		string[] sCards = Enumerable.Range(1, 6).Select(n => Game.Shown("minigame_scratch/lbl_chest" + n)).ToArray();
		// The six scratched labels must hold at least three equal values, or First throws; the
		// prize shows in "#,###0" form, e.g. 5000 as "5,000".
		int nPrize = int.Parse(sCards.GroupBy(s => s).First(g => g.Count() >= 3).Key);
		Assert.Equal(nPrize.ToString("#,###0"), Game.Shown("minigame_scratch/lbl_chest_final"));
		double dBefore = slot.money;
		Game.Do("click minigame_scratch CollectGold");
		Assert.Equal(dBefore + nPrize, slot.money);
		Assert.False(scratch.gameObject.activeSelf);
		// The free scratch bonus reopens the card with no payment armed.
		Game.Do("click ShopSystem FreeScratchBonus");
		Assert.True(scratch.gameObject.activeSelf);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void EachRestoreButtonRestoresOnItsOwnOpening()
	{
		ShopSystem shop = Lobby();
		int nRestores = 0;
		System.Action<bool> onRestored = bSuccess => nRestores++;
		Unibiller.onTransactionsRestored += onRestored;
		// Counts cumulative restore events: each of the three entry points adds exactly one, and
		// the handler is removed before asserting.
		Game.Do("click SlotMachine BtnOpenShopAndBuyPromoRESTORE");
		int nFirst = nRestores;
		Game.Do("click ShopSystem CloseShop", "click InterstitialSystem btn_open_shop_and_restore_purchases");
		int nSecond = nRestores;
		Game.Do("click ShopSystem ButtonRestorePurchases");
		Unibiller.onTransactionsRestored -= onRestored;
		Assert.Equal(new[] { 1, 2, 3 }, new[] { nFirst, nSecond, nRestores });
		Assert.True(shop.gameObject.activeSelf);
	}

	[Fact]
	public void ItemsCostTheirPriceAndCountUpOrPlayTheErrorAndOpenTheGoldTab()
	{
		SlotMachine slot = Game.StartLevel(1, dGold: 80000, withServer: true);
		Game.Do("click SlotMachine BtnOpenShopInItems", "wait 1", "click ShopSystem LoadItemTab");
		ShopSystem shop = Game.Script<ShopSystem>();
		// From 80,000 gold each item costs its shown price and raises its owned count to 1; the
		// five prices together leave 5,000.
		for (int n = 1; n <= 5; n++)
		{
			double dBefore = slot.money;
			int nPrice = Gold("ShopSystem/item_" + n + "_finalgoldtotal");
			Game.Do("click ShopSystem DoItemPurchase " + n);
			Assert.Equal(dBefore - nPrice, slot.money);
			Assert.Equal("Power-up " + n + " (Owned: 1)", Game.Shown("ShopSystem/item_" + n + "_description"));
		}
		Assert.Equal(new[] { "1", "1", "1", "1", "1" }, new[] { slot.file.sVar1, slot.file.sVar2, slot.file.sVar3, slot.file.sVar4, slot.file.sVar5 });
		// With 5,000 left, buying item 2 is refused: gold and the saved count stay, the error clip
		// plays and the gold tab replaces the items tab.
		Game.Do("click ShopSystem DoItemPurchase 2");
		Assert.Equal(5000, slot.money);
		Assert.Equal("1", slot.file.sVar4);
		Assert.Equal("Audio/error_main", shop.obj_sfx4.clip.name);
		Assert.True(shop.obj_sfx4.isPlaying && shop.tabdata_gold.activeSelf && !shop.tabdata_items.activeSelf);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void TheShopsCouponKeypadChecksCodesWithTheServer()
	{
		SlotMachine slot = Game.StartLevel(1, withServer: true);
		Game.Do("click SlotMachine BtnOpenShop", "wait 1", "click ShopSystem LoadCouponsTab");
		// Types keys on the keypad, claims, reads title and text, then continues to close the
		// message so the next claim starts fresh.
		string Claim(params string[] keys)
		{
			Game.Do(keys.Select(k => "click ShopSystem btn_" + k).ToArray());
			Game.Do("click ShopSystem btn_CLAIM", "wait 1");
			string sResult = Game.Shown("ShopSystem/MessageWindowTitle") + " " + Game.Shown("ShopSystem/MessageWindowText");
			Game.Do("click ShopSystem btn_continue");
			return sResult;
		}
		// Seven keys then backspace leave AAA111, which pays 10,000 (100,000 to 110,000) and is
		// recorded as used; the three failures after it add no gold.
		Assert.Equal("SUCCESS! 10,000 Gold was added to your account!", Claim("a", "a", "a", "1", "1", "1", "2", "backspace"));
		Assert.Equal(110000, slot.money);
		Assert.Equal("AAA111", slot.file.sCouponCodeUsed1);
		Assert.Equal("Already Used! SORRY! This coupon has already been used!", Claim("a", "a", "a", "1", "1", "1"));
		Assert.Equal("Does Not Exist! SORRY! The coupon you entered DOES NOT EXIST!", Claim("a", "b", "c", "d", "e"));
		Assert.Equal("EXPIRED! SORRY! The coupon you entered has already expired!", Claim("e", "e", "e", "0", "0", "0"));
		Assert.Equal(110000, slot.money);
		Assert.Equal(0, Engine.exceptions);
	}
}
