/*
 * Runs the mission-victory panel. UpdateFromHUD holds all of the input handling, because Start and
 * Update are empty, so the panel reacts only while something calls it. That method moves a
 * highlight between three buttons by stick or d-pad and acts on whichever button reaches the Down
 * state. ShowAll must run when the panel opens: it resets the buttons, selects Continue and blocks
 * a submit press that is still held from the screen before. SetupRaceEndPositions reads the four
 * player records from hud.missionControl and writes each score and icon material into the display
 * slot for that player's finishing position.
 */
using UnityEngine;

public class SQ_HUD_MissionVictory : MonoBehaviour 
{
	public SQ_HUD 		hud;
	
	public RMXGUIButton	uiContinueBtn;
	public RMXGUIButton	uiRematchBtn;
	public RMXGUIButton	uiExitToMainMenuBtn;
	
	public RMXGUI_GlyphText	levelTime;
	
	/// <summary>
	/// Display slots by finishing place: slot n shows the player whose polePosID is n. Slot 4 also
	/// takes a player whose polePosID is 0 when some other player has a positive one.
	/// </summary>
	public RMXGUI_GlyphText	player1Score;
	public RMXGUI_GlyphText	player2Score;
	public RMXGUI_GlyphText	player3Score;
	public RMXGUI_GlyphText	player4Score;
	
	/// <summary>
	/// Each renderer gets the matching player's anim.m_material, slot for slot with the score texts
	/// above.
	/// </summary>
	public Renderer			player1IconHold;
	public Renderer			player2IconHold;
	public Renderer			player3IconHold;
	public Renderer			player4IconHold;
	
	/// <summary>
	/// The button currently highlighted for pad or keyboard navigation. When it is null, the next
	/// UpdateFromHUD replaces it with Continue.
	/// </summary>
	public RMXGUIButton uiConsoleSelectedBtn;
	/// <summary>
	/// Latch that lets submit and cancel releases act. ShowAll clears it when submit is already
	/// active, and a fresh mouse, submit or cancel press sets it again. Nothing in this class
	/// clears it after that.
	/// </summary>
	private bool m_canButton;
	/// <summary>
	/// Edge-trigger flags. A move along an axis clears its flag, and the flag is set again only
	/// when that axis returns inside the ±0.2 dead zone, so a held stick steps one button per push.
	/// </summary>
	private bool m_canMove_h = true;
	private bool m_canMove_v = true;

	void Start()
	{
		
	}

	void Update() 
	{
		
	}
	
	public void UpdateFromHUD()
	{
		if (uiConsoleSelectedBtn == null)
		{
			uiConsoleSelectedBtn = uiContinueBtn;
		}
		
		// Inside the dead zone (strictly between -0.2 and 0.2) the axis re-arms and the selected
		// button is redrawn as hovered, unless it is mid-press in the Down state, which this would
		// cancel. For magnitudes between 0.2 and 0.7 nothing re-arms and nothing moves.
		if (Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < 0.2f && Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > -0.2f)
		{
			m_canMove_v = true;
			if (uiConsoleSelectedBtn != null)
			{
				if (uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down)
				{
					uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
				}
			}
		}
		
		// Same re-arm for the horizontal axis. Both checks run, so a centred value on either axis
		// refreshes the hover.
		if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < 0.2f && Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > -0.2f)
		{
			m_canMove_h = true;
			if (uiConsoleSelectedBtn != null)
			{
				if (uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down)
				{
					uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
				}
			}
		}
		
		// A move needs more than 0.7 and a neighbour link. For example, horizontal -0.8 with
		// controller_left set moves once, and there is no further left move until the axis comes
		// back within ±0.2. All buttons are set Up first so the old highlight clears, and the
		// dead-zone code shows the new selection as hovered on a later frame.
		if (m_canMove_h == true)
		{
			if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < -0.7f && uiConsoleSelectedBtn.controller_left != null)
			{
				m_canMove_h = false;
				
				SetAllNavBtnsUp();
				
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_left;
			}
		
