/*
 * Drives an on-screen gamepad tester. At start it picks a button layout from the names of the
 * connected joysticks. Every frame it then polls buttons, Android keys and axes for four players,
 * and lights or moves the matching widgets on each player's UI. Input names are built by putting a
 * player prefix in front of the layout's button and axis names, so GamepadSelector runs in Start,
 * before the first Update. Button handlers react to press and release edges. Axis handlers instead
 * release each widget and press it again only when the current reading passes a threshold.
 */
using UnityEngine;

public class BELREBEXGamepad_Tester : MonoBehaviour {

	public RMXGUI_HUD            hud;

	// PLAYER 1 UI
	public BELREBEXGamepad_Test_Buttons player_one;
	// PLAYER 2 UI
	public BELREBEXGamepad_Test_Buttons player_two;
	// PLAYER 3 UI
	public BELREBEXGamepad_Test_Buttons player_three;
	// PLAYER 4 UI
	public BELREBEXGamepad_Test_Buttons player_four;

	// CONTROLLER LAYOUT
	public BELREBEXGamepad_Layout curLayout;

	public TextMesh   uiRawDataTxt;
	public TextMesh   uiJoystickNamesTxt;

	void Start () {
		// Set your Layout
		GamepadSelector();
	}

	/// <summary>
	/// Polls the same three input groups for each player every frame; GetAxis runs last and
	/// rewrites the stick, trigger and d-pad widgets from the current axis values.
	/// </summary>
	void Update () {
		// --------------------------------
		// BUTTONS
		GetButtons(RMXUTIL_BELREBEXPad.PLYR_1, player_one);
		GetButtons(RMXUTIL_BELREBEXPad.PLYR_2, player_two);
		GetButtons(RMXUTIL_BELREBEXPad.PLYR_3, player_three);
		GetButtons(RMXUTIL_BELREBEXPad.PLYR_4, player_four);

		// --------------------------------
		// ANDROID KEYS
		GetAndroidKeys(RMXUTIL_BELREBEXPad.PLYR_1, player_one);
		GetAndroidKeys(RMXUTIL_BELREBEXPad.PLYR_2, player_two);
		GetAndroidKeys(RMXUTIL_BELREBEXPad.PLYR_3, player_three);
		GetAndroidKeys(RMXUTIL_BELREBEXPad.PLYR_4, player_four);

		// --------------------------------
		// AXIS
		GetAxis(RMXUTIL_BELREBEXPad.PLYR_1, player_one);
		GetAxis(RMXUTIL_BELREBEXPad.PLYR_2, player_two);
		GetAxis(RMXUTIL_BELREBEXPad.PLYR_3, player_three);
		GetAxis(RMXUTIL_BELREBEXPad.PLYR_4, player_four);
	}

	/// <summary>
	/// Scans joystick names for known substrings and loads a layout; each match only sets a flag,
	/// so several connected pads can all match.
	/// </summary>
	public void GamepadSelector()
	{
		Input.ResetInputAxes();

		bool isSHIELDGAMEPAD  = false;
		bool isFIRETVGAMEPAD  = false;
		bool isXBOX           = false;
		bool isPS3            = false;
		bool isPS4            = false;
		string joystickString = string.Empty;

		for (int i = 0; i < Input.GetJoystickNames().Length; i++) 
		{
			string joyName = Input.GetJoystickNames()[i];
			if(joyName.Contains( "Xbox" ))
				isXBOX = true;

			if(joyName.Contains( "NVIDIA" ))
				isSHIELDGAMEPAD = true;

			if(joyName.Contains( "Amazon Fire Game Controller" ))
				isFIRETVGAMEPAD = true;

			if(joyName.Contains( "PLAYSTATION(R)3" ))
				isPS3 = true;

			if(joyName.Contains( "Wireless Controller" ))
				isPS4 = true;

			joystickString = joystickString + "JoystickName[" + i + "] " + joyName + "\n";
		}

		// Empty when no joystick is connected, and the else branch below then loads the Fire TV
		// layout.
		uiJoystickNamesTxt.text = joystickString;

		// The SHIELD check chooses SHIELD or Fire TV as the default; the later checks run in the
		// order Fire TV, Xbox, PS3, PS4 and are not exclusive, so with an Xbox pad and a PS4 pad
		// both connected, Load_PS4_Layout is called last.
		if(isSHIELDGAMEPAD)
			curLayout.Load_SHIELD_GAMEPAD_Layout();
		else
			curLayout.Load_FIRETV_GAMEPAD_Layout();

		if(isFIRETVGAMEPAD)
			curLayout.Load_FIRETV_GAMEPAD_Layout();		

		if(isXBOX)
			curLayout.Load_XBOX_Layout();
		if(isPS3)
			curLayout.Load_PS3_Layout();
		if(isPS4)
			curLayout.Load_PS4_Layout();
	}

