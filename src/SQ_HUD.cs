/*
 * Drives the game's menu and in-game screens as a state machine keyed on curUIState. Start
 * resolves and checks the scene references, then enters the loading state. Update polls the debug
 * keys and forwards each frame to the screen that matches the current state. Some states instead
 * act on one-second ticks kept in frameCount and nextUpdate. SwitchUIState is the single place
 * that changes screens: every case sets Time.timeScale, calls SetAllScreensOff, turns on the
 * screens for the new state and clears uiInteract.
 */
using UnityEngine;
using System;


public class SQ_HUD : RMXGUI_HUD {
	
	/// <summary>
	/// The initial title_screen value does not last, because Start always switches to loading
	/// before the first Update.
	/// </summary>
	public RMXGUI_UI_State curUIState = RMXGUI_UI_State.title_screen;
	public SQ_HUD_DebugMenu uiDebugScreen;
	/// <summary>
	/// True while the debug overlay is shown. Only ShowDebugScreen and HideDebugScreen change it,
	/// and Update reads it to decide whether to toggle and whether to drive the overlay.
	/// </summary>
	public bool m_debugScreen = false;
	public SQ_AchievementManager achievementManager;
	public SQ_HUD_TitleSequence uiTitleSequence;
	public SQ_HUD_MainMenu uiMainMenuScreen;
	public SQ_HUD_Options uiOptionsScreen;
	public SQ_HUD_HowToPlay uiHowToPlayScreen;
	public SQ_HUD_Leaderboards uiLeaderboardsScreen;
	public SQ_HUD_About uiAboutScreen;
	public SQ_HUD_TouchControl uiTouchControl;
	public SQ_HUD_ExitConfirm uiExitGameAppScreen;
	public SQ_HUD_ExitConfirm uiExitLevelScreen;
    public SQ_HUD_CharSelect uiCharSelectScreen;
    public SQ_HUD_StageSelect uiStageSelectScreen;
    public SQ_HUD_MissionVictory uiMisCompleteScreen;
    public SQ_HUD_MissionFail uiMisFailScreen;
    public SQ_HUD_GameOverVictory uiGameOverScreen;
    public SQ_HUD_GameOverFail uiGameOverFailScreen;
	public SQ_HUD_InGame uiInGameHUD;
	public SQ_HUD_OnScreenVFX uiOnScreenVFX;
	public SQ_FXRefHolder fxHolder;
	public bool isInGame = false;
	public bool isPaused = false;

	public int objectivesDone = 0;
	public int objectivesTotal = 10;

	public SQ_MissionControl missionControl;
	public SQ_CharStaticData charData;
	public SQ_StageStaticData stageData;
	public SQ_SoundManager sndManager;
	public SQ_MusicManager musManager;

	private Vector3 btnPos = Vector3.zero;
	
	/// <summary>
	/// Number of one-second ticks spent in missionComplete_intro before Update moves on to
	/// missionComplete.
	/// </summary>
	public int timeIntroMisComplete = 3;
	/// <summary>
	/// Tick counter for the mission-complete intro. Update increments it, and the missionComplete
	/// case resets it to 0, so every intro counts from zero.
	/// </summary>
	public int timeToMissionComplete = 0;

	public int layerUI = 5;
	public int layerUI3D = 8;

	public bool fourByThreeMode = false;
	
	/// <summary>
	/// Holds x = screen width, y = height, z and w = the half sizes. CheckAspectRatio refreshes it
	/// on every state switch.
	/// </summary>
	private Vector4 resFull = Vector4.one;

