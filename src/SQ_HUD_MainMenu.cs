using UnityEngine;

/// <summary>
/// Main menu panel. It reads no input in its own Update; the hud has to call UpdateFromHUD for
/// navigation and clicks to happen.
/// </summary>
public class SQ_HUD_MainMenu : MonoBehaviour {

	public SQ_HUD hud;

	// GUI Text for the version number
	public RMXGUI_GlyphText uiVersionNumberTxt;

	// btns
	public RMXGUIButton uiNewGameBtn;
	public RMXGUIButton uiHowToPlayBtn;
	public RMXGUIButton uiOptionsBtn;
	public RMXGUIButton uiLeaderboardsBtn;
	public RMXGUIButton uiAboutBtn;
	public RMXGUIButton uiExitGameBtn;

	/// <summary>
	/// current selected button
	/// that either mouse click or Enter Key/ A button on console 
	/// can choose.
	/// </summary>
	public RMXGUIButton uiConsoleSelectedBtn;

	/// <summary>
	/// The m_can button.
	/// used for enabling and disabling
	/// buttons while things are going on
	/// </summary>
	public bool m_canButton;

	public float versionNumber = 1f;

	public bool m_canMove = true;

	/// <summary>
	/// The version text is set in both Awake and Start. UpdateVersionNumber skips quietly when no
	/// text object is assigned.
	/// </summary>
	void Awake ()
	{
		this.UpdateVersionNumber();	
	}

	void Start ()
	{
		// update version number
		this.UpdateVersionNumber();	
	}

	void Update ()
	{
		// do nothing
	}

