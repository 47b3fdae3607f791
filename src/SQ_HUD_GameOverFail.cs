/*
 * Drives a fail screen whose only action is Exit to Main Menu. It uses the same axis navigation as
 * the exit panel, with latched moves between the 0.7 trigger and the 0.2 dead zone. Button
 * handling is gated by m_canButton, which ShowAll sets when the screen opens. Submit presses the
 * selected button and Cancel presses Exit to Main Menu directly. The button's Down state then
 * plays the back sound and switches to the main menu.
 */
using UnityEngine;

public class SQ_HUD_GameOverFail : MonoBehaviour {
	public SQ_HUD hud;
	

	public RMXGUIButton uiExitToMainMenuBtn;
	
	public RMXGUIButton uiConsoleSelectedBtn;
	
	
    /// <summary>
    /// Blocks presses until a fresh mouse, Submit or Cancel press arrives. ShowAll leaves it false
    /// while Submit is active, so a held press from the previous screen is ignored.
    /// </summary>
    bool m_canButton = false;
	
    bool m_canMove_h   = true;
    bool m_canMove_v   = true;

    void Start(){
        
    }
    void Update(){
        
    }

	public void UpdateFromHUD(){
		// The dead zone re-arms vertical moves and restores the Over highlight unless the selected
		// button is pressed.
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
		
		
		// A move needs the axis past ±0.7 and a non-null neighbour. It then disarms that axis
		// until it returns inside ±0.2.
		if(m_canMove_h){
			if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < -.7f && uiConsoleSelectedBtn.controller_left != null){
				m_canMove_h = false;
				SetAllNavBtnsUp();
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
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
		

		// Any mouse, Submit or Cancel press unlocks button handling for the rest of this screen's
		// life.
		if(Input.GetMouseButtonDown(0)){m_canButton = true;}
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = true;}
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL)){m_canButton = true;}
		
		// Nothing below runs until a fresh press is seen, so releasing the Submit that opened the
		// screen does nothing.
		if(!m_canButton){return;}
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){
			uiConsoleSelectedBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
		}
		// Cancel always exits, whatever is selected.
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)){
			uiExitToMainMenuBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
		}
		
		
		
		// Handles both controller presses and clicks through the button's own Down state. It
		// resets the button first, so the action runs once per press.
		if (uiExitToMainMenuBtn.buttonState == RMXGUIButtonStates.Down){
			uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
            hud.SwitchUIState(RMXGUI_UI_State.main_menu);
		}
	}

	/// <summary>
	/// Must run when the screen opens: it selects the only button and sets the input gates.
	/// </summary>
	public void ShowAll(){
		uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		uiConsoleSelectedBtn = uiExitToMainMenuBtn;
		
		
		m_canMove_h   = true;
		m_canMove_v   = true;
		
		
		
		m_canButton = true;
		if(Input.GetButton(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = false;}
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = false;}
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = false;}
	}
	/// <summary>
	/// Only one button exists, so resetting navigation highlights means resetting that button.
	/// </summary>
	public void SetAllNavBtnsUp(){
		uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
	}
}
