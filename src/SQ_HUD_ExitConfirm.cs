/*
 * Runs a two-mode exit and pause panel that the HUD drives through UpdateFromHUD. hud.isInGame
 * picks which buttons are shown and handled. Out of game these are Back and Exit Game. In game
 * they are Exit to Main Menu, Restart and Resume. Axis input moves uiConsoleSelectedBtn along its
 * controller_* neighbours. Submit presses the selected button, and Cancel presses Back or Resume.
 * A button found Down is set back to Up before its action plays a sound and switches UI state.
 * ShowAll must run when the panel opens, because it sets the default selection and the input
 * gates.
 */
using UnityEngine;

public class SQ_HUD_ExitConfirm : MonoBehaviour {
	public SQ_HUD hud;
	
    public RMXGUIButton  uiBackBtn;
    public RMXGUIButton  uiExitGameBtn;

	public RMXGUIButton uiExitToMainMenuBtn;
	public RMXGUIButton uiRestartLevelBtn;
	public RMXGUIButton uiResumeGameBtn;
	
	public RMXGUIButton uiConsoleSelectedBtn;
	

    /// <summary>
    /// Stays false until UpdateFromHUD sees a fresh mouse, Submit or Cancel press. ShowAll clears
    /// it while Submit is active, so the press that opened the panel can't also fire a button here.
    /// </summary>
    bool m_canButton = false;
	
    /// <summary>
    /// Latches per axis. After a move fires, that axis does nothing until the stick returns inside
    /// the ±0.2 dead zone, so one push gives one step.
    /// </summary>
    bool m_canMove_h   = true;
    bool m_canMove_v   = true;

    void Start(){
        
    }
    void Update(){
        
    }

