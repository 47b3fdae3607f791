/*
 * Serializable data holders: SQ_Achievement describes one achievement's id, type, icon and display
 * text, and SQ_AchievementData is a flat set of boolean flags named after achievements.
 */
using UnityEngine;
using System;

/// <summary>
/// Marked Serializable so Unity can show instances in the Inspector and store them inside
/// serialized fields.
/// </summary>
[Serializable]
public class SQ_Achievement
{
	public int achID;
	public SQ_AchievementType type;
	public Mesh iconMesh;
	public Texture2D iconTexture;
	/// <summary>
	/// statusName and phrase default to empty strings rather than null.
	/// </summary>
	public string statusName = string.Empty;
	public string phrase = string.Empty;

}

/// <summary>
/// Unity serialization matches fields by name, so renaming a flag changes how previously serialized
/// data maps onto it.
/// </summary>
[Serializable]
public class SQ_AchievementData
{
	/// <summary>
	/// Every flag defaults to false.
	/// </summary>
	public bool PLAYING_THE_GAME;
	public bool TABLE_MANNERS;
	public bool ENTER_THE_SPACE_LAB;
	public bool IM_HERE_FOR_THE_STORY;
	public bool ASTEROID_APOCALYPSE;
	public bool REMIX_THE_BEATS;
	public bool TURN_UP_THE_2612;
	public bool SMOOTH_AS_SILK;
	public bool RETRO_CORE;
	public bool EMULATOR;
	public bool ITS_ALL_MINE;
	public bool GLUTTONS_TOGETHER;
	public bool PACKING_IT_IN;
	public bool GASTRIC_FORCE;
	public bool EATING_MASTER;
	public bool IM_ON_A_DIET;
	public bool VEGETABLE;
	public bool MEGA_OMNIVORE;
	public bool CLEVER;
	public bool ALPACA_OUT_OF_NOWHERE;
	public bool ALPACA_VICTORY;
	public bool SWAG_OVERLOAD;
	public bool PLUM;
	public bool SQUIRREL;
	public bool SQUIRREL_TINT_BLUE;
	public bool SQUIRREL_TINT_CYAN;
	public bool SQUIRREL_TINT_GREEN;
	public bool SQUIRREL_TINT_MAGENTA;
	public bool SQUIRREL_TINT_RED;
	public bool SQUIRREL_TINT_YELLOW;
	public bool RED_SQRL;
	public bool FOX_SQRL;
	public bool EASTERN_GREY_SQRL;
	public bool SOUTHERN_FLYING_SQRL;
	public bool ABERT_SQRL;
	public bool AMERICAN_RED_SQRL;
	public bool NORTHERN_FLYING_SQRL;
	public bool INDIAN_GIANT_SQRL;
	public bool INDIAN_GIANT_FLYING_SQRL;
	public bool INDONESIAN_GIANT_SQRL;
	public bool AFRICAN_GREEN_BUSH_SQRL;
	public bool AFRICAN_SMITHS_BUSH_SQRL;
	public bool FRANKLINS_GROUND_SQRL;
	public bool MALAYSIAN_BLACK_GIANT_SQRL;
	public bool PALE_GIANT_SQRL;
	public bool ANDEAN_SQRL;
	public bool BOLIVIAN_SQRL;
	public bool BRAZILIAN_SQRL;
	public bool CHIPMUNK;
	public bool MARMOT;
	public bool RABBIT;
	public bool TYRANNOSAURUS_REX;
	public bool GIGANOTOSAURUS;
	public bool TREX_CAT;
}
