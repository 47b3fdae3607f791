/*
 * Builds the sqrl_game scene by filling a few static fields early and reading them in later
 * helpers. hud is set first; Managers, PlayerData and Button copy it into what they build. glyphs
 * is set before any screen, and GlyphText copies it into each text. dietData is made in Managers
 * and filled in Levels. Managers also fills the AudioClip and GameObject fields of the manager and
 * effect types by reflection, naming each placeholder after its field. So the order of calls in
 * Game matters: each helper needs the fields set above it.
 */
using System.Collections.Generic;
using UnityEngine;
using static Build;

// Scene sqrl_game: the main camera carrying the HUD and the mission control, the HUD camera and the 3D UI
// camera, the managers and static data, the four players' data, every HUD screen, and the prefabs of the
// characters, levels, objectives and effects. Placeholder art is blank.
public static partial class Scenes
{
	// the HUD's screens sit far from the levels, in front of the orthographic HUD camera
	public const float HudX = 100f;

	static SQ_HUD hud;
	static RMXGUI_GlyphMesh glyphs;
	/// <summary>
	/// Made in Managers, then given its objective types and prefabs by Levels, so Managers must run
	/// first.
	/// </summary>
	static SQ_DietItemStaticData dietData;

	static void Game() {
		// the project's script execution order: the HUD starts after the screens it drives
		Engine.SetExecutionOrder(typeof(SQ_HUD), 100);

		GameObject mainCamGO = Obj("Main Camera", null, 0f, 3f, -16f);
		mainCamGO.tag = "MainCamera";
		Camera mainCam = mainCamGO.AddComponent<Camera>();
		mainCam.fieldOfView = 60f;
		hud = mainCamGO.AddComponent<SQ_HUD>();
		SQ_MissionControl mission = mainCamGO.AddComponent<SQ_MissionControl>();
		hud.missionControl = mission;
		mission.hud = hud;

		// The HUD camera sits at HudX, ten units in front of the HUD root at z 0. Its orthographic
		// size of 3.55 shows 3.55 units above and below the centre. Depth 10 draws it after the 3D
		// UI camera at depth 5.
		Camera hudCam = Obj("HUD Camera", null, HudX, 0f, -10f).AddComponent<Camera>();
		hudCam.orthographic = true;
		hudCam.orthographicSize = 3.55f;
		hudCam.depth = 10f;
		hud.hudCam = hudCam;

		Camera cam3D = Obj("RMXGUI_3Dcamera3D", null, HudX, 0f, -10f).AddComponent<Camera>();
		cam3D.depth = 5f;
		SQ_StoreScreenshotCapture capture = Obj("StoreScreenshotCapture").AddComponent<SQ_StoreScreenshotCapture>();
		capture.captureCam = mainCam;
		capture.captureUICam = hudCam;
		capture.captureUI3DCam = cam3D;

		// Must come before every screen below, since the screens' glyph texts take their meshes
		// from glyphs.
		glyphs = GlyphMeshes(mainCamGO.transform);
		Managers(mainCamGO.transform, mission);

		Transform hudRoot = Obj("HUD", null, HudX, 0f, 0f).transform;
		hud.uiOnScreenVFX = OnScreenVFX(hudRoot, cam3D);
		hud.achievementManager = Achievements(hudRoot);
		hud.uiDebugScreen = DebugMenu(hudRoot);
		hud.uiTitleSequence = TitleSequence(hudRoot);
		hud.uiMainMenuScreen = MainMenu(hudRoot);
		hud.uiOptionsScreen = Options(hudRoot);
		hud.uiHowToPlayScreen = HowToPlay(hudRoot);
		hud.uiLeaderboardsScreen = Leaderboards(hudRoot);
		hud.uiAboutScreen = About(hudRoot);
		hud.uiExitGameAppScreen = ExitConfirm(hudRoot, "uiExitGameAppScreen", false);
		hud.uiExitLevelScreen = ExitConfirm(hudRoot, "uiExitLevelScreen", true);
		hud.uiInGameHUD = InGameHUD(hudRoot);
		hud.uiTouchControl = TouchControl(hudRoot);
		hud.uiCharSelectScreen = CharSelect(hudRoot);
		hud.uiStageSelectScreen = StageSelect(hudRoot);
		hud.uiMisCompleteScreen = MissionVictory(hudRoot);
		hud.uiMisFailScreen = MissionFail(hudRoot);
		hud.uiGameOverScreen = GameOverVictory(hudRoot);
		hud.uiGameOverFailScreen = GameOverFail(hudRoot);

		// Last, because it fills hud.charData and dietData, which Managers creates.
		Levels(mission);
	}

