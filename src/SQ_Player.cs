/*
 * Keeps a player's input setup and what the player is standing over; the pickup fields are set and
 * cleared by SQ_PickupItem triggers. SetupGamepad copies the prefix, layout and joystick index
 * from the mission control player info that matches playerID 1 to 4. If any joystick is connected,
 * GamepadSelector then picks a joystick name and loads the matching button layout into curLayout,
 * so curLayout must already be set by that step.
 */
using UnityEngine;

public class SQ_Player : MonoBehaviour 
{
	public bool isPlayer = true;
	public SQ_HUD hud;
	public int playerID;
	public string curPlayerPrefix = string.Empty;

	public bool npc_interact = false;			//set him with a toggle
	public SQ_CharType npc_name;
	public SQ_Teleporter teleporter;

	public SQ_NPCAIType npc_aiType;
	public int playerAITargetID;    //what does he consider his target

	public BELREBEXGamepad_Layout curLayout;
	public int curJoystickIndex = 0;

	public bool isOverPickupItem = false;
	public SQ_PickupItem curPickupItem;
	
	public bool isOverObjectiveItem = false;
	public SQ_Objective curObjectiveItem;

	// Use this for initialization
	void Start ()
	{
		//we setup player in level script // only place to instantiate these classes
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Empty in this class; subclasses override it to change animation state.
	/// </summary>
	public virtual void SwitchState(SQ_AnimState newState)
	{
		//do nothing, overidden
	}

	public void SetupGamepad( SQ_HUD theHUD )
	{
		//cache other stuff, setup layout
		hud = theHUD;
		if (hud != null) 
		{
			// A playerID outside 1 to 4 leaves the prefix, layout and index as they were.
			switch( playerID )
			{
			case 1:
				curPlayerPrefix = hud.missionControl.player1Info.curPlayerPrefix;
				curLayout = hud.missionControl.player1Info.curLayout;
				curJoystickIndex = hud.missionControl.player1Info.curJoystickIndex;
				break;
			case 2:
				curPlayerPrefix = hud.missionControl.player2Info.curPlayerPrefix;
				curLayout = hud.missionControl.player2Info.curLayout;
				curJoystickIndex = hud.missionControl.player2Info.curJoystickIndex;
				break;
			case 3:
				curPlayerPrefix = hud.missionControl.player3Info.curPlayerPrefix;
				curLayout = hud.missionControl.player3Info.curLayout;
				curJoystickIndex = hud.missionControl.player3Info.curJoystickIndex;
				break;
			case 4:
				curPlayerPrefix = hud.missionControl.player4Info.curPlayerPrefix;
				curLayout = hud.missionControl.player4Info.curLayout;
				curJoystickIndex = hud.missionControl.player4Info.curJoystickIndex;
				break;
			}

			// GamepadSelector reads the joystick name array by index, so it is called only when at
			// least one name exists.
			if( Input.GetJoystickNames().Length > 0 )
			{
				GamepadSelector();
			}
			else
			{
				Debug.LogWarning (">>> >>> No joysticks connected");
			}
		}
	}

	public void GamepadSelector()
	{
		Input.ResetInputAxes (); //forget last controller press

		bool isNVIDIAshield = false;
		bool isFireTV = false;
		bool isXBOX = false;
		bool isPS3 = false;
		bool isPS4 = false;

		string debugStr = string.Empty;
		int i = 0;

		string jstickName = string.Empty;
		// An index of -1 means no joystick is assigned. For playerID 2 with three joysticks it
		// tries index 1; if that name is empty it moves to 2, clamped to the range 1 to 2.
		if( curJoystickIndex == -1 )
		{
			Debug.LogWarning("Unassigned joystick, finding one for player " + playerID );

			int tempJSIdx = playerID-1;				//2 minus 1 = 1 starts from joystick 1 (not zero)
			tempJSIdx = Mathf.Clamp(tempJSIdx, 0, Input.GetJoystickNames().Length-1);

			if( Input.GetJoystickNames()[ tempJSIdx ] == (string.Empty) )
			{
				tempJSIdx++;
				tempJSIdx = Mathf.Clamp(tempJSIdx, 1, Input.GetJoystickNames().Length-1);
			}
			jstickName = Input.GetJoystickNames ()[ tempJSIdx ];
		}
		else
		{
			//use player set joystick index
			jstickName = Input.GetJoystickNames ()[ curJoystickIndex ];
		}


		// Each check is separate, so a name that matches several patterns calls each matching
		// loader in turn: XBOX, PS3, PS4, SHIELD, then FireTV.
		if (jstickName.Contains ("Xbox")) 
		{
			isXBOX = true;
		}
		if (jstickName.Contains ("NVIDIA")) 
		{
			isNVIDIAshield = true;
		}
		if (jstickName.Contains (RMXUTIL_BELREBEXPad.FRTV_JOY_NAME_G2)) 
		{
			isFireTV = true;
		}
		if (jstickName.Contains (RMXUTIL_BELREBEXPad.PS3_JOY_NAME)) 
		{
			isPS3 = true;
		}
		if (jstickName.Contains (RMXUTIL_BELREBEXPad.PS4_JOY_NAME)) 
		{
			isPS4 = true;
		}
		
		debugStr += "JoystickName[" + i + "] " + jstickName + "\n";

		if (isPlayer) 
		{
			Debug.Log ("Player " + playerID + " using  " + debugStr);
		} 
		else
		{
			Debug.Log ("Player AI " + playerID + " using  " + debugStr);
		}

		//load specific configuration
		if (isXBOX) 
		{
			//load this for 360 stuff
            curLayout.Load_XBOX_Layout();
		}

		if (isPS3) {
			//load ps3
            curLayout.Load_PS3_Layout();
		}

        //ps4
        if (isPS4) 
        {
            curLayout.Load_PS4_Layout();
        }

		if (isNVIDIAshield) 
		{
            curLayout.Load_SHIELD_GAMEPAD_Layout();
		}

		if (isFireTV) 
		{
            curLayout.Load_FIRETV_GAMEPAD_Layout();
		}

		// A name that matches no known pad falls back to the SHIELD layout.
		if ( (!isNVIDIAshield) && (!isXBOX) && (!isPS3) && (!isPS4) && (!isFireTV) ) 
		{
			//default to PC using Shield if no joystick
            curLayout.Load_SHIELD_GAMEPAD_Layout();
		}
	}

	public void OnDestroy()
	{

	}


}
