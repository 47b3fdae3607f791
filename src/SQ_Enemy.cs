/*
 * Runs one enemy's life. Start fills in a missing HUD, audio source and materials and caches the
 * starting pose. FixedUpdate applies facing and restores the start rotation, then either steps a
 * pooled unit every physics tick or calls HandleAI at updateRate per second. HandleAI,
 * SwitchDirection and SwitchState share speed, facingLeft and curState, and SwitchState(WALK)
 * resets speed from moveSpeed. Contact callbacks damage players and may record or carry them;
 * AcceptDamage leads to Kill, which hides the enemy, freezes its physics by AI type and HardResets
 * victims, and Reset reverses that. Physics steps, contact callbacks and Reset do nothing unless
 * CheckReady set m_ready.
 */
using UnityEngine;
using System.Collections.Generic;

public class SQ_Enemy : MonoBehaviour 
{
	/// <summary>
	/// Filled from the main camera in Start when left empty; the spawner also assigns it from the
	/// level's mission control.
	/// </summary>
	public SQ_HUD 					hud;
	/// <summary>
	/// Child model whose localScale x sign shows facing; CheckReady will not mark the enemy ready
	/// without it, because HandleScale reads it every physics step.
	/// </summary>
	public GameObject 				enemyModel;
	
	public string 					enemyName 		= "Enemy";
	public float 					damageValue 	= 1.0f;
	/// <summary>
	/// Magnitude that SwitchState(WALK) copies into speed, signed by facingLeft; e.g. 0.02 becomes
	/// -0.02 when facing left.
	/// </summary>
	public float 					moveSpeed 		= 0.02f;
	/// <summary>
	/// Upward velocity added on each collision of a BOUNCING enemy.
	/// </summary>
	public float 					jumpHeight		= 8.0f;
	
	/// <summary>
	/// Captured in Start; HORIZONTAL_LOOP and BOSS compare the straight-line distance from it
	/// against maxTravelDist.
	/// </summary>
	private Vector3 				startPos 				= Vector3.zero;
	public float 					maxTravelDist 			= 4.0f;
	/// <summary>
	/// AcceptDamage treats anything below 1 as dead, so with the default 2, two hits of 1 kill.
	/// </summary>
	public float 					health 					= 2f;
	public float 					maxHealth 				= 2f;
	
	public SQ_EnemySpawner 			parentSpawner;
	/// <summary>
	/// When true, FixedUpdate moves the enemy by speed every physics step and skips HandleAI.
	/// </summary>
	public bool 					isPooled = false;
	/// <summary>
	/// Players whose health was below damageValue after this enemy hit them; HandleCarriedPlayers
	/// HardResets them and then clears the list.
	/// </summary>
	public List<SQ_Player_Sprite> 	playersKilled = new List<SQ_Player_Sprite>();
	public SQ_EnemyAIType 			enemyAIType;
	public SQ_EnemyType 			enemyType;
	
	public ParticleSystem 			fx_damage;
	public ParticleSystem 			fx_death;
	
	public Animator 				anim;
	/// <summary>
	/// Last state passed to SwitchState.
	/// </summary>
	public SQ_AnimState 			curState;

	
	[HideInInspector]
	public Vector3		sca 			= new Vector3(1f, 1f, 1f);
	
	/// <summary>
	/// Signed step per move, along local x (or y for VERTICAL); SwitchDirection and HORIZONTAL_LOOP
	/// read its sign as the current direction.
	/// </summary>
	public float 		speed		 	= 0.01f;
	private float 		dist			= 0f;
	
	public bool 		isDead			= false;
	/// <summary>
	/// Lets a killing hit attach the player to this enemy through a RMXVFX_FollowGO component.
	/// </summary>
	public bool 		willCarryAwayPlayer = false;
	public bool 		isCarryingPlayer = false;
	public GameObject 	playerHolder;
	public SQ_Player_Sprite heldPlayer;

	
	private Quaternion 	startRot 		= Quaternion.identity;
	
	public bool 		m_flipX			= false;
	public bool 		facingLeft		= false;
	
	public bool 		inAir			= false;
	public bool 		isCrouching		= false;
	public bool 		isWalking		= false;
	public bool 		isRunning		= false;
	public bool 		isAttacking		= false;
	/// <summary>
	/// Read only in OnTriggerEnter, to play the ranged attack when a hit leaves the player below
	/// damageValue.
	/// </summary>
	public bool 		useAttackAnim	= false;
	
