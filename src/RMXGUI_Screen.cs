using UnityEngine;

public class RMXGUI_Screen : MonoBehaviour {
	/// CONTROL
	public RMXGUI_HUD hud;
	public RMXGUIButton uiConsoleSelectedBtn;
	protected bool m_canButton;
	protected bool m_canMove_h = true;
	protected bool m_canMove_v = true;

	// INITIALISATION
	// Use this for initialization
	void Start () {
	}

	// MAIN UPDATE LOOP
	// Update is called once per frame
	void Update () {
	}
}
