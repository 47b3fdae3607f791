using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// A test of the sqrl_game scene as the program builds and drives it.
public abstract class GameTest : EngineTest
{
	protected SQ_HUD hud;

	protected SQ_MissionControl mission { get { return hud.missionControl; } }

	/// <summary>Builds sqrl_game and runs the loading screen through to the title.</summary>
	protected void Boot() {
		Load("sqrl_game");
		Play("wait 4");
		// The HUD is fetched again on each boot, since loading replaces the scene's objects.
		hud = Camera.main.GetComponent<SQ_HUD>();
		Assert.Equal(RMXGUI_UI_State.title_screen, hud.curUIState);
	}

	protected void BootToMainMenu() {
		Boot();
		Play("Return", "wait 0.2");
		Assert.Equal(RMXGUI_UI_State.main_menu, hud.curUIState);
	}

	/// <summary>From the main menu through both selects (the default species, the stage of this index unlocked and
	/// its page turned) into the game, with players 1 to `humans` human and the others CPU.</summary>
	protected void StartMission(int humans = 1, int stage = 0) {
		BootToMainMenu();
		Play("Return", "wait 0.2");
		SQ_HUD_CharSelect chars = hud.uiCharSelectScreen;
		RMXGUIButton[] cpu = { chars.uiPlayer2CPUChk, chars.uiPlayer3CPUChk, chars.uiPlayer4CPUChk };
		// Clicking a CPU box makes that player human: players 2 to humans are clicked, none when
		// humans is 1.
		for (int i = 0; i < humans - 1; i++) Click(cpu[i]);
		// The stage has to be unlocked before Continue opens the stage select.
		if (stage > 0) mission.player1Info.lastLevelIndexUnlocked = stage;
		Click(chars.uiContinueBtn);
		SQ_HUD_StageSelect s = hud.uiStageSelectScreen;
		// The stage select shows two stages a page, so stage 2 is on page 1 at button 0.
		for (int i = 0; i < stage / 2; i++) Click(s.uiPageForwardBtn);
		if (stage > 0) Click(s.uiStageButtons[stage % 2]);
		Play("Return", "wait 0.2");
		Assert.Equal(RMXGUI_UI_State.inGame_mission_intro, hud.curUIState);
		Assert.Equal(stage, mission.curLevel.id);
		// Waits out the intro in 0.1 s steps, at most 10 seconds.
		for (int i = 0; i < 100 && hud.curUIState != RMXGUI_UI_State.inGame; i++) Play("wait 0.1");
		Assert.Equal(RMXGUI_UI_State.inGame, hud.curUIState);
	}

	protected SQ_Player_Sprite P(int id) {
		// Ids are 1-based: P(1) is player 1's sprite.
		return new[] { mission.player1Info, mission.player2Info, mission.player3Info, mission.player4Info }[id - 1].playerInput;
	}

	/// <summary>A spawned item of this type that has landed on the ground and waits to be eaten.</summary>
	protected SQ_Objective LandedItem(SQ_ObjectiveType type) {
		// Up to 60 half-second waits, 30 seconds, before giving up.
		for (int i = 0; i < 60; i++) {
			// Landed means active, not yet eaten, with a trigger collider and below y 0.6.
			SQ_Objective o = mission.curLevel.objectives.FirstOrDefault(x => x != null && x.objectiveType == type && x.isActive && !x.objectiveComplete && x.bc != null && x.bc.isTrigger && x.transform.position.y < 0.6f);
			if (o != null) return o;
			Play("wait 0.5");
		}
		throw new System.Exception("no landed " + type);
	}

	/// <summary>Clicks the object where the HUD camera shows it.</summary>
	protected void Click(Component c) {
		Vector3 p = hud.hudCam.WorldToScreenPoint(c.transform.position);
		Play(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", p.x, p.y), "wait 0.1");
	}

	/// <summary>Touches the object where the HUD camera shows it, for one frame or held that many seconds.</summary>
	protected void Touch(Component c, float seconds = 0f) {
		Vector3 p = hud.hudCam.WorldToScreenPoint(c.transform.position);
		Play(string.Format(CultureInfo.InvariantCulture, seconds > 0f ? "touch {0} {1} {2}" : "touch {0} {1}", p.x, p.y, seconds));
	}
}
