/*
 * Builds the screens outside a mission: title and loading, main menu, options, how-to-play,
 * leaderboards, about, the exit dialogs, the debug menu, the achievement popup and the on-screen
 * effects layer. Each one is a GameObject under the given parent with its SQ_HUD component, which
 * receives the shared hud and references to placeholder children. Buttons are placed at fixed
 * local positions and then passed to Row and Column in their on-screen order. Atlas and
 * AddSequences fill an RMXVFX_Atlas's parallel lists (names, frame ranges, loop flags, labels and
 * UV rectangles) from a list of sequence names, and the character prefabs use AddSequences as
 * well.
 */
using System.Collections.Generic;
using UnityEngine;
using static Build;

// sqrl_game: the title, the menu screens, the debug menu, the achievements panel and the on-screen effects.
public static partial class Scenes
{
	/// <summary>
	/// The layer sits at z -1 from its parent, and every effect and icon hangs under it.
	/// </summary>
	static SQ_HUD_OnScreenVFX OnScreenVFX(Transform parent, Camera cam3D) {
		GameObject go = Obj("uiOnScreenVFX", parent, 0f, 0f, -1f);
		SQ_HUD_OnScreenVFX fx = go.AddComponent<SQ_HUD_OnScreenVFX>();
		fx.hud = hud;
		fx.camUI3D = cam3D;
		fx.uiButtonPushFX = Particles("uiButtonPushFX", go.transform);
		fx.uiLoadingAnimGO = Quad("uiLoadingAnimGO", go.transform, 5.5f, -3f).gameObject;
		// The catch-events component is given the effects component, so events fired on the
		// spinner's object have a target to reach.
		fx.uiLoadingAnimGO.AddComponent<SQ_OnScreenCatchEvents>().uiOnScreenVFX = fx;
		// the spinner's animation hides it again through an animation event at its end
		Animator spin = fx.uiLoadingAnimGO.AddComponent<Animator>();
		spin.defaultState = "sqrl_loading_spin";
		spin.AddEvent("sqrl_loading_spin", 1f, "HideLoadingSpinner");
		// The tap, controller and keyboard icons all share one spot, (-5.5, -3.2).
		fx.uiControlTap = Quad("uiControlTap", go.transform, -5.5f, -3.2f).gameObject;
		fx.uiControlController = Quad("uiControlController", go.transform, -5.5f, -3.2f).gameObject;
		fx.uiControlKeyboard = Quad("uiControlKeyboard", go.transform, -5.5f, -3.2f).gameObject;
		// The two letterbox bars mirror each other at y 4.155 and -4.155.
		fx.letterBoxTop = Quad("letterBoxTop", go.transform, 0f, 4.155f).gameObject;
		fx.letterBoxBtm = Quad("letterBoxBtm", go.transform, 0f, -4.155f).gameObject;
		fx.uiVidCaptureBlocker = Quad("uiVidCaptureBlocker", go.transform).gameObject;
		// The overlay is made through Engine.Prefab rather than as a child of go. It gets its own
		// unnamed mesh and material and is stored only as a prefab reference.
		GameObject overlay = Engine.Prefab("sqrl_video_overlay_pre");
		overlay.AddComponent<MeshFilter>().sharedMesh = new Mesh();
		overlay.AddComponent<MeshRenderer>().sharedMaterial = Mat();
		fx.videoOverlayPrefab = overlay;
		return fx;
	}

	static SQ_AchievementManager Achievements(Transform parent) {
		// The popup sits at y 2.8 and z -2 from its parent.
		GameObject go = Obj("achievementManager", parent, 0f, 2.8f, -2f);
		SQ_AchievementManager a = go.AddComponent<SQ_AchievementManager>();
		a.hud = hud;
		a.anim = go.AddComponent<Animator>();
		a.fx_starExplode = Particles("fx_starExplode", go.transform);
		a.uiStatusNameTxt = GlyphText("uiStatusNameTxt", go.transform, -2f, 0.3f);
		a.uiPhraseTxt = GlyphText("uiPhraseTxt", go.transform, -2f, -0.2f);
		MeshRenderer icon = Quad("uiIcon", go.transform, -2.6f, 0f);
		a.uiIconMF = icon.GetComponent<MeshFilter>();
		a.uiIconRndr = icon;
		// This is the very material object the icon renderer uses, not a second one, so changes
		// made through uiIconMat show on uiIcon.
		a.uiIconMat = icon.sharedMaterial;
		a.defaultMesh = new Mesh { name = "achievement_default" };
		a.defaultTexture = Tex("achievement_default");
		// There is one achievement per enum value, in the order Enum.GetValues returns them. achID
		// is the value's integer, the phrase is its name with underscores turned to spaces, and
		// the icon texture name is the lower-cased name; a value named A_B, for example, gives the
		// phrase "A B" and the texture "achievement_a_b".
		foreach (SQ_AchievementType type in System.Enum.GetValues(typeof(SQ_AchievementType))) {
			string words = type.ToString().Replace('_', ' ');
			a.achievements.Add(new SQ_Achievement {
				achID = (int)type, type = type, statusName = "ACHIEVEMENT UNLOCKED", phrase = words,
				iconTexture = Tex("achievement_" + type.ToString().ToLower()),
			});
		}
		return a;
	}