	public void UpdateFromHUD()
	{
		// gamepad or keyboard dpad navigation
		
		// horizontal move between left and right buttons
		// left
		if(Input.GetAxis ("Horizontal") < 0)
		{
			// Horizontal moves are not gated by m_canMove. They step once per call while the stick
			// is held, with no sound or highlight change.
			if(this.uiConsoleSelectedBtn.controller_left != null)
			{
				// switch to new btn
				this.uiConsoleSelectedBtn = this.uiConsoleSelectedBtn.controller_left;
			}
		}
		// right
		if(Input.GetAxis ("Horizontal") > 0)
		{
			if(this.uiConsoleSelectedBtn.controller_right != null)
			{
				// switch to new btn
				this.uiConsoleSelectedBtn = this.uiConsoleSelectedBtn.controller_right;
			}
		}

		// vertical nav to move up and down buttons
		
		// if up or down is 0 that means
		// player is no longer pressing
		// an up/down button 
		// so it should be true
		// so the player can press again
		if(Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < 0.2f && 
		   Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > -0.2f)
		{
			// The axis must come back inside ±0.2 to re-arm a move, but a move needs more than
			// ±0.7. A stick resting at 0.5 after a move therefore neither moves again nor re-arms.
			m_canMove = true;
			
			// A button in the Down state keeps that state, so a pending click is not overwritten
			// before the checks below read it.
			if(this.uiConsoleSelectedBtn != null && 
			   this.uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down)
			{
				this.uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
			}

			// no button selected so fall back to new game
			if(this.uiConsoleSelectedBtn == null)
			{
				this.uiConsoleSelectedBtn = this.uiNewGameBtn;
				this.uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
			}
		}

		// move up and down buttons

		// can move
		if(m_canMove == true)
		{
			// move up
			if(Input.GetAxis (RMXUTIL_BELREBEXPad.VERTICAL) > 0.7f &&
			   this.uiConsoleSelectedBtn.controller_above != null)
			{
				// cancel movement if player continues to hold button
				m_canMove = false;
				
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
				m_canMove = false;
				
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

		// Submit has to be pressed while this menu is active before its release counts as a click.
		// That pressed state carries over from one call to the next.
		if(Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)) // space bar is submit via mapping x button to it
		{
			m_canButton = true;
		}
		
		// While disarmed, cancel and all button handling are skipped. Stick navigation above has
		// already run.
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
		if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)) // backspace key is cancel via mapping B button to it
		{
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownBack);
			// Cancel leaves the menu for the title screen.
			this.hud.SwitchUIState(RMXGUI_UI_State.title_screen);
		}


		// new game btn
		if(this.uiNewGameBtn.buttonState == RMXGUIButtonStates.Down)
		{
			// The button goes back to Up first so its Down state is handled once, not on every
			// following call.
			this.uiNewGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownNext);
			this.hud.PlayBtnVFX(this.uiNewGameBtn.gameObject);

			// set one own player and move onto the player select screen
			this.hud.missionControl.SetOneHumanPlayers();
			// The player count is set before the switch so the player select screen starts with
			// one human player.
			this.hud.SwitchUIState(RMXGUI_UI_State.player_select);
		}

		// how to play btn
		if(this.uiHowToPlayBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiHowToPlayBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownNext);
			this.hud.PlayBtnVFX(this.uiHowToPlayBtn.gameObject);

			// move onto the how to play page a
			this.hud.SwitchUIState(RMXGUI_UI_State.how_to_playA);
		}

		// options btn
		if(this.uiOptionsBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiOptionsBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownNext);
			this.hud.PlayBtnVFX(this.uiOptionsBtn.gameObject);

			// move onto the options menu
			this.hud.SwitchUIState(RMXGUI_UI_State.options_menu);
		}

		// leaderboards btn
		if(this.uiLeaderboardsBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiLeaderboardsBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownNext);
			this.hud.PlayBtnVFX(this.uiLeaderboardsBtn.gameObject);

			// move onto the leaderboards
			this.hud.SwitchUIState(RMXGUI_UI_State.leaderboard);
		}

		// about page btn
		if(this.uiAboutBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiAboutBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownNext);
			this.hud.PlayBtnVFX(this.uiAboutBtn.gameObject);

			// move onto the credits page
			this.hud.SwitchUIState(RMXGUI_UI_State.credits);
		}

		// exit game btn
		if(this.uiExitGameBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiExitGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownNext);
			this.hud.PlayBtnVFX(this.uiExitGameBtn.gameObject);

			// move onto the exit app page
			this.hud.SwitchUIState(RMXGUI_UI_State.exitApp_confirm);
		}
	}

	/// <summary>
	/// Call this when the menu becomes visible. It puts every button back to Up and selects New
	/// Game.
	/// </summary>
	public void ShowAll()
	{
		// reset all input for this frame
		// so it doesn't immediately 
		// trigger something
		Input.ResetInputAxes();

		// update the version number
		this.UpdateVersionNumber();

		// new game btn
		this.uiNewGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// how to play btn
		this.uiHowToPlayBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// options btn
		this.uiOptionsBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// leaderboards btn
		this.uiLeaderboardsBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// about page btn
		this.uiAboutBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// exit game btn
		this.uiExitGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

		// set default button to new game
		this.uiConsoleSelectedBtn = this.uiNewGameBtn;
		this.uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
		
		// The menu is disarmed if Submit is held, pressed or released in this frame. This stops
		// the press that opened the menu from clicking New Game.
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

	public void UpdateVersionNumber()
	{
		if(this.uiVersionNumberTxt != null)
		{
			this.uiVersionNumberTxt.ClearText();
			// versionNumber is a float, so 1f shows as "VERSION 1" and 1.25f as "VERSION 1.25".
			this.uiVersionNumberTxt.text = "VERSION " + this.versionNumber.ToString();
			this.uiVersionNumberTxt.SetText("VERSION " + this.versionNumber.ToString());
		}
	}

	/// <summary>
	/// Clears the highlight on all six buttons before the selection moves.
	/// </summary>
	public void SetAllNavBtnsUp()
	{
		// new game
		this.uiNewGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// how to play
		this.uiHowToPlayBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// options
		this.uiOptionsBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// leaderboards
		this.uiLeaderboardsBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// about page
		this.uiAboutBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// exit
		this.uiExitGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
	}
}
