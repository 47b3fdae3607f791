using UnityEngine;

public class SQ_HUD_MissionFail : MonoBehaviour {

	public SQ_HUD hud;

	public RMXGUIButton uiRematchBtn;

	public RMXGUIButton uiExitToMainMenuBtn;

	public RMXGUIButton uiConsoleSelectedBtn;

	/// <summary>
	/// Gate for submit, cancel and the button-state checks. It is cleared when the screen opens
	/// with submit still active, and re-armed by any fresh mouse, submit or cancel press.
	/// </summary>
	private bool m_canButton;

	/// <summary>
	/// Edge-trigger flags: one step per push. They re-arm only when the axis returns inside (-0.2,
	/// 0.2), and a step needs beyond ±0.7. A value of 0.5 neither moves nor re-arms.
	/// </summary>
	private bool m_canMove_h = true;
	private bool m_canMove_v = true;

	void Start ()
	{
		// do nothing
	}

	void Update ()
	{
		// do nothing
	}

	/// <summary>
	/// Update does nothing, so all input for this screen is handled here and runs only when the
	/// owner calls it. The move checks read uiConsoleSelectedBtn without a null test, so ShowAll
	/// must have set it first.
	/// </summary>
	public void UpdateFromHUD()
	{
		
		// gamepad or keyboard dpad navigation
		
		// if up or down is 0 that means
		// player is no longer pressing
		// an up/down button 
		// so it should be true
		// so the player can press again
		if(Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < 0.2f && 
		   Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > -0.2f)
		{
			m_canMove_v = true;
			
			// Restore the highlight on the selection unless it is mid-press.
			if(this.uiConsoleSelectedBtn != null && 
			   this.uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down)
			{
				this.uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
			}
		}
		
		// if left or right is 0 that means
		// player is no longer pressing
		// an left/right button 
		// so it should be true
		// so the player can press again
		if(Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < 0.2f && 
		   Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > -0.2f)
		{
			m_canMove_h = true;
			if(this.uiConsoleSelectedBtn != null && 
			   this.uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down)
			{
				this.uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
			}
		}
		
		// can move
		// horizontal
		if(m_canMove_h == true)
		{
			
			// move left
			if(Input.GetAxis (RMXUTIL_BELREBEXPad.HORIZONTAL) < -0.7f &&
			   this.uiConsoleSelectedBtn.controller_left != null)
			{
				// cancel movement if player continues to hold button
				m_canMove_h = false;
				
				// set everything to up
				this.SetAllNavBtnsUp();
				
				// play sound
				this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownSelect);
				
				// set this one to up
				this.uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				
				// switch to new btn
				this.uiConsoleSelectedBtn = this.uiConsoleSelectedBtn.controller_left;
			}
			
			// move right
			if(Input.GetAxis (RMXUTIL_BELREBEXPad.HORIZONTAL) > 0.7f &&
			   this.uiConsoleSelectedBtn.controller_right != null)
			{
				// cancel movement if player continues to hold button
				m_canMove_h = false;
				
				// set everything to up
				this.SetAllNavBtnsUp();
				
				// play sound
				this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownSelect);
				
				// set this one to up
				this.uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				
				// switch to new btn
				this.uiConsoleSelectedBtn = this.uiConsoleSelectedBtn.controller_right;
			}
		}
		
		// vertical
		if(m_canMove_v == true)
		{
			// move up
			if(Input.GetAxis (RMXUTIL_BELREBEXPad.VERTICAL) > 0.7f &&
			   this.uiConsoleSelectedBtn.controller_above != null)
			{
				// cancel movement if player continues to hold button
				m_canMove_v = false;
				
				// set everything to up
				this.SetAllNavBtnsUp();
				
				// play sound
				this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownSelect);
				
				// set this one to up
				this.uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				
				// switch to new btn
				this.uiConsoleSelectedBtn = this.uiConsoleSelectedBtn.controller_above;				
			}
			
			// move down
			if(Input.GetAxis (RMXUTIL_BELREBEXPad.VERTICAL) < -0.7f &&
			   this.uiConsoleSelectedBtn.controller_below != null)
			{
				// cancel movement if player continues to hold button
				m_canMove_v = false;
				
				// set everything to up
				this.SetAllNavBtnsUp();
				
				// play sound
				this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownSelect);
				
				// set this one to up
				this.uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				
				// switch to new btn
				this.uiConsoleSelectedBtn = this.uiConsoleSelectedBtn.controller_below;
			}
		}
		
		// mouse click
		if (Input.GetMouseButtonDown (0)) 
		{
			m_canButton = true;
		}
		
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)) 
		{
			m_canButton = true;
		}
		
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL)) 
		{
			m_canButton = true;
		}
		
		// While disarmed, a Down state on Rematch or Exit is ignored as well, not just new submit
		// input.
		if(m_canButton == false)
		{
			return;
		}
		
		// if player is using console to navigate
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)) // space bar is submit via mapping x button to it
		{
			// simulate a click
			this.uiConsoleSelectedBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
		}
		
		// cancel
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)) 
		{
			// Cancel is treated as pressing Exit, and the Exit check below handles it in this same
			// frame.
			this.uiExitToMainMenuBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
		}
		// rematch
		if(this.uiRematchBtn.buttonState == RMXGUIButtonStates.Down)
		{
			// Reset to Up first, or the Down state would trigger the rematch again next frame.
			this.uiRematchBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownBack);
			this.hud.MoveToCurrentLevel();
			this.hud.SwitchUIState (RMXGUI_UI_State.inGame_mission_intro);
		}
		
		// exit to main menu
		if(this.uiExitToMainMenuBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownBack);
			this.hud.SwitchUIState(RMXGUI_UI_State.exitLevel_confirm);
		}
	}
	
	public void ShowAll()
	{
		// rematch
		this.uiRematchBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// exit to main menu
		this.uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

		// Rematch is the default selection each time the screen is shown.
		this.uiConsoleSelectedBtn = this.uiRematchBtn;

		m_canMove_h = true;
		m_canMove_v = true;

		// A submit that is still held, pressed or released as the screen opens belongs to the
		// previous screen, so it must not click Rematch.
		m_canButton = true;
		if(Input.GetButton(RMXUTIL_BELREBEXPad.SUBMIT)) // space bar is submit
		{
			m_canButton = false;
		}

		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)) 
		{
			m_canButton = false;
		}

		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT))
		{
			m_canButton = false;
		}
	}

	public void SetAllNavBtnsUp()
	{
		// rematch
		this.uiRematchBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

		// exit to main menu
		this.uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
	}
}
