/*
 * Drives the game from the main menu through character select and stage select into a running
 * mission, asserting HUD state, player data and spawned sprites at each step. Tests reach their
 * screen through ToCharSelect or ToStageSelect. Both helpers assert the expected UI state before a
 * test reads that screen's fields. The chars and stages properties read the screen objects off the
 * shared hud. Between clicks, tests write mission player data directly to set up unlocks, unlock
 * indices and difficulty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: character select and stage select start a mission.
public class SelectTests : GameTest
{
	/// <summary>
	/// Both properties read through hud on every access, so they return whichever screen instance
	/// hud holds at that moment.
	/// </summary>
	SQ_HUD_CharSelect chars { get { return hud.uiCharSelectScreen; } }
	SQ_HUD_StageSelect stages { get { return hud.uiStageSelectScreen; } }

	void ToCharSelect() {
		BootToMainMenu();
		// Return on the main menu opens character select, and the short wait lets the transition
		// happen before the state is checked.
		Play("Return", "wait 0.2");
		Assert.Equal(RMXGUI_UI_State.player_select, hud.curUIState);
	}

	[Fact]
	public void SpeciesButtonCyclesTheOfferedSpeciesAndShowsTheirData() {
		ToCharSelect();
		// Before any click the label reads Squirrel; the first click on the species button must
		// move player 1 to the red squirrel.
		Assert.Equal("Squirrel", chars.uiCharNameTxt.text);
		Click(chars.uiPlayer1SpeciesBtn);
		Assert.Equal(SQ_CharType.RED_SQRL, mission.player1Info.playerType);
		SQ_CharStaticData.SQ_CharData red = hud.charData.CharTypeToCharData(SQ_CharType.RED_SQRL);
		// The name label shows the alternate name when one is set, and falls back to the plain
		// name when the alternate is empty.
		Assert.Equal(red.dAltName != "" ? red.dAltName : red.dName, chars.uiCharNameTxt.text);
		Assert.Equal(red.dLength, chars.uiCharLengthTxt.text);
		Assert.Equal(red.dWeight, chars.uiCharWeightTxt.text);
		Assert.StartsWith("sq_plyr_red_squirrel_pre", chars.uiPlayer1CharPrefab.name);
		// The preview's atlas must list idle as its first animation name.
		Assert.Equal("idle", chars.uiPlayer1CharPrefab.GetComponentInChildren<RMXVFX_Atlas>().animNames[(int)0]);

		// the alpaca is offered only once it is unlocked
		List<SQ_CharType> seen = new List<SQ_CharType>();
		// One click per available type records one full pass of the cycle while the alpaca is
		// still locked.
		for (int i = 0; i < hud.charData.availableCharTypes.Count; i++) {
			Click(chars.uiPlayer1SpeciesBtn);
			seen.Add(mission.player1Info.playerType);
		}
		Assert.DoesNotContain(SQ_CharType.ALPACA, seen);
		Assert.Contains(SQ_CharType.PLUM, seen);
		// Setting this achievement unlocks the alpaca, and the test expects it to be offered on
		// the click right after PLUM.
		mission.player1Info.achievements.ALPACA_OUT_OF_NOWHERE = true;
		while (mission.player1Info.playerType != SQ_CharType.PLUM) Click(chars.uiPlayer1SpeciesBtn);
		Click(chars.uiPlayer1SpeciesBtn);
		Assert.Equal(SQ_CharType.ALPACA, mission.player1Info.playerType);
		AssertNoException();
	}

	[Fact]
	public void PlumHasItsOwnData() {
		ToCharSelect();
		Assert.Equal("Plum", hud.charData.CharTypeToCharData(SQ_CharType.PLUM).dName);
	}

	[Fact]
	public void CpuTogglesSetTheHumanPlayersAndRandomResolvesOnContinue() {
		ToCharSelect();
		// Player 2 starts as a CPU. Unticking its box makes it human, so after a short wait the
		// human count reads 2, while player 3's box stays Up.
		Assert.True(mission.player2Info.isAI);
		Click(chars.uiPlayer2CPUChk);
		Assert.False(mission.player2Info.isAI);
		Play("wait 0.1");
		Assert.Equal(2, mission.numHumanPlayers);
		Assert.Equal(RMXGUIButtonStates.Up, chars.uiPlayer3CPUChk.buttonState);

		while (mission.player1Info.playerType != SQ_CharType.RANDOM) Click(chars.uiPlayer1SpeciesBtn);
		// RANDOM is one of the cycled species. Continue must replace it with a concrete type on
		// the way to stage select, and by then GLUTTONS_TOGETHER is set.
		Click(chars.uiContinueBtn);
		Assert.Equal(RMXGUI_UI_State.level_select, hud.curUIState);
		Assert.NotEqual(SQ_CharType.RANDOM, mission.player1Info.playerType);
		Assert.True(mission.player1Info.achievements.GLUTTONS_TOGETHER);
	}

	[Fact]
	public void EveryOfferedSpeciesCanBeDrawnAtRandom() {
		ToCharSelect();
		HashSet<SQ_CharType> drawn = new HashSet<SQ_CharType>();
		// With 500 draws, the set size should reach the number of available types, so a type that
		// can never be drawn makes the test fail.
		for (int i = 0; i < 500; i++) drawn.Add(hud.charData.GetRandomCharType());
		Assert.Equal(hud.charData.availableCharTypes.Count, drawn.Count);
	}

	[Fact]
	public void IdlePreviewsFallAsleepAndBackReturnsToTheMenu() {
		ToCharSelect();
		RMXVFX_Atlas atlas = chars.uiPlayer3CharPrefab.GetComponentInChildren<RMXVFX_Atlas>();
		// A click near the screen corner followed by five idle seconds should switch player 3's
		// preview atlas to a frame whose label starts with sleep_.
		Play("click 5 5", "wait 5");
		Assert.StartsWith("sleep_", atlas.m_currentFrameLabel);
		Play("Escape", "wait 0.1");
		Assert.Equal(RMXGUI_UI_State.main_menu, hud.curUIState);
	}

	[Fact]
	public void ConnectedPadsAreAssignedToPlayers() {
		BootToMainMenu();
		// Two pads are named, so players 1 and 2 become human, player 3 stays CPU, and player 2
		// shows the P2 prefix.
		Play("pads Controller (Xbox One For Windows),Wireless Controller", "Return", "wait 0.2");
		Assert.False(mission.player1Info.isAI);
		Assert.False(mission.player2Info.isAI);
		Assert.True(mission.player3Info.isAI);
		Assert.Equal("P2 ", mission.player2Info.curPlayerPrefix);

		// an empty first slot: player 1 gets the pad of the second
		Play("Escape", "wait 0.1", "pads ,Wireless Controller", "Return", "wait 0.2");
		// Index 1 is the second pad slot, the only filled one in this list. Player 1 takes it,
		// along with the P2 prefix.
		Assert.False(mission.player1Info.isAI);
		Assert.True(mission.player2Info.isAI);
		Assert.Equal("P2 ", mission.player1Info.curPlayerPrefix);
		Assert.Equal(1, mission.player1Info.curJoystickIndex);
	}

	/// <summary>
	/// Continues from character select with the default choices.
	/// </summary>
	void ToStageSelect() {
		ToCharSelect();
		Click(chars.uiContinueBtn);
		Assert.Equal(RMXGUI_UI_State.level_select, hud.curUIState);
	}

	[Fact]
	public void StageSelectEnablesUnlockedStagesAndPreviewsTheChosenOne() {
		ToStageSelect();
		// With only the first level unlocked, the first stage button is Up and the second
		// Disabled. The preview is level 0, parented under the preview holder, and holds no child
		// named PlayerSpawnLoc.
		Assert.Equal(RMXGUIButtonStates.Up, stages.uiStageButtons[0].buttonState);
		Assert.Equal(RMXGUIButtonStates.Disabled, stages.uiStageButtons[1].buttonState);
		SQ_Level preview = stages.uiLevelPrevPrefab.GetComponent<SQ_Level>();
		Assert.Equal(0, preview.id);
		Assert.Equal(stages.uiLevelPreview.transform, preview.transform.parent);
		Assert.Null(preview.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name.StartsWith("PlayerSpawnLoc")));
		Assert.Equal(hud.stageData.StageTypeToStageData(0).dName, stages.uiStageNameTxt.text);
		Assert.Equal(hud.stageData.StageTypeToStageData(0).dWeather, stages.uiStageWeatherTxt.text);

		// After the unlock index is raised to 2, the next page's first button carries level 2 and
		// can be chosen, while the second button there stays Disabled.
		mission.player1Info.lastLevelIndexUnlocked = 2;
		Click(stages.uiPageForwardBtn);
		Assert.True(stages.uiPageGroups[1].activeSelf);
		Assert.False(stages.uiPageGroups[0].activeSelf);
		Assert.Equal(2, stages.uiStageButtons[0].infoInt);
		Click(stages.uiStageButtons[0]);
		Assert.Equal(2, mission.curLevelIndex);
		// Choosing a stage shows the checked mesh on its icon and the unchecked mesh on the other.
		Assert.Equal(stages.checkedMesh, stages.uiStageCheckIcons[0].sharedMesh);
		Assert.Equal(stages.uncheckedMesh, stages.uiStageCheckIcons[1].sharedMesh);
		Assert.Equal(RMXGUIButtonStates.Disabled, stages.uiStageButtons[1].buttonState);
		Click(stages.uiBackBtn);
		Assert.Equal(RMXGUI_UI_State.player_select, hud.curUIState);
		AssertNoException();
	}

	[Fact]
	public void ContinueStartsTheMissionAndTheCountdownLeadsIntoTheGame() {
		ToCharSelect();
		// Unticking player 2's CPU box leaves two humans, with players 3 and 4 as CPU, which is
		// what the isPlayer check below expects.
		Click(chars.uiPlayer2CPUChk);
		Click(chars.uiContinueBtn);
		// Difficulty is set between the two screens; under HARD, player 1's max health is expected
		// to be 8.
		mission.SetDifficulty(BELREBEX_GameDifficulty.HARD);
		Click(stages.uiContinueBtn);
		Assert.Equal(RMXGUI_UI_State.inGame_mission_intro, hud.curUIState);
		Assert.Equal(0, mission.curLevel.id);
		// Slot i pairs each player with the default species for that slot. Each sprite must stand
		// at spawn location i's x to three places, come from that species' prefab, be AI from slot
		// 3 on, share its player's layout and start at full health.
		SQ_PlayerData[] players = { mission.player1Info, mission.player2Info, mission.player3Info, mission.player4Info };
		SQ_CharType[] types = { SQ_CharType.SQUIRREL, SQ_CharType.FOX_SQRL, SQ_CharType.SOUTHERN_FLYING_SQRL, SQ_CharType.EASTERN_GREY_SQRL };
		for (int i = 0; i < 4; i++) {
			SQ_Player_Sprite p = players[i].playerInput;
			Assert.Equal(mission.curLevel.spawnLocs[i].transform.position.x, p.transform.position.x, 3);
			Assert.StartsWith(hud.charData.CharTypeToPrefab(types[i]).name, p.name);
			Assert.Equal(i >= 2, !p.isPlayer);
			Assert.Equal(players[i].curLayout, p.curLayout);
			Assert.Equal(players[i].maxHealth, players[i].health);
			Assert.NotNull(p.fx_death);
		}
		Assert.Equal(8f, mission.player1Info.maxHealth);

		List<string> countdown = new List<string>();
		// Samples the countdown text every 0.1 seconds for at most 100 steps, recording each
		// change once. SkipWhile drops any text shown before 4, so the comparison starts there.
		for (int i = 0; i < 100 && hud.curUIState == RMXGUI_UI_State.inGame_mission_intro; i++) {
			if (countdown.LastOrDefault() != hud.uiInGameHUD.uiCountDownTxt.text) countdown.Add(hud.uiInGameHUD.uiCountDownTxt.text);
			Play("wait 0.1");
		}
		Assert.Equal(new[] { "4", "3", "LEVEL 1 START", "GO!" }, countdown.SkipWhile(t => t != "4"));
		Assert.Equal(RMXGUI_UI_State.inGame, hud.curUIState);
		// Once the game state is reached, the main camera's field of view is expected to be 60.
		Assert.Equal(60f, Camera.main.fieldOfView);
		AssertNoException();
	}
}
