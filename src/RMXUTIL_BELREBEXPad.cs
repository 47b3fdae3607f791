/*
 * Holds controller input names as public static fields, with no methods. Generic axis and button
 * strings come first, then one block per controller prefix that maps that pad's sticks, triggers
 * and buttons onto them. Most entries are strings, but some are Unity KeyCode values, so each
 * field must be read with the overload for its type. None is readonly, so an assignment anywhere
 * changes the value for every reader.
 */
using UnityEngine;

public class RMXUTIL_BELREBEXPad {
	
	/// <summary>
	/// Each prefix ends in a space, so concatenation keeps a gap: "P1 " + JOYBTN_0 gives "P1 button
	/// 0".
	/// </summary>
	public static string PLYR_1 = "P1 ";
	public static string PLYR_2 = "P2 ";
	public static string PLYR_3 = "P3 ";
	public static string PLYR_4 = "P4 ";
	
	//XBOX v1.0
	public static string HORIZONTAL = "Horizontal";
	public static string VERTICAL = "Vertical";
	public static string FIRE_1 = "Fire1";
	public static string FIRE_2 = "Fire2";
	public static string FIRE_3 = "Fire3";
	public static string JUMP = "Jump";
	public static string SUBMIT = "Submit";
	public static string CANCEL = "Cancel";
	
	/// <summary>
	/// Axis names by ordinal; only these ordinals exist, so 9th through 11th have no field, and the
	/// blocks below copy these strings rather than spelling them out.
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
	/// Unlike RMXUTIL_GamePad, these names carry no "joystick " prefix, so the two classes' JOYBTN_
	/// values are different strings for the same index.
	/// </summary>
	public static string JOYBTN_0 	= "button 0";
	public static string JOYBTN_1 	= "button 1";
	public static string JOYBTN_2 	= "button 2";
	public static string JOYBTN_3 	= "button 3";
	public static string JOYBTN_4 	= "button 4";
	public static string JOYBTN_5 	= "button 5";
	public static string JOYBTN_6 	= "button 6";
	public static string JOYBTN_7 	= "button 7";
	public static string JOYBTN_8 	= "button 8";
	public static string JOYBTN_9 	= "button 9";
	public static string JOYBTN_10 	= "button 10";
	public static string JOYBTN_11 	= "button 11";
	public static string JOYBTN_12 	= "button 12";
	public static string JOYBTN_13 	= "button 13";
	public static string JOYBTN_14 	= "button 14";
	public static string JOYBTN_15 	= "button 15";

	/// <summary>
	/// The *_JOY_NAME and *_REMOTE_NAME fields hold device names as plain text; this class only
	/// stores them and compares nothing.
	/// </summary>
	public static string X360_JOY_NAME = "Controller (XBOX 360 For Windows)";
	/// <summary>
	/// An alias copies the referenced field's value once, when static initializers run in textual
	/// order, so it must stay below AXIS_X and the JOYBTN_ fields: moved above them it would read
	/// null, and reassigning AXIS_X later does not update this copy.
	/// </summary>
	public static string X360_LS_X = AXIS_X;
	public static string X360_LS_Y = AXIS_Y;
	public static string X360_LS_CLICK = JOYBTN_8;
	public static string X360_RS_X = AXIS_4;
	public static string X360_RS_Y = AXIS_5;
	public static string X360_RS_CLICK = JOYBTN_9;
	public static string X360_DPAD_X = AXIS_6;
	public static string X360_DPAD_Y = AXIS_7;
	public static string X360_A = JOYBTN_0;
	public static string X360_B = JOYBTN_1;
	public static string X360_X = JOYBTN_2;
	public static string X360_Y = JOYBTN_3;
	public static string X360_LB = JOYBTN_4;
	public static string X360_RB = JOYBTN_5;
	/// <summary>
	/// LT and RT both copy AXIS_3, so the two names give the same axis string.
	/// </summary>
	public static string X360_LT = AXIS_3;
	public static string X360_RT = AXIS_3;
	public static string X360_BACK = JOYBTN_6;
	public static string X360_START = JOYBTN_7;

