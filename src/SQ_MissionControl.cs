/*
 * Runs a four-player level session. It picks or instantiates level prefabs, spawns each player's
 * character at the level's spawn points, ranks players by score and detects level completion. The
 * four player data fields and the hud are shared with other components, and most methods fan one
 * action out to the players by ID 1 to 4. Start decides once whether the controller is ready.
 * Update then, only while the HUD is in game, refreshes rankings at a fixed rate and checks for
 * victory every frame. ShowLevel makes one level current, hides the rest, respawns all players and
 * zeroes their stats, and difficulty changes are pushed to every player.
 */
using UnityEngine;
using System.Collections.Generic;			//< necessary to work with list containers

/// <summary>
/// SQ_ Mission Control
/// </summary>
public class SQ_MissionControl : MonoBehaviour {

	public SQ_HUD 			hud;
	public SQ_Level			curLevel;
	/// <summary>
	/// Position in levels of the level last shown by ShowLevel; CheckVictory indexes levels with
	/// it, so it must point at a filled slot.
	/// </summary>
	public int				curLevelIndex;
	public List<GameObject> levelPrefabs 		= new List<GameObject>();
	/// <summary>
	/// Instantiated levels, each stored at the list position equal to its prefab index; slots for
	/// indices never shown hold null.
	/// </summary>
	public List<SQ_Level> 	levels 				= new List<SQ_Level>();
	/// <summary>
	/// Counts ShowLevel calls since the last automatic difficulty step; see ShowLevel for how it
	/// wraps.
	/// </summary>
	public int 				levelsPlayed		= 0;
	public List<GameObject> debugLevelPrefabs 	= new List<GameObject>();	
	/// <summary>
	/// Set once AddInDebugLevels has appended the debug prefabs, so a second call does not add them
	/// again.
	/// </summary>
	public bool				debugLevelsAdded; 
		
	protected int  frameCount;
	/// <summary>
	/// Time.time after which Update next recomputes pole positions.
	/// </summary>
	protected float nextUpdate;
	
	[HideInInspector]	public SQ_DietItemStaticData	objStaticData;
	
	public BELREBEX_GameDifficulty 	gameDifficulty      	= BELREBEX_GameDifficulty.EASY;
	public int                 	numHumanPlayers      	= 1;
	
	public  int					playerNumInLead			= 0;
	/// <summary>
	/// Each of these four is expected to carry the playerID matching its field number, which
	/// SpawnPlayer, UpdatePolePositions and the lookups by ID rely on.
	/// </summary>
	public SQ_PlayerData      	player1Info;
	public SQ_PlayerData      	player2Info;
	public SQ_PlayerData      	player3Info;
	public SQ_PlayerData      	player4Info;
	
	/// <summary>
	/// Used by SpawnPlayer when the HUD's character data gives no prefab for a player's type.
	/// </summary>
	public GameObject			plyrDefaultPrefab;
	public bool					missionComplete;
	
	/// <summary>
	/// Cleared by Start when there are neither instantiated levels nor prefabs; while false, Update
	/// does nothing and SpawnPlayer spawns nothing.
	/// </summary>
	bool      m_ready             = true;
	/// <summary>
	/// Rotation given to every spawned player; identity means each one spawns unrotated.
	/// </summary>
	Quaternion m_playerFacingDir  = Quaternion.identity;
	
	public float updateRate = 16.0f; // 16 times per second
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{		
		// Only searched for when not assigned in the Inspector; GetComponentInChildren also checks
		// this object itself.
		if( objStaticData == null )
			objStaticData = GetComponentInChildren<SQ_DietItemStaticData>();
		
		// if no levels, show warning
		if( levels.Count < 1 && levelPrefabs.Count < 1 )
		{
			// Nothing in this class sets the flag back to true, so a controller that starts with
			// nothing to show stays unready.
			m_ready = false;
			Debug.LogWarning( ">>>> mission control: levelPrefabs on hud is empty" );
		}
				
		// we should be all ready!
		if( m_ready )
			Debug.Log( ">>>> mission control ready" );
		else
			Debug.LogWarning( ">>>> mission control NOT ready" );
	}
	
	// update is called once per frame
	void Update() 
	{
		// Both checks gate the whole body, so rankings and victory are not evaluated in menus or
		// when no levels exist.
		if(m_ready && hud.curUIState == RMXGUI_UI_State.inGame)
		{
			frameCount++;
			if (Time.time > nextUpdate)
			{
				// Schedules the next ranking pass 1/updateRate seconds ahead: at 16 that is 0.0625
				// s, so about sixteen passes per second whatever the frame rate, but never more
				// than one per frame.
				nextUpdate = Time.time+1/updateRate;
				frameCount = 0;
				UpdatePolePositions();
			}
			
			// Runs every in-game frame, not at the throttled rate; SetMissionComplete ignores
			// repeat calls once the mission is complete.
			CheckVictory();
		}
	}
	