	public AudioSource 	audSrc;
	public AudioClip 	audFXClip;
	
	/// <summary>
	/// Set by CheckReady; gates FixedUpdate, both contact callbacks and Reset.
	/// </summary>
	public bool m_ready = true;
	/// <summary>
	/// HandleAI calls per second for non-pooled enemies; 4 gives one call every 0.25 s.
	/// </summary>
	public float updateRate = 4.0f;
	
	/// <summary>
	/// Number of rendered frames the damage flash alternates colours before Update turns it off.
	/// </summary>
	public int flashingDmgFrames = 20;
	public bool isFlashingDmg = false;
	private int flashingFrame = 0;
	private bool onDmgFrame = false;
	
	public Color damageColor = Color.red;
	public GameObject standardMatGO;
	public GameObject darkMatGO;
	public Material standardMat;
	public Material darkMat;

	#region STANDARD_UNITY_FUNCS -------------------------------- //
	void Start () 
	{
		if(hud == null)
		{
			hud = Camera.main.GetComponent<SQ_HUD>();
		}
		
		if(audSrc == null)
		{
			// Added at runtime when none is assigned; playOnAwake is off so it stays silent until
			// PlayFXSound sets a clip and plays it.
			audSrc = gameObject.AddComponent<AudioSource>();
			audSrc.playOnAwake = false;
		}
		
		// Runs before SwitchState below, so the materials and readiness are settled first.
		CheckReady();
		
		startRot = transform.rotation;
		startPos = transform.position;

		// Only walking types get SwitchState(WALK) here, which overwrites speed with plus or minus
		// moveSpeed; HORIZONTAL and VERTICAL are absent and keep the speed set in the inspector.
		switch(enemyAIType)
		{
		case SQ_EnemyAIType.STATIONARY:
			break;
			
		case SQ_EnemyAIType.STATIONARY_PROJECTILE:
			break;
			
		case SQ_EnemyAIType.BOUNCING:
			break;
			
		case SQ_EnemyAIType.BOUNCING_PROJECTILE:
			break;
			
		case SQ_EnemyAIType.MOVER:
			SwitchState(SQ_AnimState.WALK);
			break;
			
		case SQ_EnemyAIType.HORIZONTAL_LOOP:
			SwitchState(SQ_AnimState.WALK);
			break;
			
		case SQ_EnemyAIType.HORIZONTAL_LOOP_AERIAL:
			SwitchState(SQ_AnimState.WALK);
			break;
			
		case SQ_EnemyAIType.HORIZONTAL_LOOP_PROJECTILE:
			break;
			
		case SQ_EnemyAIType.BOSS:
			SwitchState(SQ_AnimState.WALK);
			break;
		}
	}


	private int frameCount = 0;
	private float nextUpdate = 0.0f;

	void Update () 
	{	
		// Alternates _AddColor between damageColor and black on successive frames on both cached
		// materials; with the default 20 the flash stops once flashingFrame reaches 20. When the
		// materials come from CheckReady they are per-renderer copies, so other enemies do not
		// flash.
		if(isFlashingDmg)
		{
			if(onDmgFrame)
			{
				standardMat.SetColor("_AddColor", damageColor);
				darkMat.SetColor("_AddColor", damageColor);
				
			}else{
				standardMat.SetColor("_AddColor", Color.black);
				darkMat.SetColor("_AddColor", Color.black);
			}
			
			if(flashingFrame >= flashingDmgFrames)
			{
				isFlashingDmg = false;
				flashingFrame = 0;
			}
			
			flashingFrame++;
			onDmgFrame = !onDmgFrame;
		}
	}

	void FixedUpdate()
	{
		//this happens every update
		if( m_ready && !isDead )
		{
			HandleScale();
		
			//this happens if unit is poolable, and handles its own AI
			if(isPooled)
			{
				// Pooled units move once per physics step, so the default 0.01 covers 0.5 units
				// per second at a 0.02 s fixed step.
				transform.Translate( speed, 0f, 0f );
				
			}else
			{
				//this section of code is rate-limited
				frameCount++;
				// nextUpdate is pushed 1/updateRate seconds ahead, so HandleAI runs at most
				// updateRate times per second whatever the physics rate; an updateRate of 0 makes
				// the interval infinite and HandleAI stops after its first call.
				if( Time.time > nextUpdate )
				{
					nextUpdate = Time.time + 1.0f / updateRate;
					frameCount = 0;
					
					HandleAI();
				}
			}
		}
	}
	#endregion ------------------------------------------------ //


