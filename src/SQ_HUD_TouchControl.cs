/*
 * Relays on-screen touch buttons to the input handlers of up to four players, in two ways.
 * LoadTouchControlLayout picks one of three button sets by the human player count, copies that
 * set's buttons into the uiP fields, shows or hides them by control mode, and registers callbacks
 * on them; it has to run before anything reads those fields. Callbacks forward presses and, for
 * left and right, releases as they happen. UpdateFromHUD polls instead: each button it finds Down
 * counts as one press, is put back Up and is forwarded, and the pause button is always handled
 * this way.
 */
using UnityEngine;

public class SQ_HUD_TouchControl : MonoBehaviour 
{
	/// <summary>
	/// Gives access to the players' input handlers through missionControl, to the sound manager and
	/// to UI state switching.
	/// </summary>
	public SQ_HUD hud;
	/// <summary>
	/// When true, UpdateFromHUD stops after the pause button, so player buttons reach the game only
	/// through the registered callbacks.
	/// </summary>
	public bool useCallbacks;

	/// <summary>
	/// Reassigned by each layout method to the pause button of the active set, and polled in
	/// UpdateFromHUD whatever the player count or useCallbacks.
	/// </summary>
	public RMXGUIButton uiPauseBtn;

	/// <summary>
	/// The player button fields are overwritten by the layout methods from whichever button set is
	/// active, so values set in the scene do not survive a layout load.
	/// </summary>
	public RMXGUITouchButton uiP1Left;
	public RMXGUITouchButton uiP1Right;
	public RMXGUITouchButton uiP1Eat;
	public RMXGUITouchButton uiP1Jump;
	public RMXGUIButton uiP1Reset;

	public RMXGUITouchButton uiP2Left;
	public RMXGUITouchButton uiP2Right;
	public RMXGUITouchButton uiP2Eat;
	public RMXGUITouchButton uiP2Jump;
	public RMXGUIButton uiP2Reset;

	public RMXGUITouchButton uiP3Left;
	public RMXGUITouchButton uiP3Right;
	public RMXGUITouchButton uiP3Eat;
	public RMXGUITouchButton uiP3Jump;
	public RMXGUIButton uiP3Reset;

	public RMXGUITouchButton uiP4Left;
	public RMXGUITouchButton uiP4Right;
	public RMXGUITouchButton uiP4Eat;
	public RMXGUITouchButton uiP4Jump;
	public RMXGUIButton uiP4Reset;

	/// <summary>
	/// Button sets the layouts choose between: the 1-player set also serves the CPU layout, and the
	/// 4-player set also serves the 3-player layout.
	/// </summary>
	public SQ_HUD_TouchBtnSet ui1PlayerButtonSet;
	public SQ_HUD_TouchBtnSet ui2PlayerButtonSet;
	public SQ_HUD_TouchBtnSet ui4PlayerButtonSet;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	/// <summary>
	/// Polling path. Only presses are forwarded here; a release never reaches InputLeftBtnUp or
	/// InputRightBtnUp. Each button is reset to Up before forwarding so the same Down state is not
	/// forwarded again on the next call.
	/// </summary>
	public void UpdateFromHUD()
	{
		if (uiPauseBtn.buttonState == RMXGUIButtonStates.Down)
		{
			// The button is reset before the state switch so the pause press is consumed once; the
			// effect and sound play, then the UI moves to inGame_pause.
			uiPauseBtn.SetBtnUp(true);
			hud.PlayBtnVFX(uiPauseBtn.gameObject);
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownPause);
			hud.SwitchUIState(RMXGUI_UI_State.inGame_pause);
		}

		// With no human players only the pause button is serviced.
		if (hud.missionControl.numHumanPlayers < 1)
		{	
			return;
		}

		if (useCallbacks)
		{
			return;
		}