	static SQ_HUD_DebugMenu DebugMenu(Transform parent) {
		GameObject go = Obj("uiDebugScreen", parent, 0f, 0f, -3f);
		SQ_HUD_DebugMenu d = go.AddComponent<SQ_HUD_DebugMenu>();
		d.hud = hud;
		// the menu reads what a button does from its name: "Re", "Co", "Unl", or characters 11-12 a level
		string[] names = { "RestartGameBtn", "ContinueGameBtn", "UnlockLevelsBtn", "DebugLevel_00", "DebugLevel_01", "DebugLevel_02", "DebugLevel_99" };
		// The buttons are kept in no field, only as named children. They stack at x 5 from y 3
		// down in steps of 0.95, so the seventh lands at 3 - 6 * 0.95 = -2.7. "DebugLevel_00" has
		// "00" at characters 11 and 12, and "DebugLevel_99" has "99".
		for (int i = 0; i < names.Length; i++) Button(names[i], go.transform, 5f, 3f - i * 0.95f);
		return d;
	}

	static SQ_HUD_TitleSequence TitleSequence(Transform parent) {
		GameObject go = Obj("uiTitleSequence", parent);
		SQ_HUD_TitleSequence t = go.AddComponent<SQ_HUD_TitleSequence>();
		t.hud = hud;
		t.uiLoadingScreen = Quad("uiLoadingScreen", go.transform).gameObject;
		t.uiTitleScreen = Quad("uiTitleScreen", go.transform).gameObject;
		// The start button and the prompt text are children of the title screen rather than of go,
		// so they move and toggle with that screen; the button sits at z -0.5 from it.
		t.uiStartGameBtn = Button("uiStartGameBtn", t.uiTitleScreen.transform, 0f, -2f, -0.5f);
		GlyphText("uiPressStartTxt", t.uiTitleScreen.transform, -1.4f, -1f, "PRESS START");
		t.loadingTimeSec = 3;
		return t;
	}

	static SQ_HUD_MainMenu MainMenu(Transform parent) {
		GameObject go = Obj("uiMainMenuScreen", parent);
		SQ_HUD_MainMenu m = go.AddComponent<SQ_HUD_MainMenu>();
		m.hud = hud;
		// Six buttons step down 1.1 from y 2.75 to -2.75 and are passed to Column from top to
		// bottom.
		m.uiNewGameBtn = Button("uiNewGameBtn", go.transform, 0f, 2.75f);
		m.uiHowToPlayBtn = Button("uiHowToPlayBtn", go.transform, 0f, 1.65f);
		m.uiOptionsBtn = Button("uiOptionsBtn", go.transform, 0f, 0.55f);
		m.uiLeaderboardsBtn = Button("uiLeaderboardsBtn", go.transform, 0f, -0.55f);
		m.uiAboutBtn = Button("uiAboutBtn", go.transform, 0f, -1.65f);
		m.uiExitGameBtn = Button("uiExitGameBtn", go.transform, 0f, -2.75f);
		Column(m.uiNewGameBtn, m.uiHowToPlayBtn, m.uiOptionsBtn, m.uiLeaderboardsBtn, m.uiAboutBtn, m.uiExitGameBtn);
		m.uiVersionNumberTxt = GlyphText("uiVersionNumberTxt", go.transform, 4f, -3.2f);
		m.versionNumber = 1;
		return m;
	}

