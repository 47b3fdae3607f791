/*
 * Checks enemies, kill zones, teleporters and pickup items in a mission started through GameTest's
 * menus. Enemies come either from the level's spawner, awaited by WaitForEnemy, or from
 * SpawnEnemy, which instantiates the spawner's prefab under the level's enemies parent outside the
 * spawner's schedule. Tests advance game time with wait commands, or with Engine.Frame for single
 * frames, and then read positions, states, health and lives.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: enemies, kill zones, teleporters and pickup items in a mission.
public class HazardTests : GameTest
{
	SQ_EnemySpawner spawner { get { return mission.curLevel.enemySpawner; } }

	/// <summary>
	/// Polls in half-second steps, at most 20 of them (10 s of game time), until the spawner sets
	/// enemyUnit, and fails the test if no enemy has appeared.
	/// </summary>
	SQ_Enemy WaitForEnemy() {
		for (int i = 0; i < 20 && spawner.enemyUnit == null; i++) Play("wait 0.5");
		Assert.NotNull(spawner.enemyUnit);
		return spawner.enemyUnit;
	}

	[Fact]
	public void TheEnemyComesAtTheRevealTimeAndWalksTheWayItFaces() {
		StartMission(4);
		Play("wait 3");
		Assert.Null(spawner.enemyUnit);
		SQ_Enemy e = WaitForEnemy();
		// The clock counts down, so a current time below enemyRevealTime means the reveal point
		// has already passed.
		Assert.True(hud.uiInGameHUD.curTime < mission.curLevel.enemyRevealTime);
		Assert.Equal(mission.curLevel.enemiesParent.transform, e.transform.parent);
		float x = e.transform.position.x;
		Play("wait 1");
		// Facing left shows as a mirrored model with a negative x scale, and the enemy has also
		// moved more than one unit toward negative x.
		Assert.True(e.facingLeft);
		Assert.True(e.enemyModel.transform.localScale.x < 0f);
		Assert.True(e.transform.position.x < x - 1f);
		AssertNoException();
	}

	/// <summary>
	/// Places the prefab at (x, 0.01, 0), just above the ground, with the given AI type and a link
	/// back to the spawner; callers wait briefly before relying on the new enemy.
	/// </summary>
	SQ_Enemy SpawnEnemy(SQ_EnemyAIType type, float x) {
		GameObject go = Object.Instantiate(spawner.enemyPrefab, new Vector3(x, 0.01f, 0f), Quaternion.identity);
		go.transform.parent = mission.curLevel.enemiesParent.transform;
		SQ_Enemy e = go.GetComponent<SQ_Enemy>();
		e.enemyAIType = type;
		e.parentSpawner = spawner;
		return e;
	}

	[Fact]
	public void EnemiesMoveByTheirAIType() {
		StartMission(4);
		SQ_Enemy mover = SpawnEnemy(SQ_EnemyAIType.MOVER, -3f);
		SQ_Enemy vertical = SpawnEnemy(SQ_EnemyAIType.VERTICAL, -8f);
		SQ_Enemy aerial = SpawnEnemy(SQ_EnemyAIType.HORIZONTAL_LOOP_AERIAL, 11f);
		SQ_Enemy boss = SpawnEnemy(SQ_EnemyAIType.BOSS, 12f);
		Play("wait 0.1");
		Vector3 m0 = mover.transform.position, v0 = vertical.transform.position, a0 = aerial.transform.position;
		// The boss is turned 40 degrees about the up axis here, and the last check expects its yaw
		// back at 0.
		boss.transform.rotation = Quaternion.AngleAxis(40f, Vector3.up);
		System.Collections.Generic.HashSet<SQ_AnimState> bossStates = new System.Collections.Generic.HashSet<SQ_AnimState>();
		float moved = 0f;
		for (int i = 0; i < 40; i++) {
			Play("wait 0.25");
			bossStates.Add(boss.curState);
			// At i == 19, twenty quarter-second waits have run, which is 5 s; the mover's
			// displacement must then round to moveSpeed × 20, so a moveSpeed of 0.1 would need a
			// value close to 2.
			if (i == 19) moved = mover.transform.position.x - m0.x;
		}
		Assert.Equal(mover.moveSpeed * 20, moved, 0);
		Assert.True(vertical.transform.position.y > v0.y + 0.3f);
		Assert.Equal(a0, aerial.transform.position);
		// Stepping 180 single frames at a raised updateRate, and sampling each one, keeps
		// short-lived boss states such as the ranged attack from being missed.
		boss.updateRate = 60f;
		for (int i = 0; i < 180; i++) {
			Engine.Frame();
			bossStates.Add(boss.curState);
		}
		Assert.Contains(SQ_AnimState.ATTACK_RANGED, bossStates);
		Assert.Contains(SQ_AnimState.WALK, bossStates);
		Assert.Contains(SQ_AnimState.IDLE, bossStates);
		Assert.Equal(0f, boss.transform.eulerAngles.y, 2);
		AssertNoException();
	}

	[Fact]
	public void TheEnemyHurtsCarriesOffAndOnItsDeathReturnsAPlayerItKilled() {
		StartMission(4);
		SQ_Enemy e = WaitForEnemy();
		SQ_Player_Sprite p4 = P(4);
		// Half a point of health, so a single hit kills player 4 and the enemy carries it off.
		mission.player4Info.health = 0.5f;
		float lives = mission.player4Info.lives;
		for (int i = 0; i < 20 && !p4.isBeingCarried; i++) Play("wait 0.25");
		Assert.Contains(p4, e.playersKilled);
		Assert.True(e.isCarryingPlayer);
		Assert.Equal(lives - 1, mission.player4Info.lives);
		Play("wait 1");
		// While it is carried, player 4's x follows the enemy's playerHolder.
		Assert.Equal(e.playerHolder.transform.position.x, p4.transform.position.x, 1);

		SQ_Player_Sprite p3 = P(3);
		Play("wait 2");
		Assert.Equal(mission.player3Info.maxHealth - e.damageValue, mission.player3Info.health);

		// Moving the enemy onto enemyTimeSlow destroys it, and its carried player is freed at
		// spawnLocs[3], the fourth spawn location, which matches player 4.
		e.transform.position = GameObject.Find("enemyTimeSlow").transform.position;
		Play("wait 0.1");
		Assert.True(e == null);
		Assert.False(mission.player4Info.playerInput.isBeingCarried);
		Assert.Equal(mission.curLevel.spawnLocs[3].transform.position.x, mission.player4Info.playerInput.transform.position.x, 1);
		// The list is read through the same reference after e == null has held, so the enemy
		// empties this list when it dies.
		Assert.Empty(e.playersKilled);
		AssertNoException();
	}

	[Fact]
	public void TheLevel1BossHurtsAPlayerThatWalksIntoIt() {
		StartMission(1, 1);
		SQ_Enemy boss = WaitForEnemy();
		Assert.Equal(SQ_EnemyAIType.BOSS, boss.enemyAIType);
		// Holds the boss's damageValue in default string form; the loop waits up to 5 s for this
		// text to appear in the log.
		string hit = " AcceptDamage( " + boss.damageValue + " )";
		for (int i = 0; i < 20 && !log.Contains(hit); i++) Play("wait 0.25");
		Assert.Contains(hit, log);
		AssertNoException();
	}

	[Fact]
	public void TheLevel2BouncerHurtsPlayersWithItsSolidBodyAndDiesInTheStopZone() {
		StartMission(4, 2);
		SQ_Enemy e = WaitForEnemy();
		float top = 0f;
		// Tracks the bouncer's highest point for up to 15 s, and the loop ends once the stop zone
		// destroys it.
		for (int i = 0; i < 60 && e != null; i++) {
			top = System.Math.Max(top, e.transform.position.y);
			Play("wait 0.25");
		}
		Assert.True(e == null);
		Assert.True(e.isDead && e.fx_death.isPlaying);
		Assert.True(top > 0.5f);
		for (int p = 1; p <= 4; p++) Assert.Equal(P(p).playerData.maxHealth - e.damageValue, P(p).playerData.health);
		AssertNoException();
	}

	[Fact]
	public void TheStopZoneRemovesTheEnemyItStopsAndAReplayEveryEnemySpawned() {
		StartMission(4, 2);
		// With the pool set to three, three enemies are expected under the parent once the first
		// one is revealed.
		spawner.poolSize = 3;
		WaitForEnemy();
		SQ_Enemy[] es = mission.curLevel.enemiesParent.GetComponentsInChildren<SQ_Enemy>();
		Assert.Equal(3, es.Length);
		// Picks one that is not the spawner's current enemyUnit, so that a pooled enemy is the one
		// that meets the stop zone.
		SQ_Enemy first = es.First(e => e != spawner.enemyUnit);
		first.transform.position = GameObject.Find("enemyStop").transform.position;
		Play("wait 0.1");
		Assert.True(first == null);
		Assert.Equal(2, es.Count(e => e != null));
		hud.MoveToCurrentLevel();
		Play("wait 0.05");
		Assert.All(es, e => Assert.True(e == null));
	}

	[Fact]
	public void ADeadEnemyHurtsNoOneAndAResetOneCanBeHitAgain() {
		StartMission(4, 2);
		mission.curLevel.enemyRevealTime = 0;
		SQ_Enemy dead = SpawnEnemy(SQ_EnemyAIType.STATIONARY, -4f);
		SQ_Enemy h = SpawnEnemy(SQ_EnemyAIType.HORIZONTAL, 6f);
		SQ_Enemy v = SpawnEnemy(SQ_EnemyAIType.VERTICAL, 10f);
		Play("wait 0.1");
		dead.Kill();
		// player 1 walks into its body
		Play("hold C", "wait 1", "release C");
		Assert.Equal(mission.player1Info.maxHealth, mission.player1Info.health);

		// Kill followed by Reset must re-enable the collider and make the rigidbody non-kinematic
		// again.
		foreach (SQ_Enemy e in new[] { h, v }) {
			e.Kill();
			e.Reset();
			Assert.True(e.GetComponent<Collider>().enabled);
			Assert.False(e.GetComponent<Rigidbody>().isKinematic);
		}
		AssertNoException();
	}

	[Fact]
	public void TeleportersMovePlayersAndEnemies() {
		StartMission(4);
		SQ_Player_Sprite p1 = P(1);
		p1.transform.position = GameObject.Find("teleporterWalkIn").transform.position;
		Play("wait 0.1");
		Assert.Equal(14f, p1.transform.position.x, 1);

		SQ_Player_Sprite p2 = P(2);
		p2.transform.position = GameObject.Find("teleporterPushUp").transform.position;
		Play("wait 0.1");
		Assert.Equal(9f, p2.transform.position.x, 1);
		// Entering the push-up teleporter leaves the player at x ≈ 9 with only the teleporter
		// recorded; the move to x ≈ -8 comes when Up is released.
		Assert.NotNull(p2.teleporter);
		p2.InputUpBtnUp();
		Assert.Equal(-8f, p2.transform.position.x, 1);

		SQ_Enemy e = SpawnEnemy(SQ_EnemyAIType.STATIONARY, 0f);
		Play("wait 0.1");
		e.transform.position = GameObject.Find("teleporterWalkIn").transform.position;
		Play("wait 0.1");
		Assert.True(e.isDead);
	}

	[Fact]
	public void PickupItemsSetTheirModUntilTheCooldownEnds() {
		StartMission(4);
		mission.curLevel.enemyRevealTime = 0;
		SQ_Player_Sprite p1 = P(1);
		SQ_PickupItem speedUp = GameObject.Find("pickupSpeedUp").GetComponent<SQ_PickupItem>();
		p1.transform.position = new Vector3(speedUp.transform.position.x, 0f, 0f);
		Play("wait 0.1");
		Assert.Same(speedUp, p1.curPickupItem);
		Assert.Equal("0.02", speedUp.valueTxtMesh.text);
		Assert.True(speedUp.valueTxtMesh.color.a < 1f);
		Play("M");
		Assert.True(hud.uiInGameHUD.p1InModCooldown);
		Assert.Equal(hud.sndManager.inGmEatGoodPickup, hud.sndManager.audSrc.clip);
		float x0 = p1.transform.position.x;
		Play("hold C", "wait 1", "release C");
		// Unmodified walking covers 60 × moveSpeed in one second, and the speed mod must push this
		// past 1.5 times that distance.
		Assert.True(p1.transform.position.x - x0 > 60 * p1.moveSpeed * 1.5f);

		SQ_Player_Sprite p2 = P(2);
		SQ_PickupItem massDown = GameObject.Find("pickupMassDown").GetComponent<SQ_PickupItem>();
		p2.transform.position = new Vector3(massDown.transform.position.x, 0f, 0f);
		Play("wait 0.1");
		// Player 2 eats through a direct call to its fire handler, with the M key forced up first.
		Input.SetKey(KeyCode.M, false);
		p2.InputFireBtnDown();
		Assert.True(hud.uiInGameHUD.p2InModCooldown);
		Assert.Equal(hud.sndManager.inGmEatBadPickup, hud.sndManager.audSrc.clip);
		Assert.True(p2.rb.mass < p2.startMass);

		// the cooldown ends: the old speed and mass
		Play("wait 11");
		Assert.False(hud.uiInGameHUD.p1InModCooldown);
		Assert.Equal(p2.startMass, p2.rb.mass);
		x0 = p1.transform.position.x;
		Play("hold C", "wait 1", "release C");
		Assert.Equal(x0 + 60 * p1.moveSpeed, p1.transform.position.x, 1);
		AssertNoException();
	}

	[Fact]
	public void APickupItemWithoutAValueTextStarts() {
		StartMission(4);
		GameObject go = new GameObject("pickupPlain");
		go.transform.parent = mission.curLevel.pickupItemsParent.transform;
		go.AddComponent<SQ_PickupItem>();
		Play("wait 0.1");
		AssertNoException();
	}

	[Fact]
	public void AReplayedLevelSpawnsItsEnemyAgain() {
		StartMission(4);
		WaitForEnemy();
		// alreadySpawned counts the level's spawns; MoveToCurrentLevel sets it back to zero, and a
		// new enemy appears once the intro plays again.
		Assert.Equal(1, spawner.alreadySpawned);
		hud.MoveToCurrentLevel();
		Assert.Equal(0, spawner.alreadySpawned);
		hud.SwitchUIState(RMXGUI_UI_State.inGame_mission_intro);
		Play("wait 5");
		WaitForEnemy();
	}
}