	/// <summary>
	/// Picks the prefab for the player's character type, records it on playerInfo and instantiates
	/// it, either at the level spawn point indexed by playerID minus one or at newSpawnLoc. Returns
	/// false only when the controller is not ready; a playerID outside 1 to 4 spawns nothing yet
	/// still returns true. With level spawn points, curLevel must be set and its spawnLocs must
	/// hold at least playerID entries.
	/// </summary>
	public bool SpawnPlayer(SQ_PlayerData playerInfo, bool useLevelSpawnLocs = true, Vector3 newSpawnLoc = default(Vector3) )
	{
		print("MissionControl: SpawnPlayer: " + playerInfo.playerName + " || " + playerInfo.playerID);
		
		GameObject playerPrefab = null;
		bool           returnVal     = false;
		
		if(m_ready)
		{
			// get prefab selected for this player in hud
			playerPrefab = hud.charData.CharTypeToPrefab(playerInfo.playerType);
			
			// show warning and spawn with default settings if this obj is null
			if(  playerPrefab == null )
			{
				Debug.LogWarning( "ERR >> MissionControl: SpawnPlayer: curPlayerPrefab is null - SPAWNING A T_REX" );
				playerPrefab = plyrDefaultPrefab;
			}
			
			switch(playerInfo.playerID)
			{				
				case 1:
					// add prefab to player data
					playerInfo.playerPrefab = playerPrefab;
					
					print(" >> " + playerInfo.playerName + " || " + playerInfo.playerID);
					
					// Player 1 takes spawnLocs[0]; the other cases follow the same pattern with
					// indices 1 to 3.
					if(useLevelSpawnLocs)
						InstantiatePlayer(playerInfo, curLevel.spawnLocs[0].transform.position );
					else
						InstantiatePlayer(playerInfo, newSpawnLoc );
					
					break;
					
				case 2:
					// add prefab to player data
					playerInfo.playerPrefab = playerPrefab;
					
					print(" >> " + playerInfo.playerName + " || " + playerInfo.playerID);
					
					if(useLevelSpawnLocs)
						InstantiatePlayer(playerInfo, curLevel.spawnLocs[1].transform.position );
					else
						InstantiatePlayer(playerInfo, newSpawnLoc );
					
					break;
				case 3:
					// add prefab to player data
					playerInfo.playerPrefab = playerPrefab;
					
					print(" >> " + playerInfo.playerName + " || " + playerInfo.playerID);
					
					if(useLevelSpawnLocs)
						InstantiatePlayer(playerInfo, curLevel.spawnLocs[2].transform.position );
					else
						InstantiatePlayer(playerInfo, newSpawnLoc );				
					
					break;
				case 4:
					// add prefab to player data
					playerInfo.playerPrefab = playerPrefab;
					
					print(" >> " + playerInfo.playerName + " || " + playerInfo.playerID);
					
					if(useLevelSpawnLocs)
						InstantiatePlayer(playerInfo, curLevel.spawnLocs[3].transform.position );
					else
						InstantiatePlayer(playerInfo, newSpawnLoc );
					
					break;
			}
			
			print("INSTANTIATED >> " + playerInfo.playerName + " || " + playerInfo.playerID);
			
			returnVal = true;
		}
		
		return returnVal;
	}
	
	// utility function for spawning various forms
	void InstantiatePlayer(SQ_PlayerData playerInfo, Vector3 spawnLoc)
	{  
		// Creates the character, wires its SQ_Player_Sprite back to playerInfo and resets
		// per-spawn state; the prefab must carry an SQ_Player_Sprite, since every later line uses
		// it.
		print("InstantiatePlayer: " + playerInfo.playerName);
			
		if( playerInfo.playerPrefab == null )
			Debug.LogError("ERR >> InstantiatePlayer: playerInfo.playerPrefab is null");
			
		playerInfo.playerGO = Instantiate(playerInfo.playerPrefab, spawnLoc, m_playerFacingDir);		
		playerInfo.playerInput = playerInfo.playerGO.GetComponent<SQ_Player_Sprite>();
		playerInfo.playerInput.playerID = playerInfo.playerID;
		// Human control is read from isAI at spawn time, so the Set...HumanPlayers methods only
		// affect characters spawned after they run.
		playerInfo.playerInput.isPlayer = !playerInfo.isAI;
		playerInfo.playerInput.playerData = playerInfo;
		// Parenting under the level means the character is deactivated along with the level when
		// ShowLevel or HideAllLevels hides it.
		playerInfo.playerGO.transform.parent = curLevel.transform;
		
		playerInfo.playerInput.SetupGamepad(hud);
		
		// reset magic
		playerInfo.magic = 0;
		
		// update fatness, healthbar
		hud.uiInGameHUD.UpdateHealthBar(playerInfo.playerID);
		hud.uiInGameHUD.UpdateModBar(playerInfo.playerID);
		playerInfo.playerInput.SetupFX();
		
	}
	
