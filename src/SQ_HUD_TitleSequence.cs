/*
 * Drives the loading and title screens. SwitchToLoadingScreen shows the loading view, and each
 * UpdateLoadingTime call advances a counter until it reaches loadingTimeSec, then moves the HUD to
 * the title state. SwitchToTitleScreen shows the title view. UpdateFromHUD, called by the HUD
 * since Update is empty, polls the start button, mouse, touch, and pad buttons. The first input
 * sets curControlMode to keyboard, touch or controller and switches to the main menu.
 */
using UnityEngine;

public class SQ_HUD_TitleSequence : MonoBehaviour{
	
	//my Master HUD controller
	public SQ_HUD hud;

	public RMXGUIButton uiStartGameBtn;
	public GameObject uiLoadingScreen;
	public GameObject uiTitleScreen;
	/// <summary>
	/// Counts UpdateLoadingTime calls; with the default of 3, the third call triggers the switch.
	/// </summary>
	public int timeToLoadComplete;
	public int loadingTimeSec = 3;
	
	void Start(){
	}

	void Update(){
	}

	public void UpdateFromHUD(){
		
		// The on-screen start button was clicked; it is reset to Up before the state change.
		if(uiStartGameBtn.buttonState == RMXGUIButtonStates.Down){
			uiStartGameBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownStartGame);
			hud.PlayBtnVFX(uiStartGameBtn.gameObject);
			hud.curControlMode = RMXGUI_ControlMode.KEYBOARD;
			hud.uiOnScreenVFX.UpdateControlMode();
			hud.SwitchUIState(RMXGUI_UI_State.main_menu);
		}

		// A mouse press with no touches counts as keyboard mode; the touch check keeps
		// touch-simulated mouse events out of this branch.
		if(Input.GetMouseButtonDown(0) && Input.touchCount == 0){
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownStartGame);
			hud.PlayBtnVFX(uiStartGameBtn.gameObject);
			hud.curControlMode = RMXGUI_ControlMode.KEYBOARD;
			hud.uiOnScreenVFX.UpdateControlMode();
			hud.SwitchUIState(RMXGUI_UI_State.main_menu);
			
		}
		
		// Several branches can fire in the same frame. Each one calls SwitchUIState, and the last
		// one decides curControlMode.
		if(Input.touchCount > 0){
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownStartGame);
			hud.PlayBtnVFX(uiStartGameBtn.gameObject);
			hud.curControlMode = RMXGUI_ControlMode.TOUCH;
			hud.uiOnScreenVFX.UpdateControlMode();
			hud.SwitchUIState(RMXGUI_UI_State.main_menu);
			
		}
		
		// Pad buttons act on release and select controller mode.
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.FIRE_1)){
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownStartGame);
			hud.PlayBtnVFX(uiStartGameBtn.gameObject);
			hud.curControlMode = RMXGUI_ControlMode.CONTROLLER;
			hud.uiOnScreenVFX.UpdateControlMode();
			hud.SwitchUIState(RMXGUI_UI_State.main_menu);
		}
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownStartGame);
			hud.PlayBtnVFX(uiStartGameBtn.gameObject);
			hud.curControlMode = RMXGUI_ControlMode.CONTROLLER;
			hud.uiOnScreenVFX.UpdateControlMode();
			hud.SwitchUIState(RMXGUI_UI_State.main_menu);
		}
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)){
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownStartGame);
			hud.PlayBtnVFX(uiStartGameBtn.gameObject);
			hud.curControlMode = RMXGUI_ControlMode.CONTROLLER;
			hud.uiOnScreenVFX.UpdateControlMode();
			hud.SwitchUIState(RMXGUI_UI_State.main_menu);
		}
		
			// Each player's start button name is that player's prefix joined with the BTN_START
			// name from their layout, so all four players can leave the title screen.
			if(Input.GetButtonUp(hud.missionControl.player1Info.curPlayerPrefix+hud.missionControl.player1Info.curLayout.BTN_START)){
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownStartGame);
				hud.PlayBtnVFX(uiStartGameBtn.gameObject);
				hud.curControlMode = RMXGUI_ControlMode.CONTROLLER;
				hud.uiOnScreenVFX.UpdateControlMode();
				hud.SwitchUIState(RMXGUI_UI_State.main_menu);
			}
			if(Input.GetButtonUp(hud.missionControl.player2Info.curPlayerPrefix+hud.missionControl.player2Info.curLayout.BTN_START)){
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownStartGame);
				hud.PlayBtnVFX(uiStartGameBtn.gameObject);
				hud.curControlMode = RMXGUI_ControlMode.CONTROLLER;
				hud.uiOnScreenVFX.UpdateControlMode();
				hud.SwitchUIState(RMXGUI_UI_State.main_menu);
			}
			if(Input.GetButtonUp(hud.missionControl.player3Info.curPlayerPrefix+hud.missionControl.player3Info.curLayout.BTN_START)){
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownStartGame);
				hud.PlayBtnVFX(uiStartGameBtn.gameObject);
				hud.curControlMode = RMXGUI_ControlMode.CONTROLLER;
				hud.uiOnScreenVFX.UpdateControlMode();
				hud.SwitchUIState(RMXGUI_UI_State.main_menu);
			}
			if(Input.GetButtonUp(hud.missionControl.player4Info.curPlayerPrefix+hud.missionControl.player4Info.curLayout.BTN_START)){
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownStartGame);
				hud.PlayBtnVFX(uiStartGameBtn.gameObject);
				hud.curControlMode = RMXGUI_ControlMode.CONTROLLER;
				hud.uiOnScreenVFX.UpdateControlMode();
				hud.SwitchUIState(RMXGUI_UI_State.main_menu);
			}
		
	}
	public void UpdateLoadingTime(){
		// The switch fires again on every call once the count reaches the limit.
		timeToLoadComplete++;
		if(timeToLoadComplete >= loadingTimeSec){
			hud.SwitchUIState(RMXGUI_UI_State.title_screen);
		}
	}
	
	public void SwitchToLoadingScreen(){
		
		uiLoadingScreen.SetActive(true);
		uiTitleScreen.SetActive(false);
		hud.sndManager.PlayUISound(hud.sndManager.loadingCompanyScreenSnd);
	
	}
	public void SwitchToTitleScreen(){
		
		// Builds one log line per connected joystick name.
		string tmpJoystickName = string.Empty;
		
		for(int i = 0; i < Input.GetJoystickNames().Length; i++)
		{
			tmpJoystickName += "JoystickName["+i+"] "+Input.GetJoystickNames()[i]+ "\n";
		}
		Debug.Log("TitleScreen >>> \n"+tmpJoystickName);
		
		// Resets the start button so it does not open the screen already pressed.
		uiStartGameBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
		uiLoadingScreen.SetActive(false);
		uiTitleScreen.SetActive(true);
		hud.sndManager.PlayUISound(hud.sndManager.titleLogoSnd);
		
	}
	
}
