/*
 * Holds a second table of controller input names as public static fields, parallel to
 * RMXUTIL_BELREBEXPad but with its own values. Its JOYBTN_ strings use the "joystick button N"
 * form, and outside the X360 block most buttons are typed as Unity KeyCode while axes stay
 * strings, so each field must be read with the overload for its type. It has no player prefixes
 * and no PS4 or SATURN blocks, and every field is a mutable static shared program-wide.
 */
using UnityEngine;

public class RMXUTIL_GamePad {
	
	//XBOX v1.0
	public static string HORIZONTAL = "Horizontal";
	public static string VERTICAL = "Vertical";
	public static string FIRE_1 = "Fire1";
	public static string FIRE_2 = "Fire2";
	public static string FIRE_3 = "Fire3";
	public static string JUMP = "Jump";
	
	/// <summary>
	/// These must stay above the blocks that alias them: static initializers run in textual order,
	/// so an alias placed earlier would copy null.
	/// </summary>
	public static string AXIS_X = "X axis";
	public static string AXIS_Y = "Y axis";
	public static string AXIS_3 = "3rd axis";
	public static string AXIS_4 = "4th axis";
	public static string AXIS_5 = "5th axis";
	public static string AXIS_6 = "6th axis";
	public static string AXIS_7 = "7th axis";	
	public static string AXIS_8 = "8th axis";	
	public static string AXIS_12 = "12th axis";
	public static string AXIS_13 = "13th axis";
	
	/// <summary>
	/// These carry the "joystick button" prefix, the form Unity's string key names use for a button
	/// on any joystick; the other class's JOYBTN_ values omit it.
	/// </summary>
	public static string JOYBTN_0 	= "joystick button 0";
	public static string JOYBTN_1 	= "joystick button 1";
	public static string JOYBTN_2 	= "joystick button 2";
	public static string JOYBTN_3 	= "joystick button 3";
	public static string JOYBTN_4 	= "joystick button 4";
	public static string JOYBTN_5 	= "joystick button 5";
	public static string JOYBTN_6 	= "joystick button 6";
	public static string JOYBTN_7 	= "joystick button 7";
	public static string JOYBTN_8 	= "joystick button 8";
	public static string JOYBTN_9 	= "joystick button 9";
	public static string JOYBTN_10 	= "joystick button 10";
	public static string JOYBTN_11 	= "joystick button 11";
	public static string JOYBTN_12 	= "joystick button 12";
	public static string JOYBTN_13 	= "joystick button 13";
	public static string JOYBTN_14 	= "joystick button 14";
	public static string JOYBTN_15 	= "joystick button 15";

	public static string X360_JOY_NAME = "Controller (XBOX 360 For Windows)";
	/// <summary>
	/// The trailing comments show the literal each alias resolves to; the alias copies it once at
	/// type initialization, so editing AXIS_X afterward would not change it.
	/// </summary>
	public static string X360_LS_X = AXIS_X;//"X axis"; 
	public static string X360_LS_Y = AXIS_Y;//"Y axis"; 
	public static string X360_LS_CLICK = JOYBTN_8;//"joystick button 8"; 
	public static string X360_RS_X = AXIS_4;//"4th axis"; 
	public static string X360_RS_Y = AXIS_5;//"5th axis"; 
	public static string X360_RS_CLICK = JOYBTN_9;//"joystick button 9"; 
	public static string X360_DPAD_X = AXIS_6;//"6th axis";
	public static string X360_DPAD_Y = AXIS_7;//"7th axis";
	public static string X360_A = JOYBTN_0;//"joystick button 0";
	public static string X360_B = JOYBTN_1;//"joystick button 1";
	public static string X360_X = JOYBTN_2;//"joystick button 2";
	public static string X360_Y = JOYBTN_3;//"joystick button 3";
	public static string X360_LB = JOYBTN_4;//"joystick button 4";
	public static string X360_RB = JOYBTN_5;//"joystick button 5";
	/// <summary>
	/// LT and RT both copy AXIS_3, so the two names give one and the same axis string.
	/// </summary>
	public static string X360_LT = AXIS_3;//"3rd axis"; 
	public static string X360_RT = AXIS_3;//"3rd axis"; 
	public static string X360_BACK = JOYBTN_6;//"joystick button 6";
	public static string X360_START = JOYBTN_7;//"joystick button 7";

