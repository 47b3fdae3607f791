/*
 * Runs a victory screen where releasing Submit or Cancel, after a fresh press, puts Exit to Main
 * Menu in the Down state. A Down button, by controller or click, is reset and then switches to the
 * main menu with the back sound. ShowAll sets the selection and the m_canButton gate when the
 * screen opens.
 */
using UnityEngine;

public class SQ_HUD_GameOverVictory : MonoBehaviour {
	public SQ_HUD hud;
	
	
	public RMXGUIButton uiExitToMainMenuBtn;
	
	public RMXGUIButton uiConsoleSelectedBtn;
	
	
    bool m_canButton = false;
	
    bool m_canMove_h   = true;
    bool m_canMove_v   = true;

    void Start(){
        
    }
    void Update(){
        
    }
	
	public void UpdateFromHUD(){
		
		if(Input.GetMouseButtonDown(0)){m_canButton = true;}
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = true;}
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL)){m_canButton = true;}
		
		// Holds off until a new mouse, Submit or Cancel press, so the release of a press from the
		// previous screen is not taken as a choice.
		if(!m_canButton){return;}
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){
			uiExitToMainMenuBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
		}
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)){
			uiExitToMainMenuBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
		}
		
		
		
		if (uiExitToMainMenuBtn.buttonState == RMXGUIButtonStates.Down){
			uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
			hud.SwitchUIState(RMXGUI_UI_State.main_menu);
		}
	}
	
	public void ShowAll(){
		uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		uiConsoleSelectedBtn = uiExitToMainMenuBtn;
		
		
		m_canMove_h   = true;
		m_canMove_v   = true;
		
		
		
		// Starts unlocked unless Submit is held, pressed or released in this frame. In that case
		// UpdateFromHUD waits for a new press.
		m_canButton = true;
		if(Input.GetButton(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = false;}
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = false;}
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){m_canButton = false;}
	}
	public void SetAllNavBtnsUp(){
		uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
	}
}