	/// <summary>
	/// For each logical button, a press edge on the prefixed layout name pushes the widget and a
	/// release edge releases it; face buttons map by position, bottom to A, right to B, left to X,
	/// top to Y.
	/// </summary>
	public void GetButtons(string playerPrefix, BELREBEXGamepad_Test_Buttons plyrUI)
	{
		// --------------------------------
		// MAIN BUTTONS

		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_BTM)) 
			plyrUI.ButtonPushDown( plyrUI.button_A );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_BTM)) 
			plyrUI.ButtonRelease( plyrUI.button_A );


		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_RIT)) 
			plyrUI.ButtonPushDown( plyrUI.button_B );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_RIT)) 
			plyrUI.ButtonRelease( plyrUI.button_B );


		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_LEF)) 
			plyrUI.ButtonPushDown( plyrUI.button_X );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_LEF)) 
			plyrUI.ButtonRelease( plyrUI.button_X );


		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_TOP)) 
			plyrUI.ButtonPushDown( plyrUI.button_Y );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_TOP)) 
			plyrUI.ButtonRelease( plyrUI.button_Y );



		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_LB)) 
			plyrUI.ButtonPushDown( plyrUI.button_L1 );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_LB)) 
			plyrUI.ButtonRelease( plyrUI.button_L1 );


		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_RB)) 
			plyrUI.ButtonPushDown( plyrUI.button_R1 );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_RB)) 
			plyrUI.ButtonRelease( plyrUI.button_R1 );


		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_LT)) 
			plyrUI.ButtonPushDown( plyrUI.button_L2 );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_LT)) 
			plyrUI.ButtonRelease( plyrUI.button_L2 );

		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_RT)) 
			plyrUI.ButtonPushDown( plyrUI.button_R2 );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_RT)) 
			plyrUI.ButtonRelease( plyrUI.button_R2 );

		// --------------------------------
		// AUX BUTTONS


		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_BACK)) 
			plyrUI.ButtonPushDown( plyrUI.button_BACK );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_BACK)) 
			plyrUI.ButtonRelease( plyrUI.button_BACK );


		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_START)) 
			plyrUI.ButtonPushDown( plyrUI.button_START );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_START)) 
			plyrUI.ButtonRelease( plyrUI.button_START );

		// --------------------------------
		// JOYSTICK BUTTONS

		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_LS_CLICK)) 
			plyrUI.ButtonPushDown( plyrUI.analog_LS );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_LS_CLICK)) 
			plyrUI.ButtonRelease( plyrUI.analog_LS );

		if(Input.GetButtonDown(playerPrefix + curLayout.BTN_RS_CLICK)) 
			plyrUI.ButtonPushDown( plyrUI.analog_RS );
		if(Input.GetButtonUp(playerPrefix + curLayout.BTN_RS_CLICK)) 
			plyrUI.ButtonRelease( plyrUI.analog_RS );
	}

	/// <summary>
	/// Reads key codes that carry no player prefix, so one Back or Menu press highlights the same
	/// widgets on all four player UIs.
	/// </summary>
	public void GetAndroidKeys(string playerPrefix, BELREBEXGamepad_Test_Buttons plyrUI)
	{
		if (Input.GetKeyDown(curLayout.KEY_BACK)) 
			plyrUI.ButtonPushDown( plyrUI.button_BACK );
		if (Input.GetKeyUp(curLayout.KEY_BACK)) 
			plyrUI.ButtonRelease( plyrUI.button_BACK );

		if (Input.GetKeyDown(curLayout.KEY_MENU)) 
			plyrUI.ButtonPushDown( plyrUI.button_START );
		if (Input.GetKeyUp(curLayout.KEY_MENU)) 
			plyrUI.ButtonRelease( plyrUI.button_START );
	}

	/// <summary>
	/// Each widget here is released or recentred first and pushed again only if the current raw
	/// reading passes a threshold, so it shows the live value rather than an edge.
	/// </summary>
	public void GetAxis(string playerPrefix, BELREBEXGamepad_Test_Buttons plyrUI)
	{
		Vector2 axisVal = Vector2.zero;

		// --------------------------------
		// LS

		plyrUI.ButtonRelease( plyrUI.analog_LS );
		// The bool pairs with the stick: true with the left-stick readings here, false with the
		// right-stick readings below.
		plyrUI.StickMove( Vector2.zero, true );

		axisVal.x = Input.GetAxisRaw(playerPrefix + curLayout.AXIS_LS_X);
		axisVal.y = Input.GetAxisRaw(playerPrefix + curLayout.AXIS_LS_Y);

		// Either axis alone beyond cutoff moves the stick by the whole vector; with a cutoff of
		// 0.3, a reading of (0.1, -0.5) fails the x test, passes the y test and moves the stick to
		// (0.1, -0.5).
		if (Mathf.Abs(axisVal.x) > curLayout.cutoff) 
		{
			plyrUI.StickMove( axisVal, true );
			plyrUI.ButtonPushDown( plyrUI.analog_LS );
		}

		if (Mathf.Abs(axisVal.y) > curLayout.cutoff) 
		{
			plyrUI.StickMove( axisVal, true );
			plyrUI.ButtonPushDown( plyrUI.analog_LS );
		}

		// --------------------------------
		// RS

		plyrUI.ButtonRelease( plyrUI.analog_RS );
		plyrUI.StickMove( Vector2.zero, false );

		axisVal.x = Input.GetAxisRaw(playerPrefix + curLayout.AXIS_RS_X);
		axisVal.y = Input.GetAxisRaw(playerPrefix + curLayout.AXIS_RS_Y);

		if (Mathf.Abs(axisVal.x) > curLayout.cutoff) 
		{
			plyrUI.StickMove( axisVal, false );
			plyrUI.ButtonPushDown( plyrUI.analog_RS );
		}

		if (Mathf.Abs(axisVal.y) > curLayout.cutoff) 
		{
			plyrUI.StickMove( axisVal, false );
			plyrUI.ButtonPushDown( plyrUI.analog_RS );
		}

		// --------------------------------
		// TRIGGERS

		plyrUI.ButtonRelease( plyrUI.button_L2 );
		// The triggers use opposite signs: the left one counts as pressed below -cutoff, the right
		// one above +cutoff.
		if(Input.GetAxisRaw(playerPrefix + curLayout.AXIS_LT) < -curLayout.cutoff)
			plyrUI.ButtonPushDown( plyrUI.button_L2 );

		plyrUI.ButtonRelease( plyrUI.button_R2 );
		if(Input.GetAxisRaw(playerPrefix + curLayout.AXIS_RT) > curLayout.cutoff)
			plyrUI.ButtonPushDown( plyrUI.button_R2 );

		// --------------------------------
		// DPAD

		plyrUI.ButtonRelease( plyrUI.button_LEFT );
		// Uses a fixed 0.2 rather than cutoff; a positive horizontal reading highlights
		// button_LEFT.
		axisVal.x = Input.GetAxisRaw(playerPrefix + curLayout.AXIS_DPAD_X);
		if(axisVal.x > 0.2)
			plyrUI.ButtonPushDown( plyrUI.button_LEFT );

		plyrUI.ButtonRelease( plyrUI.button_RIGHT );
		// The negative side of the same horizontal d-pad axis highlights button_RIGHT.
		axisVal.y = Input.GetAxisRaw(playerPrefix + curLayout.AXIS_DPAD_X);
		if(axisVal.y < -0.2)
			plyrUI.ButtonPushDown( plyrUI.button_RIGHT );

		// FIRE TV BTNS SWITCHED?
		if( curLayout.curType != BELREBEXGamepad_Type.FIRETV_GAMEPAD )
			plyrUI.ButtonRelease( plyrUI.button_DOWN );
		else
			plyrUI.ButtonRelease( plyrUI.button_UP );

		// A positive vertical reading pushes DOWN, or UP on the Fire TV layout; the release just
		// above picks the same button, so the two stay paired.
		if(Input.GetAxisRaw(playerPrefix + curLayout.AXIS_DPAD_Y) > curLayout.cutoff)
		{
			if( curLayout.curType != BELREBEXGamepad_Type.FIRETV_GAMEPAD)
				plyrUI.ButtonPushDown( plyrUI.button_DOWN );
			else
				plyrUI.ButtonPushDown( plyrUI.button_UP );
		}

		// FIRE TV BTNS SWITCHED?
		if( curLayout.curType != BELREBEXGamepad_Type.FIRETV_GAMEPAD )
			plyrUI.ButtonRelease( plyrUI.button_UP );
		else
			plyrUI.ButtonRelease( plyrUI.button_DOWN );

		// A negative vertical reading is the mirror case: UP normally, DOWN on Fire TV.
		if(Input.GetAxisRaw(playerPrefix + curLayout.AXIS_DPAD_Y) < -curLayout.cutoff)
		{
			// FIRE TV BTNS SWITCHED?
			if( curLayout.curType != BELREBEXGamepad_Type.FIRETV_GAMEPAD)
				plyrUI.ButtonPushDown( plyrUI.button_UP );
			else
				plyrUI.ButtonPushDown( plyrUI.button_DOWN );
		}

	}


}