	/// <summary>
	/// Any missing required reference clears m_ready, which stops all of Update. Start itself still
	/// goes on to autorotation and the loading switch either way.
	/// </summary>
	void Start() {
		Debug.Log ("= = = = SQ_HUD.Start()");
		m_ready = true;
		Debug.Log("Touch count : " +  Input.touchCount);
		
		// Each screen is activated here so its activation callbacks run. The SetAllScreensOff call
		// inside the loading switch at the end of Start then deactivates them again.
		if(uiInGameHUD == null) {
			m_ready = false;
		}
		else {
			uiInGameHUD.gameObject.SetActive(true);		
			uiInGameHUD.CheckReady();
		}
		
		// If missionControl is not assigned, it is looked up on the main camera's object. The
		// sound, music and character data references below fall back to components found in this
		// object's children.
		if(missionControl == null) {
			missionControl = Camera.main.GetComponent<SQ_MissionControl>();
			if(missionControl == null){
				m_ready = false;
			}
		}
		
		if(achievementManager == null) {
			m_ready = false;
		}
		
		if(uiDebugScreen == null) {
			m_ready = false;
		}
		else {
			uiDebugScreen.gameObject.SetActive(true);		
			uiDebugScreen.SetupDebugButtons();
		}
		
		if(uiTitleSequence == null) {
			m_ready = false;
		}
		else {
			uiTitleSequence.gameObject.SetActive(true);		
		}
		
		if(uiMainMenuScreen == null) {
			m_ready = false;
		}
		else {
			uiMainMenuScreen.gameObject.SetActive(true);		
		}

        if (uiCharSelectScreen == null) {
            m_ready = false;
        } else {
            uiCharSelectScreen.gameObject.SetActive(true);
        }

        if (uiStageSelectScreen == null) {
            m_ready = false;
        } else {
            uiStageSelectScreen.gameObject.SetActive(true);
        }
        
        if(uiMisFailScreen == null) {
			m_ready = false;
		}
		else {
			uiMisFailScreen.gameObject.SetActive(true);		
		}
		
		if(uiMisCompleteScreen == null) {
			m_ready = false;
		}
		else {
			uiMisCompleteScreen.gameObject.SetActive(true);		
		}
		
		if(uiGameOverScreen == null) {
			m_ready = false;
		}
		else {
			uiGameOverScreen.gameObject.SetActive(true);		
		}
		
		if(uiGameOverFailScreen == null) {
			m_ready = false;
		}
		else {
			uiGameOverFailScreen.gameObject.SetActive(true);		
		}

        // Only the references checked in this method affect m_ready. The options, how-to-play,
        // leaderboard, about, touch, exit and VFX screens are used directly by SwitchUIState and
        // SetAllScreensOff.
        if (hudCam == null) {
            m_ready = false;
        }

		if(sndManager == null) {
				sndManager = gameObject.GetComponentInChildren<SQ_SoundManager>();
				if(sndManager == null){
					m_ready = false;
				}
			}
			
			if(musManager == null) {
				musManager = gameObject.GetComponentInChildren<SQ_MusicManager>();
				if(musManager == null){
					m_ready = false;
				}
			}
			
			if(charData == null) {
				charData = gameObject.GetComponentInChildren<SQ_CharStaticData>();
				if(charData == null){
					m_ready = false;
				}
			}
		
		if(m_ready) {
			Debug.Log (">>>> hud ready");
		}
		
		// Autorotation is limited to the two landscape orientations, so the device turns only
		// between them.
		Debug.Log (">>>> hud ALLOWING SCREEN AUTOROTATE");
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Debug.Log (">>>> hud COMPLETED SCREEN AUTOROTATE");
		
		// Loading must come first: it loads the options, achievement and player save data that
		// later states read, for example difficultyVal in the title_screen case.
		SwitchUIState(RMXGUI_UI_State.loading);
		
		HideDebugScreen();
	}
	
