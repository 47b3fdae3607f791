using UnityEngine;
using System.IO;


/// <summary>
/// Stores player stats such as
/// *playerName
/// *playerType
/// *playerID
/// </summary>
public class SQ_PlayerData : MonoBehaviour 
{
	public SQ_HUD hud;

	//player specific attributes
	public float playerScore = 0.0f;
	public int edibleFoodEaten = 0;
	public int badFoodEaten = 0;
	public int poisonFoodEaten = 0;
	public int lastLevelIndexUnlocked = 0;

	//player controlling stuff
	public BELREBEXGamepad_Layout curLayout;
	public int curJoystickIndex = 0;

	//links to player scripts
	public SQ_CharType  playerType = SQ_CharType.SQUIRREL;
	public int playerID = 1;   //well, p1, p2, p3, p4
	public string playerName = "P1"; //does NOT require for player ID to be in here
	public string curPlayerPrefix = string.Empty;	//check if RMXUTIL_BELREBEXPad.PLYR_1, "P1_.."

	public bool isAI = true;	//"player" or ai
	public GameObject playerPrefab;
	public GameObject playerGO;
	public SQ_Player_Sprite playerInput;

	public Camera mainCam = null;
	public Camera dummyCam = null;

	public bool isDead = false;

	//the actual attributes that get changed in game
	public float health = 10.0f;
	public float maxHealth = 10.0f;

	public float magic = 100.0f;
	public float maxMagic = 100.0f;

	public float lives = 3.0f;
	public float maxLives = 3.0f;

	//other useful stuff
	public bool respawned = true;
	public int comboCount = 0;

	//np interacts w/ teleporter
	public bool npc_interact = false;
	public SQ_Teleporter teleporter;

	public SQ_AchievementData achievements;

	public int polePosID = 0;

	// Use this for initialization
	void Start () 
	{
	
		//get gamepad devices and stuff
		if (curLayout == null) 
		{
			curLayout = this.gameObject.GetComponent<BELREBEXGamepad_Layout>();
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void ZeroOutLevelStats()
	{
		//attributes earned on level
		edibleFoodEaten = 0;
		badFoodEaten = 0;
		poisonFoodEaten = 0;

		//get stats back
		health = maxHealth;
		magic = maxMagic;

		// Lives refill only once all are used up, while health and magic always refill.
		if (lives < 1.0f) {
			lives = maxLives;
		}
		isDead = false;

		if (hud != null) 
		{
			// The bars only refresh in these three UI states.
			switch( hud.curUIState )
			{
			case RMXGUI_UI_State.inGame:
				hud.uiInGameHUD.UpdateHealthBar( playerID );
				hud.uiInGameHUD.UpdateModBar( playerID );
				break;
			case RMXGUI_UI_State.inGame_pause:
				hud.uiInGameHUD.UpdateHealthBar( playerID );
				hud.uiInGameHUD.UpdateModBar( playerID );
				break;
			case RMXGUI_UI_State.missionComplete:
				hud.uiInGameHUD.UpdateHealthBar( playerID );
				hud.uiInGameHUD.UpdateModBar( playerID );
				break;
			}
		}
	}

	public virtual void SwitchState(SQ_AnimState newState)
	{
		//do nothing, overidden
	}

	/// <summary>
	/// Only the maximums change here. Health takes maxHealth on the next ZeroOutLevelStats, and
	/// lives only do so when below 1.
	/// </summary>
	public void SetDifficulty( BELREBEX_GameDifficulty dif )
	{
		//ratio
		switch (dif) 
		{
		case BELREBEX_GameDifficulty.VERY_EASY:
			maxLives = 7.0f;
			maxHealth = 30.0f;
			break;
		case BELREBEX_GameDifficulty.EASY:
			maxLives = 5.0f;
			maxHealth = 20.0f;
			break;
		case BELREBEX_GameDifficulty.NORMAL:
			maxLives = 3.0f;
			maxHealth = 10.0f;
			break;
		case BELREBEX_GameDifficulty.HARD:
			maxLives = 2.0f;
			maxHealth = 8.0f;
			break;
		case BELREBEX_GameDifficulty.VERY_HARD:
			maxLives = 1.0f;
			maxHealth = 6.0f;
			break;
		case BELREBEX_GameDifficulty.INSANE:
			maxLives = 1.0f;
			maxHealth = 4.0f;
			break;
		}
	}

	public void FindPlayerPrefix()
	{
		//experimental, but should work / needed earlier
		switch (playerID) 
		{
		// IDs other than 1 to 4 leave curPlayerPrefix unchanged.
		case 1:
			curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_1;
			break;
		case 2:
			curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_2;
			break;
		case 3:
			curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_3;
			break;
		case 4:
			curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_4;
			break;
		}
	}

	public void LoadSaveData()
	{
		//show cloud
		if (hud != null) 
		{
			hud.uiOnScreenVFX.ShowLoadingSpinner();
		}


		//only save if playerID is 1, 1 player does the saving
		if (playerID != 1) 
		{
			return;
		}

		Debug.Log ( ">> Loading saves from " + Application.persistentDataPath );
		
		if (File.Exists (Application.persistentDataPath + "/sqrl_save.dat")) 
		{
			FileStream file = File.Open (Application.persistentDataPath + "/sqrl_save.dat", FileMode.Open);
			SQ_SaveData data = new SQ_SaveData ();
			// The save is a single Int32 written by BinaryWriter. A file of any other length is
			// ignored, and lastLevelIndexUnlocked keeps its value.
			bool validFormat = file.Length == sizeof(int);
			if( validFormat )
			{
				BinaryReader reader = new BinaryReader (file);
				data.lastLevelIndexUnlocked = reader.ReadInt32 ();
			}
			file.Close ();

			if( validFormat )
			{
				Debug.Log ( ">> Loading success" );

				//read in stuff...
				lastLevelIndexUnlocked = data.lastLevelIndexUnlocked;
			}
		}		
	}

	public void SaveSaveData()
	{
		//show cloud
		if (hud != null) 
		{
			hud.uiOnScreenVFX.ShowLoadingSpinner();
		}

		//only save if playerID is 1, 1 player does the saving
		if (playerID != 1) 
		{
			return;
		}

		// File.Create truncates an existing save before the new value is written.
		FileStream file = File.Create (Application.persistentDataPath + "/sqrl_save.dat");
		
		Debug.Log ( ">> Saving to " + Application.persistentDataPath + "" );
		
		SQ_SaveData data = new SQ_SaveData ();
		
		//write stuff...
		data.lastLevelIndexUnlocked = lastLevelIndexUnlocked;

		BinaryWriter writer = new BinaryWriter (file);
		writer.Write (data.lastLevelIndexUnlocked);
		writer.Flush ();
		file.Close ();
	}

}