	public static string XONE_JOY_NAME = "Controller (Xbox One For Windows)";
	public static string XONE_LS_X = AXIS_X;
	public static string XONE_LS_Y = AXIS_Y;
	public static string XONE_LS_CLICK = JOYBTN_8;
	public static string XONE_RS_X = AXIS_4;
	public static string XONE_RS_Y = AXIS_5;
	public static string XONE_RS_CLICK = JOYBTN_9;
	public static string XONE_DPAD_X = AXIS_6;
	public static string XONE_DPAD_Y = AXIS_7;
	public static string XONE_A = JOYBTN_0;
	public static string XONE_B = JOYBTN_1;
	public static string XONE_X = JOYBTN_2;
	public static string XONE_Y = JOYBTN_3;
	public static string XONE_LB = JOYBTN_4;
	public static string XONE_RB = JOYBTN_5;
	public static string XONE_LT = AXIS_3;
	public static string XONE_RT = AXIS_3;
	public static string XONE_BACK = JOYBTN_6;
	public static string XONE_MENU = JOYBTN_7;

	/// <summary>
	/// Buttons differ from X360: PS3_TRIANGLE takes button 0, where X360_A sits, and L2/R2 are on 4
	/// and 5 with L1/R1 on 6 and 7.
	/// </summary>
	public static string PS3_JOY_NAME = "PLAYSTATION(R)3";
	public static string PS3_LS_X = AXIS_X;
	public static string PS3_LS_Y = AXIS_Y;
	public static string PS3_LS_L3_CLICK = JOYBTN_10;
	/// <summary>
	/// The right stick uses AXIS_3 and AXIS_5, skipping AXIS_4, whereas X360 takes AXIS_4 and
	/// AXIS_5.
	/// </summary>
	public static string PS3_RS_X = AXIS_3;
	public static string PS3_RS_Y = AXIS_5;
	public static string PS3_RS_R3_CLICK = JOYBTN_11;
	public static string PS3_DPAD_X = AXIS_6;
	public static string PS3_DPAD_Y = AXIS_7;
	public static string PS3_X = JOYBTN_2;
	public static string PS3_CIRCLE = JOYBTN_1;
	public static string PS3_SQUARE = JOYBTN_3;
	public static string PS3_TRIANGLE = JOYBTN_0;
	public static string PS3_L1 = JOYBTN_6;
	public static string PS3_R1 = JOYBTN_7;
	public static string PS3_L2 = JOYBTN_4;
	public static string PS3_R2 = JOYBTN_5;
	public static string PS3_SELECT = JOYBTN_8;
	public static string PS3_START = JOYBTN_9;

	/// <summary>
	/// Same stick axes as PS3, but buttons are reassigned: PS4_X is button 1, PS4_SQUARE is 0, and
	/// L2/R2 move to 6 and 7.
	/// </summary>
	public static string PS4_JOY_NAME = "Wireless Controller";
	public static string PS4_LS_X = AXIS_X;
	public static string PS4_LS_Y = AXIS_Y;
	public static string PS4_LS_L3_CLICK = JOYBTN_10;
	public static string PS4_RS_X = AXIS_3;
	public static string PS4_RS_Y = AXIS_5;
	public static string PS4_RS_R3_CLICK = JOYBTN_11;
	public static string PS4_DPAD_X = AXIS_6;
	public static string PS4_DPAD_Y = AXIS_7;
	public static string PS4_X = JOYBTN_1;
	public static string PS4_CIRCLE = JOYBTN_2;
	public static string PS4_SQUARE = JOYBTN_0;
	public static string PS4_TRIANGLE = JOYBTN_3;
	public static string PS4_L1 = JOYBTN_4;
	public static string PS4_L2 = JOYBTN_6;
	public static string PS4_R1 = JOYBTN_5;
	public static string PS4_R2 = JOYBTN_7;
	// Buttons are laid out differently than others sucky HID device...
	public static string PS4_LS_CLICK = JOYBTN_10;
	public static string PS4_RS_CLICK = JOYBTN_11;
	public static string PS4_SHARE = JOYBTN_8;
	public static string PS4_OPTIONS = JOYBTN_9;
	public static string PS4_TOUCHPAD = JOYBTN_13;
	public static string PS4_PS = JOYBTN_12;

	
	/// <summary>
	/// This block has two device names, one for a pad and one for a remote.
	/// </summary>
	public static string SHLD_JOY_NAME = "NVIDIA Controller";
	public static string SHLD_REMOTE_NAME = "NVIDIA Remote";
	
