using UnityEngine;

public class RMXGUI_HUD : MonoBehaviour {
	public Camera hudCam;

	protected int frameCount = 0;
	protected float nextUpdate = 0;
	public float updateRate = 4;
	protected float fps = 0;

	public RMXGUI_ControlMode curControlMode = RMXGUI_ControlMode.KEYBOARD;
	public bool uiInteract = false;
	public bool videoRecordMode = false;

	public bool m_ready = true;

	// INITIALISATION
	// Use this for initialization
	void Start () {
	}

	// MAIN UPDATE LOOP
	// Update is called once per frame
	void Update () {
	}
}
