using UnityEngine;

/// <summary>
/// No explicit values, so each state's int is its position. Inserting a state renumbers every later
/// one.
/// </summary>
public enum RMXGUI_UI_State
{
	logo_screen,
	loading,
	loading_tip,
	saving,
	title_screen,
	introA,
	introB,
	introC,
	introD,
	inGame,					// standard control scheme, displays all 4 lifebars of 4 player mode
	inGame_pause,			// select button pressed to enter pause state
	inGame_mission_intro,
	main_menu,
	options_menu,
	how_to_playA,
	how_to_playB,
	how_to_playC,
	player_select,
	player2_select,
	chapter_select,
	level_select,
	credits,
	leaderboard,
	missionComplete_intro,	// level complete, but other players are not complete
	missionComplete,		// level complete, all players complete
	missionFail,			// level failed screen
	gameComplete,			// all levels, max coins, 100%, story complete!
	gameComplete_fail,		// game is not complete
	exitApp_confirm,		// Are you sure you wish to quit?
	exitLevel_confirm		// Are you sure you wish to quit?
}

internal class GuiMarker
{
}
