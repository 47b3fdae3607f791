using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Spawns objective prefabs into its parent SQ_Level and keeps each spawned SQ_Objective in both
/// spawnedObjectives and the level's objectives list.
/// </summary>
public class SQ_ObjectiveSpawner : MonoBehaviour 
{
	public GameObject unitPrefab;
	public SQ_DietItemStaticData objStaticData;
	public List<GameObject> objectivePrefabs = new List<GameObject>();
	public List<SQ_Objective> spawnedObjectives = new List<SQ_Objective> ();
	public List<GameObject> spawnLocs = new List<GameObject> ();

	public bool usePools = true;
	public int poolSize = 50;

	public bool useStatic = false;
	public bool useSpawnLocs = false;
	public Vector3 spawnLocOffset = Vector3.zero;
	public SQ_Level parentLevel;
	public SQ_MissionControl missionControl;
	public SQ_Player playerController;

	//set to true when you don't want to spawn anymore
	public bool isComplete = false;
	
	[Tooltip("Spawn every N FixedUpdate calls")]
	public int spawnFrequency = 1;
	public int m_spawnFreqCnt = 0;

	//spree = a group of identical objectives get spawned
	public int spreeCount = 0;
	public List<int> spreeWeights = new List<int>();
	int m_randSpawnIndex = 0;
	int m_lastRandSpawnIndex = 0;
	public int maxSpree = 5;    //fill up list with random ints with size "maxSpree"
	
	public float unitSpacingX = 0.0f;
	public bool m_ready = true;

	public bool m_singlePrefabMode = true;
	public bool useStartEndScore = false;
	public int startScore = 1000;
	public int endScore = 2000;

	public bool addFXtoObjectives = true;
	public SQ_FXRefHolder fxHold;

	Quaternion m_playerFacingDir = Quaternion.identity;

	public float distToPlayerSpawn;
	public float distToNearestUnit;
	public Vector3 nearestUnitPos = Vector3.zero;