	/// <summary>
	/// The state checks are separate ifs rather than else-ifs. A state changed in one block can
	/// therefore run a later block in the same frame. For example, when the intro switches to
	/// missionComplete, uiMisCompleteScreen.UpdateFromHUD runs in that same frame.
	/// </summary>
	void Update() {	
		if(m_ready) {
			// F2 toggles the debug overlay. While it is shown, HandleDebugScreen runs every frame,
			// whatever the current state.
			if(Input.GetKeyUp(KeyCode.F2)) {
				if(!m_debugScreen) {
					ShowDebugScreen();
				}
				else {
					HideDebugScreen();
				}
			}
			
			if(m_debugScreen) {
				uiDebugScreen.HandleDebugScreen();
			}
			
			if(Input.GetKeyUp (KeyCode.F3)) {
				LoadBELREBEXGamePadTester();
			}
		
			// Counts frames and, once Time.time passes nextUpdate, stores one second's frame count
			// in fps and sets the next tick a second ahead. For example, 60 frames counted gives
			// fps = 60. The loading time display is refreshed only on these ticks.
			if(curUIState == RMXGUI_UI_State.loading) {
				frameCount++;
				if (Time.time > nextUpdate) {
					nextUpdate = Time.time+1;
					fps = frameCount;
					frameCount = 0;
					
					uiTitleSequence.UpdateLoadingTime();
				}
			}
			
				
			if(curUIState == RMXGUI_UI_State.title_screen) {
				uiTitleSequence.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.main_menu) {
				uiMainMenuScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.how_to_playA) {
				uiHowToPlayScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.credits) {
				uiAboutScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.options_menu) {
				uiOptionsScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.leaderboard) {
				uiLeaderboardsScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.player_select) {
				uiCharSelectScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.level_select) {
				uiStageSelectScreen.UpdateFromHUD();
			}
			
			// Each tick adds one to timeToMissionComplete. Time.time is scaled time and this state
			// runs at timeScale 0.75, so the three ticks take about four real seconds. nextUpdate
			// carries over from the previous state, so the first tick can arrive in less than a
			// second.
			if(curUIState == RMXGUI_UI_State.missionComplete_intro) {
				frameCount++;
				if (Time.time > nextUpdate) {
					nextUpdate = Time.time+1;
					frameCount = 0;
					
					timeToMissionComplete++;
					
					if(timeToMissionComplete >= timeIntroMisComplete) {
						SwitchUIState(RMXGUI_UI_State.missionComplete);
					}
				}
			}
			
			if(curUIState == RMXGUI_UI_State.missionComplete) {
				uiMisCompleteScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.missionFail) {
				uiMisFailScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.exitApp_confirm) {
				uiExitGameAppScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.exitLevel_confirm) {
				uiExitLevelScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.gameComplete) {
				uiGameOverScreen.UpdateFromHUD();
			}
			
			if(curUIState == RMXGUI_UI_State.gameComplete_fail) {
				uiGameOverFailScreen.UpdateFromHUD();
			}
		 	
			// The countdown display advances once per tick, not once per frame.
			if(curUIState == RMXGUI_UI_State.inGame_mission_intro) {
				frameCount++;
				if (Time.time > nextUpdate) {
					nextUpdate = Time.time+1;
					fps = frameCount;
					frameCount = 0;
					uiInGameHUD.UpdateFromHUD_MissionIntro();
					

				}
			}
			
			// The pause menu reuses the options screen, which the inGame_pause case puts into
			// pause mode.
			if(curUIState == RMXGUI_UI_State.inGame_pause) {
				uiOptionsScreen.UpdateFromHUD();
			}
			
			// Touch controls update every frame. The in-game status HUD updates only on the
			// one-second tick.
			if(curUIState == RMXGUI_UI_State.inGame) {
				
				GetMouse();
				
				// Escape plays the pause sound and moves to inGame_pause. That block sits above
				// this one, so it first runs on the next frame.
				if(Input.GetKeyDown(KeyCode.Escape)) {
					sndManager.PlayUISound(sndManager.uiBtnDownPause);
					SwitchUIState(RMXGUI_UI_State.inGame_pause);
				}
				
				uiTouchControl.UpdateFromHUD();
				
				frameCount++;
				if (Time.time > nextUpdate) {
					nextUpdate = Time.time+1;
					fps = frameCount;
					frameCount = 0;
					uiInGameHUD.UpdateFromHUD();
					

				}
			}
		}
	}
	
