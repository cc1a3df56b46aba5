using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ServerTests
{
	[Fact]
	public void FreeGoldCountsDownFromTheServerTime()
	{
		Game.Start(withServer: true);
		Game.Do("wait 4", "click FreeGold btn_click_free_gold", "wait 2");
		Assert.Matches(new Regex(@"^\d+-\d+-\d+-\d+-\d+-\d+$"), Game.Script<FileIO>().sVar23);
		Assert.Matches(new Regex(@"^0[34]:\d\d:\d\d$"), Game.Shown("FreeGold/lbl_countdown_title"));
	}

	[Fact]
	public void TenSpinsTakeTheServersThresholdAndTheLobbyButtonSendsTheSpins()
	{
		SlotMachine slot = Game.StartLevel(1, withServer: true);
		UnityEngine.Random.InitState(3);
		for (int i = 0; i < 10; i++)
		{
			Game.Do("click SlotMachine DoSpin", "wait 2.5");
			for (int nWait = 0; nWait < 60 && !slot.btn_spin.activeSelf; nWait++)
			{
				Game.Do("wait 0.5");
			}
		}
		Assert.Equal(10, slot.nTotalSpins);
		Assert.Equal(0.25f, slot.fSlotThreshold);
		int nTotalSpins = slot.nTotalSpins;
		Game.Do("click SlotMachine BtnLobby");
		Assert.Equal(nTotalSpins, Game.Server.spins["1"]);
		Assert.Equal(0, Engine.exceptions);
	}

	[Fact]
	public void WithoutTheServerFreeGoldShowsTheErrorAndHides()
	{
		Game.Start();
		Game.Do("wait 4", "click ContinueMode btn_continue_click", "wait 1");
		FileIO file = Game.Script<FileIO>();
		file.sVar23 = "2026-1-1-10-0-0";
		Game.Restart(file);
		Assert.False(Game.Script<LobbySystem>().btn_mail.activeSelf);
		Assert.False(Game.Script<FreeGold>().gameObject.activeSelf);
		Assert.EndsWith("- Sample Studios", Game.Shown("LobbySystem/lbl_server_error_text"));
	}
}
