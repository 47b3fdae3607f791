/*
 * Checks the menu screens reached from sqrl_game's main menu. Each test boots through GameTest and
 * then either clicks buttons where the HUD camera draws them or sends key names such as Return and
 * Escape. It then compares hud.curUIState and the screens' fields with the expected values. Files
 * written to the test's own data folder are read back, and a second boot within a test shows what
 * persists.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: the menu screens work from the keyboard, pad and mouse.
public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuButtonsLeadToTheirScreensAndCancelToTheTitle() {
		BootToMainMenu();
		SQ_HUD_MainMenu menu = hud.uiMainMenuScreen;
		(RMXGUIButton button, RMXGUI_UI_State state)[] routes = {
			(menu.uiHowToPlayBtn, RMXGUI_UI_State.how_to_playA), (menu.uiOptionsBtn, RMXGUI_UI_State.options_menu),
			(menu.uiLeaderboardsBtn, RMXGUI_UI_State.leaderboard), (menu.uiAboutBtn, RMXGUI_UI_State.credits),
			(menu.uiExitGameBtn, RMXGUI_UI_State.exitApp_confirm),
		};
		// Each main-menu button opens its screen, and Escape from any of them returns to the main
		// menu.
		foreach (var r in routes) {
			Click(r.button);
			Assert.Equal(r.state, hud.curUIState);
			Play("Escape", "wait 0.1");
			Assert.Equal(RMXGUI_UI_State.main_menu, hud.curUIState);
		}
		// From the main menu's starting selection, one DownArrow followed by Return opens How To
		// Play.
		Play("DownArrow", "Return", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.how_to_playA, hud.curUIState);
		// Two Escapes go back through the main menu to the title.
		Play("Escape", "wait 0.1", "Escape", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.title_screen, hud.curUIState);
		AssertNoException();
	}

	[Fact]
	public void NewGameSetsOneHumanPlayerAndGoesToPlayerSelect() {
		BootToMainMenu();
		Play("Return", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.player_select, hud.curUIState);
		Assert.Equal(1, mission.numHumanPlayers);
	}

	[Fact]
	public void TheVersionTextIsBuiltFromOneGlyphPerCharacter() {
		BootToMainMenu();
		RMXGUI_GlyphText version = hud.uiMainMenuScreen.uiVersionNumberTxt;
		Assert.Equal("VERSION 1", version.text);
		// Each character takes four vertices, spaces included, so the 9 characters of "VERSION 1"
		// give 36.
		Assert.Equal("VERSION 1".Length * 4, version.mf.sharedMesh.vertices.Length);
	}

	[Fact]
	public void AGlyphTextDrawsItsInspectorTextAtStart() {
		Boot();
		RMXGUI_GlyphText press = GameObject.Find("uiPressStartTxt").GetComponent<RMXGUI_GlyphText>();
		// Text set before start is still meshed: 11 characters give 44 vertices.
		Assert.Equal("PRESS START".Length * 4, press.mf.sharedMesh.vertices.Length);
	}

	[Fact]
	public void OptionsSlidersApplyAndAreSavedAndLoadedBack() {
		BootToMainMenu();
		Click(hud.uiMainMenuScreen.uiOptionsBtn);
		SQ_HUD_Options o = hud.uiOptionsScreen;
		Assert.Equal(o.uiBackBtn, o.uiConsoleSelectedBtn);
		Click(o.uiDifficultySliderInc);
		Assert.Equal(BELREBEX_GameDifficulty.HARD, mission.gameDifficulty);
		// One increment moves the difficulty to HARD and its marker to slot 3 of
		// uiSliderPositions.
		Assert.Equal(o.uiSliderPositions[3].transform.position.x, o.uiDifficultySliderMarker.transform.position.x, 4);
		Click(o.uiMusicSliderInc);
		Assert.Equal(0.6f, hud.musManager.audSrc.volume, 4);
		Click(o.uiSoundSliderDec);
		Assert.Equal(0.2f, hud.sndManager.audSrc.volume, 4);
		Assert.Equal(0.2f, hud.sndManager.audSrcUI.volume, 4);
		Click(o.uiAntiAliasSliderInc);
		Assert.Equal(BELREBEX_AntiAliasMode.TWO_AA, hud.uiInGameHUD.camQuality);
		Assert.Equal(2, QualitySettings.antiAliasing);
		Click(o.uiControlKeyboardBtn);
		Assert.Equal(RMXGUI_ControlMode.KEYBOARD, hud.curControlMode);
		Click(o.uiBackBtn);
		Assert.Equal(RMXGUI_UI_State.main_menu, hud.curUIState);
		string saved = File.ReadAllText(Path.Combine(dataPath, "sqrl_options.dat"));
		// Pressing Back writes sqrl_options.dat holding slider indices, such as difficulty 3, the
		// same slot its marker showed.
		Assert.Contains("\"difficultyVal\":3", saved);
		Assert.Contains("\"musicVolumeVal\":3", saved);

		// Booting again reloads the scene from the same data folder, so the saved options are
		// applied at start.
		Boot();
		Assert.Equal(BELREBEX_GameDifficulty.HARD, mission.gameDifficulty);
		Assert.Equal(3, hud.uiOptionsScreen.antiAliasVal);
		Assert.Equal(0.6f, hud.musManager.audSrc.volume, 4);
		AssertNoException();
	}

	[Fact]
	public void TheControlModeMarkIsNotTakenForAPress() {
		BootToMainMenu();
		Click(hud.uiMainMenuScreen.uiOptionsBtn);
		Play("wait 0.1");
		SQ_HUD_Options o = hud.uiOptionsScreen;
		// The controller mode's button is shown Down as the mark of the current mode, yet the
		// selection stays on Back, so that state is not treated as a press.
		Assert.Equal(RMXGUIButtonStates.Down, o.uiControlControllerBtn.buttonState);
		Assert.Equal(o.uiBackBtn, o.uiConsoleSelectedBtn);
	}

	[Fact]
	public void HowToPlayShowsTheCurrentControlMode() {
		BootToMainMenu();
		Click(hud.uiMainMenuScreen.uiHowToPlayBtn);
		SQ_HUD_HowToPlay h = hud.uiHowToPlayScreen;
		Assert.True(h.uiControllerStyleBoneRndr.enabled);
		Assert.False(h.uiPhone169aspRatioRndr.enabled);
		Assert.True(h.uiSqrlGamepad1Anim.gameObject.activeSelf);
		Click(h.uiBackBtn);
		Assert.Equal(RMXGUI_UI_State.main_menu, hud.curUIState);
	}

	[Fact]
	public void LeaderboardButtonsSwitchBothTheBoardAndItsIcon() {
		BootToMainMenu();
		Click(hud.uiMainMenuScreen.uiLeaderboardsBtn);
		SQ_HUD_Leaderboards l = hud.uiLeaderboardsScreen;
		Click(l.uiWorldBoardBtn);
		Assert.Equal(SQ_HUD_Leaderboards.LeaderBoardState.WORLD, l.curBoard);
		// The icon mesh is compared with the board's icon by name.
		Assert.Equal(l.iconWorldMesh.name, l.uiIconBoardMF.sharedMesh.name);
		Click(l.uiNextPageBtn);
		Assert.Equal(SQ_HUD_Leaderboards.LeaderBoardState.LOCAL, l.curBoard);
		Assert.Equal(l.iconLocalMesh.name, l.uiIconBoardMF.sharedMesh.name);
		Click(l.uiPrevPageBtn);
		Assert.Equal(SQ_HUD_Leaderboards.LeaderBoardState.WORLD, l.curBoard);
		Click(l.uiBackBtn);
		Assert.Equal(RMXGUI_UI_State.main_menu, hud.curUIState);
	}

	[Fact]
	public void TappingTheAlpacaAwardsItsAchievements() {
		BootToMainMenu();
		Click(hud.uiMainMenuScreen.uiAboutBtn);
		Play("UpArrow", "wait 0.1");
		// Seven presses of the selection after UpArrow award both alpaca achievements and log the
		// second one.
		for (int i = 0; i < 7; i++) Play("Return", "wait 0.1");
		Assert.True(mission.player1Info.achievements.ALPACA_OUT_OF_NOWHERE);
		Assert.True(mission.player1Info.achievements.SWAG_OVERLOAD);
		Assert.Contains("Achievement unlocked! SWAG OVERLOAD", log);
	}

	[Fact]
	public void ExitConfirmGoesBackOrQuits() {
		BootToMainMenu();
		Click(hud.uiMainMenuScreen.uiExitGameBtn);
		Click(hud.uiExitGameAppScreen.uiBackBtn);
		Assert.Equal(RMXGUI_UI_State.main_menu, hud.curUIState);
		// Exit only sets Engine.quitRequested, while Back leaves it unset.
		Assert.False(Engine.quitRequested);
		Click(hud.uiMainMenuScreen.uiExitGameBtn);
		Click(hud.uiExitGameAppScreen.uiExitGameBtn);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void ExitConfirmSwitchingModeHidesTheOldModesButtons() {
		BootToMainMenu();
		SQ_HUD_ExitConfirm e = hud.uiExitGameAppScreen;
		// The exit-app confirm borrows the exit-level screen's three in-game buttons, so switching
		// it to in-game mode has buttons to show and select.
		e.uiExitToMainMenuBtn = hud.uiExitLevelScreen.uiExitToMainMenuBtn;
		e.uiRestartLevelBtn = hud.uiExitLevelScreen.uiRestartLevelBtn;
		e.uiResumeGameBtn = hud.uiExitLevelScreen.uiResumeGameBtn;
		Click(hud.uiMainMenuScreen.uiExitGameBtn);
		hud.isInGame = true;
		e.SwitchMode(true);
		Assert.Equal(RMXGUIButtonStates.Hidden, e.uiBackBtn.buttonState);
		Assert.Equal(RMXGUIButtonStates.Hidden, e.uiExitGameBtn.buttonState);
		// Resume takes the console selection, and isInGame is left true.
		Assert.Equal(e.uiResumeGameBtn, e.uiConsoleSelectedBtn);
		Assert.True(hud.isInGame);
	}

	[Fact]
	public void AchievementsAreShownOnceSavedAndLoadedBack() {
		BootToMainMenu();
		Click(hud.uiMainMenuScreen.uiHowToPlayBtn);
		// The first visit to How To Play unlocks TABLE MANNERS, fades in its banner, plays the
		// unlock sound and writes sqrl_achievements.dat.
		Assert.Equal("TABLE MANNERS", hud.achievementManager.uiPhraseTxt.text);
		Assert.Contains("fade_in", hud.achievementManager.anim.triggers);
		Assert.Equal(hud.sndManager.achievementUnlock, hud.sndManager.audSrc.clip);
		Assert.True(File.Exists(Path.Combine(dataPath, "sqrl_achievements.dat")));

		BootToMainMenu();
		Assert.True(mission.player1Info.achievements.TABLE_MANNERS);
		Click(hud.uiMainMenuScreen.uiHowToPlayBtn);
		// After the reload the flag is already set, and a second visit only writes to the log.
		Assert.Contains("Achievement already unlocked!", log);
		AssertNoException();
	}
}