			if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > 0.7f && uiConsoleSelectedBtn.controller_right != null)
			{
				m_canMove_h = false;
				
				SetAllNavBtnsUp();
				
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_right;
			}
		}
		
		// Positive vertical goes to controller_above and negative to controller_below. The two
		// axes are checked separately, so a diagonal past 0.7 on both can move the selection twice
		// in one frame.
		if (m_canMove_v == true)
		{
			if (Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > 0.7f && uiConsoleSelectedBtn.controller_above != null)
			{
				m_canMove_v = false;
				
				SetAllNavBtnsUp();
				
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_above;
			}

			if (Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < -0.7f && uiConsoleSelectedBtn.controller_below != null)
			{
				m_canMove_v = false;
				
				SetAllNavBtnsUp();
				
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
				uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_below;
			}
		}
		
		// Any fresh press arms the latch. The early return below stops a submit or cancel release
		// from acting while the latch is not armed.
		if (Input.GetMouseButtonDown(0))
		{
			m_canButton = true;
		}
		
		if (Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)) 
		{
			m_canButton = true;
		}
		
		if (Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL))
		{
			m_canButton = true;
		}
		
		if (m_canButton == false)
		{
			return;
		}
		
		// Actions fire on release, not on press. Submit pushes the selected button into Down,
		// cancel pushes Exit into Down, and the Down checks below handle it in this same call.
		if (Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT))
		{
			uiConsoleSelectedBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
		}
		
		if (Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL))
		{
			uiExitToMainMenuBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
		}
		
		
		// Each Down state is consumed by setting the button back to Up first, so its action runs
		// once. Continue calls MoveToNextLevel(0), and curUIState is read after that call, so the
		// mission intro is shown only if the HUD is not then in gameComplete.
		if (uiContinueBtn.buttonState == RMXGUIButtonStates.Down)
		{
			uiContinueBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
			hud.MoveToNextLevel(0);
			if(hud.curUIState != RMXGUI_UI_State.gameComplete)
				hud.SwitchUIState(RMXGUI_UI_State.inGame_mission_intro);
		}
		
		// Rematch reloads the current level and returns to the mission intro.
		if (uiRematchBtn.buttonState == RMXGUIButtonStates.Down)
		{
			uiRematchBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
			hud.MoveToCurrentLevel();
			hud.SwitchUIState(RMXGUI_UI_State.inGame_mission_intro);
		}
		
		// Exit does not leave the level directly; it opens the exit confirmation state.
		if (uiExitToMainMenuBtn.buttonState == RMXGUIButtonStates.Down)
		{
			uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
			hud.SwitchUIState(RMXGUI_UI_State.exitLevel_confirm);
		}
	}
	
	/// <summary>
	/// Returns without changing any display if hud, its missionControl or any of the four player
	/// records is null. A polePosID of 0 is handled first, then positions 1 to 4 fill slots 1 to 4,
	/// so a later write to the same slot replaces an earlier one.
	/// </summary>
	public void SetupRaceEndPositions()
	{
		if (hud == null)
		{
			return;
		}
		
		if (hud.missionControl == null)
		{
			return;
		}
		
		if (hud.missionControl.player1Info == null)
		{
			return;
		}
		
		if (hud.missionControl.player2Info == null)
		{
			return;
		}
		
		if (hud.missionControl.player3Info == null)
		{
			return;
		}
		
		if (hud.missionControl.player4Info == null)
		{
			return;
		}
		
		// Scratch values reused by every block. The (int) cast drops any fractional part of
		// playerScore before it becomes text, so 12.9 would show as 12.
		int playerScoreInt		= 0;
		bool playerHasWon		= false;
		
		// Player 1
		if (hud.missionControl.player1Info.polePosID == 0)
		{
			// A player with polePosID 0 goes to slot 4 when any other player has a positive
			// polePosID, and to its own numbered slot otherwise. Example: player 1 at 0 and player
			// 2 at 1 puts player 1's score in player4Score.
			playerHasWon = false;
			if (hud.missionControl.player2Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			if (hud.missionControl.player3Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			if (hud.missionControl.player4Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			
			if (playerHasWon == true)
			{
				playerScoreInt = (int)hud.missionControl.player1Info.playerScore;
				player4Score.text = playerScoreInt.ToString();
				// The icon changes only when playerInput is set. With a null playerInput the slot
				// keeps its previous material, while its score text still changes.
				if (hud.missionControl.player1Info.playerInput != null)
				{
					player4IconHold.material = hud.missionControl.player1Info.playerInput.anim.m_material;
				}
			}
			else
			{
				playerScoreInt = (int)hud.missionControl.player1Info.playerScore;
				player1Score.text = playerScoreInt.ToString();
				if (hud.missionControl.player1Info.playerInput != null)
				{
					player1IconHold.material = hud.missionControl.player1Info.playerInput.anim.m_material;
				}
			}
		}
		
		// Player 2
		if (hud.missionControl.player2Info.polePosID == 0)
		{
			// Same rule for player 2: slot 4 if any other player has a positive polePosID,
			// otherwise slot 2.
			playerHasWon = false;
			if (hud.missionControl.player1Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			if (hud.missionControl.player3Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			if (hud.missionControl.player4Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			
			if (playerHasWon == true)
			{
				playerScoreInt = (int)hud.missionControl.player2Info.playerScore;
				player4Score.text = playerScoreInt.ToString();
				if (hud.missionControl.player2Info.playerInput != null)
				{
					player4IconHold.material = hud.missionControl.player2Info.playerInput.anim.m_material;
				}
			}
			else
			{
				playerScoreInt = (int)hud.missionControl.player2Info.playerScore;
				player2Score.text = playerScoreInt.ToString();
				if (hud.missionControl.player2Info.playerInput != null)
				{
					player2IconHold.material = hud.missionControl.player2Info.playerInput.anim.m_material;
				}
			}
		}
		
		// Player 3
		if (hud.missionControl.player3Info.polePosID == 0)
		{
			playerHasWon = false;
			if (hud.missionControl.player1Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			if (hud.missionControl.player2Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			if (hud.missionControl.player4Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			
			if (playerHasWon == true)
			{
				playerScoreInt = (int)hud.missionControl.player3Info.playerScore;
				player4Score.text = playerScoreInt.ToString();
				if (hud.missionControl.player3Info.playerInput != null)
				{
					player4IconHold.material = hud.missionControl.player3Info.playerInput.anim.m_material;
				}
			}
			else
			{
				playerScoreInt = (int)hud.missionControl.player3Info.playerScore;
				player3Score.text = playerScoreInt.ToString();
				if (hud.missionControl.player3Info.playerInput != null)
				{
					player3IconHold.material = hud.missionControl.player3Info.playerInput.anim.m_material;
				}
			}
		}
		
		// Player 4
		if (hud.missionControl.player4Info.polePosID == 0)
		{
			// For player 4 both branches write slot 4, which is also its own slot.
			playerHasWon = false;
			if (hud.missionControl.player1Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			if (hud.missionControl.player2Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			if (hud.missionControl.player3Info.polePosID > 0)
			{
				playerHasWon = true;
			}
			
			if (playerHasWon == true)
			{
				playerScoreInt = (int)hud.missionControl.player4Info.playerScore;
				player4Score.text = playerScoreInt.ToString();
				if (hud.missionControl.player4Info.playerInput != null)
				{
					player4IconHold.material = hud.missionControl.player4Info.playerInput.anim.m_material;
				}
			}
			else
			{
				playerScoreInt = (int)hud.missionControl.player4Info.playerScore;
				player4Score.text = playerScoreInt.ToString();
				if (hud.missionControl.player4Info.playerInput != null)
				{
					player4IconHold.material = hud.missionControl.player4Info.playerInput.anim.m_material;
				}
			}
		}
		
		// Setup the rest of them
		if (hud.missionControl.player1Info.polePosID == 1)
		{
			// Positions 1 to 4 map straight to slots 1 to 4, whatever the player number. For
			// example, player 3 at polePosID 2 fills player2Score and player2IconHold.
			playerScoreInt = (int)hud.missionControl.player1Info.playerScore;
			player1Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player1Info.playerInput != null)
			{
				player1IconHold.material = hud.missionControl.player1Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player2Info.polePosID == 1)
		{
			playerScoreInt = (int)hud.missionControl.player2Info.playerScore;
			player1Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player2Info.playerInput != null)
			{
				player1IconHold.material = hud.missionControl.player2Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player3Info.polePosID == 1)
		{
			playerScoreInt = (int)hud.missionControl.player3Info.playerScore;
			player1Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player3Info.playerInput != null)
			{
				player1IconHold.material = hud.missionControl.player3Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player4Info.polePosID == 1)
		{
			playerScoreInt = (int)hud.missionControl.player4Info.playerScore;
			player1Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player4Info.playerInput != null)
			{
				player1IconHold.material = hud.missionControl.player4Info.playerInput.anim.m_material;
			}
		}
		
		
		if (hud.missionControl.player1Info.polePosID == 2)
		{
			playerScoreInt = (int)hud.missionControl.player1Info.playerScore;
			player2Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player1Info.playerInput != null)
			{
				player2IconHold.material = hud.missionControl.player1Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player2Info.polePosID == 2)
		{
			playerScoreInt = (int)hud.missionControl.player2Info.playerScore;
			player2Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player2Info.playerInput != null)
			{
				player2IconHold.material = hud.missionControl.player2Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player3Info.polePosID == 2)
		{
			playerScoreInt = (int)hud.missionControl.player3Info.playerScore;
			player2Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player3Info.playerInput != null)
			{
				player2IconHold.material = hud.missionControl.player3Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player4Info.polePosID == 2)
		{
			playerScoreInt = (int)hud.missionControl.player4Info.playerScore;
			player2Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player4Info.playerInput != null)
			{
				player2IconHold.material = hud.missionControl.player4Info.playerInput.anim.m_material;
			}
		}
		
		
		if (hud.missionControl.player1Info.polePosID == 3)
		{
			playerScoreInt = (int)hud.missionControl.player1Info.playerScore;
			player3Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player1Info.playerInput != null)
			{
				player3IconHold.material = hud.missionControl.player1Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player2Info.polePosID == 3)
		{
			playerScoreInt = (int)hud.missionControl.player2Info.playerScore;
			player3Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player2Info.playerInput != null)
			{
				player3IconHold.material = hud.missionControl.player2Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player3Info.polePosID == 3)
		{
			playerScoreInt = (int)hud.missionControl.player3Info.playerScore;
			player3Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player3Info.playerInput != null)
			{
				player3IconHold.material = hud.missionControl.player3Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player4Info.polePosID == 3)
		{
			playerScoreInt = (int)hud.missionControl.player4Info.playerScore;
			player3Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player4Info.playerInput != null)
			{
				player3IconHold.material = hud.missionControl.player4Info.playerInput.anim.m_material;
			}
		}
		
		
		// Position 4 is written last, so a player with polePosID 4 replaces any polePosID-0 player
		// already placed in slot 4.
		if (hud.missionControl.player1Info.polePosID == 4)
		{
			playerScoreInt = (int)hud.missionControl.player1Info.playerScore;
			player4Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player1Info.playerInput != null)
			{
				player4IconHold.material = hud.missionControl.player1Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player2Info.polePosID == 4)
		{
			playerScoreInt = (int)hud.missionControl.player2Info.playerScore;
			player4Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player2Info.playerInput != null)
			{
				player4IconHold.material = hud.missionControl.player2Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player3Info.polePosID == 4)
		{
			playerScoreInt = (int)hud.missionControl.player3Info.playerScore;
			player4Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player3Info.playerInput != null)
			{
				player4IconHold.material = hud.missionControl.player3Info.playerInput.anim.m_material;
			}
		}
		if (hud.missionControl.player4Info.polePosID == 4)
		{
			playerScoreInt = (int)hud.missionControl.player4Info.playerScore;
			player4Score.text = playerScoreInt.ToString();
			if (hud.missionControl.player4Info.playerInput != null)
			{
				player4IconHold.material = hud.missionControl.player4Info.playerInput.anim.m_material;
			}
		}
		
		
	}
	
	/// <summary>
	/// Call this when the panel opens. It clears axis input so a stick held from the previous
	/// screen does not move the selection at once, resets all three buttons to Up, selects Continue
	/// and re-arms both axes.
	/// </summary>
	public void ShowAll()
	{
		Input.ResetInputAxes();
		uiContinueBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		uiRematchBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		
		uiConsoleSelectedBtn = uiContinueBtn;
		m_canMove_h = true;
		m_canMove_v = true;
		// The latch starts true but is cleared if submit is held, pressed or released this frame,
		// so that press cannot trigger a button on its release. UpdateFromHUD re-arms it on the
		// next fresh press.
		m_canButton = true;
		if (Input.GetButton(RMXUTIL_BELREBEXPad.SUBMIT)) 
		{
			m_canButton = false;
		}
		if (Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)) 
		{
			m_canButton = false;
		}
		if (Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)) 
		{
			m_canButton = false;
		}
	}
	
	/// <summary>
	/// Clears hover or press visuals from all three buttons. The navigation code calls it before
	/// moving the selection.
	/// </summary>
	public void SetAllNavBtnsUp()
	{
		uiContinueBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		uiRematchBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		uiExitToMainMenuBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
	}
}