	public static string SHLD_LS_X = AXIS_X;
	public static string SHLD_LS_Y = AXIS_Y;
	public static string SHLD_LS_CLICK = JOYBTN_8;
	/// <summary>
	/// Right stick on AXIS_3/AXIS_4 and d-pad on AXIS_5/AXIS_6, each one ordinal lower than in
	/// X360; the triggers use AXIS_13 and AXIS_12 rather than sharing one axis.
	/// </summary>
	public static string SHLD_RS_X = AXIS_3;
	public static string SHLD_RS_Y = AXIS_4;
	public static string SHLD_RS_CLICK =  JOYBTN_9;
	public static string SHLD_DPAD_X = AXIS_5;
	public static string SHLD_DPAD_Y = AXIS_6;
	public static string SHLD_A = JOYBTN_0;
	public static string SHLD_B = JOYBTN_1;
	public static string SHLD_X = JOYBTN_2;
	public static string SHLD_Y = JOYBTN_3;
	public static string SHLD_LB = JOYBTN_4;
	public static string SHLD_RB = JOYBTN_5;
	public static string SHLD_LT = AXIS_13;
	public static string SHLD_RT = AXIS_12;
	/// <summary>
	/// The only KeyCode in this block, so it is read as a key; every other SHLD entry is a string.
	/// </summary>
	public static KeyCode SHLD_BACK = KeyCode.Escape;
	public static string SHLD_PLAY_PAUSE = JOYBTN_10;
	// back 27
	// dpadup 273
	// dpaddown 274
	// dpadleft 276
	// dpadright 275
	// Pair btn 342
	// Unmapped here for conveenince
	
	//Keyboard Proxy
	public static KeyCode FRTV_RMT_UP = KeyCode.UpArrow;
	public static KeyCode FRTV_RMT_DOWN = KeyCode.DownArrow;
	public static KeyCode FRTV_RMT_LEFT = KeyCode.LeftArrow;
	public static KeyCode FRTV_RMT_RIGHT = KeyCode.RightArrow;
	/// <summary>
	/// CENTER is the one remote entry bound to a joystick button rather than a keyboard key.
	/// </summary>
	public static KeyCode FRTV_RMT_CENTER = KeyCode.JoystickButton0;
	public static KeyCode FRTV_RMT_BACK = KeyCode.Escape;
	public static KeyCode FRTV_RMT_MENU = KeyCode.Menu;
	/// <summary>
	/// G1 and G2 are the same text, so a match on one is a match on the other.
	/// </summary>
	public static string FRTV_JOY_NAME_G1 = "Amazon Fire Game Controller";
	public static string FRTV_JOY_NAME_G2 = "Amazon Fire Game Controller";
	public static string FRTV_REMOTE_NAME_G1 = "Amazon Fire Remote";
	public static string FRTV_STICK_REMOTE_NAME_G1 = "Amazon Fire Stick Remote";

	
	/// <summary>
	/// Entry for entry the SHLD layout, with L1/R1/L2/R2 in the LB/RB/LT/RT slots, plus a MENU key.
	/// </summary>
	public static string FRTV_LS_X = AXIS_X;
	public static string FRTV_LS_Y = AXIS_Y;
	public static string FRTV_LS_CLICK = JOYBTN_8;
	public static string FRTV_RS_X = AXIS_3;
	public static string FRTV_RS_Y = AXIS_4;
	public static string FRTV_RS_CLICK = JOYBTN_9;
	public static string FRTV_DPAD_X = AXIS_5;
	public static string FRTV_DPAD_Y = AXIS_6;
	public static string FRTV_A = JOYBTN_0;
	public static string FRTV_B = JOYBTN_1;
	public static string FRTV_X = JOYBTN_2;
	public static string FRTV_Y = JOYBTN_3;
	public static string FRTV_L1 = JOYBTN_4;
	public static string FRTV_R1 = JOYBTN_5;
	public static string FRTV_L2 = AXIS_13;
	public static string FRTV_R2 = AXIS_12;
	public static KeyCode FRTV_BACK = KeyCode.Escape;
	public static KeyCode FRTV_MENU = KeyCode.Menu;
	
