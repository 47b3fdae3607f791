/*
 * Runs the options screen that the main menu and the pause menu share. It keeps difficulty, music
 * volume, sound volume and anti-alias level as whole steps from 0 to 4, saves them as JSON under
 * the persistent data path and pushes them to the HUD's mission control, music and sound managers
 * and in-game camera. ShowAll loads the saved values, then SwitchMode shows the button set for the
 * current context and rewires controller navigation, and UpdateSliderPositions moves each marker
 * to match its value. UpdateFromHUD handles each frame's input: it moves the highlighted button
 * with the stick, gates presses with m_canButton, and acts on any button found in the Down state
 * by setting it Up again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class SQ_HUD_Options : MonoBehaviour {

	//Handles to our HUD
	public SQ_HUD hud;

	//Various difficulty options
	public RMXGUIButton uiDifficultyBtn;
	public RMXGUIButton uiDifficultySliderDec;
	public GameObject uiDifficultySliderMarker;
	public RMXGUIButton uiDifficultySliderInc;
	/// <summary>
	/// Mirror of the mission control difficulty as a 0–4 step; UpdateSliderPositions rereads it
	/// from mission control on every call, so writing it here only lasts until the next refresh.
	/// </summary>
	public int difficultyVal;

	//Various music options
	public RMXGUIButton uiMusicBtn;
	public RMXGUIButton uiMusicSliderDec;
	public GameObject uiMusicSliderMarker;
	public RMXGUIButton uiMusicSliderInc;
	/// <summary>
	/// Stored as a float but only stepped by whole units and cut to an int when clamped;
	/// MusicVolUpdate turns it into a level of value / 5, so the top step 4 gives 0.8.
	/// </summary>
	public float musicVolumeVal;

	//Various sound options
	public RMXGUIButton uiSoundBtn;
	public RMXGUIButton uiSoundSliderDec;
	public GameObject uiSoundSliderMarker;
	public RMXGUIButton uiSoundSliderInc;
	/// <summary>
	/// A start value of 2 becomes a sound level of 0.4 once SoundVolUpdate runs.
	/// </summary>
	public float soundVolumeVal = 2;

	//Various anti alias options
	public RMXGUIButton uiAntiAliasBtn;
	public RMXGUIButton uiAntiAliasSliderDec;
	public GameObject uiAntiAliasSliderMarker;
	public RMXGUIButton uiAntiAliasSliderInc;
	/// <summary>
	/// Step 0–4 that AntiAliasChange maps to a camera quality mode; 2 is the mode with no
	/// anti-aliasing.
	/// </summary>
	public int antiAliasVal = 2;

	//Various points that the sliders are on
	public List<GameObject> uiSliderPositions;

	//Multiple usages but denote the buttons
	public RMXGUIButton uiHowToPlayBtn;
	public RMXGUIButton uiLeaderboardsBtn;
	public RMXGUIButton uiExitToMainMenuBtn;
	public RMXGUIButton uiResumeGameBtn;
	public GameObject uiPausedLabel;
	public RMXGUIButton uiBackBtn;
	public GameObject uiScreenBg;

	//In game ui icons
	public RMXGUIButton uiConsoleSelectedBtn;
	public RMXGUIButton uiControlTapBtn;
	public RMXGUIButton uiControlControllerBtn;
	public RMXGUIButton uiControlKeyboardBtn;

	//Some checkers for possible menu movement
	private bool m_canMove_h = true;
	private bool m_canMove_v = true;

	//Must have this or otherwise we can have some unwanted
	//button presses on so we must carefully verify when we
	//can press which button!
	private bool m_canButton;

	// Use this for initialization
	void Start () {
		//Default anti alias setting
		antiAliasVal = 2;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//Load the options data
	public void LoadOptionsData(){

		// Shown on both load and save paths before any file work.
		hud.uiOnScreenVFX.ShowLoadingSpinner();

		//Search for the saved options file
		Debug.Log(">> Loading options from " + Application.persistentDataPath);

		// With no file the current field values stay as they are, and nothing is applied to the
		// managers or sliders here; the path must match the one SaveOptionsData writes.
		if (File.Exists(Application.persistentDataPath + "/sqrl_options.dat")) {
			SQ_OptionsData sc = null;
			try {
				// Malformed JSON raises ArgumentException, which is mapped to null so a damaged
				// file is ignored instead of thrown.
				sc = JsonUtility.FromJson<SQ_OptionsData>(File.ReadAllText(Application.persistentDataPath + "/sqrl_options.dat"));
			} catch (System.ArgumentException) {
				sc = null;
			}

			// Return before touching any field, so a bad file leaves the earlier settings in
			// place.
			if (sc == null) {
				return;
			}

			Debug.Log(">> Loading success");

			// Difficulty goes to mission control first because UpdateSliderPositions reads it back
			// from there instead of from difficultyVal.
			difficultyVal = sc.difficultyVal;
			hud.missionControl.SetDifficultyFromInt(difficultyVal);
			musicVolumeVal = sc.musicVolumeVal;
			soundVolumeVal = sc.soundVolumeVal;
			antiAliasVal = sc.antiAliasVal;

			// Each update clamps to 0–4 before applying; AntiAliasChange(0) applies the loaded
			// step without moving it, which can also fire the achievements for steps 0, 1 and 4.
			MusicVolUpdate();
			SoundVolUpdate();
			AntiAliasChange(0);

			UpdateSliderPositions();
		}
	}

	//Save the options data
	public void SaveOptionsData(){

		hud.uiOnScreenVFX.ShowLoadingSpinner();

		//Save the options file
		Debug.Log(">> Saving to " + Application.persistentDataPath);

		// Only these four values are copied into the saved record.
		SQ_OptionsData sc = new SQ_OptionsData();
		sc.difficultyVal = difficultyVal;
		sc.musicVolumeVal = musicVolumeVal;
		sc.soundVolumeVal = soundVolumeVal;
		sc.antiAliasVal = antiAliasVal;

		// WriteAllText replaces the whole file on each save.
		File.WriteAllText(Application.persistentDataPath + "/sqrl_options.dat", JsonUtility.ToJson(sc));
	}

	//Update from HUD input
	public void UpdateFromHUD(){

		//Keep controller input updated
		if(Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < 0.2f&&
		   Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > -0.2f){
			m_canMove_v = true;

			if(uiConsoleSelectedBtn != null &&
			   uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down){
				uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
			}
		}
		
		// Same re-arming for the horizontal axis.
		if(Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < 0.2f&&
		   Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > -0.2f){
			m_canMove_h = true;

			if(uiConsoleSelectedBtn != null &&
			   uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down){
				uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
			}
		}
		
		//////////////////////////////////////
		// Keep input consistent
		if(m_canMove_h){	
			// A step needs the axis past ±0.7 and a neighbour link; with no link the selection
			// stays put. For example, the axis at 0.8 with controller_right set moves one button,
			// and holding it at 0.8 moves no further until it drops inside ±0.2.
			if(Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < -0.7f&& //LEFT
			   uiConsoleSelectedBtn.controller_left != null){
				m_canMove_h = false;
				
				SetAllNavBtnsUp();
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				
				// The old button is reset to Up before the selection moves; the new one gets its
				// hover look only when the stick returns to the dead zone.
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_left;
			}
			
			if(Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > 0.7f&& //RIGHT
			   uiConsoleSelectedBtn.controller_right != null){
				m_canMove_h = false;
				
				SetAllNavBtnsUp();
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_right;
			}	
		//Vertical Nav
		}if(m_canMove_v){
			if(Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > 0.7f&& //UP
			   uiConsoleSelectedBtn.controller_above != null){
				m_canMove_v = false;
				
				SetAllNavBtnsUp();
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_above;
			}
			
			if(Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < -0.7f&& //DOWN
			   uiConsoleSelectedBtn.controller_below != null){
				m_canMove_v = false;
				
				SetAllNavBtnsUp();	
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_below;
			}
		}

		//NOTE: -------------- INGAME OPTIONS ---------------------
		if(hud.isInGame){
			//Make sure we need to lift our finger before 
			//pressing the button
			if(Input.GetMouseButtonDown(0)){
				// Any fresh press arms m_canButton; until then the early return below also skips
				// the control-mode and slider handling further down.
				m_canButton = true;
			}
			
			//Make sure we need to lift our finger before 
			//pressing the button
			if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)){				
				m_canButton = true;
			}
			
			//Make sure we need to lift our finger before 
			//pressing the button
			if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL)){				
				m_canButton = true;
			}
			
			//Can't do anything since we dont'
			//meet requirements
			if(!m_canButton){
				return;
			}
			
			//Obey the controller rules an
			//finish up our selected button
			if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){
				// Releasing submit presses the selected button; its Down state is then picked up
				// by the checks that follow in this same call.
				uiConsoleSelectedBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
			}
			
			//Obey the controller rules an
			//finish up our selected button
			if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)){
				// In the pause menu, releasing cancel presses Resume, which switches back to the
				// game in this same call.
				uiResumeGameBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
			}
			
			//ui change - continue to how to play
			if(uiHowToPlayBtn.buttonState == RMXGUIButtonStates.Down){
				uiHowToPlayBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
				hud.PlayBtnVFX(uiHowToPlayBtn.gameObject);
				hud.SwitchUIState(RMXGUI_UI_State.how_to_playA);
			}
			
			//ui change - continue to leaderboards
			if(uiLeaderboardsBtn.buttonState == RMXGUIButtonStates.Down){
				uiLeaderboardsBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
				hud.PlayBtnVFX(uiLeaderboardsBtn.gameObject);
			}

			//ui change - resume the game
			if(uiResumeGameBtn.buttonState == RMXGUIButtonStates.Down){
				uiResumeGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
				hud.PlayBtnVFX(uiResumeGameBtn.gameObject);
				hud.SwitchUIState(RMXGUI_UI_State.inGame);
			}
			
			//ui change - back to main menu
			if(uiExitToMainMenuBtn.buttonState == RMXGUIButtonStates.Down){
				uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
				hud.PlayBtnVFX(uiExitToMainMenuBtn.gameObject);
				
				//Save a back up as a safety net
				SaveOptionsData();
				
				// Leaving the level goes to a confirm state instead of straight to the main menu.
				hud.SwitchUIState(RMXGUI_UI_State.exitLevel_confirm);
			}
			
		//NOTE: ------------ MAIN MENU OPTIONS ------------------------
		}else{
			//Make sure we need to lift our finger before 
			//pressing the button
			if(Input.GetMouseButtonDown(0)){
				m_canButton = true;
			}
			
			//Make sure we need to lift our finger before 
			//pressing the button
			if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)){
				m_canButton = true;
			}
			
			//Make sure we need to lift our finger before 
			//pressing the button
			if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL)){				
				m_canButton = true;
			}
			
			//Can't do anything since we dont'
			//meet requirements
			if(!m_canButton){
				return;
			}
			
			//Obey the controller rules an
			//finish up our selected button
			if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){
				uiConsoleSelectedBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
			}
			
			//Obey the controller rules an
			//finish up our selected button
			if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)){
				// In the main menu, releasing cancel presses Back, which saves and returns to the
				// main menu.
				uiBackBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
			}
			
			//ui change - back to main menu
			if(uiBackBtn.buttonState == RMXGUIButtonStates.Down){
				uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);

				//Save a back up as a safety net
				SaveOptionsData();

				hud.SwitchUIState(RMXGUI_UI_State.main_menu);
			}
		}

		//ui change - change controllers
		if(uiControlControllerBtn.buttonState == RMXGUIButtonStates.Down && hud.curControlMode != RMXGUI_ControlMode.CONTROLLER){

			uiConsoleSelectedBtn = uiControlControllerBtn;
			uiControlControllerBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiControlKeyboardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiControlTapBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

			hud.curControlMode = RMXGUI_ControlMode.CONTROLLER;

			hud.uiOnScreenVFX.UpdateControlMode();
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
			hud.PlayBtnVFX(uiControlControllerBtn.gameObject);
		}

		
		//ui change - change controls keyboard
		if(uiControlKeyboardBtn.buttonState == RMXGUIButtonStates.Down && hud.curControlMode != RMXGUI_ControlMode.KEYBOARD){

			uiConsoleSelectedBtn = uiControlKeyboardBtn;
			uiControlKeyboardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiControlControllerBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiControlTapBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

			hud.curControlMode = RMXGUI_ControlMode.KEYBOARD;

			hud.uiOnScreenVFX.UpdateControlMode();
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
			hud.PlayBtnVFX(uiControlKeyboardBtn.gameObject);
		}
		
		//ui change - change to tap controls
		if(uiControlTapBtn.buttonState == RMXGUIButtonStates.Down && hud.curControlMode != RMXGUI_ControlMode.TOUCH){

			uiConsoleSelectedBtn = uiControlTapBtn;
			uiControlTapBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiControlKeyboardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiControlControllerBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

			hud.curControlMode = RMXGUI_ControlMode.TOUCH;

			hud.uiOnScreenVFX.UpdateControlMode();
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
			hud.PlayBtnVFX(uiControlTapBtn.gameObject);
		}

		// Difficulty adjustments
		if(uiDifficultySliderDec.buttonState == RMXGUIButtonStates.Down){
			uiDifficultySliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			// The slider is refreshed from mission control afterward, so the marker shows whatever
			// difficulty mission control ends up with.
			hud.missionControl.DecreaseDifficulty(true);
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelectDown);
			hud.PlayBtnVFX(uiDifficultySliderDec.gameObject);
			UpdateSliderPositions();
		}

		// Difficulty adjustments
		if(uiDifficultySliderInc.buttonState == RMXGUIButtonStates.Down){
			uiDifficultySliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			hud.missionControl.IncreaseDifficulty(true);
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelectUp);
			hud.PlayBtnVFX(uiDifficultySliderInc.gameObject);
			UpdateSliderPositions();
		}

		// Music adjustments
		if(uiMusicSliderDec.buttonState == RMXGUIButtonStates.Down){
			uiMusicSliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			// At step 0 the value stays clamped, but the sound and effect still play.
			MusicVolDecrease();
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelectDown);
			hud.PlayBtnVFX(uiMusicSliderDec.gameObject);
			UpdateSliderPositions();
		}


		// Music adjustments
		if(uiMusicSliderInc.buttonState == RMXGUIButtonStates.Down){
			uiMusicSliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			MusicVolIncrease();
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelectUp);
			hud.PlayBtnVFX(uiMusicSliderInc.gameObject);
			UpdateSliderPositions();
		}

		// Sound adjustments
		if(uiSoundSliderDec.buttonState == RMXGUIButtonStates.Down){
			uiSoundSliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			SoundVolDecrease();
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelectDown);
			hud.PlayBtnVFX(uiSoundSliderDec.gameObject);
			UpdateSliderPositions();
		}
		
		// Sound adjustments
		if(uiSoundSliderInc.buttonState == RMXGUIButtonStates.Down){
			uiSoundSliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			SoundVolIncrease();
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelectUp);
			hud.PlayBtnVFX(uiSoundSliderInc.gameObject);
			UpdateSliderPositions();
		}

		// Anti alias adjustments
		if(uiAntiAliasSliderDec.buttonState == RMXGUIButtonStates.Down){
			uiAntiAliasSliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			// At step 0 the clamp keeps the value at 0 and the mode for step 0 is applied again.
			AntiAliasChange(-1);
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelectDown);
			hud.PlayBtnVFX(uiAntiAliasSliderDec.gameObject);
			UpdateSliderPositions();
		}
		
		// Anti alias adjustments
		if(uiAntiAliasSliderInc.buttonState == RMXGUIButtonStates.Down){
			uiAntiAliasSliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			AntiAliasChange(1);
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelectUp);
			hud.PlayBtnVFX(uiAntiAliasSliderInc.gameObject);
			UpdateSliderPositions();
		}
		

	}//End UpdateFromHUD Method

	//Show all pieces of the ui
	public void ShowAll(){
		// Clears any stick or button input that carried over, then loads saved values before
		// SwitchMode lays out the buttons and places the sliders.
		Input.ResetInputAxes();
		LoadOptionsData();
		SwitchMode(hud.isInGame);

		// Set after SwitchMode, so this starting selection replaces the anti-alias button that
		// SwitchMode picks.
		uiConsoleSelectedBtn = uiBackBtn;
		if(hud.isPaused){
			uiConsoleSelectedBtn = uiResumeGameBtn;
		}

		//Force to wait until keyup is registered
		m_canMove_h = true;
		m_canMove_v = true;
		// Presses stay allowed unless submit is held, just pressed or just released, so the submit
		// that opened this screen cannot also press a button on it.
		m_canButton = true;
		
		if(Input.GetButton(RMXUTIL_BELREBEXPad.SUBMIT)){
			m_canButton = false;
		}
		
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)){
			m_canButton = false;
		}
		
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){
			m_canButton = false;
		}
	}

	//Switch the button modes whether we are in
	//game or not
	public void SwitchMode(bool isInGame){

		// Hides the context buttons first, then turns on one set. Navigation links are rewritten
		// on every call because both layouts share buttons with different neighbours; links not
		// assigned here keep their earlier values.
		Input.ResetInputAxes();
		HideAll();

		//Display only the main menu options
		if(!isInGame){
			// Main menu layout: the sliders and Back are shown, the pause buttons and label are
			// hidden, and the background is shown.
			uiDifficultyBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiDifficultySliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiDifficultySliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			uiMusicBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiMusicSliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiMusicSliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			uiSoundBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiSoundSliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiSoundSliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);

			uiAntiAliasBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiAntiAliasSliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiAntiAliasSliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);

			uiHowToPlayBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			uiLeaderboardsBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);

			uiResumeGameBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			uiPausedLabel.SetActive(false);
			uiBackBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiScreenBg.SetActive(true);

			//Setup control mode button states
			if(hud.curControlMode == RMXGUI_ControlMode.KEYBOARD){
				uiControlKeyboardBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
				uiControlControllerBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiControlTapBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			}

			if(hud.curControlMode == RMXGUI_ControlMode.CONTROLLER){
				uiControlKeyboardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiControlControllerBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
				uiControlTapBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			}
			
			if(hud.curControlMode == RMXGUI_ControlMode.TOUCH){
				uiControlKeyboardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiControlControllerBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiControlTapBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
			}

			//Set up navigation since we have different buttons
			//for main menu options
			uiAntiAliasBtn.controller_below = uiControlKeyboardBtn;
			uiAntiAliasSliderDec.controller_below = uiBackBtn;
			uiAntiAliasSliderInc.controller_below = uiBackBtn;
			uiControlKeyboardBtn.controller_above = uiAntiAliasBtn;
			uiControlControllerBtn.controller_above = uiAntiAliasBtn;
			uiControlTapBtn.controller_above = uiAntiAliasBtn;
			uiControlKeyboardBtn.controller_below = uiBackBtn;
			uiControlControllerBtn.controller_below = uiBackBtn;
			uiControlTapBtn.controller_below = uiBackBtn;
			uiBackBtn.controller_above = uiControlKeyboardBtn;

			uiResumeGameBtn.controller_left = uiBackBtn;

			// ShowAll replaces this selection after SwitchMode returns.
			uiConsoleSelectedBtn = uiAntiAliasBtn;

		//Display only the game options
		}else{

			
			// Pause layout: the sliders, the pause buttons and the paused label are shown; Back
			// and the background are hidden.
			uiDifficultyBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiDifficultySliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiDifficultySliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			uiMusicBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiMusicSliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiMusicSliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			uiSoundBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiSoundSliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiSoundSliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);

			uiAntiAliasBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiAntiAliasSliderDec.SetBtnUp(true, RMXGUIButtonStates.Up);
			uiAntiAliasSliderInc.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			uiHowToPlayBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiLeaderboardsBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiExitToMainMenuBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			
			uiResumeGameBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiPausedLabel.SetActive(true);
			uiBackBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			uiScreenBg.SetActive(false);

			//Setup control mode button states
			if(hud.curControlMode == RMXGUI_ControlMode.KEYBOARD){
				uiControlKeyboardBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
				uiControlControllerBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiControlTapBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			}
			
			if(hud.curControlMode == RMXGUI_ControlMode.CONTROLLER){
				uiControlKeyboardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiControlControllerBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
				uiControlTapBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			}
			
			if(hud.curControlMode == RMXGUI_ControlMode.TOUCH){
				uiControlKeyboardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiControlControllerBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiControlTapBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
			}

			// Pause chain from top to bottom: anti-alias, How To Play, the control buttons, Exit
			// To Main Menu; the anti-alias slider ends drop to Leaderboards.
			uiHowToPlayBtn.controller_above = uiAntiAliasBtn;
			uiHowToPlayBtn.controller_below = uiControlKeyboardBtn;
			uiAntiAliasBtn.controller_below = uiHowToPlayBtn;
			uiAntiAliasSliderDec.controller_below = uiLeaderboardsBtn;
			uiAntiAliasSliderInc.controller_below = uiLeaderboardsBtn;
			uiControlKeyboardBtn.controller_above = uiHowToPlayBtn;
			uiControlControllerBtn.controller_above = uiHowToPlayBtn;
			uiControlTapBtn.controller_above = uiHowToPlayBtn;
			uiControlKeyboardBtn.controller_below = uiExitToMainMenuBtn;
			uiControlControllerBtn.controller_below = uiExitToMainMenuBtn;
			uiControlTapBtn.controller_below = uiExitToMainMenuBtn;
			uiExitToMainMenuBtn.controller_above = uiControlKeyboardBtn;
			uiResumeGameBtn.controller_left = uiExitToMainMenuBtn;

			uiConsoleSelectedBtn = uiAntiAliasBtn;
		}

		// Markers are placed after the layout change so they match the current values.
		UpdateSliderPositions();
	}

	//Switch into a paused state
	public void SwitchIntoPause(){
		// Only changes the layout; unlike ShowAll it neither loads saved values nor picks the
		// Back/Resume selection.
		SwitchMode(true);
	}

	//Switch into main menu options state
	public void SwitchIntoMainMenuOptions(){
		SwitchMode(false);
	}

	//Reset the navigation buttons to their up state
	public void SetAllNavBtnsUp(){

		//Main menu options
		if(!hud.isInGame){
			// Run before each navigation step so that no visible button keeps a stale highlight or
			// pressed look.
			uiBackBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);

		//In game options
		}else{
			uiHowToPlayBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiLeaderboardsBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiExitToMainMenuBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			
			uiResumeGameBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
		}
	}

	//Force the hide of all buttons.
	public void HideAll(){

		// Hides only the context buttons and the paused label; sliders, control buttons and
		// background are set by SwitchMode.
		uiHowToPlayBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
		uiLeaderboardsBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
		uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
		
		uiResumeGameBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
		uiPausedLabel.SetActive(false);
		uiBackBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);

	}

	//Music volume adjusting
	public void MusicVolDecrease(){
		// May go below 0 for a moment; MusicVolUpdate clamps it back.
		musicVolumeVal--;
		MusicVolUpdate();
	}
	
	public void MusicVolIncrease(){
		musicVolumeVal++;
		MusicVolUpdate();
	}
	
	public void MusicVolUpdate(){
		// The int cast drops any fraction before clamping, so a loaded 2.7 becomes 2; step 3 gives
		// a level of 0.6.
		musicVolumeVal = Mathf.Clamp((int)musicVolumeVal, 0, 4);
		float newLevel = musicVolumeVal / 5f;
		hud.musManager.SetVolumeLevel(newLevel);
	}

	//Sound volume adjusting
	public void SoundVolDecrease(){
		soundVolumeVal--;
		SoundVolUpdate();
	}
	
	public void SoundVolIncrease(){
		soundVolumeVal++;
		SoundVolUpdate();
	}
	
	public void SoundVolUpdate(){
		// Same rule as music: clamp to whole steps 0–4, then level = step / 5.
		soundVolumeVal = Mathf.Clamp((int)soundVolumeVal, 0, 4);
		float newLevel = soundVolumeVal / 5f;
		hud.sndManager.SetVolumeLevel(newLevel);
	}

	//Anti alias change
	public void AntiAliasChange(int modify){
		antiAliasVal += modify;
		// Clamping after the add saturates at the ends: 4 + 1 stays 4, and the step-4 mode and its
		// achievement call run again.
		antiAliasVal= Mathf.Clamp(antiAliasVal, 0, 4);

		// Steps map to modes 0 RECT_PIXEL, 1 QUAD_PIXEL, 2 NONE, 3 TWO_AA, 4 FOUR_AA; steps 0, 1
		// and 4 also fire an achievement, and the camera then applies the chosen mode.
		switch(antiAliasVal){
			case 0:
				hud.uiInGameHUD.camQuality = BELREBEX_AntiAliasMode.RECT_PIXEL;
				hud.achievementManager.PlayAchievementType(SQ_AchievementType.EMULATOR);
				break;
			case 1:
				hud.uiInGameHUD.camQuality = BELREBEX_AntiAliasMode.QUAD_PIXEL;
				hud.achievementManager.PlayAchievementType(SQ_AchievementType.RETRO_CORE);
				break;
			case 2:
				hud.uiInGameHUD.camQuality = BELREBEX_AntiAliasMode.NONE;
				break;
			case 3:
				hud.uiInGameHUD.camQuality = BELREBEX_AntiAliasMode.TWO_AA;
				break;
			case 4:
				hud.uiInGameHUD.camQuality = BELREBEX_AntiAliasMode.FOUR_AA;
				hud.achievementManager.PlayAchievementType(SQ_AchievementType.SMOOTH_AS_SILK);
				break;
		}

		hud.uiInGameHUD.UpdateCameraQuality();
	}

	//Updates the sliders on new position
	public void UpdateSliderPositions(){

		Vector3 newPos = Vector3.zero;

		// This is where difficultyVal gets in step with mission control, which is why
		// SaveOptionsData saves the current difficulty.
		difficultyVal = hud.missionControl.DifficultyToInt(hud.missionControl.gameDifficulty);
		difficultyVal = Mathf.Clamp(difficultyVal, 0, 4);
		newPos = uiSliderPositions[difficultyVal].transform.position;
		newPos.z = uiDifficultySliderMarker.transform.position.z;
		uiDifficultySliderMarker.transform.position = newPos;
		
		// The end-of-range achievements fire on every refresh while the value sits at an end, not
		// only when it first gets there.
		if(difficultyVal == 0){
			hud.achievementManager.PlayAchievementType(SQ_AchievementType.IM_HERE_FOR_THE_STORY);
		}
		
		if(difficultyVal >= 4){
			hud.achievementManager.PlayAchievementType(SQ_AchievementType.ASTEROID_APOCALYPSE);
		}

		musicVolumeVal = Mathf.Clamp((int)musicVolumeVal, 0, 4);
		// The marker takes only x from the position for its step and keeps its own y and z; for
		// example, step 3 lines the marker up with uiSliderPositions[3].
		newPos = uiSliderPositions[(int)musicVolumeVal].transform.position;
		newPos.y = uiMusicSliderMarker.transform.position.y;
		newPos.z = uiMusicSliderMarker.transform.position.z;
		uiMusicSliderMarker.transform.position = newPos;
		
		if(musicVolumeVal >= 4f){
			hud.achievementManager.PlayAchievementType(SQ_AchievementType.REMIX_THE_BEATS);
		}

		soundVolumeVal = Mathf.Clamp((int)soundVolumeVal, 0, 4);
		newPos = uiSliderPositions[(int)soundVolumeVal].transform.position;
		newPos.y = uiSoundSliderMarker.transform.position.y;
		newPos.z = uiSoundSliderMarker.transform.position.z;
		uiSoundSliderMarker.transform.position = newPos;
		
		if(soundVolumeVal >= 4f){
			hud.achievementManager.PlayAchievementType(SQ_AchievementType.TURN_UP_THE_2612);
		}
		
		// The anti-alias value is clamped here as well, so an out-of-range saved step cannot index
		// past the slider positions.
		antiAliasVal = Mathf.Clamp(antiAliasVal, 0, 4);
		newPos = uiSliderPositions[antiAliasVal].transform.position;
		newPos.y = uiAntiAliasSliderMarker.transform.position.y;
		newPos.z = uiAntiAliasSliderMarker.transform.position.z;
		uiAntiAliasSliderMarker.transform.position = newPos;
	}

}//End Class
