using System.Globalization;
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
		hud = Camera.main.GetComponent<SQ_HUD>();
		Assert.Equal(RMXGUI_UI_State.title_screen, hud.curUIState);
	}

	protected void BootToMainMenu() {
		Boot();
		Play("Return", "wait 0.2");
		Assert.Equal(RMXGUI_UI_State.main_menu, hud.curUIState);
	}

	/// <summary>Clicks the object where the HUD camera shows it.</summary>
	protected void Click(Component c) {
		Vector3 p = hud.hudCam.WorldToScreenPoint(c.transform.position);
		Play(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", p.x, p.y), "wait 0.1");
	}

	/// <summary>Touches the object where the HUD camera shows it.</summary>
	protected void Touch(Component c) {
		Vector3 p = hud.hudCam.WorldToScreenPoint(c.transform.position);
		Play(string.Format(CultureInfo.InvariantCulture, "touch {0} {1}", p.x, p.y));
	}
}
