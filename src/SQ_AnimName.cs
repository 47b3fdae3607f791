/*
 * Holds animation clip names as static strings, so callers share one spelling of each name instead
 * of repeating literals.
 */
using UnityEngine;

/// <summary>
/// Although the class derives from MonoBehaviour, every member is static, so the names are read
/// through the class and need no instance in a scene; none are readonly, so any code can reassign
/// them for all callers.
/// </summary>
public class SQ_AnimName : MonoBehaviour 
{
	/// <summary>
	/// Unlike the ANIM_ entries, this value ends with an underscore and is not one of the plain
	/// action names below.
	/// </summary>
	public static string EQP_LAB_DATA  ="plum_lab_datapad_";
	public static string ANIM_IDLE = "idle";
	public static string ANIM_WALK = "walk";
	public static string ANIM_WALK_ATTACK_RANGED = "walk_attack_ranged";
	public static string ANIM_RUN = "run";
	public static string ANIM_RUN_ATTACK_RANGED = "run_attack_ranged";
	public static string ANIM_SLIDE = "slide";
	public static string ANIM_JUMP = "jump";
	public static string ANIM_JUMP_IN = "jump_in";
	public static string ANIM_JUMP_MID = "jump_mid";
	public static string ANIM_JUMP_OUT = "jump_out";
	public static string ANIM_JUMP_DOWN = "jump_down";
	public static string ANIM_JUMP_ATTACK_RANGED = "jump_attack_ranged";
	public static string ANIM_ATTACK_RANGED = "attack_ranged";
	public static string ANIM_CROUCH_IDLE = "crouch_idle";
	public static string ANIM_CROUCH_WALK = "crouch_walk";
	public static string ANIM_CROUCH_ATTACK_RANGED = "crouch_attack_ranged";
	public static string ANIM_DAMAGE = "dmg";
	public static string ANIM_DEATH = "death";
	public static string ANIM_DEAD = "dead";
	/// <summary>
	/// The _BOOM variants pair with the plain ranged-attack names, one per stance: standing,
	/// crouch, walk, run and jump.
	/// </summary>
	public static string ANIM_ATTACK_RANGED_BOOM = "attack_ranged_boom";
	public static string ANIM_CROUCH_ATTACK_RANGED_BOOM = "crouch_attack_ranged_boom";
	
	public static string ANIM_WALK_ATTACK_RANGED_BOOM = "walk_attack_ranged_boom";
	public static string ANIM_RUN_ATTACK_RANGED_BOOM = "run_attack_ranged_boom";
	public static string ANIM_JUMP_ATTACK_RANGED_BOOM = "jump_attack_ranged_boom";
	
	public static string ANIM_SLEEP = "sleep";
	public static string ANIM_LOOK = "look";
	public static string ANIM_CATCH = "catch";
	public static string ANIM_MISS = "miss";
	public static string ANIM_EAT_BAD = "eat_bad";
}