	public void StopTransition() {
	}
	
	/// <summary>
	/// curUIState is assigned before the switch. A state with no case, such as gameComplete_fail,
	/// therefore changes curUIState only, and the screens already shown stay as they are.
	/// </summary>
	public void SwitchUIState(RMXGUI_UI_State newState) {
		curUIState = newState;
		switch(curUIState) {
		case RMXGUI_UI_State.loading:
			Time.timeScale = 1.0f;
			
			SetAllScreensOff();
			
			isInGame = false;
			isPaused = true;
			uiTitleSequence.gameObject.SetActive(true);
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> LOADING");
			musManager.PlaySound(musManager.studioLoading);
			
			// The achievement manager is activated before LoadAchievementData is called on it. The
			// options data loaded here feeds the difficulty set in title_screen.
			achievementManager.gameObject.SetActive(true);
			uiTitleSequence.SwitchToLoadingScreen();
			uiOnScreenVFX.ShowLoadingSpinner();
			achievementManager.LoadAchievementData();
			uiOptionsScreen.LoadOptionsData();
			missionControl.player1Info.LoadSaveData();
			uiOnScreenVFX.HideControlMode();
			
			SetupVideoRecordMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.title_screen:
			Time.timeScale = 1.0f;
			
			SetAllScreensOff();
			
			isInGame = false;
			isPaused = true;
			uiTitleSequence.gameObject.SetActive(true);
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> TITLE SCREEN");
			musManager.PlaySound(musManager.titleTrack);
			
			uiTitleSequence.SwitchToTitleScreen();
			// Applies the stored difficulty, which the loading state read from saved options, and
			// then resolves a prefix for each of the four players.
			missionControl.SetDifficultyFromInt(uiOptionsScreen.difficultyVal);
			
			missionControl.player1Info.FindPlayerPrefix();
			missionControl.player2Info.FindPlayerPrefix();
			missionControl.player3Info.FindPlayerPrefix();
			missionControl.player4Info.FindPlayerPrefix();
			uiOnScreenVFX.HideControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.main_menu:		
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			isInGame = false;
			isPaused = true;
			uiMainMenuScreen.gameObject.SetActive(true);
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> MAIN MENU");
			musManager.PlaySound(musManager.mainMenuTrack);
			
			uiMainMenuScreen.ShowAll();
			missionControl.HideAllLevels();
			
			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.how_to_playA:
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			isPaused = true;
			uiHowToPlayScreen.gameObject.SetActive(true);
			uiHowToPlayScreen.ShowAll();
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> HOW TO PLAY [A]");
			
			// This is called on every visit to the how-to-play screen. The credits case does the
			// same with its own achievement type.
			achievementManager.PlayAchievementType(SQ_AchievementType.TABLE_MANNERS);
			
			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.options_menu:			
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			isPaused = false;
			uiOptionsScreen.gameObject.SetActive(true);
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> OPTIONS MENU");
			musManager.PlaySound(musManager.optionsMenuTrack);
			
			uiOptionsScreen.ShowAll();
			uiOnScreenVFX.UpdateControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.leaderboard:
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			isPaused = true;
			uiLeaderboardsScreen.gameObject.SetActive(true);
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> LEADERBOARDS MENU");
			
			uiLeaderboardsScreen.ShowAll();
			uiOnScreenVFX.UpdateControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.credits:			
			Time.timeScale = 1.0f;
			SetAllScreensOff();

			isInGame = false;
			uiAboutScreen.gameObject.SetActive(true);
			uiAboutScreen.ShowAll();
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> ABOUT");
			musManager.PlaySound(musManager.aboutMenuTrack);
			
			achievementManager.PlayAchievementType(SQ_AchievementType.ENTER_THE_SPACE_LAB);
			
			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.HideControlMode();
			uiOnScreenVFX.HideControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.exitApp_confirm:			
			Time.timeScale = 1.0f;
			SetAllScreensOff();

			isInGame = false;
			// Shows the main menu with the exit confirmation opened on top of it, rather than
			// replacing it.
			uiMainMenuScreen.gameObject.SetActive(true);
			uiMainMenuScreen.ShowAll();
			uiExitGameAppScreen.gameObject.SetActive(true);
			uiExitGameAppScreen.ShowAll();
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> EXIT_APP_CONFIRM");

			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			uiOnScreenVFX.HideControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.exitLevel_confirm:
			Time.timeScale = 1.0f;
			SetAllScreensOff();

			isPaused = true;
			uiExitLevelScreen.gameObject.SetActive(true);
			uiExitLevelScreen.ShowAll();
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> EXIT_LEVEL_CONFIRM");

			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			uiOnScreenVFX.HideControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.missionComplete_intro:
			// The only state that runs slower than real time. It also leaves isPaused and isInGame
			// at their previous values.
			Time.timeScale = 0.75f;
			SetAllScreensOff();
			
			uiInGameHUD.ShowMissionOver();
			uiInGameHUD.HideCountdown();
			
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> MISSION COMPLETE INTRO");

			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			uiOnScreenVFX.HideControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.missionComplete:
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			isPaused = true;
			// Resets the intro tick counter so the next mission-complete intro waits the full
			// timeIntroMisComplete ticks.
			timeToMissionComplete = 0;
			
			uiInGameHUD.HideMissionOver();
			uiMisCompleteScreen.gameObject.SetActive(true);
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> MISSION COMPLETE!");
			
			// End positions are set up before ShowAll, so the screen has its data when it is
			// displayed.
			uiMisCompleteScreen.SetupRaceEndPositions();
			uiMisCompleteScreen.ShowAll();

			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			uiOnScreenVFX.HideControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.gameComplete:
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			uiGameOverScreen.gameObject.SetActive(true);
			uiGameOverScreen.ShowAll();
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> GAME COMPLETE! - UNSUPPORTED STATE!");
			
			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			uiOnScreenVFX.HideControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.missionFail:
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			isPaused = true;
			uiMisFailScreen.gameObject.SetActive(true);
			uiMisFailScreen.ShowAll();
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> MISSION FAIL! - UNSUPPORTED STATE!");
			
			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			uiOnScreenVFX.HideControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.player_select:
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			isInGame = false;
			isPaused = true;
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> PLAYER SELECT");
			musManager.PlaySound(musManager.characterSelectTrack);
            uiCharSelectScreen.gameObject.SetActive(true);
            uiCharSelectScreen.ShowAll();
			
			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			uiOnScreenVFX.HideControlMode();
			
			uiInGameHUD.SetComboText(0);
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.level_select:
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			isInGame = false;
			isPaused = true;
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> LEVEL SELECT");
			musManager.PlaySound(musManager.levelSelectTrack);
			uiStageSelectScreen.gameObject.SetActive(true);
			uiStageSelectScreen.ShowAll();
			
			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			uiOnScreenVFX.HideControlMode();
			
			isInGame = false;
			uiInteract = false;
		break;
		case RMXGUI_UI_State.inGame_pause:
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			// Both flags are true here, unlike the menu states. The in-game HUD is reactivated
			// after SetAllScreensOff so it stays visible behind the pause menu.
			isInGame = true;
			isPaused = true;
			uiInGameHUD.ResetCameraFOVs();
			uiInGameHUD.Activate(true);
			
			Debug.LogWarning("HUD >> IN GAME PAUSE MENU");
			uiOptionsScreen.gameObject.SetActive(true);
			uiOptionsScreen.SwitchIntoPause();
			
			uiOnScreenVFX.UpdateControlMode();
			uiOnScreenVFX.HideControlMode();
			
			uiInteract = false;
		break;
		case RMXGUI_UI_State.inGame_mission_intro:
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			
			isInGame = false;
			isPaused = true;
			uiInGameHUD.ResetCameraFOVs();
			
			Debug.LogWarning("HUD >> IN GAME MISSION INTRO - COUNTDOWN!");
			// The level music is chosen by the prefix of the current level's name. A name that
			// matches none of the four prefixes starts no new track.
			string stageName = missionControl.curLevel.levelName;
			if(stageName.StartsWith("Evergreen Forest"))
				musManager.PlaySound(musManager.inGmEvergreenForest);
			else if(stageName.StartsWith("Autumn Forest"))
				musManager.PlaySound(musManager.inGmAutumnForest);
			else if(stageName.StartsWith("Sand Dunes"))
				musManager.PlaySound(musManager.inGmSandDunes);
			else if(stageName.StartsWith("Snow Caps"))
				musManager.PlaySound(musManager.inGmSnowCaps);
			
			uiInGameHUD.StartCountdown();
			uiInGameHUD.HideMissionOver();
			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			uiInGameHUD.SetupStatusHUD();
			uiOnScreenVFX.HideControlMode();
			
			uiInteract = false;
		break;
		// The touch controls are turned on and their layout is loaded only in this state.
		// SetAllScreensOff turns them off again on any other switch.
		case RMXGUI_UI_State.inGame:
			Time.timeScale = 1.0f;
			SetAllScreensOff();
			uiTouchControl.gameObject.SetActive(true);
			uiTouchControl.LoadTouchControlLayout();
			
			isInGame = true;
			isPaused = false;
			uiInGameHUD.ResetCameraFOVs();
			uiInGameHUD.Activate(true);
			uiInGameHUD.HideCountdown();
			uiOnScreenVFX.HideLoadingSpinner();
			uiOnScreenVFX.UpdateControlMode();
			uiOnScreenVFX.HideControlMode();
			uiInGameHUD.SetupStatusHUD();
			Debug.LogWarning("HUD >> IN GAME!");
			
			uiInGameHUD.SetComboText(0);
			
			uiInteract = false;
		break;
		}
	}
	