	/// <summary>
	/// These strings are written out with a "joystick button" prefix instead of using JOYBTN_, so
	/// their form differs from every other block here.
	/// </summary>
	public static string OUYA_LS_X = "X axis"; 
	public static string OUYA_LS_Y = "Y axis"; 
	public static string OUYA_LS_CLICK = "joystick button 6"; 
	public static string OUYA_RS_X = "3rd axis"; 
	public static string OUYA_RS_Y = "4th axis"; 
	public static string OUYA_RS_CLICK = "joystick button 7"; 
	/// <summary>
	/// The d-pad is four KeyCode buttons rather than two axes, and the triggers below are KeyCode
	/// too, so this block mixes string and KeyCode reads.
	/// </summary>
	public static KeyCode OUYA_DPAD_UP = KeyCode.JoystickButton8;
	public static KeyCode OUYA_DPAD_DOWN = KeyCode.JoystickButton9;	
	public static KeyCode OUYA_DPAD_LEFT = KeyCode.JoystickButton10;
	public static KeyCode OUYA_DPAD_RIGHT = KeyCode.JoystickButton11;
	/// <summary>
	/// Face buttons are not in index order: O is 0, Y is 1, U is 2, A is 3.
	/// </summary>
	public static string OUYA_O = "joystick button 0";
	public static string OUYA_A = "joystick button 3";
	public static string OUYA_U = "joystick button 2";
	public static string OUYA_Y = "joystick button 1";
	public static string OUYA_LB = "joystick button 4";
	public static string OUYA_RB = "joystick button 5";
	public static KeyCode OUYA_LT = KeyCode.JoystickButton12;
	public static KeyCode OUYA_RT = KeyCode.JoystickButton13;
	
	
	/// <summary>
	/// A d-pad-only layout: directions reuse the X and Y axes, and its nine buttons take JOYBTN_0
	/// through JOYBTN_8.
	/// </summary>
	public static string SATURN_DPAD_X = AXIS_X;
	public static string SATURN_DPAD_Y = AXIS_Y;
	public static string SATURN_BTN_A = JOYBTN_0;
	public static string SATURN_BTN_B = JOYBTN_1;
	public static string SATURN_BTN_C = JOYBTN_2;
	public static string SATURN_BTN_X = JOYBTN_3;
	public static string SATURN_BTN_Y = JOYBTN_4;
	public static string SATURN_BTN_Z = JOYBTN_5;
	public static string SATURN_BTN_LB = JOYBTN_6;
	public static string SATURN_BTN_RB = JOYBTN_7;
	public static string SATURN_BTN_START = JOYBTN_8;

	/// <summary>
	/// A name only, with no mapping block of its own in this class.
	/// </summary>
	public static string X360SF4PAD_JOY_NAME = "Arcade Pad (Street Fighter IV FightPad)";

	
	
	
}
