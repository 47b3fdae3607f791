/*
 * Finds the RMXGUIButton components under this object, shows or hides them, and turns a pressed
 * button into a HUD action chosen by its GameObject name. SetupDebugButtons or ShowAll fills
 * debugButtons. HandleDebugScreen then checks every button on each call and acts on those in the
 * Down state. Level unlocking goes through hud.missionControl and saves player 1's progress.
 */
using UnityEngine;
using System;

public class SQ_HUD_DebugMenu : MonoBehaviour {
	public SQ_HUD hud;
	public RMXGUIButton[] debugButtons;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetupDebugButtons(){
		debugButtons = this.GetComponentsInChildren<RMXGUIButton>();
		gameObject.SetActive(true);
	}
	public void ShowAll(){
		// Refills the array when it is empty, so ShowAll still finds buttons if SetupDebugButtons
		// found none earlier.
		if(debugButtons.Length < 1){
			debugButtons = this.GetComponentsInChildren<RMXGUIButton>();
			Debug.Log("debugButtons.length: " + debugButtons.Length);
		}
		for (int i=0;i<debugButtons.Length;++i){
			debugButtons[i].SetEnabledUp(true, RMXGUIButtonStates.Up);
		}

		hud.missionControl.AddInDebugLevels ();
	}
	public void HideAll(){
		for (int i=0;i<debugButtons.Length;++i){
			debugButtons[i].SetDisableHidden(true, RMXGUIButtonStates.Up);
		}
	}
	
	public void HandleDebugScreen(){
		for (int i=0;i<debugButtons.Length;++i){
			// Characters at index 11 and 12 of the name pick a level, so a name with "01" there
			// moves to level 1.
			string cleanName = debugButtons[i].gameObject.name.Substring(11,2);

			if(debugButtons[i].buttonState == RMXGUIButtonStates.Down){
				// The prefix checks and level-code checks are independent, so a name that matches
				// both runs both actions.
				if (debugButtons[i].gameObject.name.StartsWith("Re")){
					hud.RestartGame();
				}
				if (debugButtons[i].gameObject.name.StartsWith("Co")){
					hud.HideDebugScreen();
				}
				if (debugButtons[i].gameObject.name.StartsWith("Unl")){
					UnlockAllLevels();
				}
				if (cleanName == "00") {
					hud.MoveToLevel (0);
				}
				if (cleanName == "01") {
					hud.MoveToLevel (1);
				}
				if (cleanName == "02") {
					hud.MoveToLevel (2);
				}
				if (cleanName == "99") {
					// "99" means the last prefab: with 5 level prefabs it moves to index 4.
					hud.MoveToLevel (hud.missionControl.levelPrefabs.Count-1);
                }
			}
		}
	}


    
	public void UnlockAllLevels(){
		if(hud != null){
			// Debug levels are added first, so the unlocked index also covers them. With 5 prefabs
			// after adding, lastLevelIndexUnlocked becomes 4 before saving.
			if(!hud.missionControl.debugLevelsAdded){
				hud.missionControl.AddInDebugLevels();
			}
			hud.missionControl.player1Info.lastLevelIndexUnlocked = hud.missionControl.levelPrefabs.Count -1;
			hud.missionControl.player1Info.SaveSaveData();
		}
	}
}
