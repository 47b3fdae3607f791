/*
 * Exercises the F2 debug menu (open, close, unlock all levels, restart the scene, show a level)
 * and the F3 gamepad tester scene. Restart reloads the scene, so the test fetches the new HUD from
 * the main camera and checks that the unlock state came back from the save file. The tester checks
 * follow one simulated pad's buttons and axes frame by frame.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Issue: the debug menu (F2), restart, and the gamepad tester scene (F3).
public class DebugAndGamepadTests : GameTest
{
	/// <summary>
	/// GameObject.Find gives null for a missing name, so a wrong name fails here with a null
	/// reference.
	/// </summary>
	RMXGUIButton DebugButton(string name) { return GameObject.Find(name).GetComponent<RMXGUIButton>(); }

	[Fact]
	public void F2OpensAndClosesTheDebugMenu() {
		BootToMainMenu();
		Play("F2", "wait 0.1");
		Assert.True(hud.m_debugScreen);
		Assert.True(hud.uiDebugScreen.gameObject.activeSelf);
		Assert.Equal(RMXGUIButtonStates.Up, DebugButton("ContinueGameBtn").buttonState);
		Play("F2", "wait 0.1");
		Assert.False(hud.m_debugScreen);
		Play("F2", "wait 0.1");
		// F2 pressed a third time reopens the menu, so Continue has a screen to close.
		Click(DebugButton("ContinueGameBtn"));
		Assert.False(hud.uiDebugScreen.gameObject.activeSelf);
		AssertNoException();
	}

	[Fact]
	public void DebugUnlockWritesTheSaveAndRestartReloadsTheScene() {
		BootToMainMenu();
		Play("F2", "wait 0.1");
		Click(DebugButton("UnlockLevelsBtn"));
		Assert.Equal(mission.levelPrefabs.Count - 1, mission.player1Info.lastLevelIndexUnlocked);
		byte[] save = File.ReadAllBytes(Path.Combine(dataPath, "sqrl_save.dat"));
		// The save begins with the unlocked index as a 4-byte int in BitConverter's machine byte
		// order.
		Assert.Equal(mission.levelPrefabs.Count - 1, System.BitConverter.ToInt32(save, 0));

		SQ_HUD before = hud;
		Click(DebugButton("RestartGameBtn"));
		// Four seconds let the reload finish before the new HUD is looked up.
		Play("wait 4");
		hud = Camera.main.GetComponent<SQ_HUD>();
		Assert.NotSame(before, hud);
		// The old HUD is destroyed, seen through the overloaded == rather than a plain null check.
		Assert.True(before == null);
		Assert.Equal(RMXGUI_UI_State.title_screen, hud.curUIState);
		Assert.Equal(mission.levelPrefabs.Count - 1, mission.player1Info.lastLevelIndexUnlocked);
		AssertNoException();
	}

	[Fact]
	public void DebugLevelButtonsShowTheirLevel() {
		BootToMainMenu();
		Play("F2", "wait 0.1");
		Click(DebugButton("DebugLevel_01"));
		Assert.Equal(1, mission.curLevelIndex);
		Assert.Equal(1, mission.curLevel.id);
		Assert.NotNull(mission.player1Info.playerGO);
	}

	[Fact]
	public void F3LoadsTheGamepadTesterWhichPicksThePadsLayoutAndFollowsItsButtonsAndAxes() {
		BootToMainMenu();
		// The pads command names the connected pad, from which the tester picks the XBOX layout.
		Play("pads Controller (Xbox One For Windows)", "F3", "wait 0.1");
		Assert.Equal("BELREBEX_GamepadTest", Engine.sceneName);
		BELREBEXGamepad_Tester tester = GameObject.Find("BELREBEXGamepad_Tester").GetComponent<BELREBEXGamepad_Tester>();
		Assert.Equal(BELREBEXGamepad_Type.XBOX, tester.curLayout.curType);
		Assert.Contains("Xbox One", tester.uiJoystickNamesTxt.text);

		Input.SetButton("P2 button 1", true);
		Engine.Frame();
		Assert.Equal(tester.player_two.downMat, tester.player_two.button_B.sharedMaterial);
		Input.SetButton("P2 button 1", false);
		Engine.Frame();
		Assert.Equal(tester.player_two.upMat, tester.player_two.button_B.sharedMaterial);

		Vector3 start = tester.player_one.analog_LS.transform.position;
		Play("axis P1 X axis -1", "axis P1 Y axis 0.5");
		// The stick moves by 0.2 per axis unit with x mirrored: x axis -1 gives +0.2 and y axis
		// 0.5 gives +0.1.
		Assert.Equal(start.x + 0.2f, tester.player_one.analog_LS.transform.position.x, 4);
		Assert.Equal(start.y + 0.1f, tester.player_one.analog_LS.transform.position.y, 4);
		Assert.Equal("X -1\nY 0.5", tester.player_one.txt_LS_axis.text);
		AssertNoException();
	}
}