	/// <summary>
	/// A playerID of 0 destroys all four characters without respawning them, leaving the spawning
	/// to the caller as ShowLevel does. Values 1 to 4 destroy, respawn and zero the stats of that
	/// one player, and any other value does nothing.
	/// </summary>
	public void ResetPlayers(int playerID = 0, bool useLevelSpawnLocs = true, Vector3 newSpawnLoc = default(Vector3) )
	{
		// reset both players, else just the one asked for
		if(playerID == 0)
		{
			if(player1Info.playerInput != null)
				player1Info.playerInput.OnDestroy();
			Destroy(player1Info.playerGO);
				
			if(player2Info.playerInput != null)
				player2Info.playerInput.OnDestroy();
			Destroy(player2Info.playerGO);
				
			if(player3Info.playerInput != null)
				player3Info.playerInput.OnDestroy();
			Destroy(player3Info.playerGO);
				
			if(player4Info.playerInput != null)
				player4Info.playerInput.OnDestroy();
			Destroy(player4Info.playerGO);
		}
		if(playerID == 1)
		{
			if(player1Info.playerInput != null)
				player1Info.playerInput.OnDestroy();
			Destroy(player1Info.playerGO);
			
			// Respawns with the same spawn choice rules as SpawnPlayer, and only then zeroes the
			// player's level stats.
			SpawnPlayer(player1Info, useLevelSpawnLocs, newSpawnLoc);
			
			// zero out stats
			player1Info.ZeroOutLevelStats();
		}
		if(playerID == 2)
		{
			if(player2Info.playerInput != null)
				player2Info.playerInput.OnDestroy();
			Destroy(player2Info.playerGO);
			
			SpawnPlayer(player2Info, useLevelSpawnLocs, newSpawnLoc);
			
			// zero out stats
			player2Info.ZeroOutLevelStats();
		}
		if(playerID == 3)
		{
			if(player3Info.playerInput != null)
				player3Info.playerInput.OnDestroy();
			Destroy(player3Info.playerGO);
			
			SpawnPlayer(player3Info, useLevelSpawnLocs, newSpawnLoc);
			
			// zero out stats
			player3Info.ZeroOutLevelStats();
		}
		if(playerID == 4)
		{
			if(player4Info.playerInput != null)
				player4Info.playerInput.OnDestroy();
			Destroy(player4Info.playerGO);
			
			SpawnPlayer(player4Info, useLevelSpawnLocs, newSpawnLoc);
			
			// zero out stats
			player4Info.ZeroOutLevelStats();
		}
	}
	
	// show the selected level - if it has been previously instanced, show it, otherwise instantiate it
	public void ShowLevel(int levelIndex, bool loopBackToStart = false)
	{
		// Every call first advances levelsPlayed, then checks levelIndex against levelPrefabs and
		// hides and cleans every instantiated level. It then reuses the instance whose id matches
		// levelIndex or instantiates the prefab at levelIndex. Either way the chosen level becomes
		// curLevel, all players are respawned there with zeroed stats, and missionComplete is
		// cleared, except on the out-of-range exit.
		bool  levelShown = false;
		int  showLevelIndex = -1;
		
		// if the level exceeds the array, finish out the level
		if(levelsPlayed >= levelPrefabs.Count)
		{
			// With 3 prefabs, calls one to three raise levelsPlayed to 3, and the fourth resets it
			// to 0 and raises difficulty. Difficulty therefore steps up once every
			// levelPrefabs.Count + 1 calls, and the counter moves even when the call then exits as
			// out of range.
			levelsPlayed = 0;
			IncreaseDifficulty();
		}
		else
			levelsPlayed++;
		
		
		// True when levelIndex >= levelPrefabs.Count; negative indices are not caught here.
		if(levelIndex+1 > levelPrefabs.Count)
		{
			// if loopback, return to first level
			if(loopBackToStart)
			{
				Debug.LogWarning( "LEVEL OUT OF RANGE. LOADING FIRST LEVEL" );
				levelIndex = 0;
			}
			
			// otherwise exit
			if(!loopBackToStart)
			{
				Debug.LogError( "ERR >> LEVEL OUT OF RANGE. EXITING" );
				// Returns before missionComplete is reset, leaving curLevel and the players as
				// they were.
				hud.SwitchUIState(RMXGUI_UI_State.gameComplete);
				return;
			}
		}
		
		if(levelIndex+1 > levels.Count)
		{
			levelShown = false;
		}
		
		
		// find actual level matching levelID
		for (int i = 0; i < levels.Count;  i++)
		{
			// Null slots are padding added further down. Every instantiated level is cleaned and
			// deactivated, not just the old current one, and if several carry the same id the last
			// one wins.
			if(levels[i] != null)
			{
				levels[i].CleanUp();
				levels[i].gameObject.SetActive(false);
				
				Debug.Log("> levels[ " + i + " ]");
				
				// Matching is by the level's id while storage is by list position, so a stored
				// level is reused only when its id equals levelIndex.
				if(levels[i].id == levelIndex)
				{
					levelShown = true;
					showLevelIndex = i;
				}
			}
		}
		
		// we found this level in our active list
		if(levelShown)
		{
			Debug.Log("> showLevelPrefab " + levelIndex);
			
			levels[showLevelIndex].gameObject.SetActive(true);
			levels[showLevelIndex].missionControl = this;
			levels[showLevelIndex].SetupLevelCams();
			levels[showLevelIndex].HideDebugObjs();
			
			levels[showLevelIndex].CleanUp();
			levels[showLevelIndex].GatherChildren();
			
			// save reference to it
			curLevel = levels[showLevelIndex];
			
			// save reference to index
			curLevelIndex = levelIndex;
			
			// respawn players in level
			ResetPlayers();
			// ResetPlayers with no arguments only destroys the old characters. These four calls
			// then spawn each player at the spawn points of curLevel, which must already be
			// switched to the new level.
			SpawnPlayer(player1Info);
			SpawnPlayer(player2Info);
			SpawnPlayer(player3Info);
			SpawnPlayer(player4Info);
			
			// zero out level stats
			player1Info.ZeroOutLevelStats();
			player2Info.ZeroOutLevelStats();
			player3Info.ZeroOutLevelStats();
			player4Info.ZeroOutLevelStats();
			
			hud.uiInGameHUD.ResetScore();
			
			if(hud.videoRecordMode)
			{
				curLevel.PrepForVideoRecord();
			}
		}
		// instance a new one
		else
		{
			// Indexes levelPrefabs directly, relying on the range check above having redirected or
			// exited on a too-large index.
			GameObject newLevelGO = GameObject.Instantiate(levelPrefabs[levelIndex] );
	 		newLevelGO.SetActive(true);
			SQ_Level newLevel = newLevelGO.GetComponent<SQ_Level>();
			
			// If the prefab lacks an SQ_Level component, the new object stays active but curLevel,
			// the players and the levels list are left unchanged.
			if(newLevel != null)
			{
				newLevel.gameObject.SetActive(true);
				newLevel.missionControl = this;
				newLevel.SetupLevelCams();
				newLevel.HideDebugObjs();
				
				newLevel.CleanUp();
				newLevel.GatherChildren();
				
				// save reference to it
				curLevel = newLevel;
				
				// save reference to index
				curLevelIndex = levelIndex;
				
				// respawn players in level
				ResetPlayers();
				SpawnPlayer(player1Info);
				SpawnPlayer(player2Info);
				SpawnPlayer(player3Info);
				SpawnPlayer(player4Info);
				
				// zero out level stats
				player1Info.ZeroOutLevelStats();
				player2Info.ZeroOutLevelStats();
				player3Info.ZeroOutLevelStats();
				player4Info.ZeroOutLevelStats();
				
				hud.uiInGameHUD.ResetScore();

				if(hud.videoRecordMode)
				{
					curLevel.PrepForVideoRecord();
				}
				
				
				// Grows levels so the new instance sits at position levelIndex: with 1 stored
				// level and levelIndex 3, slots 1 and 2 get null and slot 3 gets newLevel.
				if(levelIndex +1 > levels.Count)
				{
					Debug.LogWarning( "LVL filling up... " + levels.Count + " vs " + levelIndex );
					
					for (int lvl = levels.Count; lvl < levelIndex+1; lvl++) 
					{
						if(lvl == levelIndex)
						{
							levels.Add(newLevel);
						}
						else
						{
							levels.Add(null);
						}
					}
				}
				// Also covers a slot that already existed but held null or a level with a
				// different id; that entry is replaced by the new instance.
				if(levelIndex < levels.Count)
				{
					// store level in array
					levels[levelIndex] = newLevel;
				}
			}
		}
		
		// mission is not yet complete
		missionComplete = false;
	}
	
