/*
 * Runs one sprite-animated platformer avatar, driven either by local input or by a simple timed
 * AI. Keyboard, gamepad buttons, Android keys, analog axes and AI choices all lead into the
 * Input*Btn methods, which set speed and facing and call SwitchState. SwitchState stores curState,
 * sets the movement flags and plays the matching sequence on anim. QueueState parks a follow-up
 * state that QueuedAnimDoneCallback, handed to anim in Start, applies when a sequence finishes.
 * FixedUpdate moves the transform sideways by speed and refits the collider, and collisions end
 * jumps. Eating, damage, death, the timed respawn and colour flashing all share playerData and the
 * HUD.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class with the responsibility of maintaining an avatar's current anim state and 
/// switching betwen animations for that avatar's sprite, based on input sent to the InputXBtnDown functions
/// All states should be eventually reached by a return to an idle/test state
/// Concerned with animation duration, but does not emplot "animation" component.
/// </summary>

public class SQ_Player_Sprite  : SQ_Player
{
	// ===============================================================================
	// Public Attributes
	// ===============================================================================
	public new SQ_PlayerData						playerData				= null;
	/// <summary>
	/// ToggleDebugCam flips this camera's enabled flag, so it must be assigned before that method
	/// is called.
	/// </summary>
	public new Camera						debugCamera								= null;

	public GameObject						humanoidGO								= null;
    /// <summary>
    /// CheckReady overwrites this with the Rigidbody on this GameObject. Jumps add to its velocity,
    /// and pickups set its mass to startMass + modMass.
    /// </summary>
    public Rigidbody                        rb                                      = null;
    /// <summary>
    /// CheckReady also fetches this, and HandleScale resizes it on every physics step to follow
    /// animGO's scale.
    /// </summary>
    public BoxCollider                      bc                                      = null;

	/// <summary>
	/// Distance moved per FixedUpdate step along local x; facingLeft picks the sign, so the value
	/// itself is kept non-negative.
	/// </summary>
	public float 							speed 									= 0f;
    /// <summary>
    /// Base walking step. Input methods add modSpeed to it, e.g. 0.02 + 0.01 = 0.03 per step after
    /// a speed pickup worth 0.01.
    /// </summary>
    public float                            moveSpeed                                = 0.02f;
    /// <summary>
    /// Only the RUN case of SwitchState assigns this, and direction presses write speed again right
    /// after that switch.
    /// </summary>
    public float                            runSpeed                                = 0.04f;
    /// <summary>
    /// Added straight to the Rigidbody's upward velocity on each accepted jump, not set as a target
    /// height.
    /// </summary>
    public float 							jumpHeight 								= 8;
    /// <summary>
    /// Taken off speed on every physics step while inAir, before the sign is dropped with
    /// Mathf.Abs.
    /// </summary>
    public float 							friction 								= 0.0001f;

	/// <summary>
	/// Speed bonus or penalty from a pickup or objective. It replaces any earlier value instead of
	/// stacking, and ResetMods returns it to 0.
	/// </summary>
	public float							modSpeed								= 0f;
    /// <summary>
    /// Mass offset from a pickup. The Rigidbody mass becomes startMass + modMass, e.g. 1 + 0.5 =
    /// 1.5.
    /// </summary>
    public float							modMass                                 = 0f;

	/// <summary>
	/// When true, held direction keys no longer call the StillDown methods, so holding a key does
	/// not keep refreshing speed.
	/// </summary>
	public bool 							useForceToMove							= false;
    /// <summary>
    /// Rigidbody mass restored by CheckReady and ResetMods, and used as the base for mass pickups.
    /// </summary>
    public float                            startMass                               = 1f;

    /// <summary>
    /// Child that carries the sprite. A negative x scale mirrors it for facing left, and its scale
    /// also sizes the box collider.
    /// </summary>
    public GameObject                       animGO                                  = null;
	/// <summary>
	/// Plays named sequences, queues the next one, and reports finished sequences through the
	/// callback set in Start.
	/// </summary>
	public RMXVFX_Atlas 					anim 									= null;

    /// <summary>
    /// Mirrors facingLeft each time the sprite scale is rewritten.
    /// </summary>
    public bool							m_flipX 								= false;

	/// <summary>
	/// InputJumpBtnDown accepts a jump only while jumpCount is below this, so 2 allows one extra
	/// jump in the air.
	/// </summary>
	public int 								maxJumps 								= 2;
	public bool 							facingLeft 								= false;
	/// <summary>
	/// Set by JUMP_IN and JUMP_DOWN, and cleared by grounded states and by any collision that
	/// begins.
	/// </summary>
	public bool				 				inAir 									= false;
	public bool 							isCrouching 							= false;
	public bool 							isWalking 								= false;
	public bool 							isRunning 								= false;
	public bool 							isSliding 								= false;
	/// <summary>
	/// While set, a direction press turns on isRunning first, so WALK is skipped in favour of RUN.
	/// </summary>
	public bool 							runLock 								= false;
	public bool 							isAttacking 							= false;
	/// <summary>
	/// Jumps since the last collision began; OnCollisionEnter sets it back to 0.
	/// </summary>
	public int 								jumpCount 								= 0;

	/// <summary>
	/// Whole seconds spent in DEAD. With timeToRespawn at 6, ResetPlayer runs on the tick that
	/// finds 7, about seven seconds after the first tick.
	/// </summary>
	public int 								timeDead 								= 0;
	public int								timeToRespawn							= 6;

	/// <summary>
	/// While set, ResetPlayer returns early without moving the avatar; HardReset clears it.
	/// </summary>
	public bool								isBeingCarried							= false;

	/// <summary>
	/// Captured in Start and used as the respawn point and as the position where SetupFX creates
	/// effects.
	/// </summary>
	public Vector3 							spawnPos 								= Vector3.zero;
	/// <summary>
	/// HandleScale refreshes pos and lastPos on each physics step, and GetKeyInput compares their
	/// heights while airborne.
	/// </summary>
	public Vector3 							pos 									= Vector3.zero;
	public Vector3 							lastPos 								= Vector3.zero;
	/// <summary>
	/// Scratch copy of animGO's local scale, used while the x sign is rebuilt for facing.
	/// </summary>
	[HideInInspector] public Vector3 		sca 									= new Vector3(1, 1, 1);

	/// <summary>
	/// Straight-line distance between the last two physics positions. The release handlers treat
	/// any value above zero as motion.
	/// </summary>
	public float 							distToLastPos 							= 0f;
    /// <summary>
    /// Horizontal speed in units per second, averaged with the previous step. Landing compares it
    /// with 0.06.
    /// </summary>
    public float                            horizDist                               = 0f;
    public float                            lastHorizDist                           = 0f;

	public AudioSource 						audSrc 									= null;

	/// <summary>
	/// Effect instances made by SetupFX. ResetPlayer stops and hides them all before the respawn
	/// effect plays.
	/// </summary>
	public ParticleSystem					fx_damage								= null;
	public ParticleSystem					fx_respawn								= null;
	public ParticleSystem					fx_death								= null;
	public ParticleSystem					fx_dmg_bird								= null;
	public ParticleSystem					fx_dmg_cat								= null;
	public ParticleSystem					fx_dmg_dog								= null;

	/// <summary>
	/// Starts a flash that alternates colour every rendered frame and ends after flashingDmgFrames
	/// frames.
	/// </summary>
	public bool								isFlashing								= false;
	public bool								isFlashingDmg							= false;
	/// <summary>
	/// Frame counter shared by the damage/respawn flash and the pickup flash.
	/// </summary>
	private int 							flashingFrame							= 0;
	/// <summary>
	/// Length of a damage or respawn flash in frames. With 20 and the colour toggling every frame,
	/// about 10 of those frames are tinted.
	/// </summary>
	public int 								flashingDmgFrames						= 20;
	/// <summary>
	/// Toggled every frame during a flash and chooses between the tint and black.
	/// </summary>
	private bool							onDmgFrame								= false;

	/// <summary>
	/// Set during the respawn flash. AcceptDamage ignores all hits while it is true.
	/// </summary>
	public bool								isFlashingSpawn							= false;
	public Color							damageColor								= Color.red;
	public Color							respawnColor							= Color.white;

	/// <summary>
	/// Flashes modColor with no frame limit; only ResetMods stops it.
	/// </summary>
	public bool								isFlashingMod							= false;
	public Color							modColor								= Color.yellow;

	// ===============================================================================
	// Public Accessors
	// ===============================================================================

	public SQ_AnimState 				curState 								= SQ_AnimState.WALK;
	/// <summary>
	/// NONE means no follow-up is pending. Any other value is applied by QueuedAnimDoneCallback
	/// when anim finishes a sequence.
	/// </summary>
	public SQ_AnimState 				queuedState 							= SQ_AnimState.NONE;

	// ===============================================================================
	// Public Accessors - Objectives
	// ===============================================================================

	public SQ_DietType 					dietType 								= SQ_DietType.OMNIVORE;
	/// <summary>
	/// Objective types that GetIsEdible ranks as favourite food (2). An empty list means nothing
	/// ranks as favourite.
	/// </summary>
	public List<SQ_ObjectiveType>		edibleTypes								= new List<SQ_ObjectiveType>();

	// ===============================================================================
	// PVTs
	// ===============================================================================

	public bool								m_ready									= true;
	/// <summary>
	/// When set, Update skips keyboard polling and OnGUI hides the key hint.
	/// </summary>
	public bool								useTouch 								= false;

	/// <summary>
	/// Makes GetIsEdible return 1 for every item except a DEADLY one.
	/// </summary>
	public bool 							everythingEdible 						= false;

	// ==============================================================================
	// Custom Keys
	// ==============================================================================

	public KeyCode customUpKey				= KeyCode.Q;
	/// <summary>
	/// GetKeyInput polls these keys. Up acts only on release, and both fire keys and jump act on
	/// press.
	/// </summary>
	public KeyCode customDownKey			= KeyCode.E;
	public KeyCode customLeftKey 			= KeyCode.Z;
	public KeyCode customRightKey 			= KeyCode.C;
	public KeyCode customYKey 				= KeyCode.N;
	public KeyCode customXKey 				= KeyCode.M;
	public KeyCode customAKey 				= KeyCode.Comma;
	public KeyCode customBKey 				= KeyCode.Period;

    // ==============================================================================
    // Positional Vars
    // ==============================================================================
    // body is essentially the space between the colliders (this is a Box shaped guy)
    // head and feet are full there is full fragile ragdoll 

    public Vector2 headFootDist = Vector2.zero;
    public float headSize       = 0.15f;
    public float bodyWidth      = 0.10f;

    // ==============================================================================
    // AI
    // ==============================================================================

    public int aiFrequency = 60;
    /// <summary>
    /// Frames counted while in DEAD, alongside the once-per-second countdown.
    /// </summary>
    private int frameCountDead = 0;
    /// <summary>
    /// Next Time.time at which the DEAD countdown may advance, so timeDead grows by at most one per
    /// second.
    /// </summary>
    private float nextUpdateDead = 0f;
    /// <summary>
    /// Frames since the last AI decision. A decision happens once the count exceeds aiFrequency, so
    /// 60 gives one decision every 62 calls.
    /// </summary>
    private int aiTimeCnt = 0;

    /// <summary>
    /// spawnPos is read before anything can move the avatar. CheckReady fetches rb and bc, which
    /// later code relies on.
    /// </summary>
    void Start () 
	{
		spawnPos = transform.position;
		CheckReady();
        // Needs anim assigned, since SwitchState plays the idle sequence on it right away.
        SwitchState(SQ_AnimState.IDLE);
        // From here on, every finished sequence gives QueuedAnimDoneCallback a chance to apply
        // queuedState.
        anim.PassSequenceDoneCallback(QueuedAnimDoneCallback);
	}

	// ==============================================================================
	// Update
	// ==============================================================================

    private bool m_acceptKBonly = false;

	/// <summary>
	/// Runs input or AI while alive, counts down to respawn while DEAD, and drives the colour
	/// flashes, once per rendered frame.
	/// </summary>
	void Update () 
	{
        // Pause and the mission intro freeze everything here, including the respawn countdown and
        // any flash in progress.
        if(hud != null)
        {
            if(hud.curUIState == RMXGUI_UI_State.inGame_pause)
            {
                return;
            }
            if(hud.curUIState == RMXGUI_UI_State.inGame_mission_intro)
            {
                return;
            }
        }
       
        if(curState != SQ_AnimState.DEATH && curState != SQ_AnimState.DEAD) // DEAD OBEYS FLOW FOR DEAD RETURN TO PICK UP CONTROL
        {
            // Only player avatars with playerID above 0 read input; everything else, including
            // player ID 0, is driven by HandleAI.
            if(isPlayer && playerID>0)
            {
                if(hud)
                {
                    if(!useTouch)
                    {
                      // Keyboard is read first, and any custom-key event sets m_acceptKBonly for
                      // this frame.
                      GetKeyInput();
                    }
                    
                    if(hud.isInGame && hud.isPaused == false )
                    {
                       // In a frame where the keyboard was used, gamepad buttons, Android keys and
                       // axes are skipped, so two sources cannot fight over the same state in one
                       // frame.
                       if(m_acceptKBonly == false)
                        {
                            GetButtons();   
                            GetAndroidKeys();
                            GetAxis();
                        }
                        // Cleared only inside this in-game branch, so the keyboard lock lasts one
                        // frame while the game runs unpaused.
                        m_acceptKBonly = false;
                    }
                   
                }
            }
            else
            {
                HandleAI();
            }
        }

        // DEATH is expected to hand over to DEAD through the queued state; only then does the
        // countdown run.
        if(curState == SQ_AnimState.DEAD)
        {
            frameCountDead ++;
            // Time.time gate: each pass pushes the next check one second ahead, so the counter
            // measures seconds, not frames.
            if(Time.time > nextUpdateDead)
            {
                nextUpdateDead = Time.time + 1;
                if(timeDead > timeToRespawn)
                {
                   timeDead = 0;
                   ResetPlayer();
                }
                else
                {
                    timeDead ++;
                }
            }
        }

        #region Flashing Effects / Post Processing
        // On tinted frames the respawn colour is set first and the damage colour second, so damage
        // wins when both flags are set.
        if(isFlashing)
        {
            if(onDmgFrame)
            {
                if(isFlashingSpawn)
                {
                    anim.m_material.SetColor("_AddColor",respawnColor);
                }
                if(isFlashingDmg)
                {
                    anim.m_material.SetColor("_AddColor",damageColor);
                }
            }else
            {
                anim.m_material.SetColor("_AddColor",Color.black);    
            }
            
            // When the count reaches the limit, all flash flags and playerData.respawned clear.
            // The increment below then leaves the counter at 1, not 0.
            if(flashingFrame >= flashingDmgFrames)
            {
                isFlashing = false;
                isFlashingDmg = false;
                isFlashingSpawn = false;
                if(playerData)
                {
                    playerData.respawned = false;
                }
                flashingFrame = 0;
            }
            flashingFrame ++;
            onDmgFrame = !onDmgFrame;
        }

        // Runs after the damage/respawn block and toggles the same onDmgFrame. When both flashes
        // are active, the flag ends each frame unchanged and the colour from this block is the one
        // left standing.
        if(isFlashingMod)
        {
            if(onDmgFrame)
            {
                anim.m_material.SetColor("_AddColor",modColor);
            }else
            {
                anim.m_material.SetColor("_AddColor",Color.black);    
            }
            
            flashingFrame ++;
            onDmgFrame = !onDmgFrame;
        }
        #endregion
    }

    /// <summary>
    /// The int argument is ignored. A pending state is applied once and then cleared; SwitchState
    /// does not touch queuedState, so clearing after the switch is safe.
    /// </summary>
    public void QueuedAnimDoneCallback(int a)
    {
        if(queuedState != SQ_AnimState.NONE)
        {
            SwitchState(queuedState);
            queuedState = SQ_AnimState.NONE;
        }
    }

    // ==============================================================================
    // Physics Update 
    // ==============================================================================

    void FixedUpdate () 
    {
        // Same freeze as Update, so no movement or collider resizing happens while paused or
        // during the mission intro.
        if(hud != null)
        {
            if(hud.curUIState == RMXGUI_UI_State.inGame_pause)
            {
                return;
            }
            if(hud.curUIState == RMXGUI_UI_State.inGame_mission_intro)
            {
                return;
            }
        }
        
        // A dead avatar is neither moved nor resized, and HandleScale skips updating pos and
        // lastPos for it.
        if(curState == SQ_AnimState.DEATH || curState == SQ_AnimState.DEAD)
        {
            return;
        }
        // Runs before movement, so pos, lastPos and horizDist describe the step that just ended.
        HandleScale();

		// Cuts speeds below walking pace to zero. With modSpeed 0, friction-reduced 0.0199 is
		// dropped; with modSpeed -0.01, speed 0.01 survives because it is not below 0.02 - 0.01.
		if(speed < moveSpeed && speed < moveSpeed + modSpeed)
		{
            speed = 0;
        }

        // Example: speed 0.02 in the air becomes 0.0199 here, and the cutoff above then zeroes it
        // on the next step unless a held key in Update restores it.
        if(inAir && speed != 0)
        {
            speed -= friction;
            speed = Mathf.Abs(speed);
        }

        // Translate works in local space, and facing is shown by mirroring animGO rather than this
        // transform, so the sign of speed alone sets the direction.
        if(facingLeft)
        {
            transform.Translate(-speed,0,0);
        }else
        {
			transform.Translate(speed,0,0);
        }
    }

	/// <summary>
	/// Refreshes the motion values used for landing and release decisions, then fits the box
	/// collider to the current sprite size. FixedUpdate calls it.
	/// </summary>
	public void HandleScale()
	{
        pos = transform.position;
        distToLastPos = Vector3.Distance(pos,lastPos);
        // Time.deltaTime inside a physics step is the fixed step, so this is units per second. For
        // example, 0.02 units over 0.02 s gives 1.0 before averaging.
        horizDist = Mathf.Abs(pos.x - lastPos.x)/Time.deltaTime;
        // Average with the previous step. Values 1.0 and 0 give 0.5, which smooths out single-step
        // spikes before the 0.06 landing test.
        horizDist = (horizDist + lastHorizDist)*0.5f;


		// Written after the distances are computed, so the next step measures from here.
		lastPos = transform.position;
        lastHorizDist = horizDist;

        // Puts the collider centre at half the sprite height, e.g. scale y 1.2 gives centre 0.6
        // and height 1.2, so the box spans 0 to 1.2 above the object's origin.
        Vector3 ce = bc.center;
        ce.y = animGO.transform.localScale.y * 0.5f;
        bc.center = ce;
        Vector3 si = bc.size;
        // Width follows the signed x scale of animGO, which is negative while facing left.
        si.x = animGO.transform.localScale.x;
        si.y = animGO.transform.localScale.y;
        bc.size = si;
    }

    // ==============================================================================
    // AI
    // ==============================================================================

    public void HandleAI()
    {
        // The state is checked again here so that HandleAI stays inert even when called from
        // elsewhere on a dead avatar.
        if(curState == SQ_AnimState.DEATH || curState == SQ_AnimState.DEAD)
        {
            return;
        }
        
        // tgtPos is reset every call and stays at the world origin unless a roll picks a target,
        // so many steering choices below compare against x = 0 and y = 0.
        Vector3 tgtPos = Vector3.zero;
        int ranNo = 0;
        // Decisions happen only once per aiFrequency window, but the sprite mirroring at the end
        // runs on every call.
        if(aiTimeCnt > aiFrequency)
        {
            switch (npc_aiType)
            {
                case SQ_NPCAIType.RANDOM:
                    // Random.Range with ints excludes the top, so rolls are 0 to 59. Here 0–9 walk
                    // left (6–9 also jump), 11–19 release left, 21–29 walk right (26–29 also
                    // jump), 31–39 release right and 51–59 jump; 10, 20, 30 and 40–50 do nothing.
                    ranNo = Random.Range(0,60);
               
                    if(ranNo < 10)
                    {
                        InputLeftBtnDown();
                        if(ranNo > 5) {InputJumpBtnDown();}
                    }
                    if(ranNo < 20 && ranNo > 10)
                    {
                        InputLeftBtnUp();
                    }
                    if(ranNo < 30 && ranNo > 20)
                    {
                        InputRightBtnDown();
                        if(ranNo > 25) {InputJumpBtnDown();}
                    }
                    if(ranNo < 40 && ranNo > 30)
                    {
                        InputRightBtnUp();
                    }
                    if(ranNo > 50)
                    {
                        InputJumpBtnDown();
                    }
                    // Forcing IDLE first matters because InputFireBtnDown only tries to eat from
                    // IDLE or CROUCH_IDLE.
                    if(curObjectiveItem!=null)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                        InputFireBtnDown();
                    }
                break;

                case SQ_NPCAIType.OBJECTIVE_GATHER:
                    // Standing on an item takes priority over wandering, so the NPC stops and
                    // tries to eat.
                    if(isOverObjectiveItem)
                    {
                        
                        if(curObjectiveItem!=null)
                        {
                            SwitchState(SQ_AnimState.IDLE);
                            InputFireBtnDown();
                        }
                    }else
                    {
                        // Only rolls 51–59 pick a real objective position. For 21–50 the NPC
                        // steers relative to the origin, and for 11–49 it jumps if that target is
                        // higher.
                        ranNo = Random.Range(0,60);
                        if(ranNo < 60 && ranNo > 50)
                        {
                            // Reaches through hud into missionControl and its current level, so
                            // hud must be set for this AI type.
                            tgtPos = hud.missionControl.curLevel.GetRandomObjectivePosition(); 
                        }
                        // Right when the target is at larger x and left otherwise. The opposite
                        // release runs first so that only one direction stays active.
                        if(ranNo  < 60 && ranNo > 20)
                        {   
                            if(tgtPos.x > transform.position.x) {InputLeftBtnUp();  InputRightBtnDown(); }
                            else                                {InputRightBtnUp(); InputLeftBtnDown(); }    
                        }
                        if(ranNo < 50 && ranNo > 10)
                        {
                            if(tgtPos.y > transform.position.y)
                            {
                                InputJumpBtnDown();
                            }
                        }
                        if(curObjectiveItem!=null)
                        {
                            SwitchState(SQ_AnimState.IDLE);
                            InputFireBtnDown();
                        }
                    }
                break;

                case SQ_NPCAIType.FOLLOW_PLAYER:
                    // Rolls 51–59 target a player position and 31–49 an objective position, while
                    // 21–30 steer relative to the origin.
                    ranNo = Random.Range(0,60);
                    if(ranNo < 60 && ranNo > 50)
                    {
                        tgtPos = hud.missionControl.GetRandomPlayerPos(playerData,true); 
                    }
                    if(ranNo < 50 && ranNo > 30)
                    {
                        tgtPos = hud.missionControl.curLevel.GetRandomObjectivePosition(); 
                    }
                    if(ranNo < 60 && ranNo > 20)
                    {   
                        if(tgtPos.x > transform.position.x) {InputLeftBtnUp();  InputRightBtnDown(); }
                        else                                {InputRightBtnUp(); InputLeftBtnDown(); }    
                    }
                    if(ranNo < 50 && ranNo > 10)
                    {
                        if(tgtPos.y > transform.position.y)
                        {
                            InputJumpBtnDown();
                        }
                    }
                    // Each eat method clears curObjectiveItem, so after a successful eat here the
                    // check below no longer fires.
                    if(isOverObjectiveItem && curObjectiveItem!=null)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                        InputFireBtnDown();
                    }
                    if(curObjectiveItem!=null)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                        InputFireBtnDown();
                    }
                    
                break;
                
                case SQ_NPCAIType.AVOID_PLAYER:
                    // Same target rolls as FOLLOW_PLAYER, but the first steering block heads away
                    // from the target and jumps happen when the target is lower.
                    ranNo = Random.Range(0,60);
                    if(ranNo < 60 && ranNo > 50)
                    {
                        tgtPos = hud.missionControl.GetRandomPlayerPos(playerData,true); 
                    }
                    if(ranNo < 50 && ranNo > 30)
                    {
                        tgtPos = hud.missionControl.curLevel.GetRandomObjectivePosition(); 
                    }
                    if(ranNo < 60 && ranNo > 20)
                    {   
                        if(tgtPos.x < transform.position.x) {InputLeftBtnUp();  InputRightBtnDown(); }
                        else                                {InputRightBtnUp(); InputLeftBtnDown(); }    
                    }
                    // Rolls 21–29 satisfy both steering blocks, and this later one wins, so in
                    // that band the NPC moves toward the target.
                    if(ranNo < 30 && ranNo > 10)
                    {   
                        if(tgtPos.x > transform.position.x) {InputLeftBtnUp();  InputRightBtnDown(); }
                        else                                {InputRightBtnUp(); InputLeftBtnDown(); }    
                    }
                    if(ranNo < 50 && ranNo > 10)
                    {
                        if(tgtPos.y < transform.position.y)
                        {
                            InputJumpBtnDown();
                        }
                    }
                    if(isOverObjectiveItem && curObjectiveItem!=null)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                        InputFireBtnDown();
                    }
                    if(curObjectiveItem!=null)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                        InputFireBtnDown();
                    }
                break;
            }
            // The counter restarts only after a decision, giving fixed spacing between decisions.
            aiTimeCnt = 0;
        }else
        {
            aiTimeCnt ++;
        }

        // Mirroring runs on every call. It rebuilds the sign from the absolute scale, so repeated
        // calls never flip the sprite back and forth.
        sca = animGO.transform.localScale;
        sca.x = Mathf.Abs(sca.x); // have to

        if(facingLeft)
        {
            m_flipX = true;
            sca.x *= -1;
        }else{
            m_flipX = false;
        }
        animGO.transform.localScale = sca;
    }
    #region GUI Debug

    /// <summary>
    /// Shows the keyboard hint only when playerData's playerID is 0 and touch input is off.
    /// </summary>
    void OnGUI()
    {
        if(playerData == null){return;}
        if(playerData.playerID == 0 && useTouch == false)
        {
            GUILayout.Label(" WASD + JKL ");
        }
    }
    #endregion

    // ==============================================================================
    // Taps Sent From Controllers, NPC Objects, whatever else
    // ==============================================================================

	void GetKeyInput()
    {
        // Fresh presses and releases of left and right register only on the ground. Holding a key
        // still steers in the air through the StillDown calls further down.
        if(inAir == false)
        {
            #region Basic Horiz
            if (Input.GetKeyDown (customLeftKey))
            {
                InputLeftBtnDown();  
                m_acceptKBonly = true;              
            }
            if (Input.GetKeyUp (customLeftKey))
            {
               InputLeftBtnUp();
               m_acceptKBonly = true;
            }
            // A held left key writes +1 and a held right key writes -1, the same sign convention
            // as GetAxis, where positive x drives the left handlers.
            if (Input.GetKey (customLeftKey))
            {
               axisInputX = 1; 
               m_acceptKBonly = true;
            }
            if (Input.GetKeyDown (customRightKey)) 
            {
                InputRightBtnDown();
                m_acceptKBonly = true;
            }
            if (Input.GetKeyUp (customRightKey))
            {
                InputRightBtnUp();
                m_acceptKBonly = true;
            }
            if (Input.GetKey (customRightKey))
            {
               axisInputX = -1; 
               m_acceptKBonly = true;
            } 
            #endregion
        }

        // Jump is not gated by inAir here; InputJumpBtnDown's jump counter decides whether it is
        // accepted.
        if (Input.GetKeyDown (customBKey))
        {
            InputJumpBtnDown(); 
            m_acceptKBonly = true;           
        }

        // shared with input jump btn down
        if(inAir)
        {
            // Chooses an airborne pose from frame time and from the pos and lastPos heights kept
            // by HandleScale. Each condition calls SwitchState again on every frame it holds.
            if(Time.deltaTime > 0.017f && pos.y == lastPos.y)
            {
                SwitchState(SQ_AnimState.JUMP_MID);   
            }
            if(pos.y < lastPos.y)
            {
                SwitchState(SQ_AnimState.JUMP_OUT);
            }
        }
        
        // Down needs no release handler; it either starts a slide or crouches, and Up's release
        // stands the avatar up again.
        if (Input.GetKeyDown (customDownKey))
		{                
			InputDownBtnDown();
            m_acceptKBonly = true;
		}

        // A held fire key calls InputFireBtnDown every frame. After the first call, curState is
        // usually an attack state that the method ignores, except in the air, where the air attack
        // is switched to again.
        if(Input.GetKey(customXKey)||Input.GetKeyDown(customXKey))
        {
            InputFireBtnDown();
            m_acceptKBonly = true;
        }
        // Release queues the matching return state, so the attack pose persists until its sequence
        // ends.
        if(Input.GetKeyUp(customXKey))
        {
            InputFireBtnUp();
            m_acceptKBonly = true;
        }
        if(Input.GetKeyDown(customAKey))
        {
            InputBoomFireBtnDown();
            m_acceptKBonly = true;
        }
        if(Input.GetKeyUp(customAKey))
        {
            InputBoomFireBtnUp();
            m_acceptKBonly = true;
        }

        
        // Up acts on release: it stands up from a crouch and uses any pending teleporter.
        if (Input.GetKeyUp (customUpKey))
        {                
            InputUpBtnUp();
            m_acceptKBonly = true;
        }

        // The sign is built from facingLeft as it stands before the held-key calls below, so a
        // facing change from them shows on the next frame.
        sca = animGO.transform.localScale;
        sca.x = Mathf.Abs(sca.x); // have to

        if(facingLeft)
        {
            m_flipX = true;
            sca.x *= -1;
        }else{
            m_flipX = false;
        }

        // ADD FORCE INSTEAD OF FLAT ON TRANSLATE
        if(useForceToMove)
        {
            if (Input.GetKey (customLeftKey))
            {
            }
            if (Input.GetKey (customRightKey))
			{
            }
        }else
        {
            // Each held frame rewrites speed to moveSpeed + modSpeed and reasserts facing, which
            // keeps FixedUpdate moving the avatar while the key is down.
            if (Input.GetKey (customLeftKey))
            {
                InputLeftBtnStillDown();
                m_acceptKBonly = true;
            }
            if (Input.GetKey (customRightKey))
			{
				InputRightBtnStillDown();
                m_acceptKBonly = true;
            }
        }

        // Writes the mirrored scale computed above back to the sprite.
        animGO.transform.localScale = sca;
    }

	/// <summary>
	/// Shared by keyboard, gamepad axes and AI. Crouching keeps a crouch-walk, and otherwise
	/// runLock or an earlier run picks RUN over WALK.
	/// </summary>
	public void InputLeftBtnDown()
    {
        if(!isCrouching) 
		{
            if(runLock)
            {
                isRunning = true;
            }
            if(isRunning)
            {
                SwitchState(SQ_AnimState.RUN);
            }else
            {
                SwitchState(SQ_AnimState.WALK);
            }
            
        }
		else
		{
			SwitchState(SQ_AnimState.CROUCH_WALK); 
		}
        // Assigned after SwitchState, so this value replaces the speed that WALK, RUN or
        // CROUCH_WALK just set, and it includes modSpeed.
        speed = moveSpeed+modSpeed;
        facingLeft = true;
    }    

	public void InputLeftBtnStillDown() // for when player still holding down left
    {
        // No state change here, so a held key keeps moving the avatar while any running animation,
        // such as an attack, plays on.
        speed = moveSpeed+modSpeed;
        facingLeft = true;
    }

	/// <summary>
	/// Ends left movement. Several checks may switch to IDLE in turn, and the last one that fires
	/// decides the final state.
	/// </summary>
	public void InputLeftBtnUp()
    {
        // Speed is still intact at this point, so any movement triggers IDLE. IDLE clears
        // isCrouching, so the crouch check at the end is then skipped and the result stays IDLE.
        if(Mathf.Abs(speed) > 0)
        {
            SwitchState(SQ_AnimState.IDLE);
        }
        if(Mathf.Abs(distToLastPos) > 0)
        {
            SwitchState(SQ_AnimState.IDLE);
        }
        
        // GetAxis may call this on every frame that the stick and d-pad rest in their dead zone,
        // so any frame-to-frame movement (distToLastPos above 0) puts the avatar back into IDLE.
        axisInputX = 0;
        speed = 0; // stop on release of btn
        if(isWalking)
        {
            SwitchState(SQ_AnimState.IDLE);
        }
        if(isRunning)
        {
            SwitchState(SQ_AnimState.IDLE);
        }
		// CROUCH_IDLE is reached only when nothing before this has switched to IDLE, since IDLE
		// clears isCrouching.
		if(isCrouching)
		{
			SwitchState(SQ_AnimState.CROUCH_IDLE);
		}
    }

	public void InputRightBtnDown()
    {
        if(!isCrouching) 
		{
            if(runLock)
            {
                isRunning = true;
            }
            if(isRunning)
            {
                SwitchState(SQ_AnimState.RUN);
            }else
            {
                SwitchState(SQ_AnimState.WALK);
            }
		}
		else
		{
			SwitchState(SQ_AnimState.CROUCH_WALK); 
		}
        speed =  moveSpeed+modSpeed;
        facingLeft = false;   
    }

	public void InputRightBtnStillDown()
    {
        speed = moveSpeed+modSpeed;
        facingLeft = false;  
    }

	/// <summary>
	/// Mirror of InputLeftBtnUp for the right direction, but with a different order of steps.
	/// </summary>
	public void InputRightBtnUp()
    {
        // Speed is zeroed before the checks, so the speed test below cannot switch state here;
        // only distToLastPos and the walk, run and crouch flags do.
        speed = 0; // stop on release of btn
        axisInputX = 0;
        if(Mathf.Abs(speed) > 0)
        {
            SwitchState(SQ_AnimState.IDLE);
        }
        if(Mathf.Abs(distToLastPos) > 0)
        {
            SwitchState(SQ_AnimState.IDLE);
        }
        if(isWalking)
        {
            SwitchState(SQ_AnimState.IDLE);
        }
        if(isRunning)
        {
            SwitchState(SQ_AnimState.IDLE);
        }
		if(isCrouching)
		{
			SwitchState(SQ_AnimState.CROUCH_IDLE);
		}
    }

    

    /// <summary>
    /// Accepts up to maxJumps jumps between collisions. Each accepted jump plays a sound when the
    /// HUD exists, enters JUMP_IN, counts the jump and adds an upward impulse.
    /// </summary>
    public void InputJumpBtnDown()
    {
        if(jumpCount < maxJumps)
        {
            if(hud)
            {
                hud.sndManager.PlaySound(
                hud.sndManager.inGmJump1,
                hud.sndManager.inGmJump2,
                 hud.sndManager.inGmJump3);    
            }
            
            SwitchState(SQ_AnimState.JUMP_IN);
            jumpCount++;
            // Additive: jumping again while rising with vertical velocity 5 gives 5 + 8 = 13, so a
            // second jump stacks on the first.
            rb.velocity = GetComponent<Rigidbody>().velocity + Vector3.up * jumpHeight;
        }
    }
        
	/// <summary>
	/// Slides only from a run while standing; every other case, including walking, crouches in
	/// place.
	/// </summary>
	public void InputDownBtnDown()
    {
		if(isRunning && !isCrouching)
		{
			SwitchState(SQ_AnimState.SLIDE);
		}
		else
		{
			SwitchState(SQ_AnimState.CROUCH_IDLE);
		}
    }
        
	/// <summary>
	/// Chooses the action from curState. Idle and crouch-idle try to eat what the avatar stands on,
	/// walk and run play a moving catch, and in the air it plays the air attack.
	/// </summary>
	public void InputFireBtnDown()
    {
        // A non-player with no HUD does nothing, because the eat paths reach into hud for score
        // and sound.
        if(!isPlayer && hud == null)
        {
            return;
        }
		// Standing branch. GetIsEdible returns -1 deadly, 0 bad, 1 good or 2 favourite, and
		// exactly one of the four tests matches.
		if(curState == SQ_AnimState.IDLE)
        { 
            if(curObjectiveItem!=null && isOverObjectiveItem)
            {
                // Each result plays an animation, queues the state to return to and then applies
                // the eat effects, so the return happens once the eat sequence ends.
                int iEdib = GetIsEdible(curObjectiveItem.objectiveType,curObjectiveItem.dietType);

                if(iEdib == 1)
                {
                    SwitchState(SQ_AnimState.ATTACK_RANGED);
                    QueueState(SQ_AnimState.IDLE);
                    EatObjectiveItem();
                }
                if(iEdib == 2)
                {
                    SwitchState(SQ_AnimState.ATTACK_RANGED);
                    QueueState(SQ_AnimState.IDLE);
                    EatObjectiveItem(true);
                }
                if(iEdib == 0)
                {
                    SwitchState(SQ_AnimState.EAT_BAD);
                    QueueState(SQ_AnimState.IDLE);
                    EatBadObjectiveItem();
                }
                // Deadly food queues DEAD instead of IDLE, which starts Update's respawn countdown
                // once the death sequence finishes.
                if(iEdib == -1)
                {
                    SwitchState(SQ_AnimState.DEATH);
                    QueueState(SQ_AnimState.DEAD);
                    EatDeadlyObjectiveItem();
                }
            }
            else if(curPickupItem!=null && isOverPickupItem)
            {
                // Only SPEED_DOWN and MASS_DOWN count as bad pickups. Both pickup paths apply the
                // modifier, and they differ only in sound.
                if(curPickupItem.pickupItemType == SQ_PickupItemType.SPEED_DOWN || curPickupItem.pickupItemType == SQ_PickupItemType.MASS_DOWN)
                {
                    EatBadPickupItem();
                }
                else
                {
                    EatPickupItem();
                }
            }
            else
            {
                // With nothing underfoot, a miss animation plays and the avatar returns to idle.
                SwitchState(SQ_AnimState.MISS);
                QueueState(SQ_AnimState.IDLE);
            }
		}

        // The standing branch above never leaves the state in CROUCH_IDLE, so both branches cannot
        // run in the same call.
        if(curState == SQ_AnimState.CROUCH_IDLE)
        { 
            if(curObjectiveItem!=null && isOverObjectiveItem)
            {
                int iEdib = GetIsEdible(curObjectiveItem.objectiveType,curObjectiveItem.dietType);

                if(iEdib == 1)
                {
                    SwitchState(SQ_AnimState.CROUCH_ATTACK_RANGED);
                    QueueState(SQ_AnimState.CROUCH_IDLE);
                    EatObjectiveItem();
                }
                if(iEdib == 2)
                {
                    SwitchState(SQ_AnimState.CROUCH_ATTACK_RANGED);
                    QueueState(SQ_AnimState.CROUCH_IDLE);
                    EatObjectiveItem(true);
                }
                if(iEdib == 0)
                {
                    SwitchState(SQ_AnimState.EAT_BAD);
                    QueueState(SQ_AnimState.CROUCH_IDLE);
                    EatBadObjectiveItem();
                }
                if(iEdib == -1)
                {
                    SwitchState(SQ_AnimState.DEATH);
                    QueueState(SQ_AnimState.DEAD);
                    EatDeadlyObjectiveItem();
                }
            }
            else
            {
                // Pickups are not checked while crouched, so standing over a pickup in a crouch
                // gives a miss.
                SwitchState(SQ_AnimState.MISS);
                QueueState(SQ_AnimState.CROUCH_IDLE);
            }
		}

        // Moving attacks only animate and eat nothing, then queue a return to the same gait.
        if(curState == SQ_AnimState.WALK)
        {
            SwitchState(SQ_AnimState.WALK_ATTACK_RANGED);
            QueueState(SQ_AnimState.WALK);
        }
        if(curState == SQ_AnimState.RUN)
        {
            SwitchState(SQ_AnimState.RUN_ATTACK_RANGED);
            QueueState(SQ_AnimState.RUN);
        }

        // SENT IN FROM JUMP BUTTON
        if(inAir)
		{
			// No state is queued for the air attack, so it lasts until another switch, such as
			// landing or a fire release, replaces it.
			SwitchState(SQ_AnimState.JUMP_ATTACK_RANGED);
		}
    }   

    /// <summary>
    /// Release re-queues the return state for whichever attack, eat or miss pose is showing. The
    /// pose itself still plays out first.
    /// </summary>
    public void InputFireBtnUp()
    {
        if(curState == SQ_AnimState.ATTACK_RANGED)
        {
            QueueState(SQ_AnimState.IDLE);
        }
        if(curState == SQ_AnimState.EAT_BAD)
        {
            QueueState(SQ_AnimState.IDLE);    
        }
        if(curState == SQ_AnimState.MISS)
        {
            QueueState(SQ_AnimState.IDLE);    
        }
        if(curState == SQ_AnimState.CROUCH_ATTACK_RANGED)
        {
            QueueState(SQ_AnimState.CROUCH_IDLE);
        }
        
        if(curState == SQ_AnimState.WALK_ATTACK_RANGED)
        {
            QueueState(SQ_AnimState.WALK);
        }
        if(curState == SQ_AnimState.RUN_ATTACK_RANGED)
        {
            QueueState(SQ_AnimState.RUN);
        }

        // SENT IN FROM JUMP BUTTON

        if(inAir)
        {
               // In the air, releasing fire switches back to JUMP_IN at once, which also sets
               // inAir again.
               SwitchState(SQ_AnimState.JUMP_IN); // fallback
        }
    }

	public void InputBoomFireBtnDown()
    {
       
	}
    public void InputBoomFireBtnUp()
    {
        
        // Unlike InputFireBtnUp, these calls pass a sequence name, so QueueState also asks anim to
        // queue that sequence.
        if(curState == SQ_AnimState.ATTACK_RANGED_BOOM)
        {
            QueueState(SQ_AnimState.IDLE,SQ_AnimName.ANIM_IDLE);

        }
        
        if(curState == SQ_AnimState.CROUCH_ATTACK_RANGED_BOOM)
        {
            QueueState(SQ_AnimState.CROUCH_IDLE,SQ_AnimName.ANIM_CROUCH_IDLE);
        }
        
        if(curState == SQ_AnimState.WALK_ATTACK_RANGED_BOOM)
        {
            QueueState(SQ_AnimState.WALK,SQ_AnimName.ANIM_WALK);
        }
        if(curState == SQ_AnimState.RUN_ATTACK_RANGED_BOOM)
        {
            QueueState(SQ_AnimState.RUN,SQ_AnimName.ANIM_RUN);
        }

        // SENT IN FROM JUMP BUTTON

        if(inAir)
        {
             SwitchState(SQ_AnimState.JUMP_IN); // fallback
        }
    }

    /// <summary>
    /// Release of Up: stands from a crouch and, if a teleporter is pending, moves this transform
    /// through it once.
    /// </summary>
    public void InputUpBtnUp()
    {
        if(curState == SQ_AnimState.CROUCH_IDLE)
        { 
            SwitchState(SQ_AnimState.IDLE);
		}

        if(npc_interact)
        {
        }

        if(teleporter != null)
        {
            teleporter.TeleportPlayer(this.transform);
            // Cleared after one use, so a second release does nothing until the teleporter is set
            // again.
            teleporter =null;
        }

       
    }
    
  

    
	#region SpecialMoves Debug
	/// <summary>
	/// Flips the debug camera on or off; debugCamera must be assigned.
	/// </summary>
	public void ToggleDebugCam()
	{
		if(debugCamera.enabled == false)
		{
			debugCamera.enabled = true;
		}else
		{
			debugCamera.enabled = false;
		}
	}


	#endregion
    // ==============================================================================
    // Collision with the floor / platforms, etc
    // ==============================================================================

    void OnCollisionEnter(Collision other) 
    {
        // Any collision that starts, whether floor, wall or another body, resets the jump count
        // and the airborne flag.
        inAir = false;
        jumpCount = 0;
        // Landing rule: below 0.06 the state becomes IDLE unless both isWalking and isRunning are
        // set; above 0.06 the walk or run held before the jump resumes, since jump states leave
        // those flags alone. Exactly 0.06 changes nothing.
        if(curState == SQ_AnimState.JUMP_MID)
        {
            if(horizDist < 0.06f)
            {
                if(isWalking==false)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                    }
                    if(isRunning==false)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                    }
            }
            if(horizDist > 0.06f)
            {
                if(isWalking ==true)
                    {
                        SwitchState(SQ_AnimState.WALK);
                    }
                    if(isRunning == true)
                    {
                        SwitchState(SQ_AnimState.RUN);
                    }
            }
        }

        

        // Same rule for JUMP_OUT. Each switch leaves the jump states, so at most one of the three
        // blocks acts per collision.
        if(curState == SQ_AnimState.JUMP_OUT)
        {
            if(horizDist < 0.06f)
            {
                if(isWalking==false)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                    }
                    if(isRunning==false)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                    }
            }
            if(horizDist > 0.06f)
            {
                if(isWalking ==true)
                    {
                        SwitchState(SQ_AnimState.WALK);
                    }
                    if(isRunning == true)
                    {
                        SwitchState(SQ_AnimState.RUN);
                    }
            }
        }

        if(curState == SQ_AnimState.JUMP_IN)
        {
            if(horizDist < 0.06f)
            {
                if(isWalking==false)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                    }
                    if(isRunning==false)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                    }
            }
            if(horizDist > 0.06f)
            {
                if(isWalking ==true)
                    {
                        SwitchState(SQ_AnimState.WALK);
                    }
                    if(isRunning == true)
                    {
                        SwitchState(SQ_AnimState.RUN);
                    }
            }
        }
            
    }

    /// <summary>
    /// While contact lasts, JUMP_MID keeps being resolved, so a JUMP_MID set by GetKeyInput during
    /// contact is replaced on the next physics callback.
    /// </summary>
    void OnCollisionStay() 
    {
        if(curState == SQ_AnimState.JUMP_MID)
        {
            if(horizDist < 0.06f)
            {
                if(isWalking==false)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                    }
                    if(isRunning==false)
                    {
                        SwitchState(SQ_AnimState.IDLE);
                    }
            }
            if(horizDist > 0.06f)
            {
                if(isWalking ==true)
                    {
                        SwitchState(SQ_AnimState.WALK);
                    }
                    if(isRunning == true)
                    {
                        SwitchState(SQ_AnimState.RUN);
                    }
            }
        }

            
    }

    void OnCollisionExit() 
    {
    }
    // ==============================================================================
    // Eating mechanics
    // ==============================================================================

    public void EatPickupItem()
    {
        // curPickupItem and hud are both dereferenced before the null check on hud below, so both
        // must be set when this is called.
        curPickupItem.ShowAll();
        hud.uiInGameHUD.StartModCooldown(playerID);
        SetPickupMods();
        if(hud)
        {
            hud.sndManager.PlaySound(
            hud.sndManager.inGmEatGoodPickup,
             null);    
        }
    }

    public void EatBadPickupItem()
    {
         curPickupItem.ShowAll();
        hud.uiInGameHUD.StartModCooldown(playerID);
        SetPickupMods();
        if(hud)
        {
            hud.sndManager.PlaySound(
            hud.sndManager.inGmEatBadPickup,
             null);
        }
    }

    // the pickup item's modifier, as an objective of a pickup type gives it, until the mod cooldown ends in ResetMods
    void SetPickupMods()
    {
        // Speed pickups replace modSpeed with the item's value rather than adding to it, so a
        // second pickup overwrites the first.
        SQ_PickupItemType modType = curPickupItem.pickupItemType;
        if(modType == SQ_PickupItemType.SPEED_UP || modType == SQ_PickupItemType.SPEED_DOWN)
        {
            modSpeed = curPickupItem.value;
        }
        else if(modType == SQ_PickupItemType.MASS_UP || modType == SQ_PickupItemType.MASS_DOWN)
        {
            // Mass pickups set modMass and apply it right away, e.g. startMass 1 and value -0.5
            // give mass 0.5.
            modMass = curPickupItem.value;
            if(rb!=null)
            {
                rb.mass = startMass + modMass;
            }
        }
        else
        {
            // Other pickup types change nothing here and skip the magic refill and the flash.
            return;
        }
        // Magic is refilled to its maximum whenever a modifier is applied.
        playerData.magic = playerData.maxMagic;
        isFlashingMod = true;
    }

    /// <summary>
    /// Applies a good eat: score, combo, health, an optional modifier carried by the objective,
    /// then completion of the objective. The favoriteFood flag is not read here, so favourite and
    /// good food have the same effect.
    /// </summary>
    public void EatObjectiveItem(bool favoriteFood = false)
    {
        if(curObjectiveItem!=null)
        {
            // The float value is truncated to int, e.g. 12.9 adds 12.
            hud.uiInGameHUD.AddScore((int)curObjectiveItem.value,playerID);
            hud.uiInGameHUD.AddToCombo(1,playerID);
            playerData.health += curObjectiveItem.healthValue;
            // Health is clamped after adding, e.g. 80 + 30 with a maximum of 100 gives 100.
            playerData.health = Mathf.Clamp(playerData.health,0,playerData.maxHealth);
            hud.uiInGameHUD.UpdateHealthBar(playerID);

            // Objectives can carry a modifier through pickupItemType and pickupValue, which is
            // applied the same way as in SetPickupMods.
            if(curObjectiveItem.pickupItemType == SQ_PickupItemType.SPEED_UP || curObjectiveItem.pickupItemType == SQ_PickupItemType.SPEED_DOWN)
            {
                modSpeed = curObjectiveItem.pickupValue;
                playerData.magic = playerData.maxMagic;
                isFlashingMod = true;
            }

            if(curObjectiveItem.pickupItemType == SQ_PickupItemType.MASS_UP || curObjectiveItem.pickupItemType == SQ_PickupItemType.MASS_DOWN )
            {
                modMass = curObjectiveItem.pickupValue;
                if(rb!=null)
                {
                    rb.mass = startMass + modMass;
                }
                playerData.magic = playerData.maxMagic;
                isFlashingMod = true;
            }

            // The objective is completed before the reference is dropped, and the flag is cleared
            // so a later fire press cannot hit it again.
            curObjectiveItem.CompleteObjective();
            curObjectiveItem = null;
            isOverObjectiveItem = false;

            if(hud)
            {
                hud.sndManager.PlaySound(
                hud.sndManager.inGmEatGood,
                null);
            }
        }
    }

    /// <summary>
    /// Bad food gives a quarter of the score, lowers the combo, deals its healthValue as damage and
    /// still applies any modifier it carries.
    /// </summary>
    public void EatBadObjectiveItem()
    {
        if(curObjectiveItem!=null)
        {
            // Truncated after scaling, e.g. value 10 gives 2.
            hud.uiInGameHUD.AddScore((int)(curObjectiveItem.value *0.25f),playerID);
            hud.uiInGameHUD.AddToCombo(-1,playerID);

            // AcceptDamage may call Kill, and it deals nothing during the respawn flash.
            AcceptDamage(curObjectiveItem.healthValue,SQ_EnemyType.NONE);

            if(curObjectiveItem.pickupItemType == SQ_PickupItemType.SPEED_UP || curObjectiveItem.pickupItemType == SQ_PickupItemType.SPEED_DOWN)
            {
                modSpeed = curObjectiveItem.pickupValue;
                playerData.magic = playerData.maxMagic;
                isFlashingMod = true;
            }

            if(curObjectiveItem.pickupItemType == SQ_PickupItemType.MASS_UP || curObjectiveItem.pickupItemType == SQ_PickupItemType.MASS_DOWN )
            {
                modMass = curObjectiveItem.pickupValue;
                if(rb!=null)
                {
                    rb.mass = startMass + modMass;
                }
                playerData.magic = playerData.maxMagic;
                isFlashingMod = true;
            }

            curObjectiveItem.FailCompleteObjective();
            isOverObjectiveItem = false;
            curObjectiveItem = null;

            if(hud)
            {
                hud.sndManager.PlaySound(
                hud.sndManager.inGmEatBad,
                 null);
            }
        }
    }

    /// <summary>
    /// Deadly food scores 0, lowers the combo and kills the avatar.
    /// </summary>
    public void EatDeadlyObjectiveItem()
    {
        if(curObjectiveItem!=null)
        {
            hud.uiInGameHUD.AddScore(0,playerID);
            hud.uiInGameHUD.AddToCombo(-1,playerID); 
            curObjectiveItem.DeadlyCompleteObjective();
            isOverObjectiveItem = false;
            curObjectiveItem = null;
            // InputFireBtnDown has already set DEATH, but Kill only skips when the state is DEAD,
            // so it still runs and takes a life.
            Kill();
            if(hud)
            {
                hud.sndManager.PlaySound(
                hud.sndManager.inGmEatDeadly,
                 null);
            }
        }
    }

    public void FireEquipment()
    {
        
    }

    

    /// <summary>
    /// Classifies food: -1 deadly, 0 bad, 1 good (diet matches), 2 favourite (type is in
    /// edibleTypes). Later tests override earlier ones.
    /// </summary>
    public int GetIsEdible(SQ_ObjectiveType objectiveType, SQ_DietType objDietType)
    {
        int retStatus = 0; // "bad"

        if(dietType == objDietType)
        {
            retStatus = 1; // "good"
        }

        // Returns before the favourite and everythingEdible tests, so deadly food stays deadly in
        // every case.
        if(objDietType == SQ_DietType.DEADLY)
        {
            return -1; // kill dude 
        }

        int chk = 0;
        // Stops at the first match, so chk ends as 0 or 1.
        for(int i =0; i < edibleTypes.Count;i++)
        {
            if(objectiveType.Equals(edibleTypes[i]))
            {
                chk++;
                break;
            }
        }
        if(chk > 0)
        {
            retStatus = 2; // "favorite Food"
        }
        // Applied last, so it turns even a favourite (2) into a plain good result (1).
        if(everythingEdible)
        {
            retStatus = 1;
        }

        return retStatus;
    }

    /// <summary>
    /// Deals damage unless the respawn flash is running. Health above 0 is reduced, the damage
    /// effects play and DAMAGE is entered, with no return state queued.
    /// </summary>
    public void AcceptDamage(float healthAttack,SQ_EnemyType enemyType = SQ_EnemyType.NONE)
    {
		// Gives a respawned avatar a short invulnerable period that lasts as long as the respawn
		// flash.
		if(isFlashingSpawn){return;}  // if spawn flashing, no damage
        if(playerData.health > 0)
        {
            playerData.health -= healthAttack;
            hud.uiInGameHUD.UpdateHealthBar(playerID);
            PlayDamageFX(enemyType);
	        Debug.Log(gameObject.name + " AcceptDamage( "+healthAttack+" )");
            SwitchState(SQ_AnimState.DAMAGE);
            // Health under 1 counts as dead, e.g. 5 - 4.5 = 0.5 kills.
            if(playerData.health < 1)
            {
                Kill();
            }
        }
        else if(playerData.health < 1)
        {
            // Health already at 0 or below kills without dealing further damage.
            Kill();
        }
        

    }

    /// <summary>
    /// Enters DEATH, queues DEAD, empties health and magic and takes a life. The DEAD check stops a
    /// second call from taking another life once dead.
    /// </summary>
    public void Kill()
    {
        // Only DEAD blocks this, so a call made while in DEATH runs the whole sequence again.
        if(curState != SQ_AnimState.DEAD)
        {
            SwitchState(SQ_AnimState.DEATH);
            QueueState(SQ_AnimState.DEAD);  // die
            playerData.health = 0;
            playerData.magic = 0;
            hud.uiInGameHUD.UpdateHealthBar(playerID);
            hud.uiInGameHUD.UpdateModBar(playerID);
            if(playerData)
            {
                // playerData is used a few lines above without a null check, so it must already be
                // set. Going from 0 lives to -1 marks the player as dead for good.
                playerData.lives --;
                playerData.isDead = playerData.lives < 0;
            }
            PlayDeathFX();
            PlayFXSound();
        }
    }

    /// <summary>
    /// Drops every modifier and stops the mod flash. DEATH and DEAD call it too, so dying clears
    /// pickups.
    /// </summary>
    public void ResetMods()
    {
        if(rb!=null)
        {
            rb.mass = startMass;
        }
       
        modMass = 0;
        modSpeed = 0;
        isFlashingMod = false;
    }
    // ==============================================================================
    // reset ourselvs
    // ==============================================================================
    public void ResetPlayer()
    {
        // Clears Unity's input axes so that a direction held before the reset does not carry over.
        Input.ResetInputAxes();
        // A carried avatar is left where it is, and not even its modifiers are reset.
        if(isBeingCarried)
        {
            return;
        }
        ResetMods();

        Debug.LogError("RESET PLAYER " + gameObject.name);
        // Any follower component is stopped and destroyed right away, before the respawn moves the
        // avatar.
        RMXVFX_FollowGO followGO = gameObject.GetComponent<RMXVFX_FollowGO>();
		if(followGO != null)
		{
			followGO.m_ready = false;
			DestroyImmediate(followGO);
		}
        // With no lives left the avatar is not moved and stays in its current state.
        if(playerData.lives < 0)
        {
            return;
        }
         
        if(m_ready)
        {
            SwitchState(SQ_AnimState.IDLE);
            // Moves straight to spawnPos and restores full health, but magic starts empty.
            transform.position = spawnPos;
            playerData.health = playerData.maxHealth;
            playerData.magic = 0;
            hud.uiInGameHUD.UpdateHealthBar(playerID);
            hud.uiInGameHUD.UpdateModBar(playerID);

        // ==============================================================================
        // Reset Particles
        // ==============================================================================
        
            if(fx_dmg_bird)
            {
                fx_dmg_bird.Stop();
                fx_dmg_bird.gameObject.SetActive(false);
            }
            if(fx_dmg_cat)
            {
                fx_dmg_cat.Stop();
                fx_dmg_cat.gameObject.SetActive(false);
            }
            if(fx_dmg_dog)
            {
                fx_dmg_dog.Stop();
                fx_dmg_dog.gameObject.SetActive(false);
            }
            if(fx_respawn)
            {
                fx_respawn.Stop();
                fx_respawn.gameObject.SetActive(false);
            }
            if(fx_death)
            {
                fx_death.Stop();
                fx_death.gameObject.SetActive(false);
            }
            if(fx_damage)
            {
                fx_damage.Stop();
                fx_damage.gameObject.SetActive(false);
            }
            // The respawn effect starts the spawn flash, and that flash makes the avatar immune to
            // damage until it ends.
            PlayRespawnFX();
        }
    }

    // ==============================================================================
    // Transform/Pos
    // ==============================================================================
    public void HardReset(bool obeyLivesLimit = true)
    {
        
        // Used to restart a player through mission control rather than respawning in place.
        Input.ResetInputAxes();

        // Unlike ResetPlayer, a carried avatar is released instead of being skipped.
        if(isBeingCarried)
        {
            isBeingCarried = false;
        }

        ResetMods();

        Debug.LogError("HARD RESET PLAYER " + gameObject.name);
        // ==============================================================================
        // Detach/Terminate Followers
        // ==============================================================================

        RMXVFX_FollowGO followGO = gameObject.GetComponent<RMXVFX_FollowGO>();
		if(followGO != null)
		{
			followGO.m_ready = false;
			// Destroy is deferred to the end of the frame, whereas ResetPlayer uses
			// DestroyImmediate.
			Destroy(followGO);
		}
        
        // Passing false lets players with no lives left be reset as well.
        if(obeyLivesLimit && playerData.lives < 0)
        {
            return;
        }

        // ==============================================================================
        // Reset Mission, Players
        // ==============================================================================

        if(hud)
        {
            // The actual repositioning is left to missionControl, which receives this player's ID.
            hud.missionControl.ResetPlayers(playerID);
        }
    }
	#region Particle Systems

		public void PlayFXSound(int impactCnt = 1)
		{
			
		}

		/// <summary>
		/// Shows and plays the death particles if they exist and plays the death sound when a HUD
		/// is present.
		/// </summary>
		public void PlayDeathFX()
		{
			
			if(fx_death)
			{	
                fx_death.gameObject.SetActive(true);
				fx_death.Play();
			}
            if(hud)
            {
                hud.sndManager.PlaySound(
                hud.sndManager.inGmDeath,
                null);    
            }
		}

		/// <summary>
		/// Always plays the generic damage effect and sound, then adds a predator-specific effect.
		/// Owls, hawks and eagles use the bird effect, bobcats and lynx the cat effect, foxes the
		/// dog effect; NONE and other types get only the generic one.
		/// </summary>
		public void PlayDamageFX(SQ_EnemyType enemyType = SQ_EnemyType.NONE)
		{
			int passFX = 0; // default damage
			// Starts a flash; the colour used on tinted frames depends on the flags Update reads.
			isFlashing = true;
			if(fx_damage)
			{
                fx_damage.gameObject.SetActive(true);
				fx_damage.Play();
			}
            if(hud)
            {
                hud.sndManager.PlaySound(
                hud.sndManager.inGmEatBad,
                 null);
            }
			if(enemyType == SQ_EnemyType.OWL || enemyType == SQ_EnemyType.OWL_LARGE)
			{
				passFX = 1;
			}
			if(enemyType == SQ_EnemyType.HAWK || enemyType == SQ_EnemyType.EAGLE)
			{
				passFX = 1;
			}
			if(enemyType == SQ_EnemyType.BOBCAT || enemyType == SQ_EnemyType.LYNX)
			{
				passFX = 2;
			}
			if(enemyType == SQ_EnemyType.FOX || enemyType == SQ_EnemyType.ARCTIC_FOX)
			{
				passFX = 3;
			}
			if(passFX == 1 && fx_dmg_bird)
			{
                fx_dmg_bird.gameObject.SetActive(true);
				fx_dmg_bird.Play();
			}
			if(passFX == 2 && fx_dmg_cat)
			{
                fx_dmg_cat.gameObject.SetActive(true);
				fx_dmg_cat.Play();
			}
			if(passFX == 3 && fx_dmg_dog)
			{
                fx_dmg_dog.gameObject.SetActive(true);
				fx_dmg_dog.Play();
			}
		}

		/// <summary>
		/// Starts the spawn flash, which also blocks damage, and marks playerData as respawned
		/// until Update ends the flash.
		/// </summary>
		public void PlayRespawnFX()
		{
            isFlashing = true;
			isFlashingSpawn = true;
            // If CheckReady runs while this is still true, it plays the respawn effect again.
            playerData.respawned = true;
			if(fx_respawn)
			{
                fx_respawn.gameObject.SetActive(true);
				fx_respawn.Play();
			}
            if(hud)
            {
                hud.sndManager.PlaySound(
                hud.sndManager.inGmRespawnPlayer,
                 null);
            }
		}

		/// <summary>
		/// Creates one instance of each effect prefab the HUD's fxHolder provides, parents it to
		/// this avatar and keeps it stopped until needed. Without a HUD it logs an error and
		/// creates nothing.
		/// </summary>
		public void SetupFX()
		{
			GameObject damageGO = null;
			GameObject respawnGO = null;
			GameObject deathGO = null;
			GameObject deathBirdGO = null;
			GameObject deathCatGO = null;
			GameObject deathDogGO = null;

			Quaternion rot = Quaternion.identity;

			if(hud==null)
			{
				Debug.LogError(gameObject.name + " couldn't find HUD");
				return;
			}

			if(hud.fxHolder.fx_plyr_damage_prefab != null)
			{
				// Each call makes new instances and overwrites the references, so calling it twice
				// leaves the earlier copies parented but unreferenced.
				damageGO = Instantiate(hud.fxHolder.fx_plyr_damage_prefab,spawnPos,rot);
				damageGO.transform.parent = this.gameObject.transform;
				damageGO.transform.localPosition = Vector3.zero;
				// Placed at the avatar's origin and then 0.1 units along negative local z.
				damageGO.transform.Translate(0,0,-0.1f);
				damageGO.name = "damageFX_"+damageGO.name;
				fx_damage = damageGO.GetComponent<ParticleSystem>();
				// The prefab must have a ParticleSystem on its root, otherwise this Stop call
				// throws.
				fx_damage.Stop();
			}

			if(hud.fxHolder.fx_plyr_respawn_prefab != null)
			{
				respawnGO = Instantiate(hud.fxHolder.fx_plyr_respawn_prefab,spawnPos,rot);
				respawnGO.transform.parent = this.gameObject.transform;
				respawnGO.transform.localPosition = Vector3.zero;
				respawnGO.transform.Translate(0,0,-0.1f);
				respawnGO.name = "respawnFX_"+respawnGO.name;
				fx_respawn = respawnGO.GetComponent<ParticleSystem>();
				fx_respawn.Stop();
			}

			if(hud.fxHolder.fx_plyr_death_prefab != null)
			{
				deathGO = Instantiate(hud.fxHolder.fx_plyr_death_prefab,spawnPos,rot);
				deathGO.transform.parent = this.gameObject.transform;
				deathGO.transform.localPosition = Vector3.zero;
				deathGO.transform.Translate(0,0,-0.1f);
				deathGO.name = "deathFX_"+deathGO.name;
				fx_death = deathGO.GetComponent<ParticleSystem>();
				fx_death.Stop();
			}

			if(hud.fxHolder.fx_plyr_death_bird_predator_prefab != null)
			{
				deathBirdGO = Instantiate(hud.fxHolder.fx_plyr_death_bird_predator_prefab,spawnPos,rot);
				deathBirdGO.transform.parent = this.gameObject.transform;
				deathBirdGO.transform.localPosition = Vector3.zero;
				deathBirdGO.transform.Translate(0,0,-0.1f);
				deathBirdGO.name = "dmgBirdFX_"+deathBirdGO.name;
				fx_dmg_bird = deathBirdGO.GetComponent<ParticleSystem>();
				fx_dmg_bird.Stop();
			}

			if(hud.fxHolder.fx_plyr_death_cat_predator_prefab != null)
			{
				deathCatGO = Instantiate(hud.fxHolder.fx_plyr_death_cat_predator_prefab,spawnPos,rot);
				deathCatGO.transform.parent = this.gameObject.transform;
				deathCatGO.transform.localPosition = Vector3.zero;
				deathCatGO.transform.Translate(0,0,-0.1f);
				deathCatGO.name = "dmgCatFX_"+deathCatGO.name;
				fx_dmg_cat = deathCatGO.GetComponent<ParticleSystem>();
				fx_dmg_cat.Stop();
			}

			if(hud.fxHolder.fx_plyr_death_dog_predator_prefab != null)
			{
				deathDogGO = Instantiate(hud.fxHolder.fx_plyr_death_dog_predator_prefab,spawnPos,rot);
				deathDogGO.transform.parent = this.gameObject.transform;
				deathDogGO.transform.localPosition = Vector3.zero;
				deathDogGO.transform.Translate(0,0,-0.1f);
				deathDogGO.name = "dmgDogFX_"+deathDogGO.name;
				fx_dmg_dog = deathDogGO.GetComponent<ParticleSystem>();
				fx_dmg_dog.Stop();
			}
		}
	#endregion

	#region Utility Functions
	/// <summary>
	/// Sets the state QueuedAnimDoneCallback applies when anim next reports a finished sequence. A
	/// newer call replaces any pending state.
	/// </summary>
	public void QueueState(SQ_AnimState newState, string animName = "")
	{
		queuedState = newState;
        // With a sequence name, anim queues that sequence; with an empty name, anim's queued
        // sequence ID is set instead. A null name matches neither test and leaves anim's queue
        // untouched.
        if(animName != string.Empty)
        {
		    anim.QueuePlay(animName);
        }
        if(animName == string.Empty)
        {
            anim.queuedSequenceID = -2;
        }
	}

	/// <summary>
	/// Sets curState first, then plays that state's sequence and updates the flags. A state without
	/// a case here, such as NONE, changes only curState.
	/// </summary>
	public override void SwitchState(SQ_AnimState newState)
	{
		curState = newState;

		switch (curState)
		{
            #region Walk/Run
			case SQ_AnimState.WALK:
				anim.Play(SQ_AnimName.ANIM_WALK);
				inAir = false;
                isCrouching = false;
                isWalking = true;
                isRunning = false;
				isSliding = false;
				isAttacking = false;
                // This speed ignores modSpeed. Direction presses assign speed again right after
                // switching, which replaces it.
                speed = moveSpeed;
			break;						
			case SQ_AnimState.WALK_ATTACK_RANGED:
					anim.Play(SQ_AnimName.ANIM_WALK_ATTACK_RANGED);		
					isAttacking = true;		
			break;
			case SQ_AnimState.WALK_ATTACK_RANGED_BOOM:
					anim.Play(SQ_AnimName.ANIM_WALK_ATTACK_RANGED_BOOM);		
					isAttacking = true;		
			break;
			case SQ_AnimState.RUN:
				anim.Play(SQ_AnimName.ANIM_RUN);
				inAir = false;
                isCrouching = false;
                isWalking = false;
                isRunning = true;
				isAttacking = false;
                speed = runSpeed;
			break;
			case SQ_AnimState.RUN_ATTACK_RANGED:
					// Standing, running, crouching and boom ranged attacks all reuse ANIM_CATCH;
					// only isAttacking changes, so movement flags and speed carry on.
					anim.Play(SQ_AnimName.ANIM_CATCH);		
					isAttacking = true;		
			break;
			case SQ_AnimState.RUN_ATTACK_RANGED_BOOM:
					anim.Play(SQ_AnimName.ANIM_RUN_ATTACK_RANGED_BOOM);		
					isAttacking = true;		
			break;
			case SQ_AnimState.SLIDE:
				anim.Play(SQ_AnimName.ANIM_SLIDE);
				isSliding = true;
				isAttacking = false;
			break;
			#endregion
			#region Jump
			case SQ_AnimState.JUMP:
				anim.Play(SQ_AnimName.ANIM_JUMP);
				isAttacking = false;
			break;
			case SQ_AnimState.JUMP_IN:
				anim.Play(SQ_AnimName.ANIM_JUMP_IN);
				inAir = true;
				isCrouching = false;
				isAttacking = false;
			break;
			case SQ_AnimState.JUMP_MID:
				anim.Play(SQ_AnimName.ANIM_JUMP_MID);
				isAttacking = false;
			break;
			case SQ_AnimState.JUMP_OUT:
				anim.Play(SQ_AnimName.ANIM_JUMP_OUT);
                isAttacking = false;
			break;
			case SQ_AnimState.JUMP_DOWN:
				anim.Play(SQ_AnimName.ANIM_JUMP_DOWN);
				inAir = true;
				isCrouching = false;
				isAttacking = false;
			break;
			case SQ_AnimState.JUMP_ATTACK_RANGED:
					anim.Play(SQ_AnimName.ANIM_JUMP_ATTACK_RANGED);		
					isAttacking = true;		
			break;
			case SQ_AnimState.JUMP_ATTACK_RANGED_BOOM:
					anim.Play(SQ_AnimName.ANIM_JUMP_ATTACK_RANGED_BOOM);		
					isAttacking = true;		
			break;
			#endregion

            #region Misc
			case SQ_AnimState.ATTACK_RANGED:
					anim.Play(SQ_AnimName.ANIM_CATCH);		
					isAttacking = true;		
			break;
            case SQ_AnimState.MISS:
					anim.Play(SQ_AnimName.ANIM_MISS);		
					isAttacking = false;		
			break;
            case SQ_AnimState.EAT_BAD:
				    anim.Play(SQ_AnimName.ANIM_EAT_BAD);		
				    isAttacking = false;		
			break;
			
			case SQ_AnimState.ATTACK_RANGED_BOOM:
					anim.Play(SQ_AnimName.ANIM_CATCH);
					isAttacking = true;		
			break;
			#endregion
			#region Crouch
			case SQ_AnimState.CROUCH_IDLE:
				anim.Play(SQ_AnimName.ANIM_CROUCH_IDLE);
				inAir = false;
                isCrouching = true;
				isSliding = false;
				isAttacking = false;
			break;
			case SQ_AnimState.CROUCH_WALK:
				anim.Play(SQ_AnimName.ANIM_CROUCH_WALK);
				inAir = false;
				isSliding = false;
				isAttacking = false;
                speed = moveSpeed;
			break;
			case SQ_AnimState.CROUCH_ATTACK_RANGED:
					anim.Play(SQ_AnimName.ANIM_CATCH);		
					inAir = false;
					isAttacking = true;		
			break;
			case SQ_AnimState.CROUCH_ATTACK_RANGED_BOOM:
					anim.Play(SQ_AnimName.ANIM_CROUCH_ATTACK_RANGED_BOOM);		
					inAir = false;
					isAttacking = true;		
			break;
			#endregion
			#region Damage
			// Damage reuses the bad-eat sequence and queues nothing.
			case SQ_AnimState.DAMAGE:
				anim.Play(SQ_AnimName.ANIM_EAT_BAD);
				inAir = false;
				isAttacking = false;
			break;
			#endregion
			#region death
			// Both DEATH and DEAD clear modifiers. Update stops input for both states, and its
			// respawn countdown runs only in DEAD.
			case SQ_AnimState.DEATH:
				ResetMods();
				anim.Play(SQ_AnimName.ANIM_DEATH);
				inAir = false;
				isAttacking = false;
			break;
            case SQ_AnimState.DEAD:
                ResetMods();
				anim.Play(SQ_AnimName.ANIM_DEAD);
				inAir = false;
				isAttacking = false;
			break;
			#endregion
			#region Idle/Default
			// IDLE clears every movement flag but leaves speed alone; motion stops only when a
			// release handler or FixedUpdate's low-speed cutoff zeroes it.
			case SQ_AnimState.IDLE :
				anim.Play(SQ_AnimName.ANIM_IDLE);
				inAir = false;
                isCrouching = false;
                isWalking = false;
                isRunning = false;
                isSliding = false;
				isAttacking = false;
			break;
			#endregion
		}
	}
	#endregion

    // ==============================================================================
    // Check Ready
    // ==============================================================================

    public void CheckReady()
    {
        // Sets ready, replays the respawn effect if a respawn is still marked, caches components,
        // restores base mass and refreshes the HUD bars.
        m_ready = true;
        if(playerData !=null && playerData.respawned)
        {
            PlayRespawnFX();
        }

        // These lookups overwrite anything assigned in the Inspector with the components on this
        // GameObject.
        rb = gameObject.GetComponent<Rigidbody>();
        bc = gameObject.GetComponent<BoxCollider>();

        if(rb != null)
        {
            rb.mass = startMass;
        }

        if(hud)
        {
            hud.uiInGameHUD.UpdateHealthBar(playerID);
            hud.uiInGameHUD.UpdateModBar(playerID);
        }

        if(!m_ready){Debug.LogError(">>>> SQ_Player_Sprite NOT READY");}
    }
    // ======================================================================
    // Button Poll
    // ======================================================================
    public void GetButtons()
    {
        // Axis button names are built from the player prefix plus the layout's button name, so
        // each player reads its own controller.
        if (Input.GetButtonDown(curPlayerPrefix+curLayout.BTN_BTM)) // circle
        {
            InputFireBtnDown();
        }
        if(Input.GetButtonUp(curPlayerPrefix+curLayout.BTN_BTM))
        {
            InputFireBtnUp();
        }

        if (Input.GetButtonDown(curPlayerPrefix+curLayout.BTN_RIT)) // square
        {
            InputJumpBtnDown();
        }
        // Releasing the top button respawns at spawnPos at any time, alive or not, through
        // ResetPlayer.
        if(Input.GetButtonUp(curPlayerPrefix+curLayout.BTN_TOP))
        {
            ResetPlayer();
        }

        // In game, Back or Start pauses. In other UI states they resume, except during the
        // mission-complete intro.
        if (hud.curUIState == RMXGUI_UI_State.inGame)
        {
            if(Input.GetButtonUp(curPlayerPrefix+curLayout.BTN_BACK))
            {
                    hud.sndManager.PlaySound(
                    hud.sndManager.uiBtnDownPause,
                     null);
                hud.SwitchUIState(RMXGUI_UI_State.inGame_pause);
            }
            if(Input.GetButtonUp(curPlayerPrefix+curLayout.BTN_START))
            {
                hud.sndManager.PlaySound(
                    hud.sndManager.uiBtnDownPause,
                     null);
                hud.SwitchUIState(RMXGUI_UI_State.inGame_pause);
            }
        }else
        {
            if(hud.curUIState == RMXGUI_UI_State.missionComplete_intro)
            {
                return;
            }
            if(Input.GetButtonUp(curPlayerPrefix+curLayout.BTN_BACK))
            {
                hud.sndManager.PlaySound(
                    hud.sndManager.uiBtnDownPause,
                     null);
                hud.SwitchUIState(RMXGUI_UI_State.inGame);
            }
            if(Input.GetButtonUp(curPlayerPrefix+curLayout.BTN_START))
            {
                hud.sndManager.PlaySound(
                    hud.sndManager.uiBtnDownPause,
                     null);
                hud.SwitchUIState(RMXGUI_UI_State.inGame);
            }
        }
    }
     /// <summary>
     /// Device keys: Back acts on press and Menu on release. Pausing plays the pause sound, while
     /// resuming plays the select sound.
     /// </summary>
     public void GetAndroidKeys()
    {
        if (hud.curUIState == RMXGUI_UI_State.inGame)
        {
            if(Input.GetKeyDown(curLayout.KEY_BACK))
            {
                    hud.sndManager.PlaySound(
                    hud.sndManager.uiBtnDownPause,
                     null);
                hud.SwitchUIState(RMXGUI_UI_State.inGame_pause);
            }
            if(Input.GetKeyUp(curLayout.KEY_MENU))
            {
                hud.sndManager.PlaySound(
                    hud.sndManager.uiBtnDownPause,
                     null);
                hud.SwitchUIState(RMXGUI_UI_State.inGame_pause);
            }
        }else
        {
            if(hud.curUIState == RMXGUI_UI_State.missionComplete_intro)
            {
                return;
            }
            if(Input.GetKeyDown(curLayout.KEY_BACK))
            {
                hud.sndManager.PlaySound(
                    hud.sndManager.uiBtnDownSelectUp,
                     null);
                hud.SwitchUIState(RMXGUI_UI_State.inGame);
            }
            if(Input.GetKeyUp(curLayout.KEY_MENU))
            {
                hud.sndManager.PlaySound(
                    hud.sndManager.uiBtnDownSelectUp,
                     null);
                hud.SwitchUIState(RMXGUI_UI_State.inGame);
            }
        }
    }
    // ======================================================================
    // Analog Axis
    // ======================================================================

    public Vector2 axisInput = Vector2.zero;
	/// <summary>
	/// Written as +1 or -1 by held keyboard direction keys and set to 0 by both release handlers.
	/// </summary>
	public float axisInputX = 0;
    private bool m_ls_canMove = true, m_rs_canMove = true, m_lt_canMove = true, m_rt_canMove = true, m_dl_canMove = true, m_dr_canMove = true;
    private int spammingFrameLimit = 60;
    private int dpadUsage = 0;
    /// <summary>
    /// Chosen on each GetAxis call: the d-pad is read only when the stick is not clearly pushed
    /// sideways.
    /// </summary>
    private bool useDPad = true;
    private Vector2 lastDPadInput = Vector2.zero;

    public void GetAxis()
    {
        // The stick's y value is read into axisInput but no shown path acts on it.
        axisInput = Vector2.zero;
        axisInput.x = Input.GetAxis(curPlayerPrefix+curLayout.AXIS_LS_X);
        axisInput.y = Input.GetAxis(curPlayerPrefix+curLayout.AXIS_LS_Y);

        // Inside ±cutoff the stick counts as centred, and the d-pad decides instead.
        if(axisInput.x < curLayout.cutoff && axisInput.x > -curLayout.cutoff)
        {
            useDPad = true;
        }else
        {
            useDPad = false;
        }
        
        Vector2 dpadInput= Vector2.zero;

   
        // Positive x drives the left handlers. Values from 0.2 to 0.6 release, above 0.7 press
        // again on every frame, and 0.6 to 0.7 does nothing. For example, 0.4 releases left and
        // 0.8 calls InputLeftBtnDown each frame.
        if(axisInput.x < 0.6f && axisInput.x > 0.2f)
        {
            InputLeftBtnUp();
            useDPad = true;
        }
        if(axisInput.x > -0.6f && axisInput.x < -0.2f)
        {
            InputRightBtnUp();
            useDPad = true;
        }
        // Pressing every frame also re-enters WALK or RUN through SwitchState every frame while
        // the stick is held.
        if(axisInput.x > 0.7f)
        {
            InputLeftBtnDown();
            m_ls_canMove = false;
            useDPad = false;
        }
        if(axisInput.x < -0.7f)
        {
            InputRightBtnDown();
            m_ls_canMove = false;
            useDPad = false;
        }

        #region DPAD
        // D-pad uses the same sign convention as the stick, positive x for left, and it overwrites
        // axisInput.x.
        if(useDPad)
        {
            axisInput.x = Input.GetAxis(curPlayerPrefix+curLayout.AXIS_DPAD_X);
            if(axisInput.x > curLayout.cutoff)
            {
                InputLeftBtnDown();
            }
            if(axisInput.x < -curLayout.cutoff)
            {
                InputRightBtnDown();
            }
            // A centred d-pad calls both release handlers each frame, which settles an avatar that
            // is still moving back into IDLE.
            if(axisInput.x < curLayout.cutoff && axisInput.x > -curLayout.cutoff)
            {
                InputLeftBtnUp();
                InputRightBtnUp();
            }
        }
        #endregion
        

    }


   
    
}
