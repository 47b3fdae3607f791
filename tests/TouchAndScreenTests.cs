/*
 * Checks touch and mouse input on HUD buttons, the on-screen touch pads in a running mission,
 * layout for several screen shapes, HUD effects, the value bar and the icon pages. Several tests
 * build a bare button at runtime, keeping its object inactive while fields such as useMouse, m_hud
 * and buttonState are set, and only then activating it. ToGameInTouchMode switches the HUD to
 * touch by touching the screen, then steps through character and stage select and waits for the
 * game state. Raw touches through Input.AddTouch and LiftTouches let a test hold several fingers
 * down in the same frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Issue: touch controls, mouse and touch buttons, the value bar, the icon pages and the on-screen effects.
public class TouchAndScreenTests : GameTest
{
	[Fact]
	public void AButtonSetToTouchIsPressedByATouchAndAPresetDisabledButtonStartsDisabled() {
		BootToMainMenu();
		// With useMouse off, the options button has to be pressed by a touch instead of a click.
		hud.uiMainMenuScreen.uiOptionsBtn.useMouse = false;
		Touch(hud.uiMainMenuScreen.uiOptionsBtn);
		Assert.Equal(RMXGUI_UI_State.options_menu, hud.curUIState);

		// The button is built inactive so that the preset Disabled state and the hud are assigned
		// before it starts; after activation the state must still be Disabled.
		GameObject go = new GameObject("presetDisabled");
		go.SetActive(false);
		go.AddComponent<MeshFilter>();
		go.AddComponent<MeshRenderer>();
		RMXGUIButton b = go.AddComponent<RMXGUIButton>();
		b.usingMutlipleMesh = false;
		b.m_hud = hud;
		b.buttonState = RMXGUIButtonStates.Disabled;
		go.SetActive(true);
		Assert.Equal(RMXGUIButtonStates.Disabled, b.buttonState);
	}

	[Fact]
	public void ATouchedButtonIsLetUpWhenTheFingerLiftsAndADisabledOneIsNotPressed() {
		BootToMainMenu();
		GameObject go = Build.Quad("touchProbe", null, Scenes.HudX + 5f, -2.5f, -9f).gameObject;
		go.SetActive(false);
		RMXGUIButton b = go.AddComponent<RMXGUIButton>();
		b.usingMutlipleMesh = false;
		b.useMouse = false;
		b.m_hud = hud;
		go.SetActive(true);
		int ups = 0, downs = 0;
		// Only the up and down callbacks are counted; the third is not needed here.
		b.PassCallbacks(e => ups++, e => downs++, null);

		// A single touch and lift must give exactly one down and one up, and leave the button Up.
		Touch(b);
		Play("wait 0.1");
		Assert.Equal(1, downs);
		Assert.Equal(1, ups);
		Assert.Equal(RMXGUIButtonStates.Up, b.buttonState);

		// a second finger on empty screen in the same frame does not let it up and press it again
		Vector3 p = hud.hudCam.WorldToScreenPoint(b.transform.position);
		Input.AddTouch(p.x, p.y);
		Input.AddTouch(p.x, p.y + 100f);
		Play("wait 0.1");
		Assert.Equal(2, downs);
		// All fingers are lifted before the button is disabled, so the next touch starts from no
		// contact.
		Input.LiftTouches();
		Play("wait 0.1");

		// Once disabled, a touch adds no down and the state stays Disabled.
		b.SetBtnDisabled();
		Touch(b);
		Play("wait 0.1");
		Assert.Equal(2, downs);
		Assert.Equal(RMXGUIButtonStates.Disabled, b.buttonState);
	}

	[Fact]
	public void AHiddenButtonWithAPersistentUpMeshIsNotShown() {
		BootToMainMenu();
		RMXGUIButton howTo = hud.uiOptionsScreen.uiHowToPlayBtn;
		// The flag is set before the options screen opens. The How to Play button there must still
		// come up Hidden with its renderer off.
		howTo.persistentUpMesh = true;
		Click(hud.uiMainMenuScreen.uiOptionsBtn);
		Assert.Equal(RMXGUIButtonStates.Hidden, howTo.buttonState);
		Assert.False(howTo.GetComponent<Renderer>().enabled);
	}

	/// <summary>
	/// A humans value above 1 unticks player 2's CPU box. The loop waits in 0.1 second steps, up to
	/// 60 of them, for the game state, and the enemy reveal time is then zeroed.
	/// </summary>
	void ToGameInTouchMode(int humans) {
		Boot();
		// A touch at 640,360 switches the HUD into touch control mode.
		Play("touch 640 360", "wait 0.2");
		Assert.Equal(RMXGUI_ControlMode.TOUCH, hud.curControlMode);
		Play("Return", "wait 0.2");
		SQ_HUD_CharSelect chars = hud.uiCharSelectScreen;
		if (humans > 1) Click(chars.uiPlayer2CPUChk);
		Click(chars.uiContinueBtn);
		Play("Return", "wait 0.2");
		for (int i = 0; i < 60 && hud.curUIState != RMXGUI_UI_State.inGame; i++) Play("wait 0.1");
		mission.curLevel.enemyRevealTime = 0;
	}

	[Fact]
	public void TouchPadsDriveTheHumanPlayersAndThePauseButtonPauses() {
		ToGameInTouchMode(2);
		SQ_HUD_TouchControl t = hud.uiTouchControl;
		// With two humans, the two-player pad set is active and the one-player set is not.
		Assert.True(t.ui2PlayerButtonSet.gameObject.activeSelf);
		Assert.False(t.ui1PlayerButtonSet.gameObject.activeSelf);
		Assert.True(t.uiP1Left.gameObject.activeInHierarchy);

		// Each pad touch is checked against the sprite it should drive: the left and right pads
		// set facing, and the jump pad raises the jump count.
		Touch(t.uiP1Left);
		Assert.True(P(1).facingLeft);
		Touch(t.uiP2Left);
		Assert.True(P(2).facingLeft);
		Touch(t.uiP2Right);
		Assert.False(P(2).facingLeft);
		Touch(t.uiP2Jump);
		Assert.Equal(1, P(2).jumpCount);
		Play("wait 2");

		Click(t.uiPauseBtn);
		Assert.Equal(RMXGUI_UI_State.inGame_pause, hud.curUIState);
		AssertNoException();
	}

	[Fact]
	public void InTouchModeATouchPressesAMenuButton() {
		Boot();
		Play("touch 640 360", "wait 0.2");
		Assert.Equal(RMXGUI_ControlMode.TOUCH, hud.curControlMode);
		Touch(hud.uiMainMenuScreen.uiNewGameBtn);
		Assert.Equal(RMXGUI_UI_State.player_select, hud.curUIState);
	}

	[Fact]
	public void AHeldTouchOnP1sRightPadWalksPlayer1Right() {
		ToGameInTouchMode(1);
		float x = P(1).transform.position.x;
		// Holding the right pad for 1.5 seconds should carry player 1 more than one unit to the
		// right.
		Touch(hud.uiTouchControl.uiP1Right, 1.5f);
		Assert.True(P(1).transform.position.x > x + 1f, "walked from " + x + " to " + P(1).transform.position.x);
	}

	[Fact]
	public void AHeldPadStaysDownWhileAnotherFingerTouchesEmptyScreenAndADisabledPadStaysDisabled() {
		ToGameInTouchMode(1);
		float x = P(1).transform.position.x;
		Vector3 p = hud.hudCam.WorldToScreenPoint(hud.uiTouchControl.uiP1Right.transform.position);
		// One finger holds the right pad while a second rests 200 pixels above it for 1.5 seconds.
		// The pad must stay down throughout, so player 1 still covers more than a unit.
		Input.AddTouch(p.x, p.y);
		Input.AddTouch(p.x, p.y + 200f);
		Play("wait 1.5");
		Input.LiftTouches();
		Play("wait 0.1");
		Assert.True(P(1).transform.position.x > x + 1f, "walked from " + x + " to " + P(1).transform.position.x);

		RMXGUITouchButton jump = hud.uiTouchControl.uiP1Jump;
		// The wait lets the disabled state apply. A touch afterwards must leave the jump count at
		// 0.
		jump.SetBtnDisabled();
		Play("wait 0.1");
		Assert.Equal(RMXGUIButtonStates.Disabled, jump.buttonState);
		Touch(jump);
		Assert.Equal(0, P(1).jumpCount);
	}

	[Fact]
	public void ThePadsShowOnlyInTouchMode() {
		// Without a touch the mission runs in controller mode. The one-player set stays active but
		// its direction pads are off, and the pause button is still shown.
		StartMission();
		Assert.Equal(RMXGUI_ControlMode.CONTROLLER, hud.curControlMode);
		Assert.True(hud.uiTouchControl.ui1PlayerButtonSet.gameObject.activeSelf);
		Assert.False(hud.uiTouchControl.uiP1Left.gameObject.activeSelf);
		Assert.True(hud.uiTouchControl.uiPauseBtn.gameObject.activeInHierarchy);
	}

	[Fact]
	public void TheLetterboxAndCamerasFollowTheScreenShape() {
		// Each screen width and height maps to the expected letterbox offset, HUD orthographic
		// size and UI 3D camera field of view. Portrait 720x1280 gives the largest values, while
		// the wide 2400x1000 keeps the 3.55 size of 1280x720.
		var shapes = new Dictionary<(int, int), (float letterbox, float size, float fov)> {
			{ (720, 1280), (4.34f, 9.61f, 96.1f) }, { (1024, 768), (4.18f, 4.55f, 45.5f) }, { (1500, 1000), (4.155f, 4.10f, 41f) },
			{ (1280, 800), (4.17f, 3.85f, 38f) }, { (1280, 720), (4.155f, 3.55f, 35f) }, { (2400, 1000), (4.155f, 3.55f, 35.5f) },
		};
		foreach (var shape in shapes) {
			// Reset before resizing, so that each shape boots a fresh scene at its own screen
			// size.
			Engine.Reset();
			Screen.SetSize(shape.Key.Item1, shape.Key.Item2);
			Boot();
			// The letterbox bars are expected to sit symmetrically, the top one at +y and the
			// bottom one at -y.
			Assert.Equal(shape.Value.letterbox, hud.uiOnScreenVFX.letterBoxTop.transform.localPosition.y, 3);
			Assert.Equal(-shape.Value.letterbox, hud.uiOnScreenVFX.letterBoxBtm.transform.localPosition.y, 3);
			Assert.Equal(shape.Value.size, hud.hudCam.orthographicSize, 3);
			Assert.Equal(shape.Value.fov, hud.uiOnScreenVFX.camUI3D.fieldOfView, 3);
		}
	}

	[Fact]
	public void HintsPushEffectAndSpinnerFollowTheHud() {
		// The spinner is active right after the scene loads and must be gone 1.2 seconds later.
		Load("sqrl_game");
		Engine.Frame();
		hud = Camera.main.GetComponent<SQ_HUD>();
		SQ_HUD_OnScreenVFX fx = hud.uiOnScreenVFX;
		Assert.True(fx.uiLoadingAnimGO.activeSelf);
		Play("wait 1.2");
		Assert.False(fx.uiLoadingAnimGO.activeSelf);
		Play("wait 3", "Return", "wait 0.2");

		// With no touch so far, the controller hint is shown and the keyboard hint hidden.
		Assert.True(fx.uiControlController.activeSelf);
		Assert.False(fx.uiControlKeyboard.activeSelf);
		RMXGUIButton options = hud.uiMainMenuScreen.uiOptionsBtn;
		Click(options);
		// The push effect must move to the clicked button's x and be playing.
		Assert.Equal(options.transform.position.x, fx.uiButtonPushFX.transform.position.x, 3);
		Assert.True(fx.uiButtonPushFX.isPlaying);

		// an achievement's save shows the spinner on this screen
		Click(hud.uiOptionsScreen.uiDifficultySliderDec);
		// The second step down on the difficulty slider is expected to set IM_HERE_FOR_THE_STORY
		// and show the spinner while it saves.
		Click(hud.uiOptionsScreen.uiDifficultySliderDec);
		Assert.True(mission.player1Info.achievements.IM_HERE_FOR_THE_STORY);
		Assert.True(fx.uiLoadingAnimGO.activeSelf);
		Play("wait 1.2");
		Assert.False(fx.uiLoadingAnimGO.activeSelf);
	}

	[Fact]
	public void InVideoRecordModeTheOverlayIsPlacedUnderTheHud() {
		Load("sqrl_game");
		// The flag is set on the freshly loaded HUD before any frame runs, and hud is read again
		// after the wait.
		Camera.main.GetComponent<SQ_HUD>().videoRecordMode = true;
		Play("wait 0.1");
		hud = Camera.main.GetComponent<SQ_HUD>();
		GameObject overlay = hud.uiOnScreenVFX.uiVideoOverlay;
		Assert.NotNull(overlay);
		// The overlay must be parented to the HUD transform, rendered, and on the UI 3D layer.
		Assert.Equal(hud.transform, overlay.transform.parent);
		Assert.True(overlay.GetComponent<Renderer>().enabled);
		Assert.Equal(hud.layerUI3D, overlay.layer);
	}

	[Fact]
	public void TheValueBarPlacesItsReticleAndTheMouseDragsItAlongItsTrack() {
		Load("RMXVFX_Example");
		Engine.Frame();
		RMXGUIValueBar bar = GameObject.Find("reticle").GetComponent<RMXGUIValueBar>();
		Assert.True(bar.triggerWithBar);
		// At 25 percent the text reads 025 and the reticle sits at -6 + 4 * 0.25 = -5, which puts
		// the track's start at x -6 and its length at 4 units.
		bar.SetToPercent(0.25f);
		Assert.Equal("025", bar.valueTextMsh.text);
		Assert.Equal(-6f + 4f * 0.25f, bar.transform.position.x, 4);

		// Pressing at world x -3 moves the reticle there on the first frame. The text updates a
		// frame later to 075, since (-3 + 6) / 4 = 0.75.
		Vector3 at = Camera.main.WorldToScreenPoint(new Vector3(-3f, -3f, 0f));
		Input.SetMousePosition(at.x, at.y);
		Input.SetKey(KeyCode.Mouse0, true);
		Engine.Frame();
		Assert.Equal(-3f, bar.transform.position.x, 3);
		Engine.Frame();
		Assert.Equal("075", bar.valueTextMsh.text);
		Input.SetKey(KeyCode.Mouse0, false);
		// Releasing the mouse button must clear wasHolding.
		Engine.Frame();
		Assert.False(bar.wasHolding);

		// dragged past the start pole it reads 0 at the pole, and drags back along the track from there
		at = Camera.main.WorldToScreenPoint(new Vector3(-6.4f, -3f, 0f));
		// -6.4 lies 0.4 before the start at -6, so the value is held at 000.
		Input.SetMousePosition(at.x, at.y);
		Input.SetKey(KeyCode.Mouse0, true);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("000", bar.valueTextMsh.text);
		at = Camera.main.WorldToScreenPoint(new Vector3(-5f, -3f, 0f));
		Input.SetMousePosition(at.x, at.y);
		Engine.Frame();
		// Moving to -5 without releasing brings the reticle back onto the track at -5.
		Assert.Equal(-5f, bar.transform.position.x, 3);
	}

	[Fact]
	public void IconPagesFillTheEightSlotsAndFallBackPastTheLastIcon() {
		Load("RMXVFX_Example");
		SQ_IconManager icons = GameObject.Find("iconManager").GetComponent<SQ_IconManager>();
		// Page 0 fills the slots with icons 1 to 8 and page 1 starts at 9. The third slot on page
		// 1 would be a level with no icon, so it gets failTexture and the error is logged.
		icons.GoToPage(0);
		Assert.Equal("icon_level_1", icons.levelSlotMats[0].mainTexture.name);
		Assert.Equal("icon_level_8", icons.levelSlotMats[7].mainTexture.name);
		icons.GoToPage(1);
		Assert.Equal("icon_level_9", icons.levelSlotMats[0].mainTexture.name);
		Assert.Equal("icon_level_10", icons.levelSlotMats[1].mainTexture.name);
		Assert.Equal(icons.failTexture, icons.levelSlotMats[2].mainTexture);
		Assert.Contains("ERR >> IconManager: no texture for this level", log);
	}
}
