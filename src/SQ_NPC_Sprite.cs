/*
 * Declares an NPC sprite component, derived from SQ_Player, that carries movement, jump,
 * animation, equipment, follow-the-leader AI and particle-effect settings as public fields that
 * can be edited in the Inspector. The class body reads and writes none of these fields itself, and
 * its Start method is empty, so it defines data rather than behaviour.
 */
using UnityEngine;
using System.Xml.Serialization;

public class SQ_NPC_Sprite : SQ_Player {
    /// <summary>
    /// Each equipment kind has an explicit integer value, and Unity stores enum fields by that
    /// integer, so saved values stay attached to the same kind even if the names are reordered.
    /// </summary>
    public enum EquipType {
        LAB_DATA                = 0,
        CAS_KYTR                = 1,
        CBT_BOOM                = 2,
        CBT_PSTL                = 3,
        CBT_ASLT                = 4,
        CBT_SNPR                = 5,
        CBT_DRVR                = 6,
        CBT_PWRB                = 7
    }
    
    public string curAnimPrefix         = SQ_AnimName.EQP_LAB_DATA;
    public SQ_AnimState curState        = SQ_AnimState.WALK;
    public float moveSpeed              = 0.02f;
    public float runSpeed               = 0.04f;
    public float jumpHeight             = 8f;
    public int maxJumps                 = 2;
    public Vector3 pos                  = Vector3.zero;
    public Vector3 lastPos              = Vector3.zero;
    private Vector3 sca                 = new Vector3(1f, 1f, 1f);
    private float axisInput;
    public Rigidbody rb;
    public BoxCollider bc;
    public float speed;
    public RMXVFX_Atlas atlas;
    public GameObject atlasGO;
    public Animator anim;
    public bool useAnimator;
    private bool m_flipX;
    public bool facingLeft;
    public bool inAir;
    public bool isCrouching;
    public bool isWalking;
    public bool isRunning;
    public bool isSliding;
    public bool isAttacking;
    public int jumpCount;
    public float distToLastPos;
    public float horizDist;
    public float lastHorizDist;
    public EquipType curEquipType;
    public GameObject eqpLabDataGO;
    
    // AI Stuff:
    public BELREBEX_AIMode aiMode;
    public  GameObject      leaderGO; // Leader of group or family
    public  SQ_Player_Sprite leaderPlayer; // Leader of group or family
    public float maxRangeFromLeader     = 10f;
    public float distToLeader;
    public float followYoffset          = 1f;
    
    // FX:
    public ParticleSystem fx_teleport;
    
    // Ready property is for initialization or reinitialization purposes:
    public bool m_ready = true;
    
    
    // Use this for initialization
    void Start () {
        
	}
    
}
