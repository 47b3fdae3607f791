/*
 * Builds the gamepad tester, made of a root object with the tester component and its layout, a
 * main camera, two status texts, and four pad pictures 4 apart from x -6 to 6, one per player
 * field. PadPicture lays one pad out as quads and texts around its own origin and returns the
 * component that holds them, and all four pictures share the same two materials.
 */
using UnityEngine;
using static Build;

// Scene BELREBEX_GamepadTest: the gamepad tester with a pad picture (its buttons and sticks) per player.
public static partial class Scenes
{
	static void GamepadTest() {
		GameObject root = Obj("BELREBEXGamepad_Tester");
		// The camera stands at z -10 and carries the MainCamera tag, which Unity's Camera.main
		// looks up.
		Camera cam = Obj("Main Camera", null, 0f, 0f, -10f).AddComponent<Camera>();
		cam.gameObject.tag = "MainCamera";
		BELREBEXGamepad_Tester tester = root.AddComponent<BELREBEXGamepad_Tester>();
		tester.curLayout = Obj("Layout", root.transform).AddComponent<BELREBEXGamepad_Layout>();
		tester.uiRawDataTxt = Text("uiRawDataTxt", root.transform, 0f, 4f);
		tester.uiJoystickNamesTxt = Text("uiJoystickNamesTxt", root.transform, 0f, 3.5f);
		// Only their names tell these two materials apart.
		Material up = Mat(), down = Mat();
		up.name = "btn_up";
		down.name = "btn_down";
		tester.player_one = PadPicture("P1", root.transform, -6f, up, down);
		tester.player_two = PadPicture("P2", root.transform, -2f, up, down);
		tester.player_three = PadPicture("P3", root.transform, 2f, up, down);
		tester.player_four = PadPicture("P4", root.transform, 6f, up, down);
	}

	static BELREBEXGamepad_Test_Buttons PadPicture(string name, Transform parent, float x, Material up, Material down) {
		GameObject go = Obj(name, parent, x, 0f);
		BELREBEXGamepad_Test_Buttons b = go.AddComponent<BELREBEXGamepad_Test_Buttons>();
		b.upMat = up;
		b.downMat = down;
		// Face buttons sit right of the origin (x 0.5 to 1.5) and the arrows mirror them on the
		// left, shoulders are above at y 1 and 1.5, and the sticks are below at y -1.5 with their
		// axis texts at -2.
		b.button_A = Quad("button_A", go.transform, 1f, -1f);
		b.button_B = Quad("button_B", go.transform, 1.5f, -0.5f);
		b.button_X = Quad("button_X", go.transform, 0.5f, -0.5f);
		b.button_Y = Quad("button_Y", go.transform, 1f, 0f);
		b.button_UP = Quad("button_UP", go.transform, -1f, 0f);
		b.button_DOWN = Quad("button_DOWN", go.transform, -1f, -1f);
		b.button_LEFT = Quad("button_LEFT", go.transform, -1.5f, -0.5f);
		b.button_RIGHT = Quad("button_RIGHT", go.transform, -0.5f, -0.5f);
		b.button_L1 = Quad("button_L1", go.transform, -1f, 1f);
		b.button_L2 = Quad("button_L2", go.transform, -1f, 1.5f);
		b.button_R1 = Quad("button_R1", go.transform, 1f, 1f);
		b.button_R2 = Quad("button_R2", go.transform, 1f, 1.5f);
		b.button_START = Quad("button_START", go.transform, 0.3f, 0.3f);
		b.button_BACK = Quad("button_BACK", go.transform, -0.3f, 0.3f);
		b.analog_LS = Quad("analog_LS", go.transform, -0.5f, -1.5f);
		b.analog_RS = Quad("analog_RS", go.transform, 0.5f, -1.5f);
		b.txt_LS_axis = Text("txt_LS_axis", go.transform, -0.5f, -2f);
		b.txt_RS_axis = Text("txt_RS_axis", go.transform, 0.5f, -2f);
		return b;
	}
}