	public void UpdateFromHUD(){
		// Re-arms vertical moves in the dead zone. It also puts the Over highlight back on the
		// current selection unless that button is being pressed.
		if(Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < .2f && Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > -.2f){
			m_canMove_v = true;
			if(uiConsoleSelectedBtn != null && uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down){
				uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
			}
		}
		if(Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < .2f && Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > -.2f){
			m_canMove_h = true;
			if(uiConsoleSelectedBtn != null && uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down){
				uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
			}
		}


		// The 0.7 trigger and 0.2 re-arm form a gap. At -0.8 the selection moves left once, at
		// -0.5 nothing happens, and back at 0.1 the axis re-arms.
		if(m_canMove_h){
			if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < -.7f && uiConsoleSelectedBtn.controller_left != null){
				m_canMove_h = false;
				// Clears highlights on the current mode's buttons. The newly selected button gets
				// its Over highlight only on a later call, once the axis is back in the dead zone.
				SetAllNavBtnsUp();
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				// Neighbours are followed only when set, so at an edge with no neighbour the
				// selection stays where it is.
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_left;
			}
			if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) >   .7f && uiConsoleSelectedBtn.controller_right != null){
				m_canMove_h = false;
				SetAllNavBtnsUp();
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_right;
			}
		}
		if(m_canMove_v){
			// Positive vertical input goes to controller_above and negative to controller_below.
			if (Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL)   >   .7f && uiConsoleSelectedBtn.controller_above != null){
				m_canMove_v = false;
				SetAllNavBtnsUp();
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_above;
			}
			if (Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL)   <  -.7f && uiConsoleSelectedBtn.controller_below != null){
				m_canMove_v = false;
				SetAllNavBtnsUp();
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_below;
			}
		}
		
		
		
		
		if(!hud.isInGame){
			if(Input.GetMouseButtonDown(0)){m_canButton = true;}
			if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = true;}
			if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL)){m_canButton = true;}
			
			if(m_canButton){
				// Buttons fire on release of Submit or Cancel. They fire by setting the button's
				// Down state, so controller presses and mouse clicks share the state checks below.
				if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){
					uiConsoleSelectedBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
				}
				if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)){
					uiBackBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
				}
				
				
				if (uiExitGameBtn.buttonState == RMXGUIButtonStates.Down){
					uiExitGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
					hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
					// Plays the confirm sound, then quits the application.
					Application.Quit();
				}
				if (uiBackBtn.buttonState == RMXGUIButtonStates.Down){
					uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
					hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
					hud.PlayBtnVFX(uiBackBtn.gameObject);
					hud.missionControl.HideAllLevels();
					hud.SwitchUIState(RMXGUI_UI_State.main_menu);
				}
			}
		}
		if (hud.isInGame){
			if(Input.GetMouseButtonDown(0)){m_canButton = true;}
			if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = true;}
			if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL)){m_canButton = true;}
			
			if(m_canButton){
				if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){
					uiConsoleSelectedBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
				}
				if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)){
					uiResumeGameBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
				}

				if (uiExitToMainMenuBtn.buttonState == RMXGUIButtonStates.Down){
					uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
					hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
					hud.PlayBtnVFX(uiExitToMainMenuBtn.gameObject);
					hud.missionControl.HideAllLevels();
					hud.SwitchUIState(RMXGUI_UI_State.main_menu);
				}
				// While paused, Resume returns to missionComplete if the current level is
				// finished, otherwise to inGame. When not paused, it plays the back sound and
				// always goes to inGame.
				if (hud.isPaused){
					if (uiResumeGameBtn.buttonState == RMXGUIButtonStates.Down){
						uiResumeGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
						hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
						hud.PlayBtnVFX(uiResumeGameBtn.gameObject);
						if(hud.missionControl.curLevel.levelComplete){
							hud.SwitchUIState(RMXGUI_UI_State.missionComplete);		
						}else{
							hud.SwitchUIState(RMXGUI_UI_State.inGame);
						}
					}
				}else{
					if (uiResumeGameBtn.buttonState == RMXGUIButtonStates.Down){
						uiResumeGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
						hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
						hud.PlayBtnVFX(uiResumeGameBtn.gameObject);
						hud.SwitchUIState(RMXGUI_UI_State.inGame);
					}
				}
				

				


				// Restart reloads the current level through the HUD and opens the mission intro
				// state.
				if (uiRestartLevelBtn.buttonState == RMXGUIButtonStates.Down){
					uiRestartLevelBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
					hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
					hud.PlayBtnVFX(uiRestartLevelBtn.gameObject);
					hud.MoveToCurrentLevel();
					hud.SwitchUIState(RMXGUI_UI_State.inGame_mission_intro);
				}
			}
		}
	}

	/// <summary>
	/// HideAll and ShowAll both read hud.isInGame. The flag is set to the opposite value first, so
	/// SwitchMode(true) hides Back and Exit Game, then shows the three in-game buttons.
	/// </summary>
	public void SwitchMode(bool isInGame){
		//hide the old mode's buttons, then show the new mode's
		hud.isInGame = !isInGame;
		HideAll();
		hud.isInGame = isInGame;
		ShowAll();
	}

	public void ShowAll(){
		// Zeroes axis input so a stick still held from the previous screen does not move the new
		// selection at once.
		Input.ResetInputAxes();

		if(!hud.isInGame){
			uiBackBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiExitGameBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			// Default selection is Back out of game and Resume in game.
			uiConsoleSelectedBtn = uiBackBtn;
			uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
		}

		if(hud.isInGame){
			uiExitToMainMenuBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiRestartLevelBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiResumeGameBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiConsoleSelectedBtn = uiResumeGameBtn;
			uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
		}

		

		m_canMove_h   = true;
		m_canMove_v   = true;
		
		
		
		m_canButton = true;
		if(Input.GetButton(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = false;}
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = false;}
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = false;}
	}
	/// <summary>
	/// Resets only the current mode's buttons to Up, removing any highlight before the selection
	/// moves.
	/// </summary>
	public void SetAllNavBtnsUp(){
		if(!hud.isInGame){
			uiBackBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiExitGameBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
		}
		if(hud.isInGame){
			uiExitToMainMenuBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiRestartLevelBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			uiResumeGameBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
		}
	}
	/// <summary>
	/// Hides only the buttons of the mode that hud.isInGame names at the time of the call.
	/// </summary>
	public void HideAll(){
		if(!hud.isInGame){
			uiBackBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			uiExitGameBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
		}
		if(hud.isInGame){
			uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			uiRestartLevelBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			uiResumeGameBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
		}
	}
}