	/// <summary>
	/// Every state switch re-reads the screen size first, so a rotation or resolution change is
	/// applied at the next switch. uiOnScreenVFX and achievementManager are not deactivated here.
	/// </summary>
	public void SetAllScreensOff() {
		CheckAspectRatio();
		
		HideDebugScreen();
		uiTitleSequence.gameObject.SetActive(false);
		uiMainMenuScreen.gameObject.SetActive(false);
		uiOptionsScreen.gameObject.SetActive(false);
		uiHowToPlayScreen.gameObject.SetActive(false);
		uiLeaderboardsScreen.gameObject.SetActive(false);
		uiAboutScreen.gameObject.SetActive(false);
		uiTouchControl.gameObject.SetActive(false);
		uiExitGameAppScreen.gameObject.SetActive(false);
		uiExitLevelScreen.gameObject.SetActive(false);
        uiCharSelectScreen.gameObject.SetActive(false);
        uiStageSelectScreen.gameObject.SetActive(false);
        uiMisFailScreen.gameObject.SetActive(false);
		uiMisCompleteScreen.gameObject.SetActive(false);
		uiGameOverScreen.gameObject.SetActive(false);
		uiGameOverFailScreen.gameObject.SetActive(false);
		uiInGameHUD.Activate(false);
	}
	
