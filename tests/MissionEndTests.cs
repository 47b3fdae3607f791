/*
 * Drives missions to their ends: victory by the clock or by the score goal, game completion after
 * the last stage, failure when every player is out of lives, and pause with the exit-level
 * confirm. WaitFor polls the HUD state in quarter-second waits. Progress saved to the test's data
 * folder is checked both as a file and after a fresh boot.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: missions end: victory, failure, game complete, pause and exit-level confirm; progress and achievements are saved.
public class MissionEndTests : GameTest
{
	/// <summary>
	/// Allows seconds × 4 quarter-second waits, so WaitFor(state, 32) polls at most 128 times,
	/// covering 32 s of game time.
	/// </summary>
	void WaitFor(RMXGUI_UI_State state, float seconds) {
		for (int i = 0; i < seconds * 4 && hud.curUIState != state; i++) Play("wait 0.25");
		Assert.Equal(state, hud.curUIState);
	}

	[Fact]
	public void TheClockEndsTheMissionInVictoryWhichUnlocksAndSavesTheNextStage() {
		StartMission(4);
		// Player 2's 50 points put it in first place, so it fills the victory screen's first slot.
		mission.player2Info.playerScore = 50f;
		// This is long enough for the first stage's 30-second clock to run out.
		WaitFor(RMXGUI_UI_State.missionComplete_intro, 32);
		// The victory intro slows time below normal speed.
		Assert.True(Time.timeScale < 1f);
		Assert.Equal(1, mission.player1Info.lastLevelIndexUnlocked);
		// The save file starts with the unlocked stage index, read back here as a four-byte
		// integer by BitConverter.
		Assert.Equal(1, System.BitConverter.ToInt32(File.ReadAllBytes(Path.Combine(dataPath, "sqrl_save.dat")), 0));
		Assert.Contains(hud.sndManager.levelFinish, hud.sndManager.audSrc.played);
		Assert.True(mission.player1Info.achievements.SQUIRREL);
		WaitFor(RMXGUI_UI_State.missionComplete, 6);
		SQ_HUD_MissionVictory v = hud.uiMisCompleteScreen;
		Assert.Equal(1, mission.player2Info.polePosID);
		Assert.Equal("50", v.player1Score.text);
		Assert.Same(mission.player2Info.playerInput.anim.m_material, v.player1IconHold.sharedMaterial);

		// Escape on the victory screen opens the exit-level confirm, not the game
		Play("Escape", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.exitLevel_confirm, hud.curUIState);
		Play("Escape", "wait 0.1");
		// A second Escape cancels back to the victory screen.
		Assert.Equal(RMXGUI_UI_State.missionComplete, hud.curUIState);

		// continue to the next level
		Click(v.uiContinueBtn);
		Assert.Equal(RMXGUI_UI_State.inGame_mission_intro, hud.curUIState);
		Assert.Equal(1, mission.curLevel.id);

		// the stage stays unlocked after a restart
		BootToMainMenu();
		// Two Returns pass the main menu and player select, and stage 1's button is then
		// selectable (Up).
		Play("Return", "wait 0.2", "Return", "wait 0.2");
		Assert.Equal(RMXGUIButtonStates.Up, hud.uiStageSelectScreen.uiStageButtons[1].buttonState);
		AssertNoException();
	}

	[Fact]
	public void TheScoreGoalEndsTheMissionAndRematchReplaysIt() {
		StartMission(4, 1);
		Assert.Equal("GOAL 1000", hud.uiInGameHUD.uiScoreGoalTxt.text);
		hud.uiInGameHUD.AddScore(1000, 3);
		Play("wait 0.1");
		Assert.Equal(RMXGUI_UI_State.missionComplete_intro, hud.curUIState);
		// More than 50 s still remain, so the score goal ended the mission, not the clock.
		Assert.True(hud.uiInGameHUD.curTime > 50f);
		WaitFor(RMXGUI_UI_State.missionComplete, 6);
		SQ_HUD_MissionVictory v = hud.uiMisCompleteScreen;
		Assert.Contains("1000", new[] { v.player1Score.text, v.player2Score.text, v.player3Score.text, v.player4Score.text });
		Click(hud.uiMisCompleteScreen.uiRematchBtn);
		Assert.Equal(RMXGUI_UI_State.inGame_mission_intro, hud.curUIState);
		Assert.Equal(1, mission.curLevel.id);
		// Rematch clears the scorer's points and the completion flag.
		Assert.Equal(0f, mission.player3Info.playerScore);
		Assert.False(mission.missionComplete);
		WaitFor(RMXGUI_UI_State.inGame, 6);
		AssertNoException();
	}

	[Fact]
	public void ContinueAfterTheLastLevelCompletesTheGame() {
		StartMission(4, 2);
		hud.uiInGameHUD.UpdateTime(1f);
		WaitFor(RMXGUI_UI_State.missionComplete, 10);
		Assert.Equal(2, mission.player1Info.lastLevelIndexUnlocked);
		Click(hud.uiMisCompleteScreen.uiContinueBtn);
		// Continue after the last stage opens game completion, which stays put until Return leads
		// to the main menu.
		Assert.Equal(RMXGUI_UI_State.gameComplete, hud.curUIState);
		Play("wait 1");
		Assert.Equal(RMXGUI_UI_State.gameComplete, hud.curUIState);
		Play("Return", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.main_menu, hud.curUIState);
		AssertNoException();
	}

	[Fact]
	public void AllPlayersOutOfLivesFailTheMissionAndRematchRestoresThem() {
		StartMission(4);
		for (int i = 1; i <= 4; i++) {
			P(i).playerData.lives = 0f;
			P(i).Kill();
		}
		Assert.True(mission.player4Info.isDead);
		Play("wait 0.1");
		Assert.Equal(RMXGUI_UI_State.missionFail, hud.curUIState);
		Play("Escape", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.exitLevel_confirm, hud.curUIState);
		Click(hud.uiExitLevelScreen.uiRestartLevelBtn);
		Assert.Equal(RMXGUI_UI_State.inGame_mission_intro, hud.curUIState);
		Assert.False(mission.player1Info.isDead);
		Assert.Equal(mission.player1Info.maxLives, mission.player1Info.lives);
		WaitFor(RMXGUI_UI_State.inGame, 6);
		// With lives restored, killing all four players does not fail the mission.
		for (int i = 1; i <= 4; i++) P(i).Kill();
		Play("wait 0.1");
		Assert.Equal(RMXGUI_UI_State.inGame, hud.curUIState);

		// Health 1 and IDLE make each player alive again before the second fatal Kill.
		for (int i = 1; i <= 4; i++) { P(i).playerData.lives = 0f; P(i).playerData.health = 1f; P(i).curState = SQ_AnimState.IDLE; P(i).Kill(); }
		Play("wait 0.1");
		Assert.Equal(RMXGUI_UI_State.missionFail, hud.curUIState);
		// Return on the fail screen restarts the level.
		Play("Return", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.inGame_mission_intro, hud.curUIState);
		AssertNoException();
	}

	[Fact]
	public void PauseResumesHowToPlaysAndExitsThroughTheConfirm() {
		StartMission(4);
		Play("Escape", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.inGame_pause, hud.curUIState);
		Assert.False(hud.uiInGameHUD.uiCountDownTxt.gameObject.activeSelf);
		float clock = hud.uiInGameHUD.curTime;
		Play("wait 2");
		// The clock stands still while the game is paused.
		Assert.Equal(clock, hud.uiInGameHUD.curTime);
		Play("Escape", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.inGame, hud.curUIState);

		Play("Escape", "wait 0.1");
		// While paused, the options screen serves as the pause screen, with its in-game buttons.
		Click(hud.uiOptionsScreen.uiHowToPlayBtn);
		Assert.Equal(RMXGUI_UI_State.how_to_playA, hud.curUIState);
		Play("Escape", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.options_menu, hud.curUIState);
		Click(hud.uiOptionsScreen.uiResumeGameBtn);
		Assert.Equal(RMXGUI_UI_State.inGame, hud.curUIState);

		Play("Escape", "wait 0.1");
		Click(hud.uiOptionsScreen.uiExitToMainMenuBtn);
		Assert.Equal(RMXGUI_UI_State.exitLevel_confirm, hud.curUIState);
		// Choosing exit writes sqrl_options.dat before the confirm is answered.
		Assert.True(File.Exists(Path.Combine(dataPath, "sqrl_options.dat")));
		Click(hud.uiExitLevelScreen.uiResumeGameBtn);
		Assert.Equal(RMXGUI_UI_State.inGame, hud.curUIState);
		Play("Escape", "wait 0.1");
		Click(hud.uiOptionsScreen.uiExitToMainMenuBtn);
		Click(hud.uiExitLevelScreen.uiExitToMainMenuBtn);
		Assert.Equal(RMXGUI_UI_State.main_menu, hud.curUIState);
		// Leaving the level deactivates its object.
		Assert.False(mission.curLevel.gameObject.activeSelf);
		AssertNoException();
	}

	[Fact]
	public void EatingMasterNeedsAllTwelveSpecies() {
		BootToMainMenu();
		SQ_AchievementData a = mission.player1Info.achievements;
		// Nine of the twelve flags leave EATING_MASTER unset; adding the last three,
		// ALPACA_VICTORY among them, sets it.
		a.SQUIRREL = a.SQUIRREL_TINT_BLUE = a.SQUIRREL_TINT_CYAN = a.SQUIRREL_TINT_GREEN = a.SQUIRREL_TINT_MAGENTA = true;
		a.SQUIRREL_TINT_RED = a.SQUIRREL_TINT_YELLOW = a.RED_SQRL = a.FOX_SQRL = true;
		mission.CheckDinosaurMasterAchievement();
		Assert.False(a.EATING_MASTER);
		a.EASTERN_GREY_SQRL = a.SOUTHERN_FLYING_SQRL = a.ALPACA_VICTORY = true;
		mission.CheckDinosaurMasterAchievement();
		Assert.True(a.EATING_MASTER);
	}
}