	/// <summary>
	/// Same indices as X360, but axis literals are written out instead of aliased and buttons are
	/// KeyCode, so this block is read differently and does not follow later edits to AXIS_ or
	/// JOYBTN_.
	/// </summary>
	public static string XONE_JOY_NAME = "Controller (Xbox One For Windows)";
	public static string XONE_LS_X = "X axis";
	public static string XONE_LS_Y = "Y axis";
	/// <summary>
	/// KeyCode.JoystickButton8 means button 8 on any joystick, the KeyCode counterpart of the
	/// string JOYBTN_8.
	/// </summary>
	public static KeyCode XONE_LS_CLICK = KeyCode.JoystickButton8; 
	public static string XONE_RS_X = "4th axis"; 
	public static string XONE_RS_Y = "5th axis"; 
	public static KeyCode XONE_RS_CLICK = KeyCode.JoystickButton9; 
	public static string XONE_DPAD_X = "6th axis";
	public static string XONE_DPAD_Y = "7th axis";
	public static KeyCode XONE_A = KeyCode.JoystickButton0;
	public static KeyCode XONE_B = KeyCode.JoystickButton1;
	public static KeyCode XONE_X = KeyCode.JoystickButton2;
	public static KeyCode XONE_Y = KeyCode.JoystickButton3;
	public static KeyCode XONE_LB = KeyCode.JoystickButton4;
	public static KeyCode XONE_RB = KeyCode.JoystickButton5;
	public static string XONE_LT = "3rd axis"; 
	public static string XONE_RT = "3rd axis"; 
	public static KeyCode XONE_BACK = KeyCode.JoystickButton6;
	public static KeyCode XONE_MENU = KeyCode.JoystickButton7;

	/// <summary>
	/// Buttons keep the indices of the PS3 strings in RMXUTIL_BELREBEXPad, now as KeyCode, and the
	/// right stick again uses AXIS_3 and AXIS_5.
	/// </summary>
	public static string PS3_JOY_NAME = "PLAYSTATION(R)3";
	
	public static string PS3_LS_X = AXIS_X;// "X axis"; 
	public static string PS3_LS_Y = AXIS_Y;//"Y axis"; 
	public static KeyCode PS3_LS_L3_CLICK = KeyCode.JoystickButton10; 
	public static string PS3_RS_X = AXIS_3;// "3rd axis";
	public static string PS3_RS_Y = AXIS_5;// "5th axis";
	public static KeyCode PS3_RS_R3_CLICK = KeyCode.JoystickButton11; 
	public static string PS3_DPAD_X = AXIS_6;//"6th axis";
	public static string PS3_DPAD_Y = AXIS_7;//"7th axis";
	public static KeyCode PS3_X = KeyCode.JoystickButton2;
	public static KeyCode PS3_CIRCLE = KeyCode.JoystickButton1;
	public static KeyCode PS3_SQUARE = KeyCode.JoystickButton3; 
	public static KeyCode PS3_TRIANGLE = KeyCode.JoystickButton0;
	/// <summary>
	/// L2/R2 are on buttons 4 and 5 and L1/R1 on 6 and 7, so L1/R1 are not at X360's LB/RB indices.
	/// </summary>
	public static KeyCode PS3_L1 = KeyCode.JoystickButton6;
	public static KeyCode PS3_R1 = KeyCode.JoystickButton7;
	public static KeyCode PS3_L2 = KeyCode.JoystickButton4;
	public static KeyCode PS3_R2 = KeyCode.JoystickButton5;
	public static KeyCode PS3_SELECT = KeyCode.JoystickButton8;
	public static KeyCode PS3_START = KeyCode.JoystickButton9;
 
	/// <summary>
	/// No device-name field goes with this block; its axes sit one ordinal lower than X360's, and
	/// the triggers are AXIS_13 and AXIS_12.
	/// </summary>
	public static string SHLD_LS_X = AXIS_X;//"X axis"; 
	public static string SHLD_LS_Y = AXIS_Y;//"Y axis"; 
	public static KeyCode SHLD_LS_CLICK = KeyCode.JoystickButton8; 
	public static string SHLD_RS_X = AXIS_3;//"3rd axis"; 
	public static string SHLD_RS_Y = AXIS_4;//"4th axis"; 
	public static KeyCode SHLD_RS_CLICK =  KeyCode.JoystickButton9; 
	public static string SHLD_DPAD_X = AXIS_5;//"5th axis"; 
	public static string SHLD_DPAD_Y = AXIS_6;//"6th axis"; 
	public static KeyCode SHLD_A = KeyCode.JoystickButton0;
	public static KeyCode SHLD_B = KeyCode.JoystickButton1;
	public static KeyCode SHLD_X = KeyCode.JoystickButton2;
	public static KeyCode SHLD_Y = KeyCode.JoystickButton3;
	public static KeyCode SHLD_LB = KeyCode.JoystickButton4;
	public static KeyCode SHLD_RB = KeyCode.JoystickButton5;
	public static string SHLD_LT = AXIS_13;//"13th axis";
	public static string SHLD_RT = AXIS_12;//"12th axis"; 
	/// <summary>
	/// BACK is the Escape key and PLAY_PAUSE is button 10, so both are KeyCode reads.
	/// </summary>
	public static KeyCode SHLD_BACK = KeyCode.Escape;
	public static KeyCode SHLD_PLAY_PAUSE = KeyCode.JoystickButton10;
	
