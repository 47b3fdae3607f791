/*
 * Checks play inside a mission: movement from keys and pad axes, jumping, crouching, eating and
 * scoring, damage, death and respawn, CPU players, the clock and HUD bars, and how item spawners
 * refill their pools. Movement is measured over one-second holds, where the assertions treat
 * moveSpeed as distance per frame at 60 frames a second. Eating uses LandedItem from GameTest and
 * StandOn to put a player on an item before pressing M.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: in-game play: moving, jumping, eating, scoring, AI players, the in-game HUD, damage, death and respawn.
public class PlayTests : GameTest
{
	/// <summary>
	/// Puts the player on the ground at the item's x and checks that, after one short wait, the
	/// item is the player's current objective.
	/// </summary>
	void StandOn(SQ_Player_Sprite p, SQ_Objective item) {
		p.transform.position = new Vector3(item.transform.position.x, 0f, 0f);
		Play("wait 0.05");
		Assert.Same(item, p.curObjectiveItem);
	}

	[Fact]
	public void KeysWalkTurnJumpLandAndCrouchTheHumanPlayer() {
		StartMission();
		SQ_Player_Sprite p1 = P(1);
		float x0 = p1.transform.position.x;
		Play("hold C", "wait 1");
		Assert.Equal(SQ_AnimState.WALK, p1.curState);
		Assert.Equal(x0 + 60 * p1.moveSpeed, p1.transform.position.x, 1);
		Play("release C");
		Assert.Equal(SQ_AnimState.IDLE, p1.curState);
		// Z walks left, and the turn shows as a negative x scale on animGO.
		Play("hold Z", "wait 0.1", "release Z");
		Assert.True(p1.facingLeft);
		Assert.True(p1.animGO.transform.localScale.x < 0f);

		Play("Period");
		Assert.Equal(1, p1.jumpCount);
		// Period jumps: the jump count is 1 and the upward velocity is close to jumpHeight.
		Assert.True(p1.rb.velocity.y > p1.jumpHeight - 1f);
		Play("wait 2");
		// Two seconds later the player has landed, with the jump count back at 0 and y back at 0.
		Assert.Equal(0, p1.jumpCount);
		Assert.Equal(0f, p1.transform.position.y, 2);
		Assert.Equal(SQ_AnimState.IDLE, p1.curState);

		// E crouches and Q stands up again.
		Play("E");
		Assert.Equal(SQ_AnimState.CROUCH_IDLE, p1.curState);
		Play("Q");
		Assert.Equal(SQ_AnimState.IDLE, p1.curState);
		AssertNoException();
	}

	[Fact]
	public void ThePadsAxisAndButtonsDriveThePlayerByItsLayout() {
		StartMission();
		SQ_Player_Sprite p1 = P(1);
		float x0 = p1.transform.position.x;
		// With this layout a positive P1 X axis walks left, and button 1 jumps.
		Play("axis P1 X axis 1", "wait 0.5");
		Assert.True(p1.facingLeft);
		Assert.True(p1.transform.position.x < x0 - 0.3f);
		Play("axis P1 X axis 0", "button P1 button 1");
		Assert.Equal(1, p1.jumpCount);
	}

	[Fact]
	public void ARunnerRuns() {
		BootToMainMenu();
		Play("Return", "wait 0.2");
		Click(hud.uiCharSelectScreen.uiPlayer1SpeciesBtn);
		// The second click on the species button reaches FOX_SQRL, a species that runs rather than
		// walks.
		Click(hud.uiCharSelectScreen.uiPlayer1SpeciesBtn);
		Assert.Equal(SQ_CharType.FOX_SQRL, mission.player1Info.playerType);
		Click(hud.uiCharSelectScreen.uiContinueBtn);
		Click(hud.uiStageSelectScreen.uiContinueBtn);
		// Four and a half seconds cover the mission intro.
		Play("wait 4.5", "hold C", "wait 1");
		Assert.Equal(SQ_AnimState.RUN, P(1).curState);
	}

	[Fact]
	public void TheHerbivoreSquirrelsGrassAndFavouriteWalnutScoreComboAndHealAndTheItemPopsItsValue() {
		StartMission(4);
		SQ_Player_Sprite p1 = P(1);
		// Health starts at 5 so that the heal is visible: 5 rises to 5.25.
		mission.player1Info.health = 5f;
		SQ_Objective grass = LandedItem(SQ_ObjectiveType.GRASS);
		StandOn(p1, grass);
		Play("M");
		Assert.Equal(100f, mission.player1Info.playerScore);
		Assert.Equal("P1-100", hud.uiInGameHUD.uiP1ScoreTxt.text);
		Assert.Equal("1 COMBO!", hud.uiInGameHUD.uiComboTxt.text);
		Assert.Equal(5.25f, mission.player1Info.health, 3);
		Assert.True(grass.objectiveComplete);
		// The eaten item pops its value of 100 as popcorn text, plays its good-food effect and is
		// deactivated a second later.
		Assert.Equal("100", grass.valueTxtMesh.text);
		Assert.NotNull(grass.valueTxtMesh.GetComponent<RMXVFX_PopcornTextMesh>());
		Assert.True(grass.fx_edible_good_explode.isPlaying);
		Play("wait 1");
		Assert.False(grass.gameObject.activeSelf);

		// a crouching player eats too
		SQ_Objective walnut = LandedItem(SQ_ObjectiveType.WALNUT);
		StandOn(p1, walnut);
		Play("E");
		Assert.Equal(SQ_AnimState.CROUCH_IDLE, p1.curState);
		Play("M");
		// A second favoured food, eaten while crouching, adds another 100 and raises the combo to
		// 2.
		Assert.Equal(200f, mission.player1Info.playerScore);
		Assert.Equal(2, hud.uiInGameHUD.comboAmount);
		AssertNoException();
	}

	[Fact]
	public void BadDeadlyAndLastLifeFood() {
		StartMission();
		mission.curLevel.enemyRevealTime = 0;
		SQ_Player_Sprite p1 = P(1);
		// bad food (the squirrel's acorn): a quarter of its value, the combo broken, damage
		StandOn(p1, LandedItem(SQ_ObjectiveType.ACORN));
		Play("M");
		Assert.Equal(25f, mission.player1Info.playerScore);
		Assert.Equal(0, hud.uiInGameHUD.comboAmount);
		// The acorn also costs a quarter point of health.
		Assert.Equal(mission.player1Info.maxHealth - 0.25f, mission.player1Info.health, 3);
		Play("wait 0.5");

		// deadly food kills: a life is lost and the player dies
		StandOn(p1, LandedItem(SQ_ObjectiveType.POOP));
		Play("M");
		// Lives drop to 2 and health to 0.
		Assert.Equal(2f, mission.player1Info.lives);
		Assert.Equal(0f, mission.player1Info.health);
		Play("wait 1");
		Assert.Equal(SQ_AnimState.DEAD, p1.curState);
		Play("hold C", "wait 0.5", "release C");
		// Held input does nothing while the player is dead.
		Assert.Equal(SQ_AnimState.DEAD, p1.curState);

		// out of lives: no respawn
		Play("wait 8");
		// Eight seconds later, with lives left, the player has respawned.
		Assert.Equal(SQ_AnimState.IDLE, p1.curState);
		mission.player1Info.lives = 0f;
		p1.Kill();
		Play("wait 9");
		// Kill at zero lives takes lives to -1, and 9 s later the player is still DEAD.
		Assert.Equal(-1f, mission.player1Info.lives);
		Assert.Equal(SQ_AnimState.DEAD, p1.curState);
		AssertNoException();
	}

	[Fact]
	public void PlayersStayOnTheGroundThroughAWholeLevel() {
		StartMission();
		float lowest = 0f;
		// Samples every player's height for up to 40 s; lowest carries over between samples, and
		// the level must reach its victory intro with nobody ever below -0.1.
		for (int i = 0; i < 160 && hud.curUIState == RMXGUI_UI_State.inGame; i++) {
			Play("wait 0.25");
			lowest = Enumerable.Range(1, 4).Min(p => System.Math.Min(lowest, P(p).transform.position.y));
		}
		Assert.Equal(RMXGUI_UI_State.missionComplete_intro, hud.curUIState);
		Assert.True(lowest > -0.1f, "lowest " + lowest);
	}

	[Fact]
	public void DamageKillsAndThePlayerRespawnsWithFullHealth() {
		StartMission();
		mission.curLevel.enemyRevealTime = 0;
		SQ_Player_Sprite p1 = P(1);
		Play("hold C", "wait 0.5", "release C", "wait 1");
		// 3 damage from full health leaves 7, and 7 more kills the player, costing one life.
		p1.AcceptDamage(3f);
		Assert.Equal(7f, mission.player1Info.health);
		Assert.Equal(SQ_AnimState.DAMAGE, p1.curState);
		Assert.True(p1.fx_damage.isPlaying);
		p1.AcceptDamage(7f);
		Assert.Equal(2f, mission.player1Info.lives);
		Assert.True(p1.fx_death.isPlaying);
		// Respawn flashes are counted before the wait, so exactly one more must follow the
		// respawn.
		int respawnFlashes = p1.fx_respawn.playCount;
		Play("wait 9");
		Assert.Equal(SQ_AnimState.IDLE, p1.curState);
		Assert.Equal(p1.spawnPos.x, p1.transform.position.x, 0);
		Assert.Equal(mission.player1Info.maxHealth, mission.player1Info.health);
		Assert.Equal(respawnFlashes + 1, p1.fx_respawn.playCount);
		AssertNoException();
	}

	[Fact]
	public void CpuPlayersMoveOnTheirOwnAndEatOnContact() {
		StartMission();
		// Start positions of players 2 to 4, indexed by i - 2; at least two of the three must
		// move.
		Vector3[] start = Enumerable.Range(2, 3).Select(i => P(i).transform.position).ToArray();
		Play("wait 4");
		Assert.True(Enumerable.Range(2, 3).Count(i => P(i).transform.position != start[i - 2]) >= 2);

		SQ_Player_Sprite p2 = P(2);
		float score = mission.player2Info.playerScore;
		SQ_Objective acorn = LandedItem(SQ_ObjectiveType.ACORN);
		// A CPU player placed on the acorn eats it without any input.
		p2.transform.position = new Vector3(acorn.transform.position.x, 0f, 0f);
		Play("wait 0.1");
		Assert.True(acorn.objectiveComplete);
		Assert.True(mission.player2Info.playerScore > score);
	}

	[Fact]
	public void ASlowingModWalksSlower() {
		StartMission();
		SQ_Player_Sprite p1 = P(1);
		p1.modSpeed = -0.01f;
		float x0 = p1.transform.position.x;
		Play("hold C", "wait 1", "release C");
		// modSpeed adds to moveSpeed per frame: -0.01 over 60 frames covers 0.6 units less.
		Assert.Equal(x0 + 60 * (p1.moveSpeed - 0.01f), p1.transform.position.x, 1);
	}

	[Fact]
	public void TheItemDataIsThatOfTheTypeAskedFor() {
		BootToMainMenu();
		SQ_DietItemStaticData data = mission.objStaticData;
		// This lookup is only required not to throw.
		data.ObjectiveTypeToNameString(SQ_ObjectiveType.ACORN);
		SQ_DietItemStaticData.SQ_DietItemData walnut = data.ObjectiveTypeToObjectiveData(SQ_ObjectiveType.WALNUT);
		Assert.Equal("Walnut", walnut.dName);
		Assert.Equal(data.WALNUT.dType, walnut.dType);
	}

	[Fact]
	public void TheClockCountsDownAndTurnsYellowThenRed() {
		StartMission();
		SQ_HUD_InGame g = hud.uiInGameHUD;
		Assert.Equal("00:30", g.uiTimeTxt.text);
		Assert.Equal(Color.white, g.uiTimeTxt.color);
		Play("wait 1");
		Assert.Equal("00:29", g.uiTimeTxt.text);
		Assert.Equal("00:29", g.uiTimeGTxt.text);
		// One second in, both time texts show 00:29 and the colour has turned yellow.
		Assert.Equal(Color.yellow, g.uiTimeTxt.color);
		Play("wait 16");
		Assert.True(g.curTime < 15f);
		Assert.Equal(Color.red, g.uiTimeTxt.color);
	}

	[Fact]
	public void TheHealthBarIsTheShareOfMaxHealthAtAnyDifficulty() {
		StartMission();
		mission.SetDifficulty(BELREBEX_GameDifficulty.HARD);
		mission.player1Info.health = 4f;
		hud.uiInGameHUD.UpdateHealthBar(1);
		// At HARD the bar is health over that difficulty's max health: health 4 giving 0.5 means a
		// maximum of 8.
		Assert.Equal(0.5f, hud.uiInGameHUD.uiP1HealthBar.transform.localScale.x, 3);
	}

	[Fact]
	public void AModWearsOffAndTheComboTimesOut() {
		StartMission(4);
		SQ_Player_Sprite p1 = P(1);
		p1.modSpeed = 0.02f;
		mission.player1Info.magic = mission.player1Info.maxMagic;
		hud.uiInGameHUD.StartModCooldown(1);
		hud.uiInGameHUD.AddToCombo(1, 1);
		Assert.Equal("1 COMBO!", hud.uiInGameHUD.uiComboTxt.text);
		Play("wait 5");
		// Five seconds in, the mod bar has shrunk below 0.6, and the combo text is blank by 8 s.
		Assert.True(hud.uiInGameHUD.uiP1ModBar.transform.localScale.x < 0.6f);
		Play("wait 3");
		Assert.Equal(" ", hud.uiInGameHUD.uiComboTxt.text);
		Play("wait 4");
		// By 12 s the mod is gone and the cooldown is over.
		Assert.Equal(0f, p1.modSpeed);
		Assert.False(hud.uiInGameHUD.p1InModCooldown);
	}

	[Fact]
	public void ASpawnerReusesItsEatenItemsOnceItsPoolIsFull() {
		StartMission(4);
		SQ_ObjectiveSpawner spawner = mission.curLevel.spawners[0];
		// Waits up to 40 s for the spawner's pool to fill.
		for (int i = 0; i < 40 && spawner.spawnedObjectives.Count < spawner.poolSize; i++) Play("wait 1");
		Assert.Equal(spawner.poolSize, spawner.spawnedObjectives.Count);
		SQ_Objective eaten = spawner.spawnedObjectives[3];
		eaten.CompleteObjective();
		int levelCount = mission.curLevel.objectives.Count;
		Play("wait 2.1");
		Assert.Equal(spawner.poolSize, spawner.spawnedObjectives.Count);
		// After 2.1 s, slot 3 holds a new item, the level's objective count is unchanged and
		// includes that item, and the first entry is still objectiveSeed.
		Assert.False(spawner.spawnedObjectives[3] == eaten);
		Assert.Equal(levelCount, mission.curLevel.objectives.Count);
		Assert.Contains(spawner.spawnedObjectives[3], mission.curLevel.objectives);
		Assert.True(mission.curLevel.objectives[0] != null && mission.curLevel.objectives[0].name == "objectiveSeed");
	}

	[Fact]
	public void ASpawnerReplacesItsInactiveItemsInTheirSlotsOrClearsThem() {
		StartMission(4);
		SQ_ObjectiveSpawner spawner = mission.curLevel.spawners[0];
		for (int i = 0; i < 20 && spawner.spawnedObjectives.Count < 4; i++) Play("wait 1");
		int count = spawner.spawnedObjectives.Count;
		// a gap is filled in its own slot and the old item goes
		GameObject gone = spawner.spawnedObjectives[1].gameObject;
		spawner.spawnedObjectives[1].HideAll();
		// FillGap refills the hidden item's own slot, and the old object is destroyed by the next
		// frame.
		spawner.FillGap();
		Assert.Equal(count, spawner.spawnedObjectives.Count);
		Assert.True(spawner.spawnedObjectives[1].isActive);
		Play("wait 0.05");
		Assert.True(gone == null);
		// a refilled row gets its new item at once
		spawner.spawnedObjectives[2].HideAll();
		// With nearestUnitPos far to the left, RefillRow puts an item into slot 2 at once.
		spawner.nearestUnitPos = new Vector3(-100f, 0f, 0f);
		spawner.RefillRow();
		Assert.True(spawner.spawnedObjectives[2] != null);
		// dead items are cleared from the lists
		count = spawner.spawnedObjectives.Count;
		gone = spawner.spawnedObjectives[0].gameObject;
		spawner.spawnedObjectives[0].HideAll();
		// CleanUpDeadUnits drops the hidden item from the spawner's list and destroys it, leaving
		// no null entries in the level's list.
		spawner.CleanUpDeadUnits();
		Assert.True(gone == null);
		Assert.Equal(count - 1, spawner.spawnedObjectives.Count);
		Assert.All(mission.curLevel.objectives, o => Assert.True(o != null));
		AssertNoException();
	}
}