	#region FUNCTIONALITY --------------------------------------//
	//handles facing direction
	public void HandleScale()
	{
		// Takes the absolute x first so repeated calls don't toggle it; e.g. a scale x of 2
		// becomes -2 while facingLeft and stays 2 otherwise.
		sca = enemyModel.transform.localScale;
		sca.x = Mathf.Abs(sca.x);
		
		if(facingLeft)
		{
			m_flipX = true;
			sca.x = sca.x * -1f;
			
		}else{
			m_flipX = false;
		}
		
		enemyModel.transform.localScale 			= sca;
		
		// Puts the root back to its starting rotation every physics step, undoing any rotation
		// applied since the last one.
		transform.localRotation = startRot;
	}

	
	///this happens if unit is NOT poolable, and needs to handle its own movement on a timer
	public void HandleAI()
	{
		// Drawn on every call, but only the BOSS case reads it.
		float r = Random.value;
		
		switch(enemyAIType)
		{
		case SQ_EnemyAIType.STATIONARY:
			break;
			
		case SQ_EnemyAIType.STATIONARY_PROJECTILE:
			break;
			
		case SQ_EnemyAIType.BOUNCING:
			break;
			
		case SQ_EnemyAIType.BOUNCING_PROJECTILE:
			break;
			
		case SQ_EnemyAIType.MOVER:
			// Runs once per AI tick in local space, so at updateRate 4 and speed 0.02 the enemy
			// moves 0.08 units per second.
			transform.Translate(speed, 0f, 0f);
			break;
			
		case SQ_EnemyAIType.HORIZONTAL:
			transform.Translate(speed, 0f, 0f);
			break;
			
		case SQ_EnemyAIType.HORIZONTAL_LOOP:
			// Straight-line distance, so vertical drift also counts toward maxTravelDist. Past the
			// limit, SwitchState(WALK) first resets speed to moveSpeed signed by facingLeft and
			// the flip is applied to that; e.g. speed 0.02 facing right becomes -0.02 facing left.
			// The step taken right after the flip is what brings the enemy back inside the range.
			dist = Vector3.Distance(startPos, transform.position);
			dist = Mathf.Abs(dist);
			if(dist > maxTravelDist)
			{
				if(speed > 0f )
				{
					SwitchState(SQ_AnimState.WALK);
					
					speed *= -1f;
					facingLeft = true;
					
				}else
				{
					SwitchState(SQ_AnimState.WALK);
					
					speed = Mathf.Abs(speed);
					facingLeft = false;
				}
			}
			
			transform.Translate(speed, 0f, 0f);
			break;
			
		case SQ_EnemyAIType.HORIZONTAL_LOOP_PROJECTILE:
			transform.Translate(speed, 0f, 0f);
			break;
			
		case SQ_EnemyAIType.VERTICAL:
			transform.Translate(0f, speed, 0f);
			break;
			
		// An r above 0.95 (about 5% of ticks) starts a ranged attack and skips the range check,
		// below 0.45 idles, and in between walks; an r of exactly 0.45 keeps the current state.
		// This case sets speed through those states but does not translate.
		case SQ_EnemyAIType.BOSS:
			dist = Vector3.Distance(startPos, transform.position);
			dist = Mathf.Abs(dist);
			
			if( r > 0.95f)
			{
				SwitchState(SQ_AnimState.ATTACK_RANGED);
			}
			
			else
			{
				if( r < 0.45f )
				{
					SwitchState(SQ_AnimState.IDLE);
				}
				
				if( r > 0.45f && r < 0.95f)
				{
					SwitchState(SQ_AnimState.WALK);
				}
				
		
				// Checked after the state change, so SwitchDirection's own SwitchState(WALK)
				// overrides an IDLE picked on the same tick.
				if(dist > maxTravelDist)
				{
					SwitchDirection();
				}
			}
			
			break;
		}
	}
	#endregion ------------------------------------------------ //


	#region MISC -----------------------------------------------//
	/// <summary>
	/// Same flip as the HORIZONTAL_LOOP case; the spawner calls it right after SwitchState(WALK),
	/// so a fresh enemy with facingLeft false ends up with speed -moveSpeed, facing left.
	/// </summary>
	public void SwitchDirection()
	{
		if(speed > 0f )
		{
			SwitchState(SQ_AnimState.WALK);
			
			speed *= -1f;
			facingLeft = true;
			
		}else
		{
			SwitchState(SQ_AnimState.WALK);
			
			speed = Mathf.Abs(speed);
			facingLeft = false;
		}
	}
	#endregion ------------------------------------------------ //