	// ---- the managers and static data, children of the main camera ----

	static void Managers(Transform parent, SQ_MissionControl mission) {
		GameObject snd = Obj("SoundManager", parent);
		SQ_SoundManager sound = snd.AddComponent<SQ_SoundManager>();
		snd.AddComponent<AudioSource>();
		Obj("SoundManagerUI", snd.transform).AddComponent<AudioSource>();
		// GetFields() with no arguments returns only public fields. Each public AudioClip field
		// gets a silent clip named after the field, so a clip's name tells which field played.
		foreach (System.Reflection.FieldInfo f in typeof(SQ_SoundManager).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, Clip(f.Name));
		hud.sndManager = sound;

		GameObject mus = Obj("MusicManager", parent);
		SQ_MusicManager music = mus.AddComponent<SQ_MusicManager>();
		mus.AddComponent<AudioSource>();
		foreach (System.Reflection.FieldInfo f in typeof(SQ_MusicManager).GetFields())
			if (f.FieldType == typeof(AudioClip) && f.Name != "audFXClip") f.SetValue(music, Clip(f.Name));
		hud.musManager = music;

		hud.charData = Obj("CharStaticData", parent).AddComponent<SQ_CharStaticData>();
		hud.stageData = Obj("StageStaticData", parent).AddComponent<SQ_StageStaticData>();
		dietData = Obj("DietItemStaticData", parent).AddComponent<SQ_DietItemStaticData>();
		hud.fxHolder = FXHolder(parent);

		// Ids 1 to 4 give the names "Player 1" to "Player 4". Each player has its own gamepad
		// layout and achievement data.
		mission.player1Info = PlayerData(parent, 1);
		mission.player2Info = PlayerData(parent, 2);
		mission.player3Info = PlayerData(parent, 3);
		mission.player4Info = PlayerData(parent, 4);
	}

	static SQ_PlayerData PlayerData(Transform parent, int id) {
		GameObject go = Obj("Player" + id + "Data", parent);
		SQ_PlayerData data = go.AddComponent<SQ_PlayerData>();
		data.hud = hud;
		data.playerID = id;
		data.playerName = "Player " + id;
		data.curLayout = go.AddComponent<BELREBEXGamepad_Layout>();
		data.achievements = new SQ_AchievementData();
		return data;
	}

	// ---- shared HUD pieces ----

	// the glyph meshes every glyph text builds from: one small quad per character
	static RMXGUI_GlyphMesh GlyphMeshes(Transform parent) {
		GameObject go = Obj("RMXGUI_GlyphMesh", parent);
		go.AddComponent<MeshFilter>().sharedMesh = new Mesh();
		go.AddComponent<MeshRenderer>().sharedMaterial = Mat();
		RMXGUI_GlyphMesh g = go.AddComponent<RMXGUI_GlyphMesh>();
		// Index i of each list is the glyph for 'A'+i, 'a'+i or digit i. The symbols are only
		// numbered, 0 to 32.
		for (int i = 0; i < 26; i++) g.upperCases.Add(Glyph("glyph_" + (char)('A' + i)));
		for (int i = 0; i < 26; i++) g.lowerCases.Add(Glyph("glyph_" + (char)('a' + i)));
		for (int i = 0; i < 10; i++) g.numbers.Add(Glyph("glyph_" + i));
		for (int i = 0; i < 33; i++) g.symbols.Add(Glyph("glyph_symbol_" + i));
		return g;
	}