	// Use this for initialization
	void Start () 
	{
		//find missionControl
		FindMissionControl ();
		// FindMissionControl runs before parentLevel is looked up from the transform parent, so it
		// only succeeds here when parentLevel or missionControl was set in the inspector. When it
		// fails, m_ready stays false even if the lookup below finds missionControl.
		if (missionControl != null ) 
		{
			playerController = missionControl.player1Info.playerInput;
			if( useStatic )
			{
				objStaticData = missionControl.objStaticData;
				objectivePrefabs = objStaticData.objectivePrefabs;
			}

		}

		//check if we using a single prefab to spawn only this type
		if (m_singlePrefabMode) 
		{
			if( unitPrefab == null )
			{
				m_ready = false;
			}
		}

		if (parentLevel == null) 
		{
			// Requires the spawner to have a parent; without one transform.parent is null and this
			// throws.
			parentLevel = transform.parent.gameObject.GetComponent<SQ_Level>();
			
		}

		if (parentLevel != null) 
		{
			missionControl = parentLevel.missionControl;

			//use level's fxTable
			if( fxHold == null )
			{
				fxHold = missionControl.hud.fxHolder;
			}
		}


		//player facing dir
		m_playerFacingDir = Quaternion.AngleAxis (0.0f, Vector3.up);

		//add random values into list
		if (spreeWeights.Count < 1) 
		{
			// Each weight is in [0, maxSpree); with maxSpree 5 each is 0 to 4.
			for( int i=0; i<maxSpree; i++ )
			{
				spreeWeights.Add( UnityEngine.Random.Range( 0, maxSpree ) );
			}
		}

		//pick a random item if we are using multiple prefab modes
		if (!m_singlePrefabMode) 
		{
			m_randSpawnIndex = UnityEngine.Random.Range( 0, objectivePrefabs.Count );
			
			//make sure two consecutive spawns do not spawn the same objective
			if( m_randSpawnIndex == m_lastRandSpawnIndex )
			{
				// Only one re-roll is made, so the same index can still come up twice in a row.
				m_randSpawnIndex = UnityEngine.Random.Range( 0, objectivePrefabs.Count );
			}
			m_lastRandSpawnIndex = m_randSpawnIndex;
			
			// int Random.Range excludes its max, so with 5 weights the index is 1 to 3.
			int randSprWeightIndex = UnityEngine.Random.Range( 1, spreeWeights.Count-1 );	//0 is zero length
			// The spree length is in [0, weight), so a weight of 0 or 1 gives 0 and the next
			// SpawnUnit rolls a new prefab at once.
			maxSpree = UnityEngine.Random.Range( 0, spreeWeights[ randSprWeightIndex ] );	//Random Spree Weight)
			
			spreeCount = 0; //reset spree
		}

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void UpdateFromLevel()
	{
		if (m_ready != false) 
		{
			if( !isComplete )
			{
				for( int i=0; i < spawnedObjectives.Count; i++ )
				{
					spawnedObjectives[ i ].UpdateFromSpawner();
				}
			}
		}
	}

	/// <summary>
	/// Places one objective. With useIndex it replaces slot spawnedObjectivesIndex in both lists
	/// without waiting on the counter. Otherwise it appends, or, once poolSize entries exist, takes
	/// over the first completed slot. otherSpawnPos is used only when useSpawnerPos is false and no
	/// spawn location is picked.
	/// </summary>
	public void SpawnUnit(Vector3 otherSpawnPos, int spawnedObjectivesIndex, bool useSpawnerPos = true, bool useIndex = false)
	{
		GameObject theUnit = null;
		Vector3 spawnerPos = new Vector3 (0.0f, 0.0f, 0.0f);

		if (isComplete) 
		{
			return;
		}


		int curPoolIndex = 0;
		bool reusePoolSlot = usePools && !useIndex && spawnedObjectives.Count >= poolSize;
		if (usePools && !useIndex) 
		{
			//find a slot or make a new one
			if( spawnedObjectives.Count >= poolSize )
			{
				// With a full pool and no completed objective nothing spawns, and the frequency
				// counter does not advance.
				curPoolIndex = FindAvailableIndex();	//use available slot
				if( curPoolIndex == -1 )
				{
					return;
				}
			}
		}

		//spawn at random spawnPos slots
		if (useSpawnLocs) 
		{
			int randSpawnPosIndex = 0;
			if( spawnLocs.Count > 0 )
			{
				randSpawnPosIndex = UnityEngine.Random.Range(0, spawnLocs.Count); //set index and clamp it
				randSpawnPosIndex = Mathf.Clamp( randSpawnPosIndex, 0, spawnLocs.Count );
				spawnerPos = spawnLocs[ randSpawnPosIndex ].transform.position;
			}
			else if( useSpawnerPos )
			{
				spawnerPos = this.transform.position; 
			}
			else
			{
				spawnerPos = otherSpawnPos;
			}
		}
		else if( useSpawnerPos )
		{
			spawnerPos = this.transform.position; 
		}
		else
		{
			spawnerPos = otherSpawnPos;
		}

		Vector3 randOffsetPos = new Vector3(0.0f, 0.0f, 0.0f);
		// Offsets are made non-negative in place, then each axis is jittered in [-offset, offset].
		// For example, spawnLocOffset (2, 0, 0) moves a unit up to 2 units either way on x.
		spawnLocOffset.x = Mathf.Abs (spawnLocOffset.x);
		spawnLocOffset.y = Mathf.Abs (spawnLocOffset.y);
		spawnLocOffset.z = Mathf.Abs (spawnLocOffset.z);
		// All three values are non-negative, so the sum is zero only when every axis is zero, and
		// then no random draw is made.
		if (( spawnLocOffset.x + spawnLocOffset.y + spawnLocOffset.z ) != 0.0f )	//if something to randomize was chosen
		{
			randOffsetPos.x = UnityEngine.Random.Range( -spawnLocOffset.x, spawnLocOffset.x );
			randOffsetPos.y = UnityEngine.Random.Range( -spawnLocOffset.y, spawnLocOffset.y );
			randOffsetPos.z = UnityEngine.Random.Range( -spawnLocOffset.z, spawnLocOffset.z );
			
			spawnerPos += randOffsetPos;
		}
		

		//we are using multiple spawns, when time is up pick a new random value
		//fill up objective spree, pick a random group of objectives and spawn weight
		if (!m_singlePrefabMode) 
		{
			// A new prefab is picked only after spreeCount reaches maxSpree, so a spree of
			// identical units is spawned first.
			if( spreeCount >= maxSpree )
			{
				m_randSpawnIndex = UnityEngine.Random.Range( 0, objectivePrefabs.Count );
				
				//make sure two consecutive spawns do not spawn the same objective
				if( m_randSpawnIndex == m_lastRandSpawnIndex )
				{
					m_randSpawnIndex = UnityEngine.Random.Range( 0, objectivePrefabs.Count );
				}
				m_lastRandSpawnIndex = m_randSpawnIndex;
				
				int randSprWeightIndex = UnityEngine.Random.Range( 1, spreeWeights.Count-1 );	//0 is zero length
				maxSpree = UnityEngine.Random.Range( 0, spreeWeights[ randSprWeightIndex ] );	//Random Spree Weight)

				spreeCount = 0; //reset spree
			}
		}

		m_spawnFreqCnt += 1;		//add to count
		// The counter must exceed spawnFrequency, so with spawnFrequency 1 a unit appears on every
		// second call. A useIndex refill spawns at once and still resets the counter.
		if (m_spawnFreqCnt > spawnFrequency || useIndex) 	//a slot given by index is refilled at once
		{
			//spawn objective
			if( !m_singlePrefabMode )
			{
				unitPrefab = objectivePrefabs[ m_randSpawnIndex ];
			}
			
			//a default is needed if single prefab is selected but no prefab slot is loaded
			if( m_singlePrefabMode )
			{
				if( unitPrefab == null )
				{
					Debug.LogWarning("ERR >>> unitPrefab null, defaulting to random");
					// m_randSpawnIndex only changes in multi-prefab mode, so this fallback always
					// takes the first prefab in objectivePrefabs, which must not be empty.
					unitPrefab = objectivePrefabs[ m_randSpawnIndex ];
				}
			}

			theUnit = Instantiate( unitPrefab, spawnerPos, m_playerFacingDir );
			if( theUnit != null )
			{
				//add to main list
				SQ_Objective curObjComp = theUnit.GetComponent<SQ_Objective>();
				SQ_Objective oldUnit = null;
				// oldUnit is kept past Destroy so that its slot in parentLevel.objectives can be
				// found by reference below.
				if( reusePoolSlot )
				{
					//replace the completed unit in its slot
					oldUnit = spawnedObjectives[ curPoolIndex ];
					spawnedObjectives[ curPoolIndex ] = curObjComp;
					Destroy( oldUnit.gameObject );
				}
				else if( !useIndex )
				{
					spawnedObjectives.Add( curObjComp );
				}
				else
				{
					// With useIndex the replaced unit is not destroyed here. Callers do it:
					// RandomReplaceDeadUnits before the call and FillGap after it.
					oldUnit = spawnedObjectives[ spawnedObjectivesIndex ];
					spawnedObjectives[ spawnedObjectivesIndex ] = curObjComp;
				}

				//pass in vfx
				if( addFXtoObjectives )
				{
					string objTypeName = objStaticData.ObjectiveTypeToNameString( curObjComp.objectiveType );
					objTypeName = objTypeName.ToLower();
					curObjComp.PassInFX( objTypeName, 
					                    fxHold.obj_valueText_prefab,
					                    fxHold.fx_obj_damage_prefab, 
					                    fxHold.fx_obj_explode_prefab,
					                    fxHold.fx_obj_edible_explode_prefab, 
					                    fxHold.fx_obj_edible_bad_explode_prefab, 				//bad edible
					                    fxHold.fx_obj_edible_deadly_explode_prefab, 
					                    fxHold.fx_obj_omnivore_explode_prefab, 
					                    fxHold.fx_obj_carnivore_explode_prefab, 
					                    fxHold.fx_obj_herbivore_explode_prefab, 
					                    fxHold.fx_obj_insectvore_explode_prefab );
				}

				//add to level list
				if (usePools || useIndex) 
				{
					if( reusePoolSlot || useIndex ) 
					{
						// oldUnit must be in parentLevel.objectives, because IndexOf gives -1
						// otherwise and the indexer throws. Replacing in place keeps the level
						// list order.
						parentLevel.objectives[ parentLevel.objectives.IndexOf( oldUnit ) ] = curObjComp;
					}
					else
					{
						parentLevel.objectives.Add (curObjComp);
					}
				}
				else
				{
					parentLevel.objectives.Add (curObjComp);
				}

				curObjComp.transform.parent = parentLevel.objectivesParent.transform;

				curObjComp.missionControl = missionControl;
				curObjComp.CheckReady();
				
			}

			m_spawnFreqCnt = 0;	//reset
			spreeCount++;	//add to spree count

			//determining distance after 2 objects were spawned
			if( spawnedObjectives.Count >= 2 )
			{
				// This is the full 3D distance between the last two list entries. For example,
				// units at x 0 and x 1.5 on one row give 1.5.
				unitSpacingX = Vector3.Distance( spawnedObjectives[ spawnedObjectives.Count-1 ].transform.position, spawnedObjectives[ spawnedObjectives.Count-2 ].transform.position );
			}

		}
	}


	/// <summary>
	/// Returns the first slot whose objective is complete, or -1 when none is. Only completed slots
	/// are reused by the pool.
	/// </summary>
	public int FindAvailableIndex()
	{
		int curIndex = -1;
		for (int i = 0; i < spawnedObjectives.Count; i++) 
		{
			if( spawnedObjectives[i].GetComponent<SQ_Objective>().objectiveComplete == true )
			{
				curIndex = i;
				break;
			}
		}

		return curIndex;
	}


	public void RefillRow()
	{
		RandomReplaceDeadUnits ();
	}

	/// <summary>
	/// Replaces inactive units lying beyond nearestUnitPos on x, keeping their position and list
	/// index. Run FindNearestUnit first so nearestUnitPos is current.
	/// </summary>
	public void RandomReplaceDeadUnits()
	{
		Debug.Log ("RandomReplaceDeadUnits!");

		Vector3 tempPos = Vector3.zero;
		for (int i = 0; i < spawnedObjectives.Count; i++) 
		{
			if( spawnedObjectives[i].isActive == false )
			{
				if( spawnedObjectives[i].transform.position.x > nearestUnitPos.x )
				{
					tempPos.x = spawnedObjectives[i].transform.position.x;
					tempPos.y = spawnedObjectives[i].transform.position.y;
					tempPos.z = spawnedObjectives[i].transform.position.z;
					
					// The position is copied before DestroyImmediate, because the transform cannot
					// be used afterwards.
					DestroyImmediate( spawnedObjectives[i].gameObject );
					
					SpawnUnit( tempPos, i, false, true);
				}
			}
		}
	}

	public void FindClosestUnitToPlayer()
	{
		if (parentLevel.spawnLocs.Count < 1) 
		{
			Debug.LogError (">>> ERR: Couldn't find closest objective to player, spawnLocs empty");
			return;
		}

		for (int i = 0; i < spawnedObjectives.Count; i++) 
		{
			if( spawnedObjectives[i].isActive == true )
			{
				distToPlayerSpawn = Vector3.Distance(spawnedObjectives[i].transform.position, parentLevel.spawnLocs[0].transform.position );
				break;
			}
		}
	}

	public void FindNearestUnit()
	{
		//find the last active obejctive
		if (spawnedObjectives.Count > 1) 
		{
			// Starting at Count-2 leaves the last entry out, and nothing is measured with fewer
			// than two units.
			for (int i = spawnedObjectives.Count-2; i >= 0; i-- ) 
			{			//skip last unit, going in reverse to only find the last active one
				if (spawnedObjectives [ i ].isActive) 
				{
					distToNearestUnit = Vector3.Distance (spawnedObjectives [i].transform.position, this.transform.position);
					nearestUnitPos = spawnedObjectives [i].transform.position;
					Debug.Log( "spawnedObjectives.Count: " + spawnedObjectives.Count + " || [i: " + i + "] distToNearestUnit " + distToNearestUnit + " " + spawnedObjectives[i].name 
					          + " || nearestUnitPos: " + nearestUnitPos );
					break;
				}
			}
		}
	}

	/// <summary>
	/// Translate moves each unit in its own local space.
	/// </summary>
	public void ShiftUnits(Vector3 translate)
	{
		for (int i = 0; i < spawnedObjectives.Count; i++) 
		{
			spawnedObjectives [i].transform.Translate (translate);
		}
	}

	public void FillGap()
	{
		for (int i = spawnedObjectives.Count - 1; i >= 0; i--) 
		{
			//look for unit that's not active and find replace it
			if(!spawnedObjectives[i].isActive)
			{
				//spawn new unit in its slot
				SQ_Objective oldUnit = spawnedObjectives[i];
				// oldUnit is taken before SpawnUnit overwrites slot i, so the replaced object can
				// still be destroyed afterwards.
				SpawnUnit( spawnedObjectives[i].transform.position, i, true, true );

				//destroy old unit
				Destroy( oldUnit.gameObject );
			}
		}
	}

	/// <summary>
	/// Completes every objective and sets isComplete, which stops both SpawnUnit and
	/// UpdateFromLevel. The objects stay in the lists.
	/// </summary>
	public void KillAllSpawnerUnits ()
	{
		//make them dead
		for (int i = 0; i < spawnedObjectives.Count; i++) 
		{
			spawnedObjectives [i].CompleteObjective ();
		}

		isComplete = true;
	}

	public void CleanUp()
	{
		//when player is dead
		//destroy all units
		for (int i = 0; i < spawnedObjectives.Count; i++) 
		{
			spawnedObjectives[i].CleanUp();
			Destroy( spawnedObjectives[i].gameObject );
		}

		//destroy spawn list
		Debug.LogWarning (">> " + this.gameObject.name + " cleaning up..." + spawnedObjectives.Count +" objectives" );
		if (spawnedObjectives.Count > 0) 
		{
			spawnedObjectives.Clear ();
		}
	}

	public void CleanUpDeadUnits()
	{
		// Walks backward because RemoveAt shifts later entries down. The level entry is removed
		// while the reference is still valid.
		for (int i = spawnedObjectives.Count - 1; i >= 0; i--) 
		{
			if( spawnedObjectives[i].isActive == false )
			{
				parentLevel.objectives.Remove( spawnedObjectives[i] );
				DestroyImmediate( spawnedObjectives[i].gameObject );
				spawnedObjectives.RemoveAt( i );
			}
		}
	}

	/// <summary>
	/// Only ever sets m_ready to false, never back to true.
	/// </summary>
	public void FindMissionControl()
	{
		if (missionControl == null) 
		{
			//find via parentLevel
			if( parentLevel != null )
			{
				missionControl = parentLevel.missionControl;
			}

			if (missionControl == null) 
			{
				m_ready = false;
			}
		}
	}
}