	#region HIT DETECT FUNCTIONALITY ------------------------ //
	public void OnTriggerEnter(Collider other)
	{
		if( m_ready )
		{
			if(other != null && !isDead)
			{
				SQ_Player_Sprite player = other.GetComponent<SQ_Player_Sprite>();
				if(player != null)
				{
					// The kill test below runs after this call, so it reads the player's health
					// after AcceptDamage has run.
					player.AcceptDamage(damageValue, enemyType);
					
					//check if you've killed the player, and it can carry characters
					//if so, keep track of the character you killed
					if(player.playerData.health < damageValue)
					{
						//check if it's a one-off boss-type unit, which has a different kind of attack
						if(useAttackAnim)
						{
							// Only this trigger path switches to the ranged attack; the collision
							// path does not.
							SwitchState(SQ_AnimState.ATTACK_RANGED);
						}
						
						//check if it's a unit that should carry away the player unit
						playersKilled.Add(player);
						if(willCarryAwayPlayer)
						{
							player.isBeingCarried = true;
							
							// Attaches the player to playerHolder when set, otherwise to this
							// enemy; HandleCarriedPlayers later HardResets that player.
							RMXVFX_FollowGO follow = player.gameObject.AddComponent<RMXVFX_FollowGO>();
							if(playerHolder != null)
							{
								follow.goToFollow = playerHolder;
								
							}else
							{
								follow.goToFollow = gameObject;
							}
							
							heldPlayer = player;
							isCarryingPlayer = true;
						}
					}
				}
			}
		}
	}


	//the act of touching (hitting)  enemy unit ALSO does damage
	public void OnCollisionEnter(Collision other)
	{
		if( m_ready )
		{
			if(other != null && !isDead)
			{
				SQ_Player_Sprite player = other.gameObject.GetComponent<SQ_Player_Sprite>();
					
				if(player != null)
				{
					player.AcceptDamage(damageValue, enemyType);
					
					//check if you've killed the player, and it can carry characters
					//if so, keep track of the character you killed
					if(player.playerData.health < damageValue)
					{
						//check if it's a unit that should carry away the player unit
						playersKilled.Add(player);
						if(willCarryAwayPlayer)
						{
							player.isBeingCarried = true;
							
							RMXVFX_FollowGO follow = player.gameObject.AddComponent<RMXVFX_FollowGO>();
							if(playerHolder != null)
							{
								follow.goToFollow = playerHolder;
								
							}else
							{
								follow.goToFollow = gameObject;
							}
							
							heldPlayer = player;
							isCarryingPlayer = true;
						}
					}
				}
			}
			
			//this section of code is for the bouncing balls of doom
			if(!isDead && enemyAIType == SQ_EnemyAIType.BOUNCING)
			{
				// Adds jumpHeight to the current velocity on any collision, players included; e.g.
				// a y velocity of -3 with jumpHeight 8 becomes 5. Needs a Rigidbody on this
				// object.
				GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity + new Vector3(0f, 1f, 0f) * jumpHeight;
			}
		}
	}
	#endregion ------------------------------------------------ //


