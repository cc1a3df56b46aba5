/*
 * Restarts from a save with one field set and no server, then checks that the mail button and
 * free-gold panel hide and the server error shows.
 */
using Xunit;

public class ServerTests
{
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
