using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Build;

// sqrl_game: the character prefabs with their diets, the level prefabs with their ground, end walls and objective
// spawners, and each level's enemy: the hawk with the time-slow zone, teleporters and pickup items of the first
// level, the boss of the second, the bouncing enemy and the stop zone of the third.
public static partial class Scenes
{
	// the species the character select offers, with the names of their prefabs and HUD icons, how they play as CPU
	// and their diet (SQ_CharStaticData's dDiet)
	static readonly (SQ_CharType type, string name, SQ_NPCAIType ai, SQ_DietType diet)[] Species = {
		(SQ_CharType.SQUIRREL, "squirrel", SQ_NPCAIType.RANDOM, SQ_DietType.HERBIVORE),
		(SQ_CharType.RED_SQRL, "red_squirrel", SQ_NPCAIType.RANDOM, SQ_DietType.OMNIVORE),
		(SQ_CharType.FOX_SQRL, "fox_squirrel", SQ_NPCAIType.OBJECTIVE_GATHER, SQ_DietType.OMNIVORE),
		(SQ_CharType.EASTERN_GREY_SQRL, "eastern_grey_squirrel", SQ_NPCAIType.AVOID_PLAYER, SQ_DietType.OMNIVORE),
		(SQ_CharType.SOUTHERN_FLYING_SQRL, "southern_flying_squirrel", SQ_NPCAIType.FOLLOW_PLAYER, SQ_DietType.HERBIVORE),
		(SQ_CharType.CHIPMUNK, "chipmunk", SQ_NPCAIType.OBJECTIVE_GATHER, SQ_DietType.HERBIVORE),
		(SQ_CharType.PLUM, "plum", SQ_NPCAIType.RANDOM, SQ_DietType.OMNIVORE),
		(SQ_CharType.ALPACA, "alpaca", SQ_NPCAIType.FOLLOW_PLAYER, SQ_DietType.HERBIVORE),
		(SQ_CharType.RANDOM, "random", SQ_NPCAIType.RANDOM, SQ_DietType.OMNIVORE),
	};

	// every sequence a player's atlas is asked to play
	static readonly string[] PlayerSequences = {
		"idle", "walk", "walk_attack_ranged", "walk_attack_ranged_boom", "run", "run_attack_ranged", "run_attack_ranged_boom", "slide",
		"jump", "jump_in", "jump_mid", "jump_out", "jump_down", "jump_attack_ranged", "jump_attack_ranged_boom", "attack_ranged",
		"attack_ranged_boom", "catch", "miss", "eat_bad", "dmg", "crouch_idle", "crouch_walk", "crouch_attack_ranged",
		"crouch_attack_ranged_boom", "death", "dead", "sleep", "look",
	};

	static void Levels(SQ_MissionControl mission) {
		// the prefab list is in the project's (alphabetical) order, the offered species in the menu's
		foreach (var s in Species) hud.charData.availableCharTypes.Add(s.type);
		foreach (var s in Species.OrderBy(s => s.name)) hud.charData.charPrefabs.Add(CharPrefab(s.name, s.ai, s.diet));
		mission.plyrDefaultPrefab = CharPrefab("default", SQ_NPCAIType.RANDOM, SQ_DietType.OMNIVORE);

		GameObject acorn = ObjectivePrefab("acorn", SQ_ObjectiveType.ACORN, SQ_DietType.OMNIVORE);
		GameObject walnut = ObjectivePrefab("walnut", SQ_ObjectiveType.WALNUT, SQ_DietType.HERBIVORE);
		GameObject grass = ObjectivePrefab("grass", SQ_ObjectiveType.GRASS, SQ_DietType.HERBIVORE);
		GameObject poop = ObjectivePrefab("poop", SQ_ObjectiveType.POOP, SQ_DietType.DEADLY);
		dietData.availableObjectiveTypes = new List<SQ_ObjectiveType> { SQ_ObjectiveType.ACORN, SQ_ObjectiveType.WALNUT, SQ_ObjectiveType.GRASS, SQ_ObjectiveType.POOP };
		dietData.objectivePrefabs = new List<GameObject> { acorn, walnut, grass, poop };

		// level 0 ends by the clock and holds the hawk, the time-slow zone, teleporters and pickups;
		// level 1 ends at a score goal and holds the boss; level 2 spawns a random mix and holds the bouncing enemy
		// that walks left into the stop zone
		SQ_Level l0 = Level(0, "Evergreen Forest 1", 30, false);
		Spawner(l0, "SpawnerAcorn", -4f, acorn);
		Spawner(l0, "SpawnerWalnut", 0f, walnut);
		Spawner(l0, "SpawnerGrass", 4f, grass);
		Spawner(l0, "SpawnerPoop", 8f, poop);
		Hazards(l0);
		SQ_Level l1 = Level(1, "Evergreen Forest 2", 60, true);
		// a goal the best player reaches about half way through, well after the boss comes
		l1.scoreObjective = 1000;
		Spawner(l1, "SpawnerAcorn", -3f, acorn);
		Spawner(l1, "SpawnerWalnut", 3f, walnut);
		// the boss stands between the spawners, switching between idle, walk and attack, and hits players that walk into it
		SQ_Enemy boss = Enemy(l1, "lynx", SQ_EnemyAIType.BOSS, SQ_EnemyType.LYNX, 0f, false);
		boss.damageValue = 2f;
		boss.useAttackAnim = true;
		SQ_Level l2 = Level(2, "Evergreen Forest 3", 45, false);
		Spawner(l2, "SpawnerMix", 0f);
		// the bouncing enemy is pooled, so it moves itself, and bounces low off the ground and the players it hurts
		SQ_Enemy ball = Enemy(l2, "badger", SQ_EnemyAIType.BOUNCING, SQ_EnemyType.BADGER, 13f, true);
		ball.isPooled = true;
		ball.moveSpeed = 0.05f;
		ball.jumpHeight = 4f;
		GameObject stop = Obj("enemyStop", l2.enemiesParent.transform, -14.5f, 0.5f);
		stop.AddComponent<BoxCollider>().isTrigger = true;
		stop.AddComponent<SQ_EnemyStop>();
		mission.levelPrefabs = new List<GameObject> { l0.gameObject, l1.gameObject, l2.gameObject };
	}

