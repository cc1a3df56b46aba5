using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Tournaments through the scenes the start builds, with the game server stand-in. Each
/// test that enters uses its own tournament slot, so that the rows kept by the server in one run
/// do not meet.</summary>
public class TournamentTests
{
	static DateTime EasternNow()
	{
		return TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "America/New_York");
	}

	/// <summary>The server's ID of today's tournament in slot n.</summary>
	static string Id(int n)
	{
		return EasternNow().ToString("yyyyMMdd") + n;
	}

	/// <summary>A new player in the lobby with the welcome bonus (10,000 gold), at that rank, and
	/// so far from the next rank that no rank-up comes.</summary>
	static FileIO Lobby(int nRank)
	{
		Game.Start(withServer: true);
		Game.Do("wait 4", "click ContinueMode btn_continue_click", "wait 1");
		FileIO file = Game.Script<FileIO>();
		file.PlayerRank = nRank;
		file.nPointsRequiredForNextLevel = 1000000;
		file.SaveGameData();
		return file;
	}

	/// <summary>A new player at rank 1 who opens the list and enters tournament n.</summary>
	static SlotMachine Enter(int n)
	{
		Lobby(1);
		Game.Do("click LobbySystem btn_open_tournaments", "wait 1", "click TournamentSystem btn_enter_tournament_" + n, "wait 1");
		Assert.Equal("level" + n, Engine.sceneName);
		return Game.Script<SlotMachine>();
	}

	[Fact]
	public void BelowRankOneTheShopsFirstTimePanelOpensFromRankOneTheTournaments()
	{
		FileIO file = Lobby(0);
		SlotMachine lobby = Game.Script<SlotMachine>();
		Game.Do("click LobbySystem btn_open_tournaments");
		Assert.Equal("Audio/error_main", lobby.obj_sfx3.clip.name);
		Assert.True(lobby.obj_sfx3.isPlaying);
		Assert.True(lobby.obj_shop_hud.activeSelf && lobby.obj_firsttimeuserexperience.activeSelf);
		Assert.False(lobby.obj_storebase.activeSelf || Game.Script<TournamentSystem>().gameObject.activeSelf);

		file.PlayerRank = 1;
		file.SaveGameData();
		Game.Do("click ShopSystem CloseShop", "click LobbySystem btn_open_tournaments");
		Assert.True(Game.Script<TournamentSystem>().gameObject.activeSelf);
		Assert.False(Game.Script<LobbySystem>().gameObject.activeSelf);
	}

	[Fact]
	public void TheListShowsTheFiveTournamentsCountingDownToTheirEnd()
	{
		Lobby(1);
		Game.Do("click LobbySystem btn_open_tournaments", "wait 1");
		string[] sPrizes = { "50,000", "100,000", "250,000", "500,000", "1,000,000" };
		string[] sFees = { "1,000", "2,500", "5,000", "10,000", "25,000" };
		DateTime now = EasternNow();
		double dLeft = (now.Date.AddDays(1).AddSeconds(-1) - now).TotalSeconds;
		for (int n = 1; n <= 5; n++)
		{
			Assert.Equal("TOURNAMENT ID: " + Id(n), Game.Shown("TournamentSystem/lbl_tournamentid_" + n));
			Assert.Equal("Slot " + n, Game.Shown("TournamentSystem/lbl_levelname_" + n));
			Assert.Equal(sPrizes[n - 1], Game.Shown("TournamentSystem/lbl_prize_" + n));
			Assert.Equal(sFees[n - 1], Game.Shown("TournamentSystem/lbl_fee_" + n));
			string sEnds = Game.Shown("TournamentSystem/lbl_endsin_" + n);
			Assert.Matches(@"^\d\d:\d\d:\d\d$", sEnds);
			Assert.InRange(dLeft - TimeSpan.Parse(sEnds).TotalSeconds, -2, 5);
		}

		// Time runs out for slot 2; slot 3 goes on counting.
		TournamentSystem list = Game.Script<TournamentSystem>();
		list.nCountdownValueInSeconds_2 = 1;
		list.nCountdownValueInSeconds_3 = 3725;
		Game.Do("wait 1.1");
		Assert.Equal("Awaiting Result", Game.Shown("TournamentSystem/lbl_endsin_2"));
		Assert.False(list.btn_entry_tournament_2.activeSelf);
		Assert.Matches("^01:02:0[34]$", Game.Shown("TournamentSystem/lbl_endsin_3"));
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void EntryOpensTheShopWithoutTheFeeIsNotAvailableInTheLastFiveMinutesElseLoadsTheLevel()
	{
		FileIO file = Lobby(1);
		SlotMachine lobby = Game.Script<SlotMachine>();
		TournamentSystem list = Game.Script<TournamentSystem>();
		Game.Do("click LobbySystem btn_open_tournaments", "wait 1", "click TournamentSystem btn_enter_tournament_5");
		Assert.True(lobby.obj_shop_hud.activeSelf && lobby.obj_storebase.activeSelf);

		// Back in the lobby, rank 1 unlocks the second level first.
		Game.Do("click ShopSystem CloseShop", "click ContinueMode btn_continue_click", "click LobbySystem btn_open_tournaments", "wait 1");
		list.nCountdownValueInSeconds_1 = 300;
		Game.Do("click TournamentSystem btn_enter_tournament_1");
		Assert.Equal("NOT AVAILABLE!", Game.Shown("InterstitialSystem/lbl_title"));
		Assert.False(list.gameObject.activeSelf);
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal(10000, file.TotalGold);

		// Where the fee shows as "1.000", it is read as 1,000 all the same.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Game.Do("click ContinueMode btn_continue_click", "click LobbySystem btn_open_tournaments", "wait 1");
			Assert.Equal("1.000", Game.Shown("TournamentSystem/lbl_fee_1"));
			Game.Do("click TournamentSystem btn_enter_tournament_1", "wait 1");
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
		Assert.Equal("level1", Engine.sceneName);
		file = Game.Script<FileIO>();
		file.LoadGameData();
		Assert.Equal(9000, file.TotalGold);
		Assert.Equal(new[] { "true", Id(1), "true", "1" }, new[] { file.sVar33, file.sVar34, file.sVar40, file.sVar41 });
		Assert.True(Game.Script<SlotMachine>().bTournamentMode);
	}

	[Fact]
	public void TournamentPlayCountsWinsOnTheEntrysTurnsAndGoldAndKeepsTheLeaderboard()
	{
		SlotMachine slot = Enter(2);
		FileIO file = Game.Script<FileIO>();
		Assert.Equal("PULLS: 60", Game.Shown("SlotMachine/lbl_base_tournament_data"));
		Assert.Equal("30,000", Game.Shown("SlotMachine/moneyLabel"));
		Assert.Equal("YOU", Game.Shown("SlotMachine/place_1_username"));

		// Another player joins; the next fetch, 15 s on, shows them ahead.
		WWWForm form = new WWWForm();
		form.AddField("tournament_id", Id(2));
		form.AddField("username", "Rival");
		form.AddField("score", "99999999");
		Assert.Null(new WWW("http://slots-api.example/set_player_position.php", form).error);
		Game.Do("wait 15");
		Assert.Equal("Rival", Game.Shown("SlotMachine/place_1_username"));
		Assert.Equal("99,999,999", Game.Shown("SlotMachine/place_1_score"));
		Assert.Equal("YOU", Game.Shown("SlotMachine/place_2_username"));

		// Every paid pull costs a turn and the bet; the score is what came back.
		LevelTests.Spin(slot, LevelTests.Blank);
		LevelTests.Spin(slot, LevelTests.TopRow(9));
		Assert.Equal("PULLS: 58", Game.Shown("SlotMachine/lbl_base_tournament_data"));
		Assert.Equal(30000 - 50 + 115, slot.money);
		Assert.Equal(115, slot.nTotalScoreTournament);
		Assert.Equal("115", Game.Shown("SlotMachine/lbl_tournament_score"));

		Game.Do("wait 15");
		Assert.Equal(slot.nTotalScoreTournament, Game.Server.rows[Id(2)].Single(r => r.Name == file.sVar32).Score);
		file.LoadGameData();
		Assert.Equal(7500, file.TotalGold);
		Assert.Equal(0, Engine.exceptions);
	}

	/// <summary>A new entry in tournament 3 at its last pull.</summary>
	static SlotMachine LastPull()
	{
		SlotMachine slot = Enter(3);
		slot.nTournamentTurns = 0;
		Game.Do("wait 0.1");
		Assert.Equal("PULLS: LAST!", Game.Shown("SlotMachine/lbl_base_tournament_data"));
		return slot;
	}

	[Fact]
	public void TheTournamentCompletesOnceWhenTheTurnsOrTheGoldRunOut()
	{
		// The last pull's win is in the final score.
		SlotMachine slot = LastPull();
		LevelTests.Spin(slot, LevelTests.TopRow(9));
		Assert.Equal(115, slot.nTotalScoreTournament);
		AssertCompleted(slot, "PULLS");

		// Free spins won on the last pull go on, and do not complete it again.
		slot = LastPull();
		LevelTests.Spin(slot, LevelTests.Scatters);
		AssertCompleted(slot, "PULLS");
		LevelTests.Roll(slot, LevelTests.TopRow(9));
		for (int i = 0; i < 6; i++)
		{
			LevelTests.Roll(slot, LevelTests.Blank);
		}
		Assert.False(slot.bBonusRound);
		Assert.Equal(230, slot.nTotalScoreTournament);
		Assert.EndsWith("FINAL SCORE: 0", slot.lbl_main_message_tournament.text);

		slot = Enter(3);
		slot.SetMoney(PayData.betting[0] - 1);
		Game.Do("wait 0.1");
		AssertCompleted(slot, "Funds");
		// Once: the frames after it write the save no more.
		string sSave = Path.Combine(Game.DataPath, "playerInfo.dat");
		DateTime dtWritten = File.GetLastWriteTimeUtc(sSave);
		Game.Do("wait 0.1");
		Assert.Equal(dtWritten, File.GetLastWriteTimeUtc(sSave));
	}

	static void AssertCompleted(SlotMachine slot, string sDepleted)
	{
		Assert.True(slot.obj_main_message_tournament.activeSelf);
		Assert.Equal("TOURNAMENT COMPLETED!\n==============\n\n" + sDepleted + " Depleted\nFINAL SCORE: " + slot.nTotalScoreTournament.ToString("#,##0"), slot.lbl_main_message_tournament.text);
		FileIO file = Game.Script<FileIO>();
		file.LoadGameData();
		Assert.Equal("false", file.sVar33);
		Assert.True(Game.Server.rows[Id(3)].Single(r => r.Name == file.sVar32).Final);
	}

	[Fact]
	public void APlayerWithNoNameGetsTheServersGuestNameOnTheCardAndTheEnteredTournamentAwaitsItsResult()
	{
		Enter(4);
		FileIO file = Game.Script<FileIO>();
		Assert.Equal(string.Empty, file.sVar26);
		Assert.NotEmpty(file.sVar32);
		Assert.Contains(Game.Server.rows[Id(4)], r => r.Name == file.sVar32);

		Game.Do("click SlotMachine BtnLobby", "wait 4");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal(file.sVar32, Game.Shown("MembershipRewards/lbl_playercard_id"));
		Game.Do("click LobbySystem btn_open_tournaments", "wait 2");
		Assert.Equal("Awaiting Result", Game.Shown("TournamentSystem/lbl_endsin_4"));
		Assert.False(Game.Script<TournamentSystem>().btn_entry_tournament_4.activeSelf);
		Assert.Matches(@"^\d\d:\d\d:\d\d$", Game.Shown("TournamentSystem/lbl_endsin_1"));
	}
}