		// Player 1 needs no count check, since the return above guarantees at least one human
		// player; AI-controlled players are skipped so polling does not feed them touch input.
		if (hud.missionControl.player1Info.isAI == false)
		{
			if (uiP1Left.buttonState == RMXGUIButtonStates.Down)
			{
				uiP1Left.SetBtnUp();
				hud.missionControl.player1Info.playerInput.InputLeftBtnDown();
			}
			if (uiP1Right.buttonState == RMXGUIButtonStates.Down)
			{
				uiP1Right.SetBtnUp();
				hud.missionControl.player1Info.playerInput.InputRightBtnDown();
			}
			if (uiP1Eat.buttonState == RMXGUIButtonStates.Down)
			{
				uiP1Eat.SetBtnUp();
				hud.missionControl.player1Info.playerInput.InputFireBtnDown();
			}
			if (uiP1Jump.buttonState == RMXGUIButtonStates.Down)
			{
				uiP1Jump.SetBtnUp();
				hud.missionControl.player1Info.playerInput.InputJumpBtnDown();
			}
		}
		// Each further player is polled only once the human count reaches that player's slot; with
		// numHumanPlayers = 2, players 1 and 2 are polled, and the P3 and P4 left and right
		// fields, which the 2-player layout sets to null, are never read.
		if (hud.missionControl.numHumanPlayers >= 2 &&  hud.missionControl.player2Info.isAI == false)
		{
			if (uiP2Left.buttonState == RMXGUIButtonStates.Down)
			{
				uiP2Left.SetBtnUp();
				hud.missionControl.player2Info.playerInput.InputLeftBtnDown();
			}
			if (uiP2Right.buttonState == RMXGUIButtonStates.Down)
			{
				uiP2Right.SetBtnUp();
				hud.missionControl.player2Info.playerInput.InputRightBtnDown();
			}
			if (uiP2Eat.buttonState == RMXGUIButtonStates.Down)
			{
				uiP2Eat.SetBtnUp();
				hud.missionControl.player2Info.playerInput.InputFireBtnDown();
			}
			if (uiP2Jump.buttonState == RMXGUIButtonStates.Down)
			{
				uiP2Jump.SetBtnUp();
				hud.missionControl.player2Info.playerInput.InputJumpBtnDown();
			}
		}

		if (hud.missionControl.numHumanPlayers >= 3 &&  hud.missionControl.player3Info.isAI == false)
		{
			if (uiP3Left.buttonState == RMXGUIButtonStates.Down)
			{
				uiP3Left.SetBtnUp();
				hud.missionControl.player3Info.playerInput.InputLeftBtnDown();
			}
			if (uiP3Right.buttonState == RMXGUIButtonStates.Down)
			{
				uiP3Right.SetBtnUp();
				hud.missionControl.player3Info.playerInput.InputRightBtnDown();
			}
			if (uiP3Eat.buttonState == RMXGUIButtonStates.Down)
			{
				uiP3Eat.SetBtnUp();
				hud.missionControl.player3Info.playerInput.InputFireBtnDown();
			}
			if (uiP3Jump.buttonState == RMXGUIButtonStates.Down)
			{
				uiP3Jump.SetBtnUp();
				hud.missionControl.player3Info.playerInput.InputJumpBtnDown();
			}
		}