	// hide all the levels - for transitions and the like
	public void HideAllLevels()
	{
		// Only deactivates levels; unlike ShowLevel it neither calls CleanUp nor changes curLevel.
		for (int i = 0; i < levels.Count;  i++)
		{
			if(levels[i] != null)
			{
				levels[i].gameObject.SetActive(false);
			
				Debug.Log("> HIDING levels[ " + i + " ]");
			}
		}
	}
	
	// add in debugLevelPrefabs to our level array
	public void AddInDebugLevels()
	{
		// The debug prefabs go to the end of levelPrefabs, so they also count toward ShowLevel's
		// range check and its levelsPlayed wrap.
		if(!debugLevelsAdded)
		{
			for (int i = 0; i < debugLevelPrefabs.Count; i++) 
			{
				levelPrefabs.Add(debugLevelPrefabs[i]);
			}
			debugLevelsAdded = true;
		}
	}	
	
	/// <summary>
	/// Ranks the four players by playerScore and writes polePosID, 1 for the highest score and 4
	/// for the lowest. The sort keys in polePos are player numbers 1 to 4, matched against each
	/// player's playerID.
	/// </summary>
	public void UpdatePolePositions()
	{
		// pole positions are between 1-4
		float[] polePos = new float[4];
		polePos[0] = 1;
		polePos[1] = 2;
		polePos[2] = 3;
		polePos[3] = 4;
		
		// grab all points during this level
		float[] plyrScores = new float[4];
		// Scores are the sort keys and polePos holds the items moved with them. Array.Sort orders
		// them ascending, so polePos[0] ends up as the lowest scorer and gets position 4. Example:
		// scores 10, 40, 20, 30 for players 1 to 4 leave polePos as 1, 3, 4, 2, giving positions
		// 4, 1, 3 and 2 to players 1, 2, 3 and 4. Array.Sort is not stable, so the order of tied
		// scores is not fixed.
		plyrScores[0] = player1Info.playerScore;
		plyrScores[1] = player2Info.playerScore;
		plyrScores[2] = player3Info.playerScore;
		plyrScores[3] = player4Info.playerScore;
		
		// sort and split out pole pos
		System.Array.Sort (plyrScores,polePos); 
		
		// update the players with these pole positions
		if(polePos[0] == player1Info.playerID)
		{   player1Info.polePosID = 4;  }
		if(polePos[0] == player2Info.playerID)
		{   player2Info.polePosID = 4;   }
		if(polePos[0] == player3Info.playerID)
		{   player3Info.polePosID = 4;   }
		if(polePos[0] == player4Info.playerID)
		{   player4Info.polePosID = 4;   }
		
		if(polePos[1] == player1Info.playerID)
		{   player1Info.polePosID = 3;  }
		if(polePos[1] == player2Info.playerID)
		{   player2Info.polePosID = 3;   }
		if(polePos[1] == player3Info.playerID)
		{   player3Info.polePosID = 3;   }
		if(polePos[1] == player4Info.playerID)
		{   player4Info.polePosID = 3;   }
		
		if(polePos[2] == player1Info.playerID)
		{   player1Info.polePosID = 2;  }
		if(polePos[2] == player2Info.playerID)
		{   player2Info.polePosID = 2;   }
		if(polePos[2] == player3Info.playerID)
		{   player3Info.polePosID = 2;   }
		if(polePos[2] == player4Info.playerID)
		{   player4Info.polePosID = 2;   }
		
		if(polePos[3] == player1Info.playerID)
		{   player1Info.polePosID = 1;  }
		if(polePos[3] == player2Info.playerID)
		{   player2Info.polePosID = 1;   }
		if(polePos[3] == player3Info.playerID)
		{   player3Info.polePosID = 1;   }
		if(polePos[3] == player4Info.playerID)
		{   player4Info.polePosID = 1;   }
	}
	