	static SQ_HUD_Options Options(Transform parent) {
		GameObject go = Obj("uiOptionsScreen", parent);
		SQ_HUD_Options o = go.AddComponent<SQ_HUD_Options>();
		o.hud = hud;
		// The starting values are difficulty 2 and music volume 2.
		o.difficultyVal = 2;
		o.musicVolumeVal = 2f;
		o.uiScreenBg = Quad("uiScreenBg", go.transform, 0f, 0f, 1f).gameObject;
		o.uiPausedLabel = Quad("uiPausedLabel", go.transform, 0f, 3.2f).gameObject;
		// four slider rows: a label button, its Dec and Inc buttons and a marker on the five slots
		float[] rows = { 2.4f, 1.3f, 0.2f, -0.9f };
		o.uiSliderPositions = new List<GameObject>();
		// The five slots sit on the first row's y (2.4) at x -0.8, 0, 0.8, 1.6 and 2.4, between
		// the Dec buttons at x -2 and the Inc buttons at x 3. Each marker starts at x 0.8, the
		// middle slot, index 2.
		for (int i = 0; i < 5; i++) o.uiSliderPositions.Add(Obj("uiSliderPosition" + i, go.transform, -0.8f + i * 0.8f, rows[0]));
		RMXGUIButton[] labels = new RMXGUIButton[4], decs = new RMXGUIButton[4], incs = new RMXGUIButton[4];
		GameObject[] markers = new GameObject[4];
		string[] names = { "Difficulty", "Music", "Sound", "AntiAlias" };
		for (int r = 0; r < 4; r++) {
			labels[r] = Button("ui" + names[r] + "Btn", go.transform, -4f, rows[r]);
			decs[r] = Button("ui" + names[r] + "SliderDec", go.transform, -2f, rows[r]);
			incs[r] = Button("ui" + names[r] + "SliderInc", go.transform, 3f, rows[r]);
			markers[r] = Quad("ui" + names[r] + "SliderMarker", go.transform, 0.8f, rows[r], -0.1f).gameObject;
			// Each row's three buttons go to Row, and below each kind goes to Column top to
			// bottom, so the label, Dec and Inc buttons are grouped both across and down.
			Row(labels[r], decs[r], incs[r]);
		}
		Column(labels);
		Column(decs);
		Column(incs);
		o.uiDifficultyBtn = labels[0]; o.uiDifficultySliderDec = decs[0]; o.uiDifficultySliderInc = incs[0]; o.uiDifficultySliderMarker = markers[0];
		o.uiMusicBtn = labels[1]; o.uiMusicSliderDec = decs[1]; o.uiMusicSliderInc = incs[1]; o.uiMusicSliderMarker = markers[1];
		o.uiSoundBtn = labels[2]; o.uiSoundSliderDec = decs[2]; o.uiSoundSliderInc = incs[2]; o.uiSoundSliderMarker = markers[2];
		o.uiAntiAliasBtn = labels[3]; o.uiAntiAliasSliderDec = decs[3]; o.uiAntiAliasSliderInc = incs[3]; o.uiAntiAliasSliderMarker = markers[3];
		o.uiControlTapBtn = Button("uiOptControlTapBtn", go.transform, -2f, -2f);
		o.uiControlControllerBtn = Button("uiOptControlControllerBtn", go.transform, 0f, -2f);
		o.uiControlKeyboardBtn = Button("uiOptControlKeyboardBtn", go.transform, 2f, -2f);
		Row(o.uiControlTapBtn, o.uiControlControllerBtn, o.uiControlKeyboardBtn);
		// The five bottom buttons are spaced 2.25 apart, from x -4.5 to 4.5.
		o.uiHowToPlayBtn = Button("uiOptHowToPlayBtn", go.transform, -4.5f, -3.1f);
		o.uiLeaderboardsBtn = Button("uiOptLeaderboardsBtn", go.transform, -2.25f, -3.1f);
		o.uiExitToMainMenuBtn = Button("uiOptExitToMainMenuBtn", go.transform, 0f, -3.1f);
		o.uiBackBtn = Button("uiOptBackBtn", go.transform, 2.25f, -3.1f);
		o.uiResumeGameBtn = Button("uiOptResumeGameBtn", go.transform, 4.5f, -3.1f);
		Row(o.uiHowToPlayBtn, o.uiLeaderboardsBtn, o.uiExitToMainMenuBtn, o.uiBackBtn, o.uiResumeGameBtn);
		return o;
	}

