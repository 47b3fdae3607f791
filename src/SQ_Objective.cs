/*
 * Runs a single collectible objective item, such as a food pickup, as a Unity component. PassInFX
 * spawns its value text and particle children, and CheckReady finds or adds its audio source,
 * collider and rigidbody. ShowAll then makes the item live and stamps its creation time. Trigger
 * callbacks flag any overlapping SQ_Player_Sprite and make non-player sprites press fire.
 * CompleteObjective, FailCompleteObjective or DeadlyCompleteObjective then ends the item, and the
 * objectiveComplete flag lets only the first of them take effect. ResetObjective puts the item
 * back into play, HideAll takes it out, and CleanUp destroys its hierarchy.
 */
using UnityEngine;
using System.Xml.Serialization;

public class SQ_Objective : MonoBehaviour {
    
    public SQ_ObjectiveType objectiveType;
    public SQ_DietType dietType             = SQ_DietType.OMNIVORE; // e.g. OMNIVORE, CARNIVORE, HERBIVORE, INSECTIVORE, DEADLY
    public SQ_PickupItemType pickupItemType;
    public float value                      = 100f;
    public float healthValue                = 0.25f; // When value is calculated, value * healthValue is added to the player's health
    public float pickupValue;

    public bool isActive = true;
    public float lifetime               = 1f;
    public RMXVFX_Sine sineFunc;
    public BoxCollider bc;
    public Rigidbody rb;
    /// <summary>
    /// ShowAll stamps this with Time.time, and UpdateFromSpawner measures the item's age from it.
    /// </summary>
    private float m_creationTime        = 0f;
    /// <summary>
    /// The three completion methods set this flag and check it first, so only one of them runs per
    /// round. The trigger callbacks also ignore sprites once it is set, and only ResetObjective
    /// clears it.
    /// </summary>
    public bool objectiveComplete       = false;
    public string valueTxt              = string.Empty;
    public TextMesh valueTxtMesh;
    public Color valueTxtColor          = Color.white;
    [Tooltip("For food - item being consumed")]
    public ParticleSystem fx_explode;
    public ParticleSystem fx_damage;
    [Tooltip("For food - ate good food")]
    public ParticleSystem fx_edible_good_explode;
    [Tooltip("For food - ate bad food")]
    public ParticleSystem fx_edible_bad_explode;
    [Tooltip("For food - ate deadly food")]
    public ParticleSystem fx_edible_deadly_explode;
    public AudioSource audSrc;
    public AudioClip audFXClip;
    public SQ_MissionControl missionControl;
    /// <summary>
    /// CheckReady clears this when no mission control can be found through the main camera.
    /// </summary>
    private bool m_ready = true;
    
    // Use this for initialization
    void Start () {
        
	}
    
    
    // Update is called once per frame
    void Update () {
        
    }
    
    
    // Lifetime management
    public void UpdateFromSpawner() {
        if(isActive && !objectiveComplete && ( (Time.time - m_creationTime) > lifetime) ) {
        }
    }
    
    
    
    /// <summary>
    /// If the item hits anything without an SQ_Player component, it becomes a trigger, its
    /// rigidbody turns kinematic with no gravity, and it moves to layer 0. After that it stops
    /// moving physically and only detects sprites through trigger events. A hit from a player
    /// leaves the physics unchanged.
    /// </summary>
    void OnCollisionEnter(Collision other) {
        SQ_Player myP   = null;
        
        if(other != null) {
            myP    = other.gameObject.GetComponent<SQ_Player>();
            if(myP == null) {
                if(bc != null) {
                    bc.isTrigger            = true;
                }
                if(rb != null) {
                    rb.isKinematic          = true;
                    rb.useGravity           = false;
                }
                gameObject.layer            = 0;
            }
        }
    }
    
    /// <summary>
    /// Registers this item on the overlapping sprite so that sprite knows what it is standing over.
    /// The registration happens only while the item is active and not yet completed.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        SQ_Player_Sprite mySP   = null;
        