	/// <summary>
	/// Humans always take the lowest player numbers and the rest become AI; the two, three and four
	/// human variants follow the same pattern.
	/// </summary>
	public void SetOneHumanPlayers()
	{
		player1Info.isAI = false;
		player2Info.isAI = true;
		player3Info.isAI = true;
		player4Info.isAI = true;
		
		numHumanPlayers = 1;
	}
	
	public void SetTwoHumanPlayers()
	{
		player1Info.isAI = false;
		player2Info.isAI = false;
		player3Info.isAI = true;
		player4Info.isAI = true;
		
		numHumanPlayers = 2;
	}
	
	public void SetThreeHumanPlayers()
	{
		player1Info.isAI = false;
		player2Info.isAI = false;
		player3Info.isAI = false;
		player4Info.isAI = true;
		
		numHumanPlayers = 3;
	}
	
	public void SetFourHumanPlayers()
	{
		player1Info.isAI = false;
		player2Info.isAI = false;
		player3Info.isAI = false;
		player4Info.isAI = false;
		
		numHumanPlayers = 4;
	}
	
	/// <summary>
	/// Picks a target position and records the chosen player number as the asking player's
	/// playerAITargetID. Random.Range with int bounds excludes the maximum, so randomPlyr is 1 to
	/// 4. When returnHumanPlayer is set and numHumanPlayers is not 0, the random pick is replaced
	/// by the lowest-numbered non-AI player; if every player is flagged AI, the random pick stands.
	/// </summary>
	public Vector3 GetRandomPlayerPos(SQ_PlayerData askingPlyrDat, bool returnHumanPlayer = true)
	{
		Vector3 playerPos = Vector3.zero;
		
		int randomPlyr = Random.Range(1, 5);
				
		playerPos = GrabPlayerPosition(randomPlyr);
		
		if(askingPlyrDat != null)
		{
			askingPlyrDat.playerInput.playerAITargetID = randomPlyr;
		}
		
		
		// return a human player locale
		if(returnHumanPlayer)
		{
			if(numHumanPlayers == 0)
				return playerPos;
			
			// find the first human player
			for(int i=1; i<=4; i++)
			{
				if(i == 1 && !player1Info.isAI)
				{
					playerPos = player1Info.playerInput.transform.position;
					
					if(askingPlyrDat != null)
					{
						askingPlyrDat.playerInput.playerAITargetID = 1;
					}
					
					break;
				}
				if(i == 2 && !player2Info.isAI)
				{
					playerPos = player2Info.playerInput.transform.position;
					
					if(askingPlyrDat != null)
					{
						askingPlyrDat.playerInput.playerAITargetID = 2;
					}
					
					break;
				}
				if(i == 3 && !player3Info.isAI)
				{
					playerPos = player3Info.playerInput.transform.position;
					
					if(askingPlyrDat != null)
					{
						askingPlyrDat.playerInput.playerAITargetID = 3;
					}
					
					break;
				}
				if(i == 4 && !player4Info.isAI)
				{
					playerPos = player4Info.playerInput.transform.position;
					
					if(askingPlyrDat != null)
					{
						askingPlyrDat.playerInput.playerAITargetID = 4;
					}
					
					break;
				}
			}
		}

		
		return playerPos;
	}
	
	
	/// <summary>
	/// IDs outside 1 to 4 return Vector3.zero; the chosen player's playerInput must already exist
	/// from a spawn.
	/// </summary>
	public Vector3 GrabPlayerPosition(int playerID)
	{
		Vector3 playerPos = Vector3.zero;
		
		switch(playerID)
		{
			case 1:
				playerPos = player1Info.playerInput.transform.position;
				break;
			case 2:
				playerPos = player2Info.playerInput.transform.position;
				break;
			case 3:
				playerPos = player3Info.playerInput.transform.position;
				break;
			case 4:
				playerPos = player4Info.playerInput.transform.position;
				break;
		}
		
		return playerPos;
	}
	