	/// <summary>
	/// The UI blocker is always hidden. The video overlay is built and shown only when
	/// videoRecordMode is set, and nothing happens when uiOnScreenVFX is null.
	/// </summary>
	public void SetupVideoRecordMode() {
		if(uiOnScreenVFX != null) {
			uiOnScreenVFX.HideUIBlocker();
			
			if(videoRecordMode) {
				uiOnScreenVFX.SetupVideoOverlay();
				
				uiOnScreenVFX.ShowVideoOverlay();
			}
		}
	}
	
	// missions stuff
	public void MoveToLevel(int levelIndex = 0) {
		// Stores the index in missionControl first, so later calls to MoveToCurrentLevel and
		// MoveToNextLevel work from it.
		missionControl.curLevelIndex = levelIndex;
		missionControl.ShowLevel(missionControl.curLevelIndex);
	}
	
	public void MoveToCurrentLevel() {
		missionControl.ShowLevel(missionControl.curLevelIndex);
	}
	
	public void MoveToNextLevel(int levelIndex = 0) {
		// Advances the stored index by one before showing that level, so two calls skip a level.
		missionControl.curLevelIndex++;
		missionControl.ShowLevel(missionControl.curLevelIndex);
	}
	
	public void RestartGame() {
		// Reloads the game scene with Application.LoadLevel, which discards this scene's objects
		// and their state.
		Application.LoadLevel("sqrl_game");
	}
	
