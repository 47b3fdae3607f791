/*
 * Holds the on-screen touch controls: a pause button, plus left, right, eat and jump buttons for
 * each of four players, and a player count. Its Start and Update are empty, so it has no behavior
 * of its own.
 */
using UnityEngine;

public class SQ_HUD_TouchBtnSet : MonoBehaviour {

	//P1
	public RMXGUIButton uiPauseBtn;
	public RMXGUITouchButton uiP1Left;
	public RMXGUITouchButton uiP1Right;
	public RMXGUITouchButton uiP1Eat;
	public RMXGUITouchButton uiP1Jump;
	//P2
	public RMXGUITouchButton uiP2Left;
	public RMXGUITouchButton uiP2Right;
	public RMXGUITouchButton uiP2Eat;
	public RMXGUITouchButton uiP2Jump;
	///P3
	public RMXGUITouchButton uiP3Left;
	public RMXGUITouchButton uiP3Right;
	public RMXGUITouchButton uiP3Eat;
	public RMXGUITouchButton uiP3Jump;
	//P4
	public RMXGUITouchButton uiP4Left;
	public RMXGUITouchButton uiP4Right;
	public RMXGUITouchButton uiP4Eat;
	public RMXGUITouchButton uiP4Jump;
	
	public int numPlayers = 1;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