	// decreases difficulty by 1 increment
	public void DecreaseDifficulty(bool immediately = false)
	{
		// Steps down one level and wraps from VERY_EASY round to INSANE, mirroring
		// IncreaseDifficulty's wrap from INSANE to VERY_EASY.
		switch(gameDifficulty)
		{
			case BELREBEX_GameDifficulty.VERY_EASY:
				gameDifficulty = BELREBEX_GameDifficulty.INSANE;
				break;
			case BELREBEX_GameDifficulty.EASY:
				gameDifficulty = BELREBEX_GameDifficulty.VERY_EASY;
				break;
			case BELREBEX_GameDifficulty.NORMAL:
				gameDifficulty = BELREBEX_GameDifficulty.EASY;
				break;
			case BELREBEX_GameDifficulty.HARD:
				gameDifficulty = BELREBEX_GameDifficulty.NORMAL;
				break;
			case BELREBEX_GameDifficulty.VERY_HARD:
				gameDifficulty = BELREBEX_GameDifficulty.HARD;
				break;
			case BELREBEX_GameDifficulty.INSANE:
				gameDifficulty = BELREBEX_GameDifficulty.VERY_HARD;
				break;
		}
		
		// update player's diff
		player1Info.SetDifficulty(gameDifficulty);
		player2Info.SetDifficulty(gameDifficulty);
		player3Info.SetDifficulty(gameDifficulty);
		player4Info.SetDifficulty(gameDifficulty);
		
		// immediately update the difficulty vars in the current level (not neccessary unless random index is near total index)
		if(immediately)
		{
			UpdateDifficultyImmediately();
		}
	}
	
	// Increase difficulty by 1 increment
	public void IncreaseDifficulty(bool immediately = false)
	{
		// Wraps from INSANE back to VERY_EASY, so the periodic increase from ShowLevel keeps
		// cycling through all six levels.
		switch(gameDifficulty)
		{
			case BELREBEX_GameDifficulty.VERY_EASY:
				gameDifficulty = BELREBEX_GameDifficulty.EASY;
				break;
			case BELREBEX_GameDifficulty.EASY:
				gameDifficulty = BELREBEX_GameDifficulty.NORMAL;
				break;
			case BELREBEX_GameDifficulty.NORMAL:
				gameDifficulty = BELREBEX_GameDifficulty.HARD;
				break;
			case BELREBEX_GameDifficulty.HARD:
				gameDifficulty = BELREBEX_GameDifficulty.VERY_HARD;
				break;
			case BELREBEX_GameDifficulty.VERY_HARD:
				gameDifficulty = BELREBEX_GameDifficulty.INSANE;
				break;
			case BELREBEX_GameDifficulty.INSANE:
				gameDifficulty = BELREBEX_GameDifficulty.VERY_EASY;
				break;
		}
		
		// update player's diff
		player1Info.SetDifficulty(gameDifficulty);
		player2Info.SetDifficulty(gameDifficulty);
		player3Info.SetDifficulty(gameDifficulty);
		player4Info.SetDifficulty(gameDifficulty);
		
		// immediately update the difficulty vars in the current level (not neccessary unless random index is near total index)
		if(immediately)
		{
			UpdateDifficultyImmediately();
		}
	}
	
	// Set difficulty to a certain level
	public void SetDifficulty(BELREBEX_GameDifficulty dif, bool immediately = false)
	{
		gameDifficulty = dif;
		
		// update player's diff
		player1Info.SetDifficulty(gameDifficulty);
		player2Info.SetDifficulty(gameDifficulty);
		player3Info.SetDifficulty(gameDifficulty);
		player4Info.SetDifficulty(gameDifficulty);
		
		// immediately update the difficulty vars in the current level (not neccessary unless random index is near total index)
		if(immediately)
		{
			UpdateDifficultyImmediately();
		}
	}
	
	// Set difficulty to a certain level
	public void SetDifficultyFromInt(int dif, bool immediately = false)
	{
		// Maps 0 to 5 onto VERY_EASY through INSANE, the inverse of DifficultyToInt; any other
		// value keeps the current difficulty but still pushes it to the players.
		switch(dif)
		{
			case 0:
				gameDifficulty = BELREBEX_GameDifficulty.VERY_EASY;
				break;
			case 1:
				gameDifficulty = BELREBEX_GameDifficulty.EASY;
				break;
			case 2:
				gameDifficulty = BELREBEX_GameDifficulty.NORMAL;
				break;
			case 3:
				gameDifficulty = BELREBEX_GameDifficulty.HARD;
				break;
			case 4:
				gameDifficulty = BELREBEX_GameDifficulty.VERY_HARD;
				break;
			case 5:
				gameDifficulty = BELREBEX_GameDifficulty.INSANE;
				break;
		}
		
		// update player's diff
		player1Info.SetDifficulty(gameDifficulty);
		player2Info.SetDifficulty(gameDifficulty);
		player3Info.SetDifficulty(gameDifficulty);
		player4Info.SetDifficulty(gameDifficulty);
		
		// immediately update the difficulty vars in the current level (not neccessary unless random index is near total index)
		if(immediately)
		{
			UpdateDifficultyImmediately();
		}
	}
	
