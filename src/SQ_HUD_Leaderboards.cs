using UnityEngine;

/// <summary>
/// SQ_ HUD_ Leaderboards.
/// this class is controlling 
/// the vars and ui behavior 
/// of the leader boards 
/// screen.
/// </summary>
public class SQ_HUD_Leaderboards : MonoBehaviour {

	// current mesh is local
	// next toggle is friends
	// then worlds
	// and so on
	// always chain this pattern
	public enum LeaderBoardState {
		/// <summary>
		/// ShowNextBoard cycles LOCAL, FRIENDS, WORLD and back to LOCAL, and ShowPrevBoard runs the
		/// reverse. A new value must be added to both switches, or the board stays put when paging
		/// from it.
		/// </summary>
		LOCAL,
		FRIENDS,
		WORLD,
	}
	public SQ_HUD hud;
	
	public SQ_HUD_Leaderboards.LeaderBoardState curBoard;
	
	public RMXGUIButton uiBackBtn;
	public RMXGUIButton uiExitToMainMenuBtn;
	
	public RMXGUIButton uiLocalBoardBtn;
	public RMXGUIButton uiFriendsBoardBtn;
	public RMXGUIButton uiWorldBoardBtn;
	
	public RMXGUIButton uiPrevPageBtn;
	public RMXGUIButton uiNextPageBtn;

	public MeshFilter uiIconBoardMF;

	// ui slot 1 text
	public RMXGUI_GlyphText uiNameSlot1Txt;
	// ui slot 2 text
	public RMXGUI_GlyphText uiNameSlot2Txt;
	// ui slot 3 text
	public RMXGUI_GlyphText uiNameSlot3Txt;
	// ui slot 4 text
	public RMXGUI_GlyphText uiNameSlot4Txt;
	// ui slot 5 text
	public RMXGUI_GlyphText uiNameSlot5Txt;
	// ui slot 6 text
	public RMXGUI_GlyphText uiNameSlot6Txt;
	
	// ui slot 1 text
	public RMXGUI_GlyphText uiStepsSlot1Txt;
	// ui slot 2 text
	public RMXGUI_GlyphText uiStepsSlot2Txt;
	// ui slot 3 text
	public RMXGUI_GlyphText uiStepsSlot3Txt;
	// ui slot 4 text
	public RMXGUI_GlyphText uiStepsSlot4Txt;
	// ui slot 5 text
	public RMXGUI_GlyphText uiStepsSlot5Txt;
	// ui slot 6 text
	public RMXGUI_GlyphText uiStepsSlot6Txt;
	
	// ui time slot 1 text
	public RMXGUI_GlyphText uiTimeSlot1Txt;
	// ui time slot 2 text
	public RMXGUI_GlyphText uiTimeSlot2Txt;
	// ui time slot 3 text
	public RMXGUI_GlyphText uiTimeSlot3Txt;
	// ui time slot 4 text
	public RMXGUI_GlyphText uiTimeSlot4Txt;
	// ui time slot 5 text
	public RMXGUI_GlyphText uiTimeSlot5Txt;
	// ui time slot 6 text
	public RMXGUI_GlyphText uiTimeSlot6Txt;

	// mesh for the local board icon
	public Mesh iconLocalMesh;
	
	// mesh for the friends board icon
	public Mesh iconFriendsMesh;
	
	// mesh for the world board icon
	public Mesh iconWorldMesh;

	public GameObject uiScreenBg;

	public RMXGUIButton uiConsoleSelectedBtn;

	/// <summary>
	/// This latches true on any press-down and is cleared only in ShowAll. It keeps the release of
	/// a button held while the screen opened from firing a click.
	/// </summary>
	private bool m_canButton;

	private bool m_canMove_h = true;
	private bool m_canMove_v = true;

	/// <summary>
	/// Any icon mesh left unassigned falls back to the mesh already on its own board button.
	/// </summary>
	void Start ()
	{
		MeshFilter m_mf= null;

		// assuming the icons were not assigned in the editor
		// look for the mesh filters on object that aren't null
		// and get their mesh and assign it to the working vars

		// local
		if(this.iconLocalMesh == null &&
			this.uiLocalBoardBtn != null)
		{
			m_mf = this.uiLocalBoardBtn.GetComponent< MeshFilter >();
			
			if(m_mf != null)
			{
				this.iconLocalMesh = m_mf.sharedMesh;
			}
		}
		
		// friends
		if(this.iconFriendsMesh == null &&
		   this.uiFriendsBoardBtn != null)
		{
			m_mf = this.uiFriendsBoardBtn.GetComponent< MeshFilter >();
			
			if(m_mf != null)
			{
				this.iconFriendsMesh = m_mf.sharedMesh;
			}
		}
		
		// world
		if(this.iconWorldMesh == null &&
		   this.uiWorldBoardBtn != null)
		{
			m_mf = this.uiWorldBoardBtn.GetComponent< MeshFilter >();
			
			if(m_mf != null)
			{
				this.iconWorldMesh = m_mf.sharedMesh;
			}
		}

	}
	

	void Update ()
	{
		// do nothing
	}