	static Mesh Glyph(string name) {
		// Four corners of a 0.8 by 1 cell, with normals along -z, toward the cameras that stand at
		// negative z.
		return new Mesh {
			name = name,
			vertices = new[] { new Vector3(0f, 0f, 0f), new Vector3(0.8f, 0f, 0f), new Vector3(0f, 1f, 0f), new Vector3(0.8f, 1f, 0f) },
			normals = new[] { -Vector3.forward, -Vector3.forward, -Vector3.forward, -Vector3.forward },
		};
	}

	static RMXGUI_GlyphText GlyphText(string name, Transform parent, float x, float y, string text = "") {
		GameObject go = Obj(name, parent, x, y);
		// At a quarter scale, a glyph cell 1 unit tall shows 0.25 tall.
		go.transform.localScale = Vector3.one * 0.25f;
		RMXGUI_GlyphText t = go.AddComponent<RMXGUI_GlyphText>();
		t.glyphMesh = glyphs;
		t.mf = go.AddComponent<MeshFilter>();
		t.mf.sharedMesh = new Mesh { name = name };
		t.rndr = go.AddComponent<MeshRenderer>();
		t.rndr.sharedMaterial = Mat();
		t.buildMesh = true;
		t.textStr = text;
		return t;
	}

	/// <summary>A HUD button: its own renderer, its down and over meshes, and the HUD it tells of presses.</summary>
	static RMXGUIButton Button(string name, Transform parent, float x, float y, float z = 0f) {
		// The down and over meshes are children at the button's own origin, so they overlay it
		// exactly.
		MeshRenderer r = Quad(name, parent, x, y, z);
		RMXGUIButton b = r.gameObject.AddComponent<RMXGUIButton>();
		b.downMesh = Quad(name + "_down", r.transform).gameObject;
		b.overMesh = Quad(name + "_over", r.transform).gameObject;
		b.m_hud = hud;
		return b;
	}

	static ParticleSystem Particles(string name, Transform parent, float x = 0f, float y = 0f) {
		return Obj(name, parent, x, y).AddComponent<ParticleSystem>();
	}

	// controller_above/below down a column of buttons
	static void Column(params RMXGUIButton[] buttons) {
		// Column(a, b, c) sets a.below = b, b.above = a, b.below = c and c.above = b. The ends
		// stay unlinked, and zero or one button does nothing.
		for (int i = 0; i + 1 < buttons.Length; i++) {
			buttons[i].controller_below = buttons[i + 1];
			buttons[i + 1].controller_above = buttons[i];
		}
	}

	// controller_left/right along a row of buttons
	static void Row(params RMXGUIButton[] buttons) {
		// Works like Column across: each button gets its neighbours as controller_right and
		// controller_left, and the ends keep what they had.
		for (int i = 0; i + 1 < buttons.Length; i++) {
			buttons[i].controller_right = buttons[i + 1];
			buttons[i + 1].controller_left = buttons[i];
		}
	}

	static SQ_FXRefHolder FXHolder(Transform parent) {
		SQ_FXRefHolder fx = Obj("FXRefHolder", parent).AddComponent<SQ_FXRefHolder>();
		// Each public GameObject field gets a prefab named after the field, with "_prefab" turned
		// into "_pre". Fields whose names contain "valueText" get a renderer and a TextMesh; every
		// other field gets a particle system.
		foreach (System.Reflection.FieldInfo f in typeof(SQ_FXRefHolder).GetFields()) {
			if (f.FieldType != typeof(GameObject)) continue;
			GameObject prefab = Engine.Prefab(f.Name.Replace("_prefab", "_pre"));
			if (f.Name.Contains("valueText")) {
				prefab.AddComponent<MeshRenderer>().sharedMaterial = Mat();
				prefab.AddComponent<TextMesh>();
			} else {
				prefab.AddComponent<ParticleSystem>();
			}
			f.SetValue(fx, prefab);
		}
		return fx;
	}
}
