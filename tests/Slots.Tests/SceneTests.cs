using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void LobbyAndFirstLevelEachRunAMinute()
	{
		Game.Start();
		string lobby = Game.Do("wait 4", "wait 60", "show");
		Assert.StartsWith("Menu\n", lobby);
		Assert.Contains("TopBarSystem/obj_Gold_GUI_Text: 0", lobby);
		Game.Do("click ContinueMode btn_continue_click", "click LobbySystem btn_level_click 1", "wait 1");
		Assert.Equal("level1", Engine.sceneName);
		// A click whose argument does not fit is logged, and the game goes on.
		string level = Game.Do("click SlotMachine SetMoney abc", "wait 60", "show");
		Assert.Contains("SlotMachine/Base005/Line005/Tile007: [", level);
		Assert.Equal(0, Engine.exceptions);
	}
}