	/// <summary>
	/// Directions are arrow keys and BACK and MENU keyboard keys, while CENTER alone is a joystick
	/// button.
	/// </summary>
	public static KeyCode FRTV_RMT_UP = KeyCode.UpArrow;
	public static KeyCode FRTV_RMT_DOWN = KeyCode.DownArrow;
	public static KeyCode FRTV_RMT_LEFT = KeyCode.LeftArrow;
	public static KeyCode FRTV_RMT_RIGHT = KeyCode.RightArrow;
	public static KeyCode FRTV_RMT_CENTER = KeyCode.JoystickButton0;
	public static KeyCode FRTV_RMT_BACK = KeyCode.Escape;
	public static KeyCode FRTV_RMT_MENU = KeyCode.Menu;
	
	/// <summary>
	/// Same axes and indices as the SHLD block above, plus a MENU key.
	/// </summary>
	public static string FRTV_LS_X = AXIS_X;//"X axis"; 
	public static string FRTV_LS_Y = AXIS_Y;//"Y axis"; 
	public static KeyCode FRTV_LS_CLICK = KeyCode.JoystickButton8; 
	public static string FRTV_RS_X = AXIS_3;//"3rd axis"; 
	public static string FRTV_RS_Y = AXIS_4;//"4th axis"; 
	public static KeyCode FRTV_RS_CLICK = KeyCode.JoystickButton9; 
	public static string FRTV_DPAD_X = AXIS_5;//"5th axis"; 
	public static string FRTV_DPAD_Y = AXIS_6;//"6th axis"; 
	public static KeyCode FRTV_A = KeyCode.JoystickButton0;
	public static KeyCode FRTV_B = KeyCode.JoystickButton1;
	public static KeyCode FRTV_X = KeyCode.JoystickButton2;
	public static KeyCode FRTV_Y = KeyCode.JoystickButton3;
	public static KeyCode FRTV_L1 = KeyCode.JoystickButton4;
	public static KeyCode FRTV_R1 = KeyCode.JoystickButton5;
	public static string FRTV_L2 = AXIS_13;//"13th axis";
	public static string FRTV_R2 = AXIS_12;//"12th axis"; 
	public static KeyCode FRTV_BACK = KeyCode.Escape;
	public static KeyCode FRTV_MENU = KeyCode.Menu;

	/// <summary>
	/// Literal for literal the OUYA block of RMXUTIL_BELREBEXPad; here its button strings match
	/// this class's JOYBTN_ format, which they do not in the other class.
	/// </summary>
	public static string OUYA_LS_X = "X axis"; 
	public static string OUYA_LS_Y = "Y axis"; 
	public static string OUYA_LS_CLICK = "joystick button 6"; 
	public static string OUYA_RS_X = "3rd axis"; 
	public static string OUYA_RS_Y = "4th axis"; 
	public static string OUYA_RS_CLICK = "joystick button 7"; 
	/// <summary>
	/// D-pad and triggers are KeyCode buttons 8 to 13, while stick clicks and face buttons are
	/// strings, so a caller mixes both read styles.
	/// </summary>
	public static KeyCode OUYA_DPAD_UP = KeyCode.JoystickButton8;
	public static KeyCode OUYA_DPAD_DOWN = KeyCode.JoystickButton9;	
	public static KeyCode OUYA_DPAD_LEFT = KeyCode.JoystickButton10;
	public static KeyCode OUYA_DPAD_RIGHT = KeyCode.JoystickButton11;
	public static string OUYA_O = "joystick button 0";
	public static string OUYA_A = "joystick button 3";
	public static string OUYA_U = "joystick button 2";
	public static string OUYA_Y = "joystick button 1";
	public static string OUYA_LB = "joystick button 4";
	public static string OUYA_RB = "joystick button 5";
	public static KeyCode OUYA_LT = KeyCode.JoystickButton12;
	public static KeyCode OUYA_RT = KeyCode.JoystickButton13;
	
	
	
	
}