	#region HEALTH/DEATH CODE ----------------------------------//
	public void AcceptDamage(float healthAttack)
	{
		// Only live health is reduced and flashes; health 2 hit for 1 stays alive at 1, and the
		// next hit of 1 drops it to 0 and kills.
		if(health > 0f)
		{
			health -= healthAttack;
			PlayDamageFX();
			
			Debug.Log( gameObject.name + " AcceptDamage( " + healthAttack + " )");
			
			if(health < 1f)
			{
				Kill();
			}
		}
		
		//in case you try to jump on enemy when it's dead...
		if(health < 1f)
		{
			Kill();
		}
	}

	
	public void Kill()
	{
		// The isDead guard means effects and victim resets happen once per death, however many
		// callers arrive, until Reset clears it.
		if(!isDead)
		{
			isDead = true;
			health = 0f;
			
			PlayDeathFX();
			PlayFXSound(1);
	
			// Only a Renderer on this same object is hidden; renderers on enemyModel children are
			// left as they are.
			if(GetComponent<Renderer>() != null)
			{
				GetComponent<Renderer>().enabled = false;
			}
			
			
			//shared state for all enemies
			switch(enemyAIType)
			{
			case SQ_EnemyAIType.STATIONARY:
				break;
				
			case SQ_EnemyAIType.STATIONARY_PROJECTILE:
				break;
				
			case SQ_EnemyAIType.BOUNCING:
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Collider>().enabled = false;
				break;
				
			case SQ_EnemyAIType.BOUNCING_PROJECTILE:
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Collider>().enabled = false;
				break;
				
			case SQ_EnemyAIType.HORIZONTAL:
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Collider>().enabled = false;
				break;
				
			case SQ_EnemyAIType.HORIZONTAL_LOOP_AERIAL:
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Collider>().enabled = false;
				break;
				
			case SQ_EnemyAIType.HORIZONTAL_LOOP:
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Collider>().enabled = false;
				break;
				
			case SQ_EnemyAIType.HORIZONTAL_LOOP_PROJECTILE:
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Collider>().enabled = false;
				break;
				
			case SQ_EnemyAIType.VERTICAL:
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Collider>().enabled = false;
				break;
				
			case SQ_EnemyAIType.BOSS:
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Collider>().enabled = false;
				break;
			}
			
			HandleCarriedPlayers();
		}
	}

	
	public void Reset()
	{
		//put to back unit back into the game, and get rid of any FX
		if( m_ready )
		{	
			isDead = false;
			
			if(GetComponent<Renderer>() != null)
			{
				GetComponent<Renderer>().enabled = true;
			}
			
			if(fx_death != null)
			{
				fx_death.Stop();
				fx_death.gameObject.SetActive(false);
			}
			
			if(fx_damage != null)
			{
				fx_damage.Stop();
				fx_damage.gameObject.SetActive(false);
			}
	
			//shared state for all enemies
			switch(enemyAIType)
			{
			case SQ_EnemyAIType.STATIONARY:
				break;
				
			case SQ_EnemyAIType.STATIONARY_PROJECTILE:
				break;
				
			case SQ_EnemyAIType.BOUNCING:
				GetComponent<Rigidbody>().isKinematic = false;
				GetComponent<Rigidbody>().useGravity = true;
				GetComponent<Collider>().enabled = true;
				break;
				
			case SQ_EnemyAIType.BOUNCING_PROJECTILE:
				GetComponent<Rigidbody>().isKinematic = false;
				GetComponent<Rigidbody>().useGravity = true;
				GetComponent<Collider>().enabled = true;
				break;
				
			case SQ_EnemyAIType.HORIZONTAL:
				GetComponent<Rigidbody>().isKinematic = false;
				GetComponent<Rigidbody>().useGravity = true;
				GetComponent<Collider>().enabled = true;
				break;
				
			case SQ_EnemyAIType.HORIZONTAL_LOOP:
				GetComponent<Rigidbody>().isKinematic = false;
				GetComponent<Rigidbody>().useGravity = true;
				GetComponent<Collider>().enabled = true;
				break;

			case SQ_EnemyAIType.HORIZONTAL_LOOP_AERIAL:
				GetComponent<Rigidbody>().isKinematic = false;
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Collider>().enabled = true;
				break;
				
			case SQ_EnemyAIType.HORIZONTAL_LOOP_PROJECTILE:
				GetComponent<Rigidbody>().isKinematic = false;
				GetComponent<Rigidbody>().useGravity = true;
				GetComponent<Collider>().enabled = true;
				break;
				
			case SQ_EnemyAIType.VERTICAL:
				GetComponent<Rigidbody>().isKinematic = false;
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Collider>().enabled = true;
				break;
				
			case SQ_EnemyAIType.BOSS:
				GetComponent<Rigidbody>().isKinematic = false;
				GetComponent<Rigidbody>().useGravity = true;
				GetComponent<Collider>().enabled = true;
				break;
			}
			
			// Called again here so a unit returning to play drops any players it still holds.
			HandleCarriedPlayers();
		}
	}

