/*
 * Builds the interface shown during and at the end of a mission. Each builder makes one GameObject
 * under the given parent, adds its SQ_HUD component, hands it the shared hud, and fills its
 * references with placeholder quads, texts, buttons and particle objects at fixed local positions.
 * Per-player pieces are made in loops over four slots into arrays, and those arrays are then
 * copied into the component's numbered fields. TouchControl builds three complete button sets, for
 * one, two and four players, through TouchSet and TouchButton.
 */
using System.Collections.Generic;
using UnityEngine;
using static Build;

// sqrl_game: the in-game HUD, the touch controls and the screens that end a mission.
public static partial class Scenes
{
	/// <summary>
	/// The score texts sit at x -5, -2.5, 2.5 and 5 for players 1 to 4, with the time text centred
	/// at 0 above them and the score goal and combo texts below it.
	/// </summary>
	static SQ_HUD_InGame InGameHUD(Transform parent) {
		GameObject go = Obj("uiInGameHUD", parent);
		SQ_HUD_InGame g = go.AddComponent<SQ_HUD_InGame>();
		g.hud = hud;
		g.uiTimeTxt = RenderedText("uiTimeTxt", go.transform, 0f, 3.2f);
		g.uiTimeGTxt = GlyphText("uiTimeGTxt", go.transform, -0.6f, 2.9f);
		g.uiCountDownTxt = GlyphText("uiCountDownTxt", go.transform, -1f, 0f);
		g.uiP1ScoreTxt = RenderedText("uiP1ScoreTxt", go.transform, -5f, 3.2f);
		g.uiP2ScoreTxt = RenderedText("uiP2ScoreTxt", go.transform, -2.5f, 3.2f);
		g.uiP3ScoreTxt = RenderedText("uiP3ScoreTxt", go.transform, 2.5f, 3.2f);
		g.uiP4ScoreTxt = RenderedText("uiP4ScoreTxt", go.transform, 5f, 3.2f);
		g.uiScoreGoalTxt = RenderedText("uiScoreGoalTxt", go.transform, 0f, 2.6f);
		g.uiComboTxt = RenderedText("uiComboTxt", go.transform, 0f, 1.5f);
		g.fx_combo = Particles("fx_combo", go.transform, 0f, 1.5f);
		g.anim = go.AddComponent<Animator>();
		g.uiMissionOver = Quad("uiMissionOver", go.transform).gameObject;
		g.uiMissionOverFX = Particles("uiMissionOverFX", g.uiMissionOver.transform);
		g.iconMat = Mat();
		g.iconFailMesh = new Mesh { name = "icon_fail" };
		// Each of the three icon lists gets one mesh per Species entry, in that array's order, so
		// index n in every list belongs to the same species; with nine entries, each list holds
		// nine meshes.
		foreach (var s in Species) {
			g.iconNormalMeshes.Add(new Mesh { name = "normal_" + s.name });
			g.iconHappyMeshes.Add(new Mesh { name = "happy_" + s.name });
			g.iconDeadMeshes.Add(new Mesh { name = "dead_" + s.name });
		}
		// These match the score texts' x positions. Each player's icon holder sits 0.8 to the left
		// at y 2.8, the health bar at the same x and y 2.8, and the mod bar at y 2.6. Player 1's
		// icon, for example, lands at (-5.8, 2.8).
		float[] xs = { -5f, -2.5f, 2.5f, 5f };
		MeshFilter[] icons = new MeshFilter[4];
		GameObject[] health = new GameObject[4], mods = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			icons[i] = Quad("uiP" + (i + 1) + "IconHolder", go.transform, xs[i] - 0.8f, 2.8f).GetComponent<MeshFilter>();
			health[i] = Quad("uiP" + (i + 1) + "HealthBar", go.transform, xs[i], 2.8f).gameObject;
			mods[i] = Quad("uiP" + (i + 1) + "ModBar", go.transform, xs[i], 2.6f).gameObject;
		}
		// Slot i of each array belongs to player i + 1.
		g.uiP1IconHolder = icons[0]; g.uiP2IconHolder = icons[1]; g.uiP3IconHolder = icons[2]; g.uiP4IconHolder = icons[3];
		g.uiP1HealthBar = health[0]; g.uiP2HealthBar = health[1]; g.uiP3HealthBar = health[2]; g.uiP4HealthBar = health[3];
		g.uiP1ModBar = mods[0]; g.uiP2ModBar = mods[1]; g.uiP3ModBar = mods[2]; g.uiP4ModBar = mods[3];
		return g;
	}

	// a text mesh with the renderer the HUD shows and hides it by
	static TextMesh RenderedText(string name, Transform parent, float x, float y) {
		TextMesh t = Text(name, parent, x, y);
		// Mat makes a new material on every call, so no two texts share one.
		t.gameObject.AddComponent<MeshRenderer>().sharedMaterial = Mat();
		return t;
	}

	static SQ_HUD_TouchControl TouchControl(Transform parent) {
		// The control root is offset by -0.5 on z from its parent, and all three sets hang under
		// it.
		GameObject go = Obj("uiTouchControl", parent, 0f, 0f, -0.5f);
		SQ_HUD_TouchControl t = go.AddComponent<SQ_HUD_TouchControl>();
		t.hud = hud;
		// All three sets are always built; only the player count passed in changes how many pads
		// each one gets.
		t.ui1PlayerButtonSet = TouchSet("ui1PlayerButtonSet", go.transform, 1);
		t.ui2PlayerButtonSet = TouchSet("ui2PlayerButtonSet", go.transform, 2);
		t.ui4PlayerButtonSet = TouchSet("ui4PlayerButtonSet", go.transform, 4);
		return t;
	}

	// a pause button and, per player, left/right/eat/jump pads along the bottom of the screen
	static SQ_HUD_TouchBtnSet TouchSet(string name, Transform parent, int players) {
		GameObject go = Obj(name, parent);
		SQ_HUD_TouchBtnSet set = go.AddComponent<SQ_HUD_TouchBtnSet>();
		set.numPlayers = players;
		set.uiPauseBtn = Button(name + "_Pause", go.transform, 5.5f, 3f);
		// The grid is always 4 by 4 so the assignments below can read every slot. Rows past the
		// player count stay null, so the one-player set leaves its P2 to P4 fields null.
		RMXGUITouchButton[,] pads = new RMXGUITouchButton[4, 4];
		string[] kinds = { "Left", "Right", "Eat", "Jump" };
		// The 12 units from x -6 to 6 are split evenly among the players, and each player's four
		// pads take the centres of quarters of that share. With 2 players the width is 6, so
		// player 1's Left lands at -6 + 6 * 0.5 / 4 = -5.25, its Jump at -0.75, and player 2's
		// pads start after 0. With 1 player the pads land at -4.5, -1.5, 1.5 and 4.5.
		float width = 12f / players;
		for (int p = 0; p < players; p++)
			for (int k = 0; k < 4; k++)
				pads[p, k] = TouchButton(name + "_P" + (p + 1) + kinds[k], go.transform, -6f + width * p + width * (k + 0.5f) / 4f, -2.8f);
		set.uiP1Left = pads[0, 0]; set.uiP1Right = pads[0, 1]; set.uiP1Eat = pads[0, 2]; set.uiP1Jump = pads[0, 3];
		set.uiP2Left = pads[1, 0]; set.uiP2Right = pads[1, 1]; set.uiP2Eat = pads[1, 2]; set.uiP2Jump = pads[1, 3];
		set.uiP3Left = pads[2, 0]; set.uiP3Right = pads[2, 1]; set.uiP3Eat = pads[2, 2]; set.uiP3Jump = pads[2, 3];
		set.uiP4Left = pads[3, 0]; set.uiP4Right = pads[3, 1]; set.uiP4Eat = pads[3, 2]; set.uiP4Jump = pads[3, 3];
		return set;
	}

	/// <summary>
	/// The scaled quad itself is the up state. The down and over quads are its children at local
	/// zero, so they take on its 0.7 scale and its position.
	/// </summary>
	static RMXGUITouchButton TouchButton(string name, Transform parent, float x, float y) {
		MeshRenderer r = Quad(name, parent, x, y);
		r.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
		RMXGUITouchButton b = r.gameObject.AddComponent<RMXGUITouchButton>();
		b.upMesh = r.gameObject;
		b.downMesh = Quad(name + "_down", r.transform).gameObject;
		b.overMesh = Quad(name + "_over", r.transform).gameObject;
		b.m_hud = hud;
		b.allowStillDownTap = true;
		return b;
	}

	/// <summary>
	/// The player rows step down 0.8 from y 2, to 2, 1.2, 0.4 and -0.4, with each icon at x -2 just
	/// left of its score at -1. The three buttons sit at y -3 and are passed to Row from left to
	/// right.
	/// </summary>
	static SQ_HUD_MissionVictory MissionVictory(Transform parent) {
		GameObject go = Obj("uiMisCompleteScreen", parent);
		SQ_HUD_MissionVictory v = go.AddComponent<SQ_HUD_MissionVictory>();
		v.hud = hud;
		v.levelTime = GlyphText("levelTime", go.transform, -1f, 3f);
		RMXGUI_GlyphText[] scores = new RMXGUI_GlyphText[4];
		Renderer[] icons = new Renderer[4];
		for (int i = 0; i < 4; i++) {
			scores[i] = GlyphText("player" + (i + 1) + "Score", go.transform, -1f, 2f - i * 0.8f);
			icons[i] = Quad("player" + (i + 1) + "IconHold", go.transform, -2f, 2f - i * 0.8f);
		}
		v.player1Score = scores[0]; v.player2Score = scores[1]; v.player3Score = scores[2]; v.player4Score = scores[3];
		v.player1IconHold = icons[0]; v.player2IconHold = icons[1]; v.player3IconHold = icons[2]; v.player4IconHold = icons[3];
		v.uiExitToMainMenuBtn = Button("uiVicExitToMainMenuBtn", go.transform, -3f, -3f);
		v.uiRematchBtn = Button("uiVicRematchBtn", go.transform, 0f, -3f);
		v.uiContinueBtn = Button("uiVicContinueBtn", go.transform, 3f, -3f);
		Row(v.uiExitToMainMenuBtn, v.uiRematchBtn, v.uiContinueBtn);
		return v;
	}

	/// <summary>
	/// The label quad goes into no field and stays only as a child of the screen. The two buttons
	/// sit at x -1.5 and 1.5.
	/// </summary>
	static SQ_HUD_MissionFail MissionFail(Transform parent) {
		GameObject go = Obj("uiMisFailScreen", parent);
		SQ_HUD_MissionFail f = go.AddComponent<SQ_HUD_MissionFail>();
		f.hud = hud;
		Quad("uiMissionFailLabel", go.transform, 0f, 1.5f);
		f.uiExitToMainMenuBtn = Button("uiFailExitToMainMenuBtn", go.transform, -1.5f, -3f);
		f.uiRematchBtn = Button("uiFailRematchBtn", go.transform, 1.5f, -3f);
		Row(f.uiExitToMainMenuBtn, f.uiRematchBtn);
		return f;
	}

	/// <summary>
	/// Only the exit button is stored; the label quad is just a child.
	/// </summary>
	static SQ_HUD_GameOverVictory GameOverVictory(Transform parent) {
		GameObject go = Obj("uiGameOverScreen", parent);
		SQ_HUD_GameOverVictory g = go.AddComponent<SQ_HUD_GameOverVictory>();
		g.hud = hud;
		Quad("uiGameCompleteLabel", go.transform, 0f, 1.5f);
		g.uiExitToMainMenuBtn = Button("uiGoExitToMainMenuBtn", go.transform, 0f, -3f);
		return g;
	}

	/// <summary>
	/// Unlike the victory screen, this one has no label, only the exit button.
	/// </summary>
	static SQ_HUD_GameOverFail GameOverFail(Transform parent) {
		GameObject go = Obj("uiGameOverFailScreen", parent);
		SQ_HUD_GameOverFail g = go.AddComponent<SQ_HUD_GameOverFail>();
		g.hud = hud;
		g.uiExitToMainMenuBtn = Button("uiGofExitToMainMenuBtn", go.transform, 0f, -3f);
		return g;
	}
}