	public int DifficultyToInt(BELREBEX_GameDifficulty gameDifficulty)
	{
		// Starts at 2, the NORMAL value, which is also returned for any value no case names.
		int returnVal = 2;
		
		switch(gameDifficulty)
		{
			case BELREBEX_GameDifficulty.VERY_EASY:
				returnVal = 0;
				break;
			case BELREBEX_GameDifficulty.EASY:
				returnVal = 1;
				break;
			case BELREBEX_GameDifficulty.NORMAL:
				returnVal = 2;
				break;
			case BELREBEX_GameDifficulty.HARD:
				returnVal = 3;
				break;
			case BELREBEX_GameDifficulty.VERY_HARD:
				returnVal = 4;
				break;
			case BELREBEX_GameDifficulty.INSANE:
				returnVal = 5;
				break;
		}
		
		return returnVal;
	}
	
	// pushes the current difficulty to all players immediately
	public void UpdateDifficultyImmediately()
	{
		// Re-sends the current gameDifficulty to each player's data without changing it.
		player1Info.SetDifficulty(gameDifficulty);
		player2Info.SetDifficulty(gameDifficulty);
		player3Info.SetDifficulty(gameDifficulty);
		player4Info.SetDifficulty(gameDifficulty);
	}
	
	// check for victory / level complete
	public void CheckVictory() 
	{
		// Runs the completion check through the list slot at curLevelIndex and reads the HUD
		// counts from curLevel; ShowLevel keeps both on the same level when its id equals its list
		// position.
		levels[curLevelIndex].CheckComplete();
		
		hud.objectivesDone = curLevel.objectivesComplete;
		hud.objectivesTotal = curLevel.objectives.Count;
		
		// Either completion flag triggers SetMissionComplete; when both are set, the second call
		// does nothing because missionComplete is already true.
		if(levels[curLevelIndex].levelComplete)
		{
			SetMissionComplete();
		}
		
		if(curLevel.levelComplete)
		{
			SetMissionComplete();
		}
	}
	
	// call meta complete function
	public void SetMissionComplete()
	{
		// This guard makes the body run once per level; ShowLevel clears missionComplete for the
		// next one.
		if(!missionComplete)
		{
			// Slows game time to a quarter of normal speed from this point on.
			Time.timeScale = 0.25f;
			
			// unlock next level
			int nextLevelIndex = Mathf.Clamp(curLevelIndex + 1, 0, levelPrefabs.Count - 1);
			// The next index is clamped to the last prefab: with 5 prefabs and curLevelIndex 4, 5
			// is clamped to 4. Progress is only ever raised, it is saved only when it rises, and
			// only player 1's data is tracked.
			if(player1Info.lastLevelIndexUnlocked < nextLevelIndex)
			{
				player1Info.lastLevelIndexUnlocked = nextLevelIndex;
				
				player1Info.SaveSaveData();
			}
			
			missionComplete = true;
			Debug.LogWarning( "MISSION COMPLETE!" );
			
			hud.sndManager.PlaySound(hud.sndManager.levelFinish);
			
			// check dino type to see if we should award an achievement
			CheckDinosaurAchievements(player1Info.playerType);
			// The awards come only from player 1's character type and player 1's achievement
			// flags.
			CheckDinosaurMasterAchievement();
			
			// check to see if new characters and levels were used to award an achievement
			hud.achievementManager.NoteCharacterSelection(player1Info.playerType, player2Info.playerType, player3Info.playerType, player4Info.playerType);
			hud.achievementManager.NoteLevelSelection(curLevel.levelName);
			
			hud.SwitchUIState(RMXGUI_UI_State.missionComplete_intro);
		}
	}
	
	/// <summary>
	/// Unlike SetMissionComplete, this leaves Time.timeScale and unlock progress untouched and does
	/// something on every call.
	/// </summary>
	public void SetMissionFail()
	{
		missionComplete = false;
		Debug.LogWarning( "MISSION FAIL!" );
		hud.SwitchUIState(RMXGUI_UI_State.missionFail);
	}
	
	
	/// <summary>
	/// Overwrites the count instead of adding to it, and ignores IDs outside 1 to 4;
	/// StoreBadFoodCount and StorePoisonFoodCount follow the same rules.
	/// </summary>
	public void StoreEdibleFoodCount(int playerID, int newEdibleFoodCount)
	{		
		switch(playerID)
		{
			case 1:
				player1Info.edibleFoodEaten = newEdibleFoodCount;
				break;
				
			case 2:
				player2Info.edibleFoodEaten = newEdibleFoodCount;
				break;
				
			case 3:
				player3Info.edibleFoodEaten = newEdibleFoodCount;
				break;
				
			case 4:
				player4Info.edibleFoodEaten = newEdibleFoodCount;
				break;
		}
	}
	