	/// <summary>
	/// The stick must return inside ±0.2 to re-arm a direction, and a move needs more than ±0.7.
	/// Holding at 0.9 moves once, and values between 0.2 and 0.7 neither move nor re-arm.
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
			// simulate a click of the back button
			this.uiBackBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
		}

		// exit to main menu
		
		// first check if we are in game and if its open
		// then close out the leaderboards
		if(this.hud.isInGame == true)
		{
			// back btn
			if(this.uiBackBtn.buttonState == RMXGUIButtonStates.Down)
			{
				this.uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownBack);
				this.hud.SwitchUIState(RMXGUI_UI_State.options_menu);
			}
			
		}		
		// if we are not in game again close out
		// leaderboards
		else
		{
			// back btn
			if(this.uiBackBtn.buttonState == RMXGUIButtonStates.Down)
			{
				this.uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownBack);
				this.hud.SwitchUIState(RMXGUI_UI_State.main_menu);
			}
		}
		
		// local wins button
		if(this.uiLocalBoardBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiLocalBoardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownBack);
			
			SetupLocalBoard();
		}

		// friends wins button
		if(this.uiFriendsBoardBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiFriendsBoardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownBack);
			
			SetupFriendsBoard();
		}

		// 3rd wins button
		if(this.uiWorldBoardBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiWorldBoardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownBack);
			
			SetupWorldBoard();
		} 

		// page prev icon
		if(this.uiPrevPageBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiPrevPageBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownBack);
			
			ShowPrevBoard();
		}

		// page next icon
		if(this.uiNextPageBtn.buttonState == RMXGUIButtonStates.Down)
		{
			this.uiNextPageBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			this.hud.sndManager.PlayUISound(this.hud.sndManager.uiBtnDownBack);
			
			ShowNextBoard();
		}

	}
	
	public void ShowAll()
	{
		// reset all input for this frame so it doesn't immediately trigger
		// something
		Input.ResetInputAxes();
		
		this.SwitchMode(this.hud.isInGame);
		
		// default to local
		this.SetupLocalBoard();
		
		// default to the back button
		this.uiConsoleSelectedBtn = this.uiBackBtn;
		
		// default to hold down the button 
		// so the leader boards doesn't
		// accidentally trigger a button press
		// by staying on true
		m_canMove_h = true;
		m_canMove_v = true;
		
		// A submit that is held, just pressed or just released this frame disarms buttons until
		// the next fresh press-down.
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

		// local
		this.uiLocalBoardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// friends
		this.uiFriendsBoardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		// world
		this.uiWorldBoardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

		// page prev
		this.uiPrevPageBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

		// page next
		this.uiNextPageBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				
		// main menu
		if(this.hud.isInGame)
		{			
			// Both branches keep the exit button hidden and the back button enabled. Only the
			// background differs: it is hidden in game and shown out of game.
			this.uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			
			// back
			this.uiBackBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);

			// hide screen bg
			this.uiScreenBg.SetActive(false);
		}
		else // out of game
		{
			// main menu
			this.uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			
			// back
			this.uiBackBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);

			// hide screen bg
			this.uiScreenBg.SetActive(true);
		}
	}

	public void SwitchMode(bool isInGame)
	{
		// HideAll hides back first, and the branch below re-enables it.
		this.HideAll();
		
		if(isInGame)
		{			
			this.uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			
			// back
			this.uiBackBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			
			// hide screen bg
			this.uiScreenBg.SetActive(false);
		}
		else // out of game
		{
			// main menu
			this.uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
			
			// back
			this.uiBackBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
			
			// hide screen bg
			this.uiScreenBg.SetActive(true);
		}
	}
	
	public void SwitchIntoPause()
	{
		this.SwitchMode(true);
	}
	
	public void SwitchIntoMainMenuOptions()
	{
		this.SwitchMode(false);
	}
	
	public void HideAll()
	{
		// exit to main menu btn
		this.uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
		
		// back
		this.uiBackBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
	}

	public void SetupLocalBoard()
	{
		this.uiIconBoardMF.mesh = this.iconLocalMesh;
		this.curBoard = LeaderBoardState.LOCAL;
	}

	public void SetupFriendsBoard()
	{
		this.uiIconBoardMF.mesh = this.iconFriendsMesh;
		this.curBoard = LeaderBoardState.FRIENDS;
	}

	public void SetupWorldBoard()
	{
		this.uiIconBoardMF.mesh = this.iconWorldMesh;
		this.curBoard = LeaderBoardState.WORLD;
	}

	/// <summary>
	/// Shows the prev board.
	/// moves back through the cycle for the boards
	/// </summary>
	public void ShowPrevBoard()
	{
		switch(curBoard)
		{
			case LeaderBoardState.LOCAL:
			{
				SetupWorldBoard();
			}
			break;
			
			case LeaderBoardState.WORLD:
			{
				SetupFriendsBoard();
			}
			break;
			
			case LeaderBoardState.FRIENDS:
			{
				SetupLocalBoard();
			}
			break;
		}
	}

	/// <summary>
	/// Shows the next board.
	/// goes forward through the boards cycle
	/// </summary>
	public void ShowNextBoard()
	{
		switch(curBoard)
		{
			case LeaderBoardState.LOCAL:
			{
				SetupFriendsBoard();
			}
			break;
			
			case LeaderBoardState.FRIENDS:
			{
				SetupWorldBoard();
			}
			break;
			
			case LeaderBoardState.WORLD:
			{
				SetupLocalBoard();
			}
			break;
		}
	}
}
