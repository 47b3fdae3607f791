using UnityEngine;

// The scenes the start can load, by name.
public static partial class Scenes
{
	public static void Register() {
		Engine.RegisterScene("sqrl_game", Game);
		Engine.RegisterScene("BELREBEX_GamepadTest", GamepadTest);
		Engine.RegisterScene("RMXVFX_Example", VfxExample);
	}
}