	static SQ_HUD_HowToPlay HowToPlay(Transform parent) {
		GameObject go = Obj("uiHowToPlayScreen", parent);
		SQ_HUD_HowToPlay h = go.AddComponent<SQ_HUD_HowToPlay>();
		h.hud = hud;
		h.uiScreenBg = Quad("uiScreenBg", go.transform, 0f, 0f, 1f).gameObject;
		// The five device pictures all share (0, 1).
		h.uiPhone169aspRatio4PlyrRndr = Quad("uiPhone169aspRatio4PlyrRndr", go.transform, 0f, 1f);
		h.uiPhone169aspRatioRndr = Quad("uiPhone169aspRatioRndr", go.transform, 0f, 1f);
		h.uiControllerStyleBoneRndr = Quad("uiControllerStyleBoneRndr", go.transform, 0f, 1f);
		h.uiControllerStyleBtwoRndr = Quad("uiControllerStyleBtwoRndr", go.transform, 0f, 1f);
		h.uiKeyboardStyleARndr = Quad("uiKeyboardStyleARndr", go.transform, 0f, 1f);
		// Each of the six squirrel animations gets a single "idle" sequence, which covers frames 0
		// and 1.
		h.uiSqrlPhoneAnim = Atlas("uiSqrlPhoneAnim", go.transform, -3f, 1f, "idle");
		h.uiSqrlKeyboardAnim = Atlas("uiSqrlKeyboardAnim", go.transform, -3f, 1f, "idle");
		h.uiSqrlGamepad1Anim = Atlas("uiSqrlGamepad1Anim", go.transform, -4.5f, 1f, "idle");
		h.uiSqrlGamepad2Anim = Atlas("uiSqrlGamepad2Anim", go.transform, -3.5f, 1f, "idle");
		h.uiSqrlGamepad3Anim = Atlas("uiSqrlGamepad3Anim", go.transform, 3.5f, 1f, "idle");
		h.uiSqrlGamepad4Anim = Atlas("uiSqrlGamepad4Anim", go.transform, 4.5f, 1f, "idle");
		h.uiBackBtn = Button("uiHowBackBtn", go.transform, -4.5f, -3.1f);
		h.uiControlTapBtn = Button("uiHowControlTapBtn", go.transform, -2f, -3.1f);
		h.uiControlControllerBtn = Button("uiHowControlControllerBtn", go.transform, 0f, -3.1f);
		h.uiControlKeyboardBtn = Button("uiHowControlKeyboardBtn", go.transform, 2f, -3.1f);
		// The exit button sits above Resume at x 4.5, and Column pairs the two of them.
		h.uiExitToMainMenuBtn = Button("uiHowExitToMainMenuBtn", go.transform, 4.5f, -2f);
		h.uiResumeGameBtn = Button("uiHowResumeGameBtn", go.transform, 4.5f, -3.1f);
		Row(h.uiBackBtn, h.uiControlTapBtn, h.uiControlControllerBtn, h.uiControlKeyboardBtn, h.uiResumeGameBtn);
		Column(h.uiExitToMainMenuBtn, h.uiResumeGameBtn);
		return h;
	}

	static SQ_HUD_Leaderboards Leaderboards(Transform parent) {
		GameObject go = Obj("uiLeaderboardsScreen", parent);
		SQ_HUD_Leaderboards l = go.AddComponent<SQ_HUD_Leaderboards>();
		l.hud = hud;
		l.uiScreenBg = Quad("uiScreenBg", go.transform, 0f, 0f, 1f).gameObject;
		l.uiIconBoardMF = Quad("uiIconBoard", go.transform, 0f, 2.5f).GetComponent<MeshFilter>();
		l.iconLocalMesh = new Mesh { name = "icon_board_local" };
		l.iconFriendsMesh = new Mesh { name = "icon_board_friends" };
		l.iconWorldMesh = new Mesh { name = "icon_board_world" };
		l.uiBackBtn = Button("uiLbBackBtn", go.transform, -4.5f, -3.1f);
		l.uiLocalBoardBtn = Button("uiLocalBoardBtn", go.transform, -2f, -3.1f);
		l.uiFriendsBoardBtn = Button("uiFriendsBoardBtn", go.transform, 0f, -3.1f);
		l.uiWorldBoardBtn = Button("uiWorldBoardBtn", go.transform, 2f, -3.1f);
		l.uiExitToMainMenuBtn = Button("uiLbExitToMainMenuBtn", go.transform, 4.5f, -3.1f);
		l.uiPrevPageBtn = Button("uiPrevPageBtn", go.transform, -4.5f, 0f);
		l.uiNextPageBtn = Button("uiNextPageBtn", go.transform, 4.5f, 0f);
		// Each board button's MeshFilter gets the very mesh the component stores for that board,
		// so the button and the icon refer to one mesh object.
		l.uiLocalBoardBtn.GetComponent<MeshFilter>().sharedMesh = l.iconLocalMesh;
		l.uiFriendsBoardBtn.GetComponent<MeshFilter>().sharedMesh = l.iconFriendsMesh;
		l.uiWorldBoardBtn.GetComponent<MeshFilter>().sharedMesh = l.iconWorldMesh;
		Row(l.uiBackBtn, l.uiLocalBoardBtn, l.uiFriendsBoardBtn, l.uiWorldBoardBtn, l.uiExitToMainMenuBtn);
		Row(l.uiPrevPageBtn, l.uiNextPageBtn);
		// Each page button, at the side of y 0, is paired by Column with the bottom button below
		// it at the same x of ±4.5.
		Column(l.uiPrevPageBtn, l.uiBackBtn);
		Column(l.uiNextPageBtn, l.uiExitToMainMenuBtn);
		return l;
	}