		if (hud.missionControl.numHumanPlayers >= 4 &&  hud.missionControl.player4Info.isAI == false)
		{
			if (uiP4Left.buttonState == RMXGUIButtonStates.Down)
			{
				
				uiP4Left.SetBtnUp();
				hud.missionControl.player4Info.playerInput.InputLeftBtnDown();
			}
			if (uiP4Right.buttonState == RMXGUIButtonStates.Down)
			{
				uiP4Right.SetBtnUp();
				hud.missionControl.player4Info.playerInput.InputRightBtnDown();
			}
			if (uiP4Eat.buttonState == RMXGUIButtonStates.Down)
			{
				uiP4Eat.SetBtnUp();
				hud.missionControl.player4Info.playerInput.InputFireBtnDown();
			}
			if (uiP4Jump.buttonState == RMXGUIButtonStates.Down)
			{
				uiP4Jump.SetBtnUp();
				hud.missionControl.player4Info.playerInput.InputJumpBtnDown();
			}
		}
	}

	/// <summary>
	/// Registers callbacks for all four players, so all sixteen player buttons must be assigned
	/// first, as Load4PlayerLayout does.
	/// </summary>
	public void PassCallbacks()
	{
		PassCallBackP1();
		PassCallBackP2();
		PassCallBackP3();
		PassCallBackP4();
	}

	/// <summary>
	/// Left and right receive both a release and a press handler so a held direction can end; eat
	/// and jump receive only a press handler, and the third slot is left null for every button.
	/// </summary>
	public void PassCallBackP1()
	{
		uiP1Left.PassCallbacks(cbP1LeftUp, cbP1LeftDown, null);
		uiP1Right.PassCallbacks(cbP1RightUp, cbP1RightDown, null);
		uiP1Eat.PassCallbacks(null, cbP1EatDown, null);
		uiP1Jump.PassCallbacks(null, cbP1JumpDown, null);
	}

	public void PassCallBackP2()
	{
		uiP2Left.PassCallbacks(cbP2LeftUp, cbP2LeftDown, null);
		uiP2Right.PassCallbacks(cbP2RightUp, cbP2RightDown, null);
		uiP2Eat.PassCallbacks(null, cbP2EatDown, null);
		uiP2Jump.PassCallbacks(null, cbP2JumpDown, null);
	}

	public void PassCallBackP3()
	{
		uiP3Left.PassCallbacks(cbP3LeftUp, cbP3LeftDown, null);
		uiP3Right.PassCallbacks(cbP3RightUp, cbP3RightDown, null);
		uiP3Eat.PassCallbacks(null, cbP3EatDown, null);
		uiP3Jump.PassCallbacks(null, cbP3JumpDown, null);
	}

	public void PassCallBackP4()
	{
		uiP4Left.PassCallbacks(cbP4LeftUp, cbP4LeftDown, null);
		uiP4Right.PassCallbacks(cbP4RightUp, cbP4RightDown, null);
		uiP4Eat.PassCallbacks(null, cbP4EatDown, null);
		uiP4Jump.PassCallbacks(null, cbP4JumpDown, null);
	}

	/////////////////////////////////////////////////////////////
	/// CALLBACKS ///////////////////////////////////////////////
	public void cbP1LeftDown(int a)
	{
		// Every callback ignores its int argument and forwards straight to the matching player's
		// input handler.
		hud.missionControl.player1Info.playerInput.InputLeftBtnDown();
	}

	public void cbP1LeftUp(int a)
	{
		// Release forwarding exists only in the callback path; polling in UpdateFromHUD never
		// sends it.
		hud.missionControl.player1Info.playerInput.InputLeftBtnUp();
	}

	public void cbP1RightDown(int a)
	{
		hud.missionControl.player1Info.playerInput.InputRightBtnDown();
	}

	public void cbP1RightUp(int a)
	{
		hud.missionControl.player1Info.playerInput.InputRightBtnUp();
	}

	public void cbP1EatDown(int a)
	{
		uiP1Eat.SetBtnUp();								// cant be stuck in Down state somehow
		hud.missionControl.player1Info.playerInput.InputFireBtnDown();
	}

	public void cbP1JumpDown(int a)
	{
		uiP1Jump.SetBtnUp();								// cant be stuck in Down state somehow
		hud.missionControl.player1Info.playerInput.InputJumpBtnDown();
	}

	public void cbP2LeftDown(int a)
	{
		// Players 2 to 4 repeat the player 1 pattern against their own playerInfo. Unlike polling,
		// the callbacks do not check isAI or the player count; the layout switch registers them
		// only for players within numHumanPlayers.
		hud.missionControl.player2Info.playerInput.InputLeftBtnDown();
	}

	public void cbP2LeftUp(int a)
	{
		hud.missionControl.player2Info.playerInput.InputLeftBtnUp();
	}

	public void cbP2RightDown(int a)
	{
		hud.missionControl.player2Info.playerInput.InputRightBtnDown();
	}

	public void cbP2RightUp(int a)
	{
		hud.missionControl.player2Info.playerInput.InputRightBtnUp();
	}

	public void cbP2EatDown(int a)
	{
		uiP2Eat.SetBtnUp();								// cant be stuck in Down state somehow
		hud.missionControl.player2Info.playerInput.InputFireBtnDown();
	}

	public void cbP2JumpDown(int a)
	{
		uiP2Jump.SetBtnUp();								// cant be stuck in Down state somehow
		hud.missionControl.player2Info.playerInput.InputJumpBtnDown();
	}

	public void cbP3LeftDown(int a)
	{
		hud.missionControl.player3Info.playerInput.InputLeftBtnDown();
	}

	public void cbP3LeftUp(int a)
	{
		hud.missionControl.player3Info.playerInput.InputLeftBtnUp();
	}

	public void cbP3RightDown(int a)
	{
		hud.missionControl.player3Info.playerInput.InputRightBtnDown();
	}

	public void cbP3RightUp(int a)
	{
		hud.missionControl.player3Info.playerInput.InputRightBtnUp();
	}

	public void cbP3EatDown(int a)
	{
		uiP3Eat.SetBtnUp();								// cant be stuck in Down state somehow
		hud.missionControl.player3Info.playerInput.InputFireBtnDown();
	}

	public void cbP3JumpDown(int a)
	{
		uiP3Jump.SetBtnUp();								// cant be stuck in Down state somehow
		hud.missionControl.player3Info.playerInput.InputJumpBtnDown();
	}

	public void cbP4LeftDown(int a)
	{
		hud.missionControl.player4Info.playerInput.InputLeftBtnDown();
	}

	public void cbP4LeftUp(int a)
	{
		hud.missionControl.player4Info.playerInput.InputLeftBtnUp();
	}

	public void cbP4RightDown(int a)
	{
		hud.missionControl.player4Info.playerInput.InputRightBtnDown();
	}

	public void cbP4RightUp(int a)
	{
		hud.missionControl.player4Info.playerInput.InputRightBtnUp();
	}

	public void cbP4EatDown(int a)
	{
		uiP4Eat.SetBtnUp();								// cant be stuck in Down state somehow
		hud.missionControl.player4Info.playerInput.InputFireBtnDown();
	}

	public void cbP4JumpDown(int a)
	{
		uiP4Jump.SetBtnUp();								// cant be stuck in Down state somehow
		hud.missionControl.player4Info.playerInput.InputJumpBtnDown();
	}
	/// CALLBACKS ///////////////////////////////////////////////
	/////////////////////////////////////////////////////////////


	///////////////////////////////////////////////////////////
	/// LAYOUTS ///////////////////////////////////////////////

	public void LoadTouchControlLayout()
	{
		Debug.LogWarning("Loading Touch Controls for " + hud.missionControl.numHumanPlayers + " players");

		// Each case assigns the button fields before registering callbacks, so every PassCallBack
		// call targets the buttons of the set just loaded. A count outside 0 to 4 loads nothing
		// and leaves the previous fields in place.
		switch(hud.missionControl.numHumanPlayers)
		{
		case 0:
			LoadCPUPlayerLayout();
			break;
		case 1:
			Load1PlayerLayout();
			PassCallBackP1();
			break;
		case 2:
			// Player 1's callbacks are registered in every human layout, because all three sets
			// provide player 1 buttons.
			Load2PlayerLayout();
			PassCallBackP1();
			PassCallBackP2();
			break;
		case 3:
			Load3PlayerLayout();
			PassCallBackP1();
			PassCallBackP2();
			PassCallBackP3();
			break;
		case 4:
			Load4PlayerLayout();
			PassCallbacks();
			break;
		default:
			break;
		}
	}

	public void LoadCPUPlayerLayout()
	{
		// CPU-only layout: reuses the 1-player set but hides player 1's touch buttons, and the
		// switch registers no callbacks for it.
		ui1PlayerButtonSet.gameObject.SetActive(true);
		ui2PlayerButtonSet.gameObject.SetActive(false);
		ui4PlayerButtonSet.gameObject.SetActive(false);
		
		// The pause field is still taken from the set, so UpdateFromHUD keeps polling a real pause
		// button when there are no human players.
		uiPauseBtn = ui1PlayerButtonSet.uiPauseBtn;
		uiP1Left = ui1PlayerButtonSet.uiP1Left;
		uiP1Right = ui1PlayerButtonSet.uiP1Right;
		uiP1Eat = ui1PlayerButtonSet.uiP1Eat;
		uiP1Jump = ui1PlayerButtonSet.uiP1Jump;
		
		uiP2Left = null;
		uiP2Right = null;
		uiP2Reset = null;
		
		uiP3Left = null;
		uiP3Right = null;
		uiP3Reset = null;
		
		uiP4Left = null;
		uiP4Right = null;
		uiP4Reset = null;

		// Only player 1's buttons are hidden; the set object itself stays active.
		uiP1Left.gameObject.SetActive(false);
		uiP1Right.gameObject.SetActive(false);
		uiP1Eat.gameObject.SetActive(false);
		uiP1Jump.gameObject.SetActive(false);
	}

	public void Load1PlayerLayout()
	{
		// Same set as the CPU layout, except that player 1's buttons stay visible when the control
		// mode is TOUCH.
		ui1PlayerButtonSet.gameObject.SetActive(true);
		ui2PlayerButtonSet.gameObject.SetActive(false);
		ui4PlayerButtonSet.gameObject.SetActive(false);
		
		uiPauseBtn = ui1PlayerButtonSet.uiPauseBtn;
		uiP1Left = ui1PlayerButtonSet.uiP1Left;
		uiP1Right = ui1PlayerButtonSet.uiP1Right;
		uiP1Eat = ui1PlayerButtonSet.uiP1Eat;
		uiP1Jump = ui1PlayerButtonSet.uiP1Jump;
		
		uiP2Left = null;
		uiP2Right = null;
		
		uiP3Left = null;
		uiP3Right = null;
		
		uiP4Left = null;
		uiP4Right = null;

		// Buttons are switched on first and then off again for CONTROLLER or KEYBOARD, so their
		// final state depends only on hud.curControlMode; the pause button is not touched here in
		// any mode.
		uiP1Left.gameObject.SetActive(true);
		uiP1Right.gameObject.SetActive(true);
		uiP1Eat.gameObject.SetActive(true);
		uiP1Jump.gameObject.SetActive(true);

		// Turn Off in a non touch layout:
		if (hud.curControlMode != RMXGUI_ControlMode.TOUCH)
		{
			uiP1Left.gameObject.SetActive(false);
			uiP1Right.gameObject.SetActive(false);
			uiP1Eat.gameObject.SetActive(false);
			uiP1Jump.gameObject.SetActive(false);
		}
	}

	public void Load2PlayerLayout()
	{
		// Two players use their own set, which holds both players' buttons and its own pause
		// button.
		ui1PlayerButtonSet.gameObject.SetActive(false);
		ui2PlayerButtonSet.gameObject.SetActive(true);
		ui4PlayerButtonSet.gameObject.SetActive(false);

		uiPauseBtn = ui2PlayerButtonSet.uiPauseBtn;
		uiP1Left = ui2PlayerButtonSet.uiP1Left;
		uiP1Right = ui2PlayerButtonSet.uiP1Right;
		uiP1Eat = ui2PlayerButtonSet.uiP1Eat;
		uiP1Jump = ui2PlayerButtonSet.uiP1Jump;

		uiP2Left = ui2PlayerButtonSet.uiP2Left;
		uiP2Right = ui2PlayerButtonSet.uiP2Right;
		uiP2Eat = ui2PlayerButtonSet.uiP2Eat;
		uiP2Jump = ui2PlayerButtonSet.uiP2Jump;
		
		uiP3Left = null;
		uiP3Right = null;
		
		uiP4Left = null;
		uiP4Right = null;

		uiP1Left.gameObject.SetActive(true);
		uiP1Right.gameObject.SetActive(true);
		uiP1Eat.gameObject.SetActive(true);
		uiP1Jump.gameObject.SetActive(true);
		
		uiP2Left.gameObject.SetActive(true);
		uiP2Right.gameObject.SetActive(true);
		uiP2Eat.gameObject.SetActive(true);
		uiP2Jump.gameObject.SetActive(true);

		// Turn Off in a non touch layout:
		if (hud.curControlMode != RMXGUI_ControlMode.TOUCH)
		{
			uiP1Left.gameObject.SetActive(false);
			uiP1Right.gameObject.SetActive(false);
			uiP1Eat.gameObject.SetActive(false);
			uiP1Jump.gameObject.SetActive(false);
			
			uiP2Left.gameObject.SetActive(false);
			uiP2Right.gameObject.SetActive(false);
			uiP2Eat.gameObject.SetActive(false);
			uiP2Jump.gameObject.SetActive(false);
		}
	}

	public void Load3PlayerLayout()
	{
		// Three players share the 4-player set, and player 4's slots are hidden instead of
		// removed.
		ui1PlayerButtonSet.gameObject.SetActive(false);
		ui2PlayerButtonSet.gameObject.SetActive(false);
		ui4PlayerButtonSet.gameObject.SetActive(true);

		uiPauseBtn = ui4PlayerButtonSet.uiPauseBtn;
		uiP1Left = ui4PlayerButtonSet.uiP1Left;
		uiP1Right = ui4PlayerButtonSet.uiP1Right;
		uiP1Eat = ui4PlayerButtonSet.uiP1Eat;
		uiP1Jump = ui4PlayerButtonSet.uiP1Jump;
		
		uiP2Left = ui4PlayerButtonSet.uiP2Left;
		uiP2Right = ui4PlayerButtonSet.uiP2Right;
		uiP2Eat = ui4PlayerButtonSet.uiP2Eat;
		uiP2Jump = ui4PlayerButtonSet.uiP2Jump;
		
		uiP3Left = ui4PlayerButtonSet.uiP3Left;
		uiP3Right = ui4PlayerButtonSet.uiP3Right;
		uiP3Eat = ui4PlayerButtonSet.uiP3Eat;
		uiP3Jump = ui4PlayerButtonSet.uiP3Jump;
		
		uiP4Left = null;
		uiP4Right = null;

		// Reached through the set's references because uiP4Left and uiP4Right were just set to
		// null.
		ui4PlayerButtonSet.uiP4Left.SetDisableHidden();
		ui4PlayerButtonSet.uiP4Right.SetDisableHidden();
		ui4PlayerButtonSet.uiP4Eat.SetDisableHidden();
		ui4PlayerButtonSet.uiP4Jump.SetDisableHidden();
		
		uiP1Left.gameObject.SetActive(true);
		uiP1Right.gameObject.SetActive(true);
		uiP1Eat.gameObject.SetActive(true);
		uiP1Jump.gameObject.SetActive(true);
		
		uiP2Left.gameObject.SetActive(true);
		uiP2Right.gameObject.SetActive(true);
		uiP2Eat.gameObject.SetActive(true);
		uiP2Jump.gameObject.SetActive(true);

		uiP3Left.gameObject.SetActive(true);
		uiP3Right.gameObject.SetActive(true);
		uiP3Eat.gameObject.SetActive(true);
		uiP3Jump.gameObject.SetActive(true);

		// Turn Off in a non touch layout:
		if (hud.curControlMode != RMXGUI_ControlMode.TOUCH)
		{
			uiP1Left.gameObject.SetActive(false);
			uiP1Right.gameObject.SetActive(false);
			uiP1Eat.gameObject.SetActive(false);
			uiP1Jump.gameObject.SetActive(false);
			
			uiP2Left.gameObject.SetActive(false);
			uiP2Right.gameObject.SetActive(false);
			uiP2Eat.gameObject.SetActive(false);
			uiP2Jump.gameObject.SetActive(false);
			
			uiP3Left.gameObject.SetActive(false);
			uiP3Right.gameObject.SetActive(false);
			uiP3Eat.gameObject.SetActive(false);
			uiP3Jump.gameObject.SetActive(false);
		}
	}

	public void Load4PlayerLayout()
	{
		// The only layout that assigns every uiP4 field, which PassCallbacks depends on when the
		// switch calls it for four players.
		ui1PlayerButtonSet.gameObject.SetActive(false);
		ui2PlayerButtonSet.gameObject.SetActive(false);
		ui4PlayerButtonSet.gameObject.SetActive(true);

		uiPauseBtn = ui4PlayerButtonSet.uiPauseBtn;
		uiP1Left = ui4PlayerButtonSet.uiP1Left;
		uiP1Right = ui4PlayerButtonSet.uiP1Right;
		uiP1Eat = ui4PlayerButtonSet.uiP1Eat;
		uiP1Jump = ui4PlayerButtonSet.uiP1Jump;
		
		uiP2Left = ui4PlayerButtonSet.uiP2Left;
		uiP2Right = ui4PlayerButtonSet.uiP2Right;
		uiP2Eat = ui4PlayerButtonSet.uiP2Eat;
		uiP2Jump = ui4PlayerButtonSet.uiP2Jump;
		
		uiP3Left = ui4PlayerButtonSet.uiP3Left;
		uiP3Right = ui4PlayerButtonSet.uiP3Right;
		uiP3Eat = ui4PlayerButtonSet.uiP3Eat;
		uiP3Jump = ui4PlayerButtonSet.uiP3Jump;
		
		uiP4Left = ui4PlayerButtonSet.uiP4Left;
		uiP4Right = ui4PlayerButtonSet.uiP4Right;
		uiP4Eat = ui4PlayerButtonSet.uiP4Eat;
		uiP4Jump = ui4PlayerButtonSet.uiP4Jump;

		uiP1Left.gameObject.SetActive(true);
		uiP1Right.gameObject.SetActive(true);
		uiP1Eat.gameObject.SetActive(true);
		uiP1Jump.gameObject.SetActive(true);
		
		uiP2Left.gameObject.SetActive(true);
		uiP2Right.gameObject.SetActive(true);
		uiP2Eat.gameObject.SetActive(true);
		uiP2Jump.gameObject.SetActive(true);
		
		uiP3Left.gameObject.SetActive(true);
		uiP3Right.gameObject.SetActive(true);
		uiP3Eat.gameObject.SetActive(true);
		uiP3Jump.gameObject.SetActive(true);

		uiP4Left.gameObject.SetActive(true);
		uiP4Right.gameObject.SetActive(true);
		uiP4Eat.gameObject.SetActive(true);
		uiP4Jump.gameObject.SetActive(true);

		// Turn Off in a non touch layout:
		if (hud.curControlMode != RMXGUI_ControlMode.TOUCH)
		{
			uiP1Left.gameObject.SetActive(false);
			uiP1Right.gameObject.SetActive(false);
			uiP1Eat.gameObject.SetActive(false);
			uiP1Jump.gameObject.SetActive(false);
			
			uiP2Left.gameObject.SetActive(false);
			uiP2Right.gameObject.SetActive(false);
			uiP2Eat.gameObject.SetActive(false);
			uiP2Jump.gameObject.SetActive(false);
			
			uiP3Left.gameObject.SetActive(false);
			uiP3Right.gameObject.SetActive(false);
			uiP3Eat.gameObject.SetActive(false);
			uiP3Jump.gameObject.SetActive(false);

			uiP4Left.gameObject.SetActive(false);
			uiP4Right.gameObject.SetActive(false);
			uiP4Eat.gameObject.SetActive(false);
			uiP4Jump.gameObject.SetActive(false);
		}
	}
	/// LAYOUTS ///////////////////////////////////////////////
	///////////////////////////////////////////////////////////
}
