/*
 * Creates up to poolSize enemies from a prefab near a spawn point, places them under the level's
 * enemy container, links each back to this spawner and to the level's HUD, and starts it walking.
 * Reset destroys every tracked unit and allows spawning again; ResetLastSpawn destroys a single
 * enemy and is what SQ_EnemyStop and SQ_EnemyTimeSlow call after killing one.
 */
using UnityEngine;
using System.Collections.Generic;

public class SQ_EnemySpawner : MonoBehaviour 
{
	public GameObject 				enemySpawnLoc;
	public GameObject 				enemyPrefab;
	public SQ_Enemy					enemyUnit;
	private List<SQ_Enemy>			enemyUnits = new List<SQ_Enemy>();
	
	public SQ_Level					parentLevel;
	
	public Vector3			spawnLocOffset = Vector3.zero;
	
	public int 				alreadySpawned = 0;
	
	public bool				onlyPositiveOffsets = true;

	//fastest way to disable recalculation - cache the current rotation
	private Quaternion m_playerFacingDir = Quaternion.identity;
	public int poolSize = 1;

	#region STANDARD_UNITY_FUNCS -------------------------------- //
	void Start () 
	{
	}

	
	void Update () 
	{
	}
	#endregion ------------------------------------------------ //


	#region FUNCTIONALITY --------------------------------------//
	//creates enemy unit 
	public void SpawnEnemy()
	{
		// alreadySpawned only rises here and only Reset zeroes it, so poolSize caps spawns between
		// resets; ResetLastSpawn does not free a slot.
		if(alreadySpawned < poolSize)
		{
			Vector3 spawnPos 			= GetRandomSpawnPos(enemySpawnLoc.transform.position);
			
			GameObject enemyTemp 		= Instantiate(enemyPrefab, spawnPos, m_playerFacingDir);
			enemyUnit 					= enemyTemp.GetComponent<SQ_Enemy>();
			enemyTemp.transform.parent 	= parentLevel.enemiesParent.transform;
			alreadySpawned += 1;
			enemyUnits.Add(enemyUnit);
			enemyUnit.parentSpawner		= this;
			
			enemyUnit.hud				= parentLevel.missionControl.hud;
			// With facingLeft false, SwitchState sets speed to moveSpeed and SwitchDirection then
			// makes it -moveSpeed, facing left.
			enemyUnit.SwitchState(SQ_AnimState.WALK);
			enemyUnit.SwitchDirection();
		}
	}

	
	//in case you need to destroy parent spawner script...
	public void ResetLastSpawn(SQ_Enemy enemy)
	{
		if(enemy != null)
		{
			Destroy(enemy.gameObject);
		}
	}

	
	//this resets for looking continuous spawns and teleports
	public void Reset()
	{
		alreadySpawned = 0;
		
		for(int i = 0; i < enemyUnits.Count; i++)
		{
			if(enemyUnits[i] != null)
			{
				Destroy(enemyUnits[i].gameObject);
			}
		}
		enemyUnits.Clear();
		
		// enemyUnit is the latest spawn and normally already in the list destroyed above.
		if(enemyUnit != null)
		{
			Destroy(enemyUnit.gameObject);
		}
	}
	#endregion ------------------------------------------------ //


	#region MISC FUNCTIONALITY ---------------------------------//
	public Vector3 GetRandomSpawnPos(Vector3 spawnPos)
	{
		Vector3 rand			= Vector3.zero;
	
		// Writes the absolute values back into the field, so negative inspector offsets become
		// positive for good.
		spawnLocOffset.x		= Mathf.Abs(spawnLocOffset.x);
		spawnLocOffset.y		= Mathf.Abs(spawnLocOffset.y);
		spawnLocOffset.z		= Mathf.Abs(spawnLocOffset.z);
		
		// An all-zero offset returns the input unchanged; e.g. an offset of (2,0,0) moves x by 0
		// to 2 with onlyPositiveOffsets, otherwise by -2 to 2.
		if(spawnLocOffset.x + spawnLocOffset.y + spawnLocOffset.z != 0)
		{
			if(onlyPositiveOffsets)
			{
				rand.x				= Random.Range(0f, spawnLocOffset.x);
				rand.y				= Random.Range(0f, spawnLocOffset.y);
				rand.z				= Random.Range(0f, spawnLocOffset.z);
			
			}else
			{
				rand.x				= Random.Range(-spawnLocOffset.x, spawnLocOffset.x);
				rand.y				= Random.Range(-spawnLocOffset.y, spawnLocOffset.y);
				rand.z				= Random.Range(-spawnLocOffset.z, spawnLocOffset.z);
			}
			
			spawnPos += rand;
		}
		
		return spawnPos;
	}
	#endregion ------------------------------------------------ //
}