        // Check for proper overlapping objects if objective is still active:
        if(isActive && !objectiveComplete && other != null) {
            mySP    = other.GetComponent<SQ_Player_Sprite>();
            if(mySP != null) {
                
                mySP.isOverObjectiveItem    = true;
                mySP.curObjectiveItem       = this;
            }
        }
    }
    
    /// <summary>
    /// Runs on every physics step while the sprite overlaps the item. It re-registers this item,
    /// which restores the flags if the exit event of another item cleared them.
    /// </summary>
    void OnTriggerStay(Collider other) {
        SQ_Player_Sprite mySP   = null;
        
        // Check for proper overlapping objects if objective is still active:
        if(isActive && !objectiveComplete && other != null) {
            mySP    = other.GetComponent<SQ_Player_Sprite>();
            if(mySP != null) {
                
                mySP.isOverObjectiveItem    = true;
                mySP.curObjectiveItem       = this;
                // A sprite not controlled by the player is forced to IDLE and has its fire-button
                // input called on every step while it overlaps the item.
                if(!mySP.isPlayer){
                mySP.SwitchState(SQ_AnimState.IDLE);          
                mySP.InputFireBtnDown();
                }
            }
        }
    }
    
    
    
    /// <summary>
    /// Unregistering uses the same active-and-incomplete guard. Once the item is completed, leaving
    /// it does not clear isOverObjectiveItem or curObjectiveItem on the sprite.
    /// </summary>
    void OnTriggerExit(Collider other) {
        SQ_Player_Sprite mySP   = null;
        
        // Check for proper overlapping objects if objective is still active:
        if(isActive && !objectiveComplete && other != null) {
            mySP    = other.GetComponent<SQ_Player_Sprite>();
            if(mySP != null) {
                mySP.isOverObjectiveItem    = false;
                mySP.curObjectiveItem       = null;
            }
        }
    }
    
    
    
    
    
    // Play FX sound for item you're picking up:
    public void PlayFXSound(int impactCnt = 1) {
        if(audSrc != null && audFXClip != null) {
            audSrc.clip     = audFXClip;
            audSrc.Play();
            // Pitch rises by 0.1 per impact: impactCnt 1 gives 1.1, and impactCnt 3 gives 1.3.
            audSrc.pitch    = 1f + (impactCnt * 0.1f);
        }
    }
    
    
    // Plays a sound for eating bad food (Attacking)
    public void PlayEatBadFXSound(int impactCnt = 1) {
        // Plays the same audFXClip as PlayFXSound, with the same pitch rule.
        if(audSrc != null && audFXClip != null) {
            audSrc.clip     = audFXClip;
            audSrc.Play();
            audSrc.pitch    = 1f + (impactCnt * 0.1f);
        }
    }
    
    
    // Successfully completes the objective:
    public void CompleteObjective() {
        string objectiveName            = string.Empty;
        RMXVFX_PopcornTextMesh popcornScoreTxt = null;
        
        if(!objectiveComplete) {
            // Debug:
            if(gameObject.transform.parent != null) {
                objectiveName   = gameObject.transform.parent.name;
            }
            
            // Update objective logic:
            valueTxt    = value.ToString();
            
            // Show score values (value and healthValue):
            if(valueTxtMesh != null) {
                // A new popcorn component is added on each completion, so an item that is reset
                // and completed again gains another one.
                popcornScoreTxt            = valueTxtMesh.gameObject.AddComponent<RMXVFX_PopcornTextMesh>();
                popcornScoreTxt.lifetime       = 0.4f;
                popcornScoreTxt.hideParent     = true;
                popcornScoreTxt.lookAtCam      = false;
                popcornScoreTxt.Initialize(valueTxtMesh.transform, Camera.main, valueTxt, valueTxtMesh, valueTxtColor, 0.4f);
                // Shifts the text 0.2 units along its negative local z, the opposite way from the
                // fail and deadly paths. Resetting does not undo the shift, so offsets build up
                // over repeated rounds.
                valueTxtMesh.transform.Translate(0, 0, -0.2f);
                valueTxtMesh.GetComponent<Renderer>().enabled   = true;
            }
            
            // Deactivate this objective:
            objectiveComplete                               = true;
            
            if(fx_edible_good_explode != null) {
                // The effect object is activated before Play so the particle system can start even
                // if the object had been deactivated.
                fx_edible_good_explode.gameObject.SetActive(true);
                fx_edible_good_explode.Play();
                fx_edible_good_explode.gameObject.SetActive(true);
            }
            
            if(fx_explode != null) {
                fx_explode.gameObject.SetActive(true);
                fx_explode.Play();
                fx_explode.gameObject.SetActive(true);
            }
            // Hides the item's own mesh and disables its box collider, so it stops producing
            // trigger callbacks for sprites.
            if(GetComponent<Renderer>() != null) {
                GetComponent<Renderer>().enabled            = false;
            }
            if(bc != null) {
                bc.enabled      = false;
            }
            
            // Play FX sound:
            PlayFXSound();
        }
    }
    
    
    // Failed to complete objective:
    public void FailCompleteObjective() {
        RMXVFX_PopcornTextMesh popcornScoreTxt = null;
        
        if(!objectiveComplete) {
            // Update objective status:
            objectiveComplete                           = true;
            
            // Update objective logic:
            valueTxt    = ( (int)(value * 100f) * 0.25f * 0.01f ).ToString();
            
            // Show score values (value and healthValue):
            if(valueTxtMesh != null) {
                popcornScoreTxt            = valueTxtMesh.gameObject.AddComponent<RMXVFX_PopcornTextMesh>();
                popcornScoreTxt.lifetime       = 0.4f;
                popcornScoreTxt.hideParent     = true;
                popcornScoreTxt.lookAtCam      = false;
                popcornScoreTxt.Initialize(valueTxtMesh.transform, Camera.main, valueTxt, valueTxtMesh, valueTxtColor, 0.4f);
                valueTxtMesh.transform.Translate(0, 0, 0.2f);
                valueTxtMesh.GetComponent<Renderer>().enabled   = true;
            }
            
            if(fx_edible_bad_explode != null) {
                fx_edible_bad_explode.gameObject.SetActive(true);
                fx_edible_bad_explode.Play();
                fx_edible_bad_explode.gameObject.SetActive(true);
            }
            
            if(fx_explode != null) {
                fx_explode.gameObject.SetActive(true);
                fx_explode.Play();
                fx_explode.gameObject.SetActive(true);
            }
            if(GetComponent<Renderer>() != null) {
                GetComponent<Renderer>().enabled            = false;
            }
            
            PlayEatBadFXSound();
            
            if(bc != null) {
                bc.enabled      = false;
            }
        }
    }
    
    // Completes the objective with deadly food:
    public void DeadlyCompleteObjective() {
        RMXVFX_PopcornTextMesh popcornScoreTxt = null;
        
        if(!objectiveComplete) {
            // Update objective status:
            objectiveComplete                           = true;
            
            // Update objective logic:
            valueTxt    = "0";
            
            // Show score values (value and healthValue):
            if(valueTxtMesh != null) {
                popcornScoreTxt            = valueTxtMesh.gameObject.AddComponent<RMXVFX_PopcornTextMesh>();
                popcornScoreTxt.lifetime       = 0.4f;
                popcornScoreTxt.hideParent     = true;
                popcornScoreTxt.lookAtCam      = false;
                popcornScoreTxt.Initialize(valueTxtMesh.transform, Camera.main, valueTxt, valueTxtMesh, valueTxtColor, 0.4f);
                valueTxtMesh.transform.Translate(0, 0, 0.2f);
                valueTxtMesh.GetComponent<Renderer>().enabled   = true;
            }
            
            if(fx_edible_deadly_explode != null) {
                fx_edible_deadly_explode.gameObject.SetActive(true);
                fx_edible_deadly_explode.Play();
                fx_edible_deadly_explode.gameObject.SetActive(true);
            }
            
            if(fx_explode != null) {
                fx_explode.gameObject.SetActive(true);
                fx_explode.Play();
                fx_explode.gameObject.SetActive(true);
            }
            if(GetComponent<Renderer>() != null) {
                GetComponent<Renderer>().enabled            = false;
            }
            
            // Deadly food uses the same sound path as bad food.
            PlayEatBadFXSound();
            
            if(bc != null) {
                bc.enabled      = false;
            }
        }
    }
    
    
    // Resets the objectives to its original values and status:
    public void ResetObjective() {
        objectiveComplete                                       = false;
        isActive = true;
        // Stops the generic explode effect and deactivates its object. The item's own renderer is
        // hidden only when that effect exists.
        if(fx_explode != null) {
            fx_explode.Stop();
            fx_explode.gameObject.SetActive(false);
            if(GetComponent<Renderer>() != null) {
                GetComponent<Renderer>().enabled                = false;
            }
        }
        if(bc != null) {
            bc.enabled      = true;
        }
        // isActive was just set to true, so ShowAll always runs here. It re-enables the child
        // renderers and the collider and restarts the creation timer.
        if(isActive) {
            ShowAll();
        }
        // This runs after ShowAll because ShowAll hides renderers on objects whose names end in
        // TXT. The value text is then made visible again with the plain value.
        if(valueTxtMesh != null) {
            valueTxtMesh.text = value.ToString();
            valueTxtMesh.GetComponent<Renderer>().enabled       = true;
        }
        else {
            string objectiveName                                = string.Empty;
            if(gameObject.transform.parent != null) {
                objectiveName   = gameObject.transform.parent.name;
            }
        }
        // Puts the item back on layer 4, the same layer CheckReady sets, which reverses the layer
        // 0 switch made in OnCollisionEnter.
        gameObject.layer                                        = 4;
    }
    
    
    /// <summary>
    /// Plays the explode effect without changing objectiveComplete, renderers or colliders.
    /// </summary>
    public void PlayFXparticle() {
        if(fx_explode != null) {
            fx_explode.gameObject.SetActive(true);
            fx_explode.Play();
        }
    }
    
    
    // Passes in the necessary FX for the objective item:
    public void PassInFX(string valueStr, GameObject valueTxtPre, GameObject damageFXPre, GameObject explodeFXPre, GameObject edibleGoodExplodeFXPre, GameObject edibleBadExplodeFXPre, GameObject edibleDeadlyExplodeFXPre, GameObject omnivoreExplodeFXPre, GameObject carnivoreExplodeFXPre, GameObject herbivoreExplodeFXPre, GameObject insectivoreExplodeFXPre) {
        Vector3 startPos                = Vector3.zero;
        Quaternion startRot             = Quaternion.identity;
        GameObject valueTxtGO           = null;
        GameObject damageFXGO           = null;
        GameObject edibleGoodExplodeFXGO= null;
        GameObject edibleBadExplodeFXGO = null;
        GameObject edibleDeadlyExplodeFXGO = null;
        GameObject explodeFXGO          = null;
        
        // Value text:
        if(valueTxtPre != null) {
            valueTxtGO                  = Instantiate(valueTxtPre, startPos, startRot);
            if(valueTxtGO != null) {
                valueTxtGO.transform.parent = gameObject.transform;
                valueTxtGO.transform.localPosition = Vector3.zero;
                valueTxtGO.transform.Translate(0f, 0f, -0.1f);
                valueTxt                        = valueStr;
                valueTxtMesh                    = valueTxtGO.GetComponent<TextMesh>();
            }
        }
        
        // Damage FX:
        if(damageFXPre != null) {
            damageFXGO                  = Instantiate(damageFXPre, startPos, startRot);
            if(damageFXGO != null) {
                damageFXGO.transform.parent = gameObject.transform;
                damageFXGO.transform.localPosition = Vector3.zero;
                damageFXGO.transform.Translate(0f, 0f, -0.1f);
                damageFXGO.name                     = "damageFX_" + damageFXGO.name;
                fx_damage                           = damageFXGO.GetComponent<ParticleSystem>();
                // Stop is called without a null check, so each FX prefab needs a ParticleSystem on
                // its root object.
                fx_damage.Stop();
            }
        }
        
        // Edible Good Explode FX:
        if(edibleGoodExplodeFXPre != null) {
            edibleGoodExplodeFXGO                       = Instantiate(edibleGoodExplodeFXPre, startPos, startRot);
            if(edibleGoodExplodeFXGO != null) {
                edibleGoodExplodeFXGO.name                   = "edibleGoodFX_" + edibleGoodExplodeFXGO.name;
                edibleGoodExplodeFXGO.transform.parent       = gameObject.transform;                
                edibleGoodExplodeFXGO.transform.localPosition= Vector3.zero;
                edibleGoodExplodeFXGO.transform.Translate(0f, 0f, -0.1f);
                fx_edible_good_explode                       = edibleGoodExplodeFXGO.GetComponent<ParticleSystem>();
                fx_edible_good_explode.Stop();
            }
        }
        
        // Edible Bad Explode FX:
        if(edibleBadExplodeFXPre != null) {
            edibleBadExplodeFXGO                       = Instantiate(edibleBadExplodeFXPre, startPos, startRot);
            if(edibleBadExplodeFXGO != null) {
                edibleBadExplodeFXGO.name            = "edibleBadFX_" + edibleBadExplodeFXGO.name;
                edibleBadExplodeFXGO.transform.parent= gameObject.transform;                
                edibleBadExplodeFXGO.transform.localPosition = Vector3.zero;
                edibleBadExplodeFXGO.transform.Translate(0f, 0f, -0.1f);
                fx_edible_bad_explode                       = edibleBadExplodeFXGO.GetComponent<ParticleSystem>();
                fx_edible_bad_explode.Stop();
            }
        }
        
        // Edible Deadly Explode FX:
        if(edibleDeadlyExplodeFXPre != null) {
            edibleDeadlyExplodeFXGO                       = Instantiate(edibleDeadlyExplodeFXPre, startPos, startRot);
            if(edibleDeadlyExplodeFXGO != null) {
                edibleDeadlyExplodeFXGO.name            = "edibleDeadlyFX_" + edibleDeadlyExplodeFXGO.name;
                edibleDeadlyExplodeFXGO.transform.parent= gameObject.transform;                
                edibleDeadlyExplodeFXGO.transform.localPosition = Vector3.zero;
                edibleDeadlyExplodeFXGO.transform.Translate(0f, 0f, -0.1f);
                fx_edible_deadly_explode                       = edibleDeadlyExplodeFXGO.GetComponent<ParticleSystem>();
                fx_edible_deadly_explode.Stop();
            }
        }
        
        // Explode FX:
        if(dietType == default(SQ_DietType) && explodeFXPre != null) {
            explodeFXGO                 = Instantiate(explodeFXPre, startPos, startRot);
        }
        if(dietType == SQ_DietType.OMNIVORE && omnivoreExplodeFXPre != null) {
            explodeFXGO                 = Instantiate(omnivoreExplodeFXPre, startPos, startRot);
        }
        if(dietType == SQ_DietType.CARNIVORE && carnivoreExplodeFXPre != null) {
            explodeFXGO                 = Instantiate(carnivoreExplodeFXPre, startPos, startRot);
        }
        if(dietType == SQ_DietType.HERBIVORE && herbivoreExplodeFXPre != null) {
            explodeFXGO                 = Instantiate(herbivoreExplodeFXPre, startPos, startRot);
        }
        if(dietType == SQ_DietType.INSECTIVORE && insectivoreExplodeFXPre != null) {
            explodeFXGO                 = Instantiate(insectivoreExplodeFXPre, startPos, startRot);
        }
        // Deadly items reuse the deadly prefab, which gives them a second instance of it as
        // fx_explode alongside fx_edible_deadly_explode.
        if(dietType == SQ_DietType.DEADLY && edibleDeadlyExplodeFXPre != null) {
            explodeFXGO                 = Instantiate(edibleDeadlyExplodeFXPre, startPos, startRot);
        }
        
        if(explodeFXGO != null) {
            explodeFXGO.transform.parent = gameObject.transform;
            explodeFXGO.transform.localPosition = Vector3.zero;
            explodeFXGO.transform.Translate(0f, 0f, -0.1f);
            explodeFXGO.name                    = "explodeFX_" + explodeFXGO.name;
            fx_explode                          = explodeFXGO.GetComponent<ParticleSystem>();
            fx_explode.Stop();
        }
        
        
    }
    
    
    // Shows everything on this prefab, activates it's colliders:
    public void ShowAll() {
        // GetComponentsInChildren without includeInactive skips deactivated objects, so FX objects
        // switched off by ResetObjective are left alone.
        Renderer[] myRs             = gameObject.GetComponentsInChildren<Renderer>();
        
        // Show all the objective parts:
        foreach(Renderer myR in myRs) {
            // The item's own renderer is left as it is. Every other renderer is shown unless its
            // object name ends in TXT, in which case it is hidden.
            if(myR != GetComponent<Renderer>()) {
                myR.enabled     = true;
            }            
            if(myR.gameObject.name.EndsWith("TXT")) {
                myR.enabled     = false;
            }
        }
        if(sineFunc != null) {
            sineFunc.enabled    = true;
        }
        if(bc != null) {
            bc.enabled      = true;
        }
        isActive        = true;
        // Restarts the lifetime clock used by UpdateFromSpawner.
        m_creationTime  = Time.time;
    }
    
    
    // Hides everything in this gameobject:
    public void HideAll(bool everything = true){
        int iter                    = 0;
        Renderer[] myRs             = gameObject.GetComponentsInChildren<Renderer>();
        ParticleSystem[] myParts    = gameObject.GetComponentsInChildren<ParticleSystem>();
        
        // The full hide stops every particle system and disables every renderer, including the
        // item's own.
        if(everything){
            for(iter = 0; iter < myParts.Length; iter++) {
                myParts[iter].Stop();
            }
            for(iter = 0; iter < myRs.Length; iter++) {
                myRs[iter].enabled     = false;
            }
        }
        else {
            // Hide all the objective parts except the text:
            foreach(Renderer myR in myRs) {
                myR.enabled     = false;
                if(myR.gameObject.name.EndsWith("TXT")) {
                    myR.enabled     = true;
                }
            }
        }
        
        if(sineFunc != null) {
            sineFunc.enabled    = false;
        }
        if(bc != null) {
            bc.enabled          = false;
        }
        
        // Clearing isActive makes the trigger callbacks ignore sprites until ShowAll or
        // ResetObjective runs.
        isActive    = false;
    }
    
    
    // Use this to check if ready or if regular defaults need to called again (AKA: Immediately
    // reset this objective back to original state):
    public void CheckReady() {
        // Check for/create audio source first:
        if(audSrc == null && audFXClip != null) {
            // An audio source is created only when a clip exists and none is assigned. playOnAwake
            // is off so the clip plays only through the sound methods.
            audSrc                   = gameObject.AddComponent<AudioSource>();
            audSrc.playOnAwake       = false;
            audSrc.clip              = audFXClip;
        }
        
        // Find mission control:
        if(missionControl == null) {
            // When missionControl is unset, this requires Camera.main to exist and carry an SQ_HUD
            // component.
            missionControl          = Camera.main.GetComponent<SQ_HUD>().missionControl;
            if(missionControl == null) {
                m_ready             = false;
            }
        }
        
        // reset/turn off particle systems but keep gameobjects 
        // enabled (so they're shown when the objective runs)
        if(fx_explode){
            fx_explode.Stop();
        }
        if(fx_damage){
            fx_damage.Stop();
        }
        
        // Hide the value text:
        if(valueTxtMesh != null) {
            valueTxtMesh.GetComponent<Renderer>().enabled       = false;
        }
        if(sineFunc == null) {
            sineFunc            = gameObject.GetComponentInChildren<RMXVFX_Sine>();
        }
        if(bc == null) {
            bc                  = gameObject.GetComponentInChildren<BoxCollider>();
            if(bc != null) {
                // A freshly found collider is made solid, so the item collides until something
                // that is not a player turns it into a trigger.
                bc.isTrigger    = false;
            }
        }
        if(rb == null) {
            rb                  = gameObject.GetComponent<Rigidbody>();
            if(rb == null) {
                // An added Rigidbody uses Unity defaults, which means it has gravity and is not
                // kinematic.
                rb              = gameObject.AddComponent<Rigidbody>();
            }
        }
        gameObject.layer        = 4;
    }
    
    
    // Cleanup:
    public void CleanUp() {
        string debugStr         = " >>>> ";
        string cleanupStr       = gameObject.name + " cleaning up...";
        if(transform.parent != null) {
            debugStr           += transform.parent.name;
        }
        
        // Prefab cleanup:
        Destroy(rb);
        if(valueTxtMesh != null) Destroy(valueTxtMesh.gameObject);
        if(fx_explode != null) Destroy(fx_explode.gameObject);
        if(fx_edible_good_explode != null) Destroy(fx_edible_good_explode.gameObject);
        if(fx_edible_bad_explode != null) Destroy(fx_edible_bad_explode.gameObject);
        if(fx_edible_deadly_explode != null) Destroy(fx_edible_deadly_explode.gameObject);
        if(fx_damage != null) Destroy(fx_damage.gameObject);
        
        // Trim down gameobject heirarchy:
        Transform[] transforms          = GetComponentsInChildren<Transform>();
        // GetComponentsInChildren includes this object's own transform, so the objective's
        // GameObject is destroyed along with all its children.
        foreach(Transform tran in transforms) {
            Destroy(tran.gameObject);
        }
    }
    
}