	public void CheckAspectRatio() {
		resFull.x = Screen.width;
		resFull.y = Screen.height;
		// Screen.width and Screen.height are ints, so the halves use integer division: 1125 / 2
		// gives 562.
		resFull.z = Screen.width/2;
		resFull.w = Screen.height/2;
		
		// Ten times the aspect ratio, truncated. For example 1024x768 gives 13 (4:3), 960x640
		// gives 15, 1280x800 gives 16, 1920x1080 gives 17, 2160x1080 gives 20 and a portrait
		// 768x1024 gives 7. Values 10 to 12 and 14 match no branch, so 1280x1024 (12) leaves both
		// the layout and fourByThreeMode as they were.
		int testRatio = (int)(resFull.x/resFull.y*10);
		
		Debug.Log("Screen Resolution: "+resFull.x+" x "+resFull.y + " || Half "+resFull.z + " x "+resFull.w + " || Aspect "+testRatio);
		if(testRatio < 10) {
				fourByThreeMode = false;
				uiOnScreenVFX.SwitchToPortrait();
			}
			
			// 4:3 is the only layout that sets fourByThreeMode to true.
			if(testRatio == 13) {
				fourByThreeMode = true;
				uiOnScreenVFX.SwitchToFourByThree();
			}	
			
			if(testRatio == 15) {
				fourByThreeMode = false;
				uiOnScreenVFX.SwitchToThreeByTwo();
			}	
			
			if(testRatio == 16) {
				fourByThreeMode = false;
				uiOnScreenVFX.SwitchToSixteenByTen();
			}	
			if(testRatio == 17) {
				fourByThreeMode = false;
				uiOnScreenVFX.SwitchToSixteenByNine();
			}	
			if(testRatio >= 18) {
				fourByThreeMode = false;
				uiOnScreenVFX.SwitchToTwoByOne();
			}
	}
	

	private void GetMouse() {
	}
	
	public void ShowDebugScreen() {
		m_debugScreen = true;
		uiDebugScreen.gameObject.SetActive(true);
		uiDebugScreen.ShowAll();
	}
	
	/// <summary>
	/// Clears the flag and deactivates the overlay. SetAllScreensOff calls this, so any state
	/// switch closes the debug overlay.
	/// </summary>
	public void HideDebugScreen() {
		m_debugScreen = false;
		uiDebugScreen.gameObject.SetActive(false);
		uiDebugScreen.HideAll();
	}
	
	public void LoadBELREBEXGamePadTester() {
		// F3 in Update leads here; it replaces the current scene with the gamepad test scene.
		Application.LoadLevel("BELREBEX_GamepadTest");
	}
	
	public void CheckForAchievements() {
	}
	
	/// <summary>
	/// Forwards the pushed button's object to the on-screen VFX for its press effect.
	/// </summary>
	public void PlayBtnVFX(GameObject go) {
		uiOnScreenVFX.PlayButtonPushFX(go);
	}
}
