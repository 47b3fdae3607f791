/*
 * Runs one level as a Unity component: it holds the level's objectives, objective spawners, enemy
 * spawner, timer and score settings, and tools for turning the level into a static preview.
 * GatherChildren collects the objectives, sets m_ready and wires up the spawners through
 * SetupSpawners, and SetupLevelCams restarts the HUD clock. Once m_ready is set, FixedUpdate
 * drives the spawners while the HUD is in-game, and CheckComplete checks the win and fail
 * conditions and triggers enemy spawning. Most methods read missionControl and its hud directly.
 * CleanUp, ResetObjectives and ResetEnemySpawner return the level to a replayable state.
 */
using UnityEngine;
using System.Collections.Generic;

public class SQ_Level : MonoBehaviour
{

	/// <summary>
	/// Destroyed outright by ShowPreview, which does not check its entries for null.
	/// </summary>
	public List<GameObject> deleteForPreview = new List<GameObject>();
	public List<GameObject> spawnLocs = new List<GameObject>();

	public GameObject objectivesParent;
	public SQ_MissionControl missionControl;
	/// <summary>
	/// GatherChildren fills this only while it is empty, so a list filled in the inspector is kept
	/// as it is; CleanUp destroys these objects and clears the list.
	/// </summary>
	public List<SQ_Objective> objectives = new List<SQ_Objective>();

	public GameObject pickupItemsParent;
	public List<SQ_PickupItem> pickupItems = new List<SQ_PickupItem>();

	public GameObject enemiesParent;
	public SQ_EnemySpawner enemySpawner;

	/// <summary>
	/// GatherChildren does not search for spawners; SetupSpawners only wires up the ones assigned
	/// here.
	/// </summary>
	public List<SQ_ObjectiveSpawner> spawners = new List<SQ_ObjectiveSpawner>();

	public int id;
	public int scoreObjective = 5000;
	/// <summary>
	/// Compared with the HUD's curTime, which ends the level at zero. With playTimeInSeconds 60 and
	/// this value 50, enemy spawning starts after about ten seconds of play.
	/// </summary>
	public int enemyRevealTime = 50;
	public int playTimeInSeconds= 60;
	public string levelName = string.Empty;

	public SQ_TimeOfDay timeOfDay = SQ_TimeOfDay.AFTERNOON;

	public int objectivesComplete = 0;
	public Camera levelCamera;
	public List<RMXUTIL_ShowForEditor> visiblesInEditor = new List<RMXUTIL_ShowForEditor>();
	public bool useScoreObjective;

	private float m_creationTime;
	public bool levelComplete = false;

	/// <summary>
	/// Set only by GatherChildren once at least one objective exists; FixedUpdate does nothing
	/// until then.
	/// </summary>
	public bool m_ready;


	#region Overrides:

	// Use this for initialization
	void Start()
	{
		if (spawnLocs.Count < 1)
		{
			Debug.LogError("ERR >> Level SpawnLocs are missing");		
		}

	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	void FixedUpdate()
	{

		if (m_ready)
		{
			// Every spawner is asked to spawn and then refresh on each physics step while the HUD
			// is in-game; nothing in this class limits how often that happens.
			if (missionControl.hud.curUIState == RMXGUI_UI_State.inGame)
			{
				//spawn objectives from spawners
				for (int i = 0; i < spawners.Count; i++)
				{
					spawners[i].SpawnUnit(Vector3.zero, 0, true, false);
					spawners[i].UpdateFromLevel();
				}
			}
		}
	}

	#endregion

	public void SetupLevelCams()
	{
		// Records the start time and restarts the HUD clock before handing the HUD to each
		// editor-only helper, which is hidden when video record mode is on.
		m_creationTime = Time.time;
		ResetTime();

		if (missionControl != null)
		{
			//get all visibles for editor, and assign current editor mode
			RMXUTIL_ShowForEditor[] _editorVises = this.gameObject.GetComponentsInChildren<RMXUTIL_ShowForEditor>();
			bool _videoRecordMode = missionControl.hud.videoRecordMode;

			for (int i = 0; i < _editorVises.Length; i++)
			{
				_editorVises[i].hud = missionControl.hud;

				if (_videoRecordMode)
				{
					_editorVises[i].HideAll();
				}
			}
		}
	}

	//gathers objectives and props
	public void GatherChildren()
	{
		int i = 0;
		// Skipping the gather when objectives already exist keeps repeated calls from adding
		// duplicate entries.
		if (objectives.Count < 1)
		{

			SQ_Objective[] _objectives;
			// Without objectivesParent, the search covers the whole level hierarchy.
			if (objectivesParent == null)
			{
				_objectives = this.gameObject.GetComponentsInChildren<SQ_Objective>();
			}
			else
			{
				_objectives = objectivesParent.GetComponentsInChildren<SQ_Objective>();
			}
			
			
			for (i = 0; i < _objectives.Length; i++)
			{
				objectives.Add(_objectives[i]);
			}
		}

		// A level with no objectives never becomes ready, although its spawners are still wired up
		// below.
		if (objectives.Count > 0)
		{
			m_ready = true;
		}

		SetupSpawners();
	}

	public void ResetTime()
	{
		missionControl.hud.uiInGameHUD.ResetTime(playTimeInSeconds);
	}

	public void SetupSpawners()
	{
		Debug.Log("Setting up spawner " + this.gameObject.name);
		for (int i = 0; i < spawners.Count; i++)
		{
			spawners[i].parentLevel = this;
			if (spawners[i].parentLevel == null)
			{
				Debug.LogError("parentLevel is null for " + spawners[i].gameObject.name);
			}
			spawners[i].missionControl = missionControl;
			// Every spawner gets player one's input, whatever the player count.
			spawners[i].playerController = missionControl.player1Info.playerInput;

			// Static spawners take the shared prefab list from mission control, replacing any
			// prefabs assigned on the spawner itself.
			if (spawners[i].useStatic)
			{
				spawners[i].objStaticData = missionControl.objStaticData;
				spawners[i].objectivePrefabs = spawners[i].objStaticData.objectivePrefabs;
			}
		}

		if (enemySpawner != null)
		{
			enemySpawner.parentLevel = this;
		}

	}

	public Vector3 GetRandomObjectivePosition()
	{
		Vector3 _targetPos = Vector3.zero;

		if (objectives.Count > 0)
		{
			// The integer overload of Random.Range excludes its maximum, so with 4 objectives the
			// index is 0 to 3. An inactive pick gets one more random try, and if both fail the
			// result stays Vector3.zero.
			int _targetItem = Random.Range(0, objectives.Count);

			if (objectives[_targetItem] != null)
			{
				if (objectives[_targetItem].isActive)
				{
					_targetPos = objectives[_targetItem].gameObject.transform.position;
				}
				else
				{
					_targetItem = Random.Range(0, objectives.Count);
					if (objectives[_targetItem] != null)
					{
						if (objectives[_targetItem].isActive)
						{
							_targetPos = objectives[_targetItem].gameObject.transform.position;
						}
					}
				}
			}
		}
		return _targetPos;
	}

	public void CheckComplete()
	{
		int i = 0;

		if (!useScoreObjective)
		{
			int _completeCount = 0;
			for (i = 0; i < spawners.Count; i++)
			{
				if (spawners[i].isComplete)
				{
					_completeCount++;
				}
			}

			// With no spawners this compares 0 >= 0, so the level counts as complete straight
			// away.
			if (_completeCount >= spawners.Count)
			{
				levelComplete = true;
			}
		}
		
		int _playerDeadCount = 0;
		
		if (missionControl.player1Info.isDead)
		{
			_playerDeadCount++;
		}

		if (missionControl.player2Info.isDead)
		{
			_playerDeadCount++;
		}

		if (missionControl.player3Info.isDead)
		{
			_playerDeadCount++;
		}
		if (missionControl.player4Info.isDead)
		{
			_playerDeadCount++;
		}

		// The mission fails only when all four player slots report dead.
		if (_playerDeadCount >= 4)
		{
			missionControl.SetMissionFail();	
		}

		if (missionControl.hud.uiInGameHUD.curTime < enemyRevealTime)
		{
			// This runs on every call while time is below enemyRevealTime, so enemy spawning
			// repeats rather than firing once.
			SpawnEnemy();
		}

		if (missionControl.hud.uiInGameHUD.curTime <= 0f)
		{
			// Running out of time marks the level complete rather than failed.
			levelComplete = true;
		}

		if (useScoreObjective)
		{
			// Any single player reaching the target completes the level. Nothing in this method
			// sets levelComplete back to false; only CleanUp and ResetObjectives do.
			if (missionControl.hud.missionControl.player1Info.playerScore >= scoreObjective)
			{
				levelComplete = true;
			}

			if (missionControl.hud.missionControl.player2Info.playerScore >= scoreObjective)
			{
				levelComplete = true;
			}

			if (missionControl.hud.missionControl.player3Info.playerScore >= scoreObjective)
			{
				levelComplete = true;
			}

			if (missionControl.hud.missionControl.player4Info.playerScore >= scoreObjective)
			{
				levelComplete = true;
			}
		}
	}

	public void SpawnEnemy()
	{
		if (enemySpawner != null)
		{
			enemySpawner.SpawnEnemy();
		}
	}

	public void CleanUp()
	{
		// Spawners and the enemy spawner are cleared first, then the objective objects are
		// destroyed and the list is emptied so the next GatherChildren collects them again.
		CleanUpSpawners();
		ResetEnemySpawner();
		Debug.LogWarning(this.gameObject.name + " cleaning up..." + objectives.Count + " objectives");
		for (int i = 0; i < objectives.Count; i++)
		{
			Destroy(objectives[i].gameObject);
		}

		objectives.Clear();
		levelComplete = false;
	}

	public void HideDebugObjs()
	{
		if (missionControl.hud == null)
			return;

		// Unlike PrepForVideoRecord, this searches the children for helpers instead of using
		// visiblesInEditor.
		if (missionControl.hud.videoRecordMode)
		{

			//hide every editor-only helper object in this level
			RMXUTIL_ShowForEditor[] _debugObjs = this.GetComponentsInChildren<RMXUTIL_ShowForEditor>();
			for (int i = 0; i < _debugObjs.Length; i++)
			{
				_debugObjs[i].HideAll();
			}
		}
	}

	public void ResetObjectives()
	{


		for (int i = 0; i < objectives.Count; i++)
		{
			objectives[i].ResetObjective();
			// The objective's reference to mission control is set again after each reset.
			objectives[i].missionControl = missionControl;
		}
		levelComplete = false;
	}

	public void CleanUpSpawners()
	{
		for (int i = 0; i < spawners.Count; i++)
		{
			spawners[i].CleanUp();
			Debug.LogWarning(" > cleaning up spawner " + spawners[i].name);
		}
	}

	public void ResetEnemySpawner()
	{
		if (enemySpawner != null)
		{
			enemySpawner.Reset();
		}
	}

	public void ResetPickupItems()
	{
		
	}

	#region Preview

	public void PrepForVideoRecord()
	{
		for (int i = 0; i < visiblesInEditor.Count; i++)
		{
			visiblesInEditor[i].HideAll();
		}
	}

	public void ShowPreview(int previewLayer)
	{
		// invert all layers in the level to ingame representation

		int i = 0;
		// GetComponentsInChildren includes the level's own transform, so the root is moved to the
		// preview layer as well.
		foreach (Transform child in gameObject.GetComponentsInChildren<Transform>())
		{
			child.gameObject.layer = previewLayer;

		}

		for (i = 0; i < deleteForPreview.Count; i++)
		{
			DestroyImmediate(deleteForPreview[i].gameObject);
		}

		//invert all rigid bodies
		Rigidbody[] rigidBodys = gameObject.GetComponentsInChildren<Rigidbody>();
		// Bodies become kinematic with gravity off so the preview stays still; only BoxColliders
		// are disabled, and other collider types stay on.
		for (i = 0; i < rigidBodys.Length; i++)
		{
			rigidBodys[i].useGravity = false;
			rigidBodys[i].isKinematic = true;
		}

		//invert all colliders
		BoxCollider[] boxColliders = gameObject.GetComponentsInChildren<BoxCollider>();
		foreach (BoxCollider collider in boxColliders)
		{
			collider.enabled = false;
		}
	}

	public int ShowPreviewAuto(int previewLayer)
	{
		int _destroyed = 0;
		int i = 0;
		bool _deleteIt = false;

		// Children are collected once up front. Destroying a parent also removes its descendants,
		// and those later array entries then compare equal to null, so the check below skips them.
		// A matched "Spawners" object with three children adds 1 to the count, not 4.
		Transform[] _allChildren = gameObject.GetComponentsInChildren<Transform>();


		for (i = 0; i < _allChildren.Length; i++)
		{
			if (_allChildren[i] != null)
			{
				_allChildren[i].gameObject.layer = previewLayer;

				_deleteIt = false;

				if (_allChildren[i].name.EndsWith("_bg"))
				{
					_deleteIt = true;
				}
				else if (_allChildren[i].name.StartsWith("SCREEN_COLLISION"))
				{
					_deleteIt = true;
				}
				else if (_allChildren[i].name.StartsWith("pickupItems"))
				{
					_deleteIt = true;
				}
				else if (_allChildren[i].name.StartsWith("Spawners"))
				{
					_deleteIt = true;
				}
				else if (_allChildren[i].name.StartsWith("objectiveItems"))
				{
					_deleteIt = true;
				}
				else if (_allChildren[i].name.StartsWith("PlayerSpawnLoc"))
				{
					_deleteIt = true;
				}
				else if (_allChildren[i].name.StartsWith("enemyParent"))
				{
					_deleteIt = true;
				}
				else if (_allChildren[i].name.StartsWith("trees_layer"))
				{
					_deleteIt = true;
				}
				else if (_allChildren[i].name.StartsWith("ground_dirt_layer ("))
				{
					_deleteIt = true;
				}
				else if (_allChildren[i].name.StartsWith("ground_grass_layer ("))
				{
					_deleteIt = true;
				}

				if (_deleteIt)
				{
					DestroyImmediate(_allChildren[i].gameObject);
					_destroyed++;
				}
			}
		}

		//invert all rigid bodies
		Rigidbody[] rigidBodys = gameObject.GetComponentsInChildren<Rigidbody>();
		// This runs after the deletions, so bodies that were just destroyed are not touched.
		for (i = 0; i < rigidBodys.Length; i++)
		{
			rigidBodys[i].useGravity = false;
			rigidBodys[i].isKinematic = true;
		}

		//invert all colliders
		BoxCollider[] boxColliders = gameObject.GetComponentsInChildren<BoxCollider>();
		foreach (BoxCollider collider in boxColliders)
		{
			collider.enabled = false;
		}

		return _destroyed;
	}
	#endregion
}
