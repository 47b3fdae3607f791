using UnityEngine;

/// <summary>
/// Hidden and Disabled both block input in the buttons. Hidden also turns the collider off, while
/// Disabled leaves it on.
/// </summary>
public enum RMXGUIButtonStates
{
	Up = 0,						// btnState_NORM
	Over = 1,					// btnState_OVER
	Down = 2,					// btnState_DOWN
	Disabled = 3,				// btnState_DISABLED
	Selected = 4,				// btnState_SELECTED
	Hidden = 5					// btnState_HIDDEN
}

public enum RMXGUIButtonEventState
{
	/// <summary>
	/// These values reach the callbacks as ints. The Down and Over callbacks also get Up, so which
	/// callback fired is what tells the events apart.
	/// </summary>
	Up = 0,						// handed to the button callbacks by SetBtnUp/Down/Over
	Enabled = 1,				// SetEnabledUp
	Hidden = 2,					// SetDisableHidden
	Disabled = 3				// SetBtnDisabled
}

public enum RMXGUI_ControlMode
{
	TOUCH,
	CONTROLLER,
	KEYBOARD
}

public enum RMXVFX_MoveType
{
	LookAt,					// moves toward a target, reduces/increases in speed as it gets closer/further
	Linear,
	Spherical,				// uses MoveRotate to orbit around a different transform
	SmoothDamp,				// smooth slow down before stop
	MoveTowards,
	LookAtRacer,			// used to follow something
}

public enum RMXVFX_LoopMode
{
	NO_LOOP,								// LoopType.none
	LOOP_FORWARD,							// LoopType.loop
	LOOP_BACKWARDS,							// combine with playback change for this
	LOOP_PING_PONG					// LoopType.pingPong
}

/// <summary>
/// No explicit values here or in the enums below, so each member's int is its position. Inserting a
/// member renumbers all that follow it.
/// </summary>
public enum ES_ProjectileType
{
	PLT_BOOM,		// = Boomerang
	PLT_PSTL,
	PLT_ASLT,
	PLT_KYTR,
	PLT_SNPR,
	PLT_DRVR,
	PLT_PWRB,
	VEH_BOLT,
	VEH_BOMB,
}

public enum ES_LevelType
{
	PLATFORMER_SIDESCROLLER,
	FLIGHT_SIDESCROLLER,
	FLIGHT_DEPTH,
}

public enum ES_EquipmentType
{
	// LAB EQUIPMENT
	LAB_DATA,							// CHIP

	// CASUAL EQUIPMENT
	CAS_KYTR,	// KYTR				// Dash shoes
	CAS_BASS,							// BASS	
	CAS_VUVU,							// VUVU
	CAS_HARP,							// HARP

	// COMBAT BALLISTICS
	CBT_BOOM,	// BOOM				// Boomerang
	CBT_PSTL,	// PSTL				// Pistol - Symmetric Dual Fire
	CBT_ASLT,	// ASLT				// Automatic Light Gun
	CBT_SNPR,	// SNPR				// Longshot Sniper Rifle
	CBT_DRVR,	// DRVR				// Driver Club
	CBT_PWRB,	// PWRB				// aka. Hammer, aka Brawler, or Rolling Pin
	CBT_COMB,	// COMB				// Combustion Blaster
	CBT_SWRD,	// SWRD				// Sword

	// WEARABLE OUTFITS
	OUTFIT_COMBAT,
	OUTFIT_LAB,
	OUTFIT_CASUAL,
}

public enum RMXDATA_CollisionFXType
{
					// Volume         //  Row    // Decals  // Sounds
	NEUTRAL,		// nobody         //  11     // (NOPE)  // silence!!!
	ROCK,			// rock           //  4n     // yes     // clickclack
	DIRT,			// dirt           //  10     // yes     // plop
	CLAY,			// red sand ?     //  17     // ???     // (undefined)
	SAND,			// sand           //  16     // yes     // shhhl
	GRASS,			// grass          //  8      // yes     // shhhh
	GRASS_TALL,		// a lote grass   //  5      // no      // shhhh
	SHRUBERY,		// shrubbery      //  2n     // no      // shhhh
	MUD_SHALLOW,	// < .25 shoes    //  21     // (no)    // Bwa
	MUD,			// mud fo serious //  20     // (no)    // Bwa
	MUD_DEEP,		// > .75 shoes    //  22     // (no)    // Blssh
	WATER_SHALLOW,	// < .25 shoes    //  12     // (no)    // plasch
	WATER,			// < .80 shoes    //  13     // (no)    // kplsch
	WATER_DEEP,		// > .80 shoes    //  14     // (no)    // pgloop
	COAL,			// coal           //  16     // ???     // (undefined)
	LAVA,			// lava           // ???     // ????    // (undefined)
	ICE,			// ice            //  15     // ????    // clink
	SNOW_SHALLOW,	// < .25 shoes    //  19     // (no)    // sqush
	SNOW,			// < .80 shoes    //  18     // (no)    // pffh
	SNOW_DEEP,		// > .80 shoes    //  19     // (no)    // bhlfs
}