	static SQ_HUD_About About(Transform parent) {
		GameObject go = Obj("uiAboutScreen", parent);
		SQ_HUD_About a = go.AddComponent<SQ_HUD_About>();
		a.hud = hud;
		// Both buttons sit at x 3, one above the other, and Column links them.
		a.uiAlpacaBtn = Button("uiAlpacaBtn", go.transform, 3f, 1f);
		a.uiBackBtn = Button("uiAboutBackBtn", go.transform, 3f, -3.1f);
		Column(a.uiAlpacaBtn, a.uiBackBtn);
		return a;
	}

	// the app's exit dialog (over the main menu, so nearer the camera) or the level's exit dialog
	static SQ_HUD_ExitConfirm ExitConfirm(Transform parent, string name, bool inGame) {
		GameObject go = Obj(name, parent, 0f, 0f, -1f);
		SQ_HUD_ExitConfirm e = go.AddComponent<SQ_HUD_ExitConfirm>();
		e.hud = hud;
		// The background sits at z 0.5 from the dialog, behind its buttons at z 0.
		Quad("uiDialogBg", go.transform, 0f, 0f, 0.5f);
		// Only one branch's fields are set; the in-game dialog leaves uiBackBtn and uiExitGameBtn
		// unassigned, and the app dialog leaves its three level buttons unassigned.
		if (inGame) {
			e.uiExitToMainMenuBtn = Button("uiLvlExitToMainMenuBtn", go.transform, -2f, -1f);
			e.uiRestartLevelBtn = Button("uiLvlRestartLevelBtn", go.transform, 0f, -1f);
			e.uiResumeGameBtn = Button("uiLvlResumeGameBtn", go.transform, 2f, -1f);
			Row(e.uiExitToMainMenuBtn, e.uiRestartLevelBtn, e.uiResumeGameBtn);
		} else {
			e.uiBackBtn = Button("uiAppBackBtn", go.transform, -1.5f, -1f);
			e.uiExitGameBtn = Button("uiAppExitGameBtn", go.transform, 1.5f, -1f);
			Row(e.uiBackBtn, e.uiExitGameBtn);
		}
		return e;
	}

	// An atlas player with the named sequences, one frame of a 4x4 grid each
	static RMXVFX_Atlas Atlas(string name, Transform parent, float x, float y, params string[] sequences) {
		MeshRenderer r = Quad(name, parent, x, y);
		// The texture is set on the quad's own new material, made by Quad through Mat.
		r.sharedMaterial.mainTexture = Tex(name + "_atlas", 256);
		RMXVFX_Atlas a = r.gameObject.AddComponent<RMXVFX_Atlas>();
		AddSequences(a, sequences, 2);
		return a;
	}

	// sequences of `frames` frames each, laid out along a 4x4 grid of the texture
	static void AddSequences(RMXVFX_Atlas a, string[] sequences, int frames) {
		// The frame counter runs on across sequences, so sequence n (from 0) covers frames n *
		// frames through n * frames + frames - 1.
		int frame = 0;
		foreach (string s in sequences) {
			a.animNames.Add(s);
			// The pair holds the first and last frame, both inclusive; with 2 frames, the third
			// sequence gets (4, 5).
			a.animSequences.Add(new Vector2(frame, frame + frames - 1));
			// Only death, jump, jump_in and jump_out play once; every other name loops.
			a.animSequencesLoop.Add(s != "death" && s != "jump" && s != "jump_in" && s != "jump_out");
			for (int i = 0; i < frames; i++, frame++) {
				a.labels.Add(s + "_" + i);
				// The column is frame % 4 and the row is frame / 4 % 4, each a quarter of the
				// texture. Frame 5 starts at (0.25, 0.25), and from frame 16 on the positions wrap
				// back to (0, 0).
				a.startUVs.Add(new Vector2(frame % 4 * 0.25f, frame / 4 % 4 * 0.25f));
				a.dimenUVs.Add(new Vector2(0.25f, 0.25f));
			}
		}
	}
}