	// a character: a box body on the ground, its sprite atlas on a child; the fox squirrel runs
	static GameObject CharPrefab(string name, SQ_NPCAIType ai, SQ_DietType diet) {
		GameObject root = Engine.Prefab("sq_plyr_" + name + "_pre");
		SQ_Player_Sprite p = root.AddComponent<SQ_Player_Sprite>();
		p.npc_aiType = ai;
		p.dietType = diet;
		p.runLock = name == "fox_squirrel";
		p.rb = root.AddComponent<Rigidbody>();
		p.bc = root.AddComponent<BoxCollider>();
		p.bc.center = new Vector3(0f, 0.5f, 0f);
		p.audSrc = root.AddComponent<AudioSource>();
		p.animGO = Quad("anim", root.transform, 0f, 0.5f).gameObject;
		p.anim = p.animGO.AddComponent<RMXVFX_Atlas>();
		p.anim.useMatInstance = true;
		p.animGO.GetComponent<MeshRenderer>().sharedMaterial.mainTexture = Tex(name + "_atlas", 512);
		AddSequences(p.anim, PlayerSequences, 2);
		if (name.Contains("squirrel")) p.edibleTypes.Add(SQ_ObjectiveType.WALNUT);
		return root;
	}

	// a food item: it falls from its spawner, lands and becomes a trigger the players eat from
	static GameObject ObjectivePrefab(string name, SQ_ObjectiveType type, SQ_DietType diet) {
		GameObject root = Engine.Prefab("sq_pck_" + name + "_pre");
		root.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = name };
		root.AddComponent<MeshRenderer>().sharedMaterial = Mat();
		SQ_Objective o = root.AddComponent<SQ_Objective>();
		o.objectiveType = type;
		o.dietType = diet;
		o.bc = root.AddComponent<BoxCollider>();
		o.bc.size = new Vector3(0.6f, 0.6f, 1f);
		o.rb = root.AddComponent<Rigidbody>();
		o.audFXClip = Clip("sq_obj_" + name + "_snd");
		return root;
	}

	static SQ_Level Level(int id, string levelName, int seconds, bool scoreGoal) {
		GameObject root = Engine.Prefab("sq_level_" + id + "_pre");
		SQ_Level level = root.AddComponent<SQ_Level>();
		level.id = id;
		level.levelName = levelName;
		level.playTimeInSeconds = seconds;
		level.useScoreObjective = scoreGoal;
		level.enemyRevealTime = seconds - 5;

		GameObject ground = Quad("ground", root.transform, 0f, -0.5f).gameObject;
		ground.transform.localScale = new Vector3(30f, 1f, 4f);
		ground.AddComponent<BoxCollider>();
		// the level's bounds (named as the stage preview drops them): a tall wall at each end of the ground holds the players in
		for (int side = -1; side <= 1; side += 2)
			Obj(side < 0 ? "SCREEN_COLLISION_left" : "SCREEN_COLLISION_right", root.transform, side * 15.5f, 9.5f).AddComponent<BoxCollider>().size = new Vector3(1f, 20f, 4f);
		Obj("level_bg", root.transform, 0f, 3f, 5f);
		for (int i = 0; i < 4; i++) {
			GameObject loc = Obj("PlayerSpawnLoc" + (i + 1), root.transform, -6f + i * 4f, 1f);
			level.spawnLocs.Add(loc);
			level.deleteForPreview.Add(loc);
		}
		level.objectivesParent = Obj("objectiveItems", root.transform);
		level.deleteForPreview.Add(level.objectivesParent);
		// an inert item the level finds its objectives by until the spawners add theirs
		SQ_Objective seed = Obj("objectiveSeed", level.objectivesParent.transform).AddComponent<SQ_Objective>();
		seed.isActive = false;
		level.enemiesParent = Obj("enemyParent", root.transform);
		level.deleteForPreview.Add(level.enemiesParent);
		level.pickupItemsParent = Obj("pickupItems", root.transform);
		level.deleteForPreview.Add(level.pickupItemsParent);
		return level;
	}

	// a spawner of one item, or (with none named) of a random mix of the static data's items
	static void Spawner(SQ_Level level, string name, float x, GameObject prefab = null) {
		GameObject go = Obj(name, level.transform, x, 5f);
		SQ_ObjectiveSpawner s = go.AddComponent<SQ_ObjectiveSpawner>();
		s.m_singlePrefabMode = prefab != null;
		s.unitPrefab = prefab;
		s.useStatic = true;
		s.spawnLocOffset = new Vector3(1.5f, 0f, 0f);
		s.spawnFrequency = 119;
		s.poolSize = 10;
		level.spawners.Add(s);
		level.deleteForPreview.Add(go);
	}

	// the hawk that comes at the reveal time from the right and walks left past the players; the walk-in
	// teleporter sends players and enemies to the right end, where the time-slow zone kills enemies; the push
	// teleporter needs Up; two pickup items
	static void Hazards(SQ_Level level) {
		SQ_Enemy e = Enemy(level, "hawk", SQ_EnemyAIType.HORIZONTAL_LOOP, SQ_EnemyType.HAWK, 13f, false);
		e.moveSpeed = 0.5f;
		e.maxTravelDist = 30f;
		e.willCarryAwayPlayer = true;
		e.playerHolder = Obj("playerHolder", e.transform, 0f, 1f);

		GameObject slow = Obj("enemyTimeSlow", level.enemiesParent.transform, 14.5f, 0.5f);
		slow.AddComponent<BoxCollider>().isTrigger = true;
		slow.AddComponent<SQ_EnemyTimeSlow>();

		Teleporter(level, "teleporterWalkIn", -10f, 14f, false);
		Teleporter(level, "teleporterPushUp", 9f, -8f, true);

		PickupItem(level, "pickupSpeedUp", -4f, SQ_PickupItemType.SPEED_UP);
		PickupItem(level, "pickupMassDown", 4f, SQ_PickupItemType.MASS_DOWN);
	}

	// an enemy prefab and the level's spawner that puts it at x at the reveal time, facing left: a solid body
	// falls and hits by collision, else it is a kinematic trigger
	static SQ_Enemy Enemy(SQ_Level level, string name, SQ_EnemyAIType ai, SQ_EnemyType type, float x, bool solid) {
		GameObject enemy = Engine.Prefab("sq_enemy_" + name + "_pre");
		SQ_Enemy e = enemy.AddComponent<SQ_Enemy>();
		e.enemyModel = Quad("enemyModel", enemy.transform, 0f, 0.5f).gameObject;
		e.enemyAIType = ai;
		e.enemyType = type;
		e.fx_damage = Particles("fx_damage", enemy.transform);
		e.fx_death = Particles("fx_death", enemy.transform);
		e.anim = enemy.AddComponent<Animator>();
		e.audFXClip = Clip("sq_enemy_" + name + "_snd");
		Rigidbody rb = enemy.AddComponent<Rigidbody>();
		rb.isKinematic = !solid;
		rb.useGravity = solid;
		BoxCollider bc = enemy.AddComponent<BoxCollider>();
		bc.center = new Vector3(0f, 0.5f, 0f);
		bc.isTrigger = !solid;

		GameObject spawnerGO = Obj("enemySpawner", level.enemiesParent.transform);
		SQ_EnemySpawner spawner = spawnerGO.AddComponent<SQ_EnemySpawner>();
		spawner.enemyPrefab = enemy;
		spawner.enemySpawnLoc = Obj("enemySpawnLoc", spawnerGO.transform, x, 0.01f);
		level.enemySpawner = spawner;
		return e;
	}

	static void Teleporter(SQ_Level level, string name, float x, float toX, bool pushToUse) {
		GameObject go = Obj(name, level.transform, x, 0.5f);
		go.AddComponent<BoxCollider>().isTrigger = true;
		SQ_Teleporter t = go.AddComponent<SQ_Teleporter>();
		t.destination = Obj(name + "Destination", level.transform, toX, 0.01f);
		t.pushToUse = pushToUse;
		t.acceptEnemies = !pushToUse;
	}

	static void PickupItem(SQ_Level level, string name, float x, SQ_PickupItemType type) {
		GameObject go = Obj(name, level.pickupItemsParent.transform, x, 0.5f);
		go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = name };
		go.AddComponent<MeshRenderer>().sharedMaterial = Mat();
		SQ_PickupItem p = go.AddComponent<SQ_PickupItem>();
		p.pickupItemType = type;
		// an UP item raises what it names, a DOWN item lowers it
		p.value = type == SQ_PickupItemType.SPEED_DOWN || type == SQ_PickupItemType.MASS_DOWN ? -0.02f : 0.02f;
		p.valueTxtMesh = RenderedText(name + "TXT", go.transform, 0f, 0.5f);
		p.fx_explode = Particles("fx_explode", go.transform);
		p.fx_damage = Particles("fx_damage", go.transform);
		p.audFXClip = Clip(name + "_snd");
		level.pickupItems.Add(p);
	}
}
