/*
 * Boots the game and checks the loading scene's timing, save round-trips and refusals, how the top
 * bar and player card render a save, the message box sequence, and the neon sign's alpha pulse.
 * Each test starts a fresh game and advances time only with wait commands.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void BootGoesThroughTheSpinnerToTheLobby()
	{
		Game.Start();
		// The spinner scene holds until about four seconds: still loading at 2.9, the menu after a
		// further 1.1.
		Assert.Equal("loading_1", Engine.sceneName);
		Game.Do("wait 2.9");
		Assert.Equal("loading_1", Engine.sceneName);
		Assert.StartsWith("Menu\n", Game.Do("wait 1.1", "show"));
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void SavedFieldsSurviveARestart()
	{
		Game.Start();
		Game.Do("wait 4");
		FileIO file = Game.Script<FileIO>();
		file.TotalGold = 4321;
		file.PlayerRank = 3;
		file.sVar26 = "Ann";
		file.SaveGameData();
		Assert.True(File.Exists(Path.Combine(Game.DataPath, "playerInfo.dat")));
		// The restarted game's FileIO must show the three values written here.
		file = Game.Restart(file);
		Assert.Equal(4321, file.TotalGold);
		Assert.Equal(3, file.PlayerRank);
		Assert.Equal("Ann", file.sVar26);
	}

	[Fact]
	public void ASaveHoldingAnotherTypeIsRefused()
	{
		Game.Start();
		Game.Do("wait 4");
		using (FileStream stream = File.Create(Path.Combine(Game.DataPath, "playerInfo.dat")))
		{
			// A valid binary stream of a List<int> rather than the save type, so loading must
			// raise SerializationException instead of accepting it.
			new BinaryFormatter().Serialize(stream, new System.Collections.Generic.List<int> { 1 });
		}
		Assert.Throws<SerializationException>(() => Game.Script<FileIO>().LoadGameData());
	}

	[Fact]
	public void TopBarAndPlayerCardShowTheSave()
	{
		Game.Start();
		Game.Do("wait 4");
		FileIO file = Game.Script<FileIO>();
		file.TotalGold = 1234567.8;
		file.PlayerRank = 4;
		file.nCurrentLevelPoints = 450;
		file.nPointsRequiredForNextLevel = 1800;
		file.sVar26 = "Ann";
		file.sVar32 = string.Empty;
		Game.Restart(file);
		// 1234567.8 rounds to 1,234,568; the bar is 450/1800 = 0.25 and the note shows 1800 - 450
		// = 1350.
		Assert.Equal("1,234,568", Game.Shown("TopBarSystem/obj_Gold_GUI_Text"));
		Assert.Equal("4", Game.Shown("TopBarSystem/obj_PlayerRank_Value"));
		Assert.Equal("[bar 0.25]", Game.Shown("TopBarSystem/obj_PlayerRank_ProgressBar"));
		Assert.Equal("1350 points to Next Rank.", Game.Shown("TopBarSystem/obj_PlayerRank_Note"));
		Assert.Equal("Ann", Game.Shown("MembershipRewards/lbl_playercard_name"));
		Assert.Equal(string.Empty, Game.Shown("MembershipRewards/lbl_playercard_id"));
	}

	[Fact]
	public void MessageBoxShowsLinesInTurnAndCloses()
	{
		Game.Start();
		Game.Do("wait 4", "click MessageBoxSystem ShowMessageBox");
		MessageBoxSystem box = Game.Script<MessageBoxSystem>();
		Assert.True(box.MessageBoxMainObject.activeSelf);
		Assert.Equal("Welcome to the lobby!", Game.Shown("MessageBoxSystem/lbl_speakermessage"));
		Game.Do("click MessageBoxSystem btn_show_nextmessage");
		Assert.Equal("Pick a slot and spin to rank up.", Game.Shown("MessageBoxSystem/lbl_speakermessage"));
		Game.Do("click MessageBoxSystem btn_show_nextmessage");
		Assert.False(box.MessageBoxMainObject.activeSelf);
		Assert.Equal(string.Empty, Game.Shown("MessageBoxSystem/lbl_speakermessage"));
		// With a level ID set, closing the box loads that level's loading scene.
		box.nLevelIDToLoadOnCompletion = 1;
		Game.Do("click MessageBoxSystem btn_closemessage");
		Assert.Equal("loading_1", Engine.sceneName);
	}

	[Fact]
	public void NeonSignPulsesBetweenItsLimits()
	{
		Game.Start();
		Game.Do("wait 4");
		UITexture neon = Game.Script<neon_flasher>().neon_flasher_texture;
		float low = 1f, high = 0f, last = neon.color.a;
		// Each 0.02 s step moves alpha by 3/255, checked to three decimals; 120 steps span
		// 360/255, more than the 150/255 between the limits, so both limits are met.
		for (int i = 0; i < 120; i++)
		{
			Game.Do("wait 0.02");
			Assert.Equal(3f / 255f, System.Math.Abs(neon.color.a - last), 3);
			last = neon.color.a;
			low = System.Math.Min(low, last);
			high = System.Math.Max(high, last);
		}
		Assert.Equal(100f / 255f, low, 3);
		Assert.Equal(250f / 255f, high, 3);
	}
}