	public void StoreBadFoodCount(int playerID, int newBadFoodCount)
	{		
		switch(playerID)
		{
			case 1:
				player1Info.badFoodEaten = newBadFoodCount;
				break;
			
			case 2:
				player2Info.badFoodEaten = newBadFoodCount;
				break;
			
			case 3:
				player3Info.badFoodEaten = newBadFoodCount;
				break;
			
			case 4:
				player4Info.badFoodEaten = newBadFoodCount;
				break;
		}
	}
	
	public void StorePoisonFoodCount(int playerID, int newPoisonFoodCount)
	{		
		switch(playerID)
		{
			case 1:
				player1Info.poisonFoodEaten = newPoisonFoodCount;
				break;
			
			case 2:
				player2Info.poisonFoodEaten = newPoisonFoodCount;
				break;
			
			case 3:
				player3Info.poisonFoodEaten = newPoisonFoodCount;
				break;
			
			case 4:
				player4Info.poisonFoodEaten = newPoisonFoodCount;
				break;
		}
	}
	
	/// <summary>
	/// Maps the character type to the matching achievement, with ALPACA mapped to ALPACA_VICTORY;
	/// types without a case award nothing.
	/// </summary>
	public void CheckDinosaurAchievements(SQ_CharType dType)
	{	
		switch(dType)
		{
			case SQ_CharType.SQUIRREL:					hud.achievementManager.PlayAchievementType(SQ_AchievementType.SQUIRREL);					break;
			case SQ_CharType.SQUIRREL_TINT_BLUE:		hud.achievementManager.PlayAchievementType(SQ_AchievementType.SQUIRREL_TINT_BLUE);			break;
			case SQ_CharType.SQUIRREL_TINT_CYAN:		hud.achievementManager.PlayAchievementType(SQ_AchievementType.SQUIRREL_TINT_CYAN);			break;
			case SQ_CharType.SQUIRREL_TINT_GREEN:		hud.achievementManager.PlayAchievementType(SQ_AchievementType.SQUIRREL_TINT_GREEN);			break;
			case SQ_CharType.SQUIRREL_TINT_MAGENTA:		hud.achievementManager.PlayAchievementType(SQ_AchievementType.SQUIRREL_TINT_MAGENTA);		break;
			case SQ_CharType.SQUIRREL_TINT_RED:			hud.achievementManager.PlayAchievementType(SQ_AchievementType.SQUIRREL_TINT_RED);			break;
			case SQ_CharType.SQUIRREL_TINT_YELLOW:		hud.achievementManager.PlayAchievementType(SQ_AchievementType.SQUIRREL_TINT_YELLOW);		break;
			case SQ_CharType.RED_SQRL:					hud.achievementManager.PlayAchievementType(SQ_AchievementType.RED_SQRL);					break;
			case SQ_CharType.FOX_SQRL:					hud.achievementManager.PlayAchievementType(SQ_AchievementType.FOX_SQRL);					break;
			case SQ_CharType.EASTERN_GREY_SQRL:			hud.achievementManager.PlayAchievementType(SQ_AchievementType.EASTERN_GREY_SQRL);			break;
			case SQ_CharType.SOUTHERN_FLYING_SQRL:		hud.achievementManager.PlayAchievementType(SQ_AchievementType.SOUTHERN_FLYING_SQRL);		break;	
			case SQ_CharType.ALPACA:					hud.achievementManager.PlayAchievementType(SQ_AchievementType.ALPACA_VICTORY);				break;
		}
	}
	
	/// <summary>
	/// Counts the twelve character achievement flags on player 1, so EATING_MASTER plays only when
	/// every one is set. Adding a character type means adding its check here and raising
	/// totalCharTypes to match.
	/// </summary>
	public void CheckDinosaurMasterAchievement()
	{
		int totalCharTypes = 12;
		int numAwardedCharTypes = 0;
		
		// check to see if we have any rarities unlocked
		if(player1Info.achievements.SQUIRREL)						{	numAwardedCharTypes++;	}
		if(player1Info.achievements.SQUIRREL_TINT_BLUE){	numAwardedCharTypes++;	}
		if(player1Info.achievements.SQUIRREL_TINT_CYAN){	numAwardedCharTypes++;	}
		if(player1Info.achievements.SQUIRREL_TINT_GREEN){	numAwardedCharTypes++;	}
		if(player1Info.achievements.SQUIRREL_TINT_MAGENTA){	numAwardedCharTypes++;	}
		if(player1Info.achievements.SQUIRREL_TINT_RED){		numAwardedCharTypes++;	}
		if(player1Info.achievements.SQUIRREL_TINT_YELLOW){	numAwardedCharTypes++;	}
		if(player1Info.achievements.RED_SQRL)						{	numAwardedCharTypes++;	}
		if(player1Info.achievements.FOX_SQRL)						{	numAwardedCharTypes++;	}
		if(player1Info.achievements.EASTERN_GREY_SQRL)						{	numAwardedCharTypes++;	}
		if(player1Info.achievements.SOUTHERN_FLYING_SQRL)						{	numAwardedCharTypes++;	}
		if(player1Info.achievements.ALPACA_VICTORY)						{	numAwardedCharTypes++;	}
		
		
		if(numAwardedCharTypes == totalCharTypes)
			hud.achievementManager.PlayAchievementType(SQ_AchievementType.EATING_MASTER);
		
	}
}
