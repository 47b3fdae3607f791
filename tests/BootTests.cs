/*
 * Boots the game scene and checks the log order of loading, title and main menu, the default
 * controller mode, and that a malformed options file leaves difficulty at its default of 2.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Issue: the sqrl_game scene boots to the title screen and the main menu.
public class BootTests : GameTest
{
	[Fact]
	public void BootsThroughLoadingAndTitleToTheMainMenu() {
		BootToMainMenu();
		Assert.Contains(">>>> hud ready", log);
		Assert.True(log.IndexOf("HUD >> LOADING") < log.IndexOf("HUD >> TITLE SCREEN"));
		Assert.True(log.IndexOf("HUD >> TITLE SCREEN") < log.IndexOf("HUD >> MAIN MENU"));
		Assert.Equal(RMXGUI_ControlMode.CONTROLLER, hud.curControlMode);
		AssertNoException();
	}

	[Fact]
	public void ABrokenOptionsFileIsIgnoredAtBoot() {
		File.WriteAllText(Path.Combine(dataPath, "sqrl_options.dat"), "{ not json");
		BootToMainMenu();
		Assert.Equal(2, hud.uiOptionsScreen.difficultyVal);
		AssertNoException();
	}
}
