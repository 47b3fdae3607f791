/*
 * Extends BELREBEX_SoundManager with Inspector slots for UI, gameplay and screen sound effects
 * under a Sound Effects header. The class adds only clip fields and no logic.
 */
using UnityEngine;

public class SQ_SoundManager : BELREBEX_SoundManager 
{
	//==================
	// SOUND EFFECTS
	//==================
	[Header("Sound Effects")]
	public AudioClip uiBtnDownPause;
	public AudioClip uiBtnDownBack;
	public AudioClip uiBtnDownNext;
	public AudioClip uiBtnDownSelect;
	public AudioClip uiBtnDownSelectDown;
	public AudioClip uiBtnDownSelectUp;
	public AudioClip uiBtnDownStartGame;
	
	/// <summary>
	/// Slots not assigned in the Inspector remain null.
	/// </summary>
	public AudioClip inGmEatGood;
	public AudioClip inGmEatBad;
	public AudioClip inGmEatDeadly;
	public AudioClip inGmSpeedUp;
	public AudioClip inGmSpeedDown;
	public AudioClip inGmMassUp;
	public AudioClip inGmMassDown;
	public AudioClip inGmDeath;
	public AudioClip inGmRespawnPlayer;
	/// <summary>
	/// The three jump clips are stored as separate fields rather than as an array.
	/// </summary>
	public AudioClip inGmJump1;
	public AudioClip inGmJump2;
	public AudioClip inGmJump3;
	public AudioClip inGmEnemyEnter;
	
	public AudioClip inGmEatGoodPickup;
	public AudioClip inGmEatBadPickup;
	
	public AudioClip levelStart;
	public AudioClip levelFinish;
	public AudioClip loadingCompanyScreenSnd;
	public AudioClip titleLogoSnd;
	public AudioClip achievementUnlock;
}