	//handles what happens to a unit that has killed either a player
	public void HandleCarriedPlayers()
	{
		//if (a) it's just completed its kill, AND it has killed any units...
		if(playersKilled.Count > 0)
		{
			// Every recorded victim gets HardReset(true), and the list is cleared afterwards so a
			// later Kill or Reset does not reset them again.
			for(int i = 0; i < playersKilled.Count; i++)
			{
				//then reset those units, KILLING them and removing them from any parents
				playersKilled[i].HardReset(true);
			}
		}
		
		//NO player was killed, so...
		//if a player is being carried, dump him...
		if(isCarryingPlayer && heldPlayer != null)
		{
			// Covers a held player even if it is not in playersKilled.
			heldPlayer.HardReset(true);
		}
		playersKilled.Clear();
		isCarryingPlayer = false;
	}
	#endregion ------------------------------------------------ //


	#region ANIMATION & STATE FUNCTIONS ------------------------//
	public void SwitchState(SQ_AnimState newState)
	{
		curState = newState;
		
		switch(curState)
		{
		case SQ_AnimState.WALK:
			if(anim != null)
			{
				anim.Play(SQ_AnimName.ANIM_WALK);
			}
			
			// WALK always rebuilds speed from moveSpeed and facingLeft and discards the previous
			// value, so callers that flip direction must do it after this call.
			speed = facingLeft ? -moveSpeed : moveSpeed;
			
			inAir = false;
			isCrouching = false;
			isWalking = true;
			isRunning = false;
			isAttacking = false;
			break;
			
		case SQ_AnimState.ATTACK_RANGED:
			if(anim != null)
			{
				anim.Play(SQ_AnimName.ANIM_ATTACK_RANGED);
			}
			
			// ATTACK_RANGED stops movement but leaves the walking and other flags as they were,
			// unlike IDLE.
			speed = 0f;
			
			isAttacking = true;
			break;
			
		case SQ_AnimState.IDLE:
			if(anim != null)
			{
				anim.Play(SQ_AnimName.ANIM_IDLE);
			}
			
			speed = 0f;
			
			inAir = false;
			isCrouching = false;
			isWalking = false;
			isRunning = false;
			isAttacking = false;
			break;
		}
	}
	#endregion ------------------------------------------------ //


	#region MISC FUNCTIONALITY ---------------------------------//
	public void PlayFXSound(int impactCnt = 1)
	{
		AudioClip clip 				= audFXClip;
		
		if( audSrc != null && clip != null)
		{
			audSrc.clip				= clip;
			audSrc.Play();	
			// Pitch is set after Play and centres on impactCnt; with the default 1 it lands
			// between 0.5 and 1.5.
			audSrc.pitch 			= impactCnt + Random.Range(-0.5f, 0.5f);
		}
	}

	
	public void PlayDeathFX()
	{
		if(fx_death != null)
		{
			// Activated before Play because Reset deactivates the effect object.
			fx_death.gameObject.SetActive(true);
			fx_death.Play();
		}
	}

	
	public void PlayDamageFX()
	{
		//for flash effect when damaged
		isFlashingDmg = true;
		
		if(fx_damage != null)
		{
			fx_damage.gameObject.SetActive(true);
			fx_damage.Play();
		}
	}

	
	//this caches the material, so you don't have to use .renderer or .material more than once per instance
	public void SetupMaterials()
	{
		Renderer rend 			= null;
		
		// Fills only materials that are still missing and uses sharedMaterial, so colour changes
		// through them affect every renderer sharing that asset, unlike the per-renderer copies
		// CheckReady takes.
		if( standardMat == null )
		{		
			rend 				= standardMatGO.GetComponent<Renderer>();
			standardMat 		= rend.sharedMaterial;
		}
		
		if( darkMat == null )
		{		
			rend 				= darkMatGO.GetComponent<Renderer>();
			darkMat 			= rend.sharedMaterial;
		}
	}


	///check to make sure it’s ready
	public void CheckReady()
	{
		m_ready = true;
		
		// Only enemyModel decides readiness; missing material objects are allowed here, although
		// Update's flash calls into both materials.
		if(enemyModel == null)
		{
			m_ready = false;
		}
		
		if(darkMatGO != null)
		{
			// Renderer.material returns a per-renderer copy, so the damage flash tints only this
			// enemy; this expects a Renderer on darkMatGO.
			darkMat = darkMatGO.GetComponent<Renderer>().material;
		}
		
		if(standardMatGO != null)
		{
			standardMat = standardMatGO.GetComponent<Renderer>().material;
		}
		
		if(!m_ready)
		{
			Debug.LogError(">>>> SQ_Enemy " + gameObject.name + " NOT READY");
		}
	}
	#endregion ------------------------------------------------ //
}
