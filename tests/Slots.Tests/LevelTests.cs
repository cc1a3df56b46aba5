/*
 * Plays a level's slot machine through the console player's commands and checks the money, labels,
 * windows, sounds and save that follow. The reels are not left to chance: Roll waits for a spin to
 * begin, lets the reels stop, then overwrites every reel's three shown tiles from a fifteen-entry
 * grid before the pays are counted, and Spin adds the click that starts a paid spin. Each test
 * begins with Game.StartLevel on a fresh save folder. Tests that change FileIO fields call
 * SaveGameData before the next spin or scene, and SavedGold reloads the save to read the stored
 * gold.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The slot machine's jobs in a levelN scene. Each grid lists the three rows shown, top
/// row first, five reels each. Blank wins nothing; Scatters holds three scatters and no line win;
/// Bonus holds three bonus symbols on paylines 2 and 18, which pay 5 each.</summary>
public class LevelTests
{
	/// <summary>
	/// Entries are read as row * 5 + reel, so reel 0 shows 0, 5 and 9 from the top down.
	/// </summary>
	internal static readonly int[] Blank = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 10, 9, 0, 1, 2, 3 };
	/// <summary>
	/// The three 12s sit at indexes 0, 6 and 12: top row of reel 0, middle of reel 1, bottom of
	/// reel 2.
	/// </summary>
	internal static readonly int[] Scatters = { 12, 0, 1, 2, 3, 4, 12, 5, 6, 7, 8, 10, 12, 0, 1 };
	/// <summary>
	/// The 13s fill the top row of reels 0 to 2; 5 + 5 is the 10 gold the bonus test expects.
	/// </summary>
	static readonly int[] Bonus = { 13, 13, 13, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 0 };

	/// <summary>Five of a symbol on the top row. With 9, paylines 2 (the top row) and 18 pay
	/// 100 + 15 per line bet; with wilds, 1035 in all; with progressives, 510.</summary>
	internal static int[] TopRow(int symbol)
	{
		// The two lower rows hold 0 to 8 and 10, each once, so only the top row makes a run.
		return new[] { symbol, symbol, symbol, symbol, symbol, 0, 1, 2, 3, 4, 5, 6, 7, 8, 10 };
	}

	/// <summary>
	/// Polls in 0.02 s steps of game time, at most 1000 times (20 s), then asserts, so a condition
	/// that never holds fails the test instead of looping on.
	/// </summary>
	static void Until(Func<bool> condition)
	{
		for (int i = 0; i < 1000 && !condition(); i++)
		{
			Game.Do("wait 0.02");
		}
		Assert.True(condition());
	}

	/// <summary>Waits for a spin to start, sets the reels once they stop (1.9 s) and runs past
	/// FindMatch (2.2 s) and the win effects (0.1 s after).</summary>
	internal static void Roll(SlotMachine slot, int[] grid)
	{
		// Waiting for bIsSpinning, rather than clicking, lets Roll also follow the spins that
		// autospin and free spins start by themselves.
		Until(() => slot.bIsSpinning);
		// Two seconds is past the 1.9 s reel stop but short of FindMatch at 2.2 s, so the tiles
		// set below are the ones counted.
		Game.Do("wait 2");
		// Each Line is one reel; its idx picks the grid column.
		foreach (Line line in slot.GetComponentsInChildren<Line>())
		{
			for (int row = 0; row < 3; row++)
			{
				// The shown rows are items 2, 3 and 4. For idx 3 and row 1 this sets items[3] from
				// grid[8].
				line.items[2 + row].SetTileType(grid[row * 5 + line.idx]);
			}
		}
		// Brings the spin to about 2.4 s, past FindMatch and the win effects 0.1 s after it.
		Game.Do("wait 0.4");
	}

	internal static void Spin(SlotMachine slot, int[] grid)
	{
		Game.Do("click SlotMachine DoSpin");
		Roll(slot, grid);
	}

	/// <summary>
	/// LoadGameData refreshes slot.file before TotalGold is read, so the figure is the one in the
	/// save.
	/// </summary>
	static double SavedGold(SlotMachine slot)
	{
		slot.file.LoadGameData();
		return slot.file.TotalGold;
	}

	[Fact]
	public void SpinTakesTheBetPaysTheWonLinesAndSaves()
	{
		// However long the game has run, the last reel stops before the pays are counted.
		SlotMachine slot = Game.StartLevel(1);
		// The spin button is hidden from the click until the reels have stopped.
		Game.Do("wait 100", "click SlotMachine DoSpin");
		Assert.False(slot.btn_spin.activeSelf);
		Roll(slot, TopRow(9));
		Assert.True(slot.btn_spin.activeSelf);
		// 100,000 less the 25 bet plus 115 won gives the 100,090 shown and saved.
		Assert.Equal("You won 115 gold!", Game.Shown("SlotMachine/lbl_messagebox"));
		Assert.Equal("100,090", Game.Shown("SlotMachine/moneyLabel"));
		Assert.Equal(100090, SavedGold(slot));
		// The won lines' objects light up while another line, line_01, stays hidden.
		Assert.True(slot.line_40.activeSelf && slot.line_42.activeSelf);
		Assert.False(slot.line_01.activeSelf);

		// With 10 gold the 25 bet cannot be met: no spin is counted, the shop opens and the save
		// keeps 10.
		slot = Game.StartLevel(1, 10);
		Game.Do("click SlotMachine DoSpin", "wait 3");
		Assert.Equal(0, slot.nTotalSpins);
		Assert.True(slot.obj_shop_hud.activeSelf);
		Assert.Equal(10, SavedGold(slot));
	}

	[Fact]
	public void BetsStepUpToTheRanksCap()
	{
		SlotMachine slot = Game.StartLevel(1);
		slot.file.PlayerRank = 3;
		slot.file.SaveGameData();
		// At rank 3 MaxBet reaches 200.
		Game.Do("click SlotMachine MaxBet");
		Assert.Equal("200", Game.Shown("SlotMachine/betLabel"));
		// From the 200 cap a step wraps to 25; the next step still shows 25, then 100 and 200.
		string[] steps = { "25", "25", "100", "200", "25" };
		foreach (string step in steps)
		{
			Game.Do("click SlotMachine PlusBet");
			Assert.Equal(step, Game.Shown("SlotMachine/betLabel"));
		}
		// From the wrapped 25 the two steps go to 25 and then 100, the bet the Blank spin takes:
		// 100,000 − 100.
		Game.Do("click SlotMachine PlusBet", "click SlotMachine PlusBet");
		Spin(slot, Blank);
		Assert.Equal(100000 - 100, SavedGold(slot));
		Game.Do("click SlotMachine SetLowestBet");
		Assert.Equal("25", Game.Shown("SlotMachine/betLabel"));
	}

	[Fact]
	public void AutospinKeepsSpinningUntilTurnedOff()
	{
		SlotMachine slot = Game.StartLevel(1);
		// Turning autospin on swaps which of the two autospin buttons shows.
		Game.Do("click SlotMachine btn_set_autospin");
		Assert.True(slot.btn_autospin_true.activeSelf);
		Assert.False(slot.btn_autospin_false.activeSelf);
		// Neither Roll clicks: autospin starts both spins.
		Roll(slot, Blank);
		Roll(slot, Blank);
		// Autospin is turned off while the third spin runs; that spin still ends, and the 5 s wait
		// shows no fourth one.
		Until(() => slot.bIsSpinning);
		Game.Do("click SlotMachine btn_set_autospin");
		Assert.Equal("AUTOSPIN: DISABLED", Game.Shown("SlotMachine/lbl_messagebox"));
		Assert.False(slot.btn_autospin_true.activeSelf);
		Assert.True(slot.btn_autospin_false.activeSelf);
		Roll(slot, Blank);
		Game.Do("wait 5");
		Assert.Equal(3, slot.nTotalSpins);

		// ToggleAuto is a second switch: it turns autospin on, which starts spin 4, and off during
		// spin 5.
		Game.Do("click SlotMachine ToggleAuto");
		Roll(slot, Blank);
		Assert.True(slot.btn_autospin_true.activeSelf);
		Until(() => slot.bIsSpinning);
		Game.Do("click SlotMachine ToggleAuto");
		Roll(slot, Blank);
		Game.Do("wait 5");
		Assert.Equal(5, slot.nTotalSpins);
		Assert.True(slot.btn_autospin_false.activeSelf);
	}

	[Fact]
	public void ThreeScattersStartFreeSpinsThatPayDoubleAndEndWithTheRoundsTotal()
	{
		SlotMachine slot = Game.StartLevel(1);
		// Three scatters start the bonus round and hide both autospin buttons.
		Spin(slot, Scatters);
		Assert.True(slot.bBonusRound);
		Assert.False(slot.btn_autospin_true.activeSelf || slot.btn_autospin_false.activeSelf);
		// This free spin is not clicked; the top row that paid 115 pays double, 230.
		Roll(slot, TopRow(9));
		Assert.Equal("You won 230 gold!", Game.Shown("SlotMachine/lbl_messagebox"));
		for (int i = 0; i < 6; i++)
		{
			Roll(slot, Blank);
		}
		// One paid spin and seven free ones make 8.
		Assert.Equal(8, slot.nTotalSpins);
		Assert.False(slot.bBonusRound);
		Assert.Equal("YOU WON 115 x 2 = 230 IN BONUS! LUCKY STREAK!", Game.Shown("SlotMachine/lbl_messagebox"));
		Game.Do("wait 6");
		Assert.Equal("230", Game.Shown("BigWinCounterBonus/lbl_totalgold"));
		// Only the paid spin's 25 was taken; the free spins took no bet.
		Assert.Equal(100000 - 25 + 230, SavedGold(slot));
		// No further spin starts once the round is over.
		Game.Do("wait 5");
		Assert.Equal(8, slot.nTotalSpins);
	}

	[Fact]
	public void ThreeBonusSymbolsOnALineStartTheBonusWhichPaysOnce()
	{
		SlotMachine slot = Game.StartLevel(1);
		Spin(slot, Bonus);
		Assert.Equal("You won 10 gold!", Game.Shown("SlotMachine/lbl_messagebox"));
		Assert.False(slot.obj_bigwincounterbonus.activeSelf);
		Game.Do("wait 4");
		// The bonus window opens about 4 s after the pays.
		Assert.True(slot.obj_bigwincounterbonus.activeSelf);
		Game.Do("wait 6");
		Assert.True(slot.bigwincounterbonus_code.btn_continue.activeSelf);
		int nPrize = int.Parse(Game.Shown("BigWinCounterBonus/lbl_totalgold"));
		// The prize is drawn at random, so only its range is checked and the value read back for
		// the saved total.
		Assert.InRange(nPrize, 25, 100);
		// The open bonus holds the machine: a spin takes no bet and adds no rank points.
		Game.Do("click SlotMachine DoSpin", "wait 3");
		// Still the one spin from before, and its 25 rank points.
		Assert.Equal(1, slot.nTotalSpins);
		Assert.Equal("25 / 360", Game.Shown("SlotMachine/lbl_nRankMessage"));
		Game.Do("click BigWinCounterBonus btn_continue_close_window");
		Assert.False(slot.obj_bigwincounterbonus.activeSelf);
		Assert.False(slot.obj_bonus1.activeSelf);
		// Player.Command is called directly because Game.Do fails on " is not shown", the reply
		// that proves the bonus cannot be closed, or paid, a second time.
		Assert.Equal("BigWinCounterBonus is not shown\n", Player.Command("click BigWinCounterBonus btn_continue_close_window"));
		Assert.Equal(100000 - 25 + 10 + nPrize, SavedGold(slot));
	}

	[Fact]
	public void EachSpinFeedsTheLevelsProgressiveAndFiveProgressivesShowTheJackpot()
	{
		SlotMachine slot = Game.StartLevel(1);
		// Rank 3 allows the 200 max bet in level 2.
		slot.file.PlayerRank = 3;
		slot.file.SaveGameData();
		Game.Do("click SlotMachine GoMenu", "wait 1", "click LobbySystem btn_level_click 2", "wait 1", "click SlotMachine MaxBet");
		slot = Game.Script<SlotMachine>();
		Assert.Equal(2, slot.nLevelID);
		Spin(slot, TopRow(15));
		// Read with the lobby labels, the save pairs each level id with its amount; level 2's 200
		// bet raised it from 100,000 to 100,008.
		Assert.Equal("1~100000~2~100008~3~100000~4~100000~5~100000~6~100000", slot.file.sVar51);
		Assert.False(slot.obj_progressivewin.activeSelf);
		// The progressive win window opens about 4 s after the pays.
		Game.Do("wait 4");
		Assert.True(slot.obj_progressivewin.activeSelf);
		Game.Do("wait 5");
		Assert.Equal("100,008", Game.Shown("SlotMachine/lbl_progressive_text"));
		// BtnLobby passes through a loading scene, hence the 4 s wait before the lobby labels are
		// read.
		Game.Do("click SlotMachine BtnLobby", "wait 4");
		Assert.Equal("100,000", Game.Shown("SlotMachine/lbl_progressive_text_1"));
		Assert.Equal("100,008", Game.Shown("SlotMachine/lbl_progressive_text_2"));
	}

	[Fact]
	public void BigAndMonsterWinsShowTheirEffectsAndSounds()
	{
		SlotMachine slot = Game.StartLevel(1);
		Spin(slot, TopRow(9));
		Assert.True(slot.fx_bigwin.activeSelf);
		Assert.Same(slot.sBGSFXBigWin, slot.obj_sfx.clip);
		Assert.False(slot.monsterwin_code.gameObject.activeSelf);

		// The wild row pays 1,035, which replaces the big win effect with the monster win window
		// and sound.
		Spin(slot, TopRow(PayData.wildIndex));
		Assert.False(slot.fx_bigwin.activeSelf);
		Assert.Same(slot.sBGSFXMonsterWin, slot.obj_sfx.clip);
		Assert.True(slot.monsterwin_code.gameObject.activeSelf);
		Game.Do("wait 6");
		Assert.Equal("1,035", Game.Shown("MonsterWinCounter/lbl_totalgold"));
		Game.Do("click MonsterWinCounter btn_continue_close_window");
		Assert.False(slot.monsterwin_code.gameObject.activeSelf);
		// Two 25 bets taken, 115 and 1,035 paid.
		Assert.Equal(100000 - 50 + 115 + 1035, SavedGold(slot));
	}

	[Fact]
	public void SpinsEarnRankPointsAndARankUpPaysRankTimes100()
	{
		SlotMachine slot = Game.StartLevel(1);
		Spin(slot, Blank);
		// One 25 bet earns 25 of rank 1's 360 points.
		Assert.Equal("25 / 360", Game.Shown("SlotMachine/lbl_nRankMessage"));
		// With platinum a 25 bet counts 100: 750 + 100 reaches 810, 750 + 25 would not.
		slot.file.PlayerRank = 2;
		slot.file.nCurrentLevelPoints = 750;
		slot.file.nPointsRequiredForNextLevel = 810;
		slot.file.bStarterkitPlatinum = true;
		slot.file.SaveGameData();
		Spin(slot, Blank);
		Assert.True(slot.obj_rankincrease.activeSelf);
		// Rank 3 pays 3 × 100 = 300 gold and raises the bet cap to 200.
		Assert.Equal("3", Game.Shown("SlotMachine/lbl_rankincrease_amount"));
		Assert.Equal("200", Game.Shown("SlotMachine/lbl_rankincrease_maxbetvalue"));
		Assert.Equal("300", Game.Shown("SlotMachine/lbl_rankincrease_gold"));
		// Points start again from 0; rank 3 needs 4 * 360 * 4/4 = 1440.
		Assert.Equal("0 / 1440", Game.Shown("SlotMachine/lbl_nRankMessage"));
		Game.Do("click SlotMachine AwardGoldAndContinue");
		Assert.False(slot.obj_rankincrease.activeSelf);
		// Two 25 bets taken, the rank gold of 300 added once the window is closed.
		Assert.Equal(100000 - 50 + 300, SavedGold(slot));
	}

	[Fact]
	public void ARankWithNoRequirementYetGetsSpinsFloatForm()
	{
		// Rank 2 needs 3 * 360 * 3/4 = 810 points, not 0; rank 10, 11 * 360 * 11/4 = 10890.
		SlotMachine slot = Game.StartLevel(1, withServer: true);
		slot.file.PlayerRank = 2;
		slot.file.nPointsRequiredForNextLevel = 0;
		slot.file.SaveGameData();
		// The lobby finds no requirement saved and shows 810 in both places.
		Game.Do("click SlotMachine GoMenu", "wait 1");
		Assert.Equal("0 / 810", Game.Shown("SlotMachine/lbl_nRankMessage"));
		Assert.Equal("810 points to Next Rank.", Game.Shown("TopBarSystem/obj_PlayerRank_Note"));
		// Cleared again so that the level scene must work out 810 by itself as well.
		Game.Script<FileIO>().nPointsRequiredForNextLevel = 0;
		Game.Script<FileIO>().SaveGameData();
		Game.Do("click LobbySystem btn_level_click 1", "wait 1");
		Assert.Equal("0 / 810", Game.Shown("SlotMachine/lbl_nRankMessage"));
		Assert.Equal("[bar 0.00]", Game.Shown("SlotMachine/prg_nRank"));

		// The shop's keypad takes the same coupon, which sets rank 10 and with it 10890.
		Game.Do("click SlotMachine BtnOpenShop", "click ShopSystem DoCouponCheck BBB222", "wait 1");
		Assert.Equal(10890, Game.Script<FileIO>().nPointsRequiredForNextLevel);
		// A fresh game repeats the coupon through the lobby's coupon window to reach the same
		// figure by that route.
		Game.StartLevel(1, withServer: true);
		Game.Do("click SlotMachine GoMenu", "wait 1", "click InterstitialSystem btn_coupon_system", "click CouponSystem DoCouponCheck BBB222", "wait 1");
		Assert.Equal(10, Game.Script<FileIO>().PlayerRank);
		Assert.Equal(10890, Game.Script<FileIO>().nPointsRequiredForNextLevel);
	}

	[Fact]
	public void WindowsOpenAndCloseAndTheLevelIsLeftThreeWays()
	{
		SlotMachine slot = Game.StartLevel(1);
		Game.Do("click SlotMachine btn_open_paytable");
		Assert.True(slot.obj_paytable.activeSelf);
		Game.Do("click SlotMachine btn_show_exit_window");
		Assert.True(slot.window_exit_confirmation.activeSelf);
		Game.Do("click SlotMachine btn_hide_exit_window");
		Assert.False(slot.window_exit_confirmation.activeSelf);
		// BtnLobby goes through the loading_1 scene and reaches Menu after about 3.5 s.
		Game.Do("click SlotMachine BtnLobby");
		Assert.Equal("loading_1", Engine.sceneName);
		Game.Do("wait 3.5");
		Assert.Equal("Menu", Engine.sceneName);
		// GoMenu goes to Menu with no loading scene.
		Game.Do("click LobbySystem btn_level_click 1", "wait 1", "click SlotMachine GoMenu");
		Assert.Equal("Menu", Engine.sceneName);
		// Escape in a level quits the game without leaving the scene.
		Game.Do("click LobbySystem btn_level_click 1", "wait 1", "key Escape");
		Assert.Equal("level1", Engine.sceneName);
		Assert.True(Engine.quitting);
		// Engine.exceptions counts Debug.LogException calls, so no script threw along any of these
		// paths.
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void QuittingSchedulesAFreeGoldNotificationThatTheNextStartCancels()
	{
		SlotMachine slot = Game.StartLevel(1);
		Game.Do("quit");
		// Quitting leaves exactly one scheduled notification, due at 15:00 of a coming day, whose
		// ID the save keeps in sVar44.
		ELANNotification sent = Assert.Single(ELANManager.pending);
		Assert.Equal(15, sent.FireDate.Hour);
		Assert.True(sent.FireDate > DateTime.Now);
		Assert.Equal(sent.ID.ToString(), slot.file.sVar44);
		// Starting again on the same save reads that ID back and cancels it within 4 s.
		Game.Start(freshSave: false);
		Assert.Contains("[notification] #" + sent.ID + " cancelled", Game.Printed("wait 4"));
		Assert.Empty(ELANManager.pending);
	}

	[Fact]
	public void TheLobbyShowsAnAdFromRankOneUnlessPlatinum()
	{
		SlotMachine slot = Game.StartLevel(1);
		// At rank 1 the way back to the lobby shows an interstitial ad.
		slot.file.PlayerRank = 1;
		slot.file.SaveGameData();
		Assert.Contains("[ad] interstitial shown", Game.Printed("click SlotMachine GoMenu", "wait 1"));
		FileIO file = Game.Script<FileIO>();
		// With platinum the same way shows none.
		file.bStarterkitPlatinum = true;
		file.SaveGameData();
		Assert.DoesNotContain("[ad]", Game.Printed("click LobbySystem btn_level_click 1", "wait 1", "click SlotMachine GoMenu", "wait 1"));
		Assert.Equal("Menu", Engine.sceneName);
	}

	[Fact]
	public void EveryTenthSpinTakesTheServersThresholdAndTheLobbyButtonSendsTheSpins()
	{
		// The server's 0.35 is no value that the game takes by itself.
		SlotMachine slot = Game.StartLevel(1, withServer: true);
		// Zero makes the server's 0.35 the only way the value can change.
		slot.fSlotThreshold = 0f;
		for (int i = 0; i < 9; i++)
		{
			Spin(slot, Blank);
		}
		// Nine spins leave it untouched; the tenth fetches it.
		Assert.Equal(0f, slot.fSlotThreshold);
		Spin(slot, Blank);
		Assert.Equal(0.35f, slot.fSlotThreshold);
		// TryGetValue leaves nSent at 0 when the server holds no count yet for level 1.
		Game.Server.spins.TryGetValue("1", out long nSent);
		Game.Do("click SlotMachine BtnLobby");
		// Leaving by BtnLobby sends the ten spins.
		Assert.Equal(nSent + 10, Game.Server.spins["1"]);
		Assert.Equal(0, Engine.exceptions);
	}
}
