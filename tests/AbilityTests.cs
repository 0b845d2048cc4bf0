/*
 * Exercises the Ability base on the shared scene: a full targeted play, PlayEffect with its own
 * list, the refusals of CanBePlayed, Exhausted and CanTarget, and saved state and indexes. Static
 * game state changed by a test is set back where later checks need it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The Ability base's own rules.
/// </summary>
public class AbilityTests : SceneTest {
	[Fact]
	public void PlayResolvesCountsLogsPlaysTheEffectAndTrashesAOneShotItem(){
		var log = Log("click Mortar", "click Stalker");
		Assert.True(C("Drone").revealed);
		Assert.Equal(1, C("Stalker").damage);
		Assert.False(C("Hatchling").container);
		Assert.Contains("Blast: Mortar -> Drone", log);
		Assert.Contains("Alpha played Mortar's ability on Drone.", log);
		Assert.Equal(1, A("Mortar").usesThisGame);
		// The play clears its stored targets afterwards, unlike a direct PlayEffect call, which
		// the next test shows leaving them as they were.
		Assert.Null(A("Mortar").targets);
		Assert.Contains(C("Mortar"), ((Deck)scene.Container("ADeck")).trash);
	}

	[Fact]
	public void PlayEffectOnAListKeepsTheStoredTargets(){
		var mortar = A("Mortar");
		mortar.targets = new List<Card>{C("Drone")};
		Assert.Contains("Blast: Mortar -> Stalker", Logged(() => mortar.PlayEffect(new List<Card>{C("Stalker")})));
		Assert.Equal(new[]{C("Drone")}, mortar.targets);
	}

	[Fact]
	public void CanBePlayedRefusesInEveryCaseItLists(){
		var ajax = A("Ajax");
		Assert.False(ajax.CanBePlayed);
		Assert.False(A("Atlas").CanBePlayed);
		Run("drag Ajax A1", "drag Atlas A1");
		Assert.True(ajax.CanBePlayed);
		// Each step from here breaks one condition, checks the refusal, then restores it.
		Player.Ready = true;
		Assert.False(ajax.CanBePlayed);
		Player.Ready = false;
		GameController.targetingAbility = A("Mortar");
		Assert.False(ajax.CanBePlayed);
		GameController.targetingAbility = null;
		Game.soloPlay = false;
		Division.activeDivision = (Division)C("Bravo");
		Assert.False(ajax.CanBePlayed);
		// Bravo stays the active division from here, so the later passes rely on solo play being
		// back on.
		Game.soloPlay = true;
		ajax.targetSameLane = true;
		Assert.False(ajax.CanBePlayed);
		ajax.targetSameLane = false;
		ajax.playableWave = 2;
		Assert.False(ajax.CanBePlayed);
		ajax.playableWave = 1;
		ajax.usesThisRound = 1;
		Assert.False(ajax.CanBePlayed);
		ajax.usesThisRound = 0;
		// In combat Ajax passes only with both COMBAT among its phases and answersReveal set, and
		// the FIGHT step refuses it again.
		Game.currentPhase = GamePhase.COMBAT;
		Assert.False(ajax.CanBePlayed);
		ajax.playablePhases.Add(GamePhase.COMBAT);
		Assert.False(ajax.CanBePlayed);
		ajax.answersReveal = true;
		Assert.True(ajax.CanBePlayed);
		Game.combatPhase = CombatPhase.FIGHT;
		Assert.False(ajax.CanBePlayed);
		Game.currentPhase = GamePhase.DEPLOY;
		Assert.False(A("Broodmother").CanBePlayed);
		Assert.True(A("Mortar").CanBePlayed);
		Assert.True(A("Atlas").CanBePlayed);
		Assert.True(A("Recruiter").CanBePlayed);
		ajax.card.container.RemoveCard(ajax.card);
		Assert.False(ajax.CanBePlayed);
	}

	[Fact]
	public void ExhaustedAndCanTargetRefuseInEveryCaseTheyList(){
		var sniper = A("Sniper");
		Assert.False(sniper.Exhausted);
		sniper.usesPerGame = 2;
		sniper.usesThisGame = 2;
		Assert.True(sniper.Exhausted);
		// Exhaustion does not affect CanTarget: Drone is still accepted, Rifleman never.
		Assert.True(sniper.CanTarget(C("Drone")));
		Assert.False(sniper.CanTarget(C("Rifleman")));
		sniper.targetMustBeRevealed = true;
		Assert.False(sniper.CanTarget(C("Drone")));
		sniper.targetMustBeRevealed = false;
		// Same-lane targeting refuses Drone until Sniper is deployed to A1, after which Crawler is
		// refused, so Crawler lies outside that lane.
		sniper.targetSameLane = true;
		Assert.False(sniper.CanTarget(C("Drone")));
		Run("drag Sniper A1");
		Assert.True(sniper.CanTarget(C("Drone")));
		Assert.False(sniper.CanTarget(C("Crawler")));
		C("Drone").Trash();
		Assert.False(sniper.CanTarget(C("Drone")));
	}

	[Fact]
	public void StateAndIndexTellAbilitiesApart(){
		var kill = A("Alpha");
		kill.usesThisGame = 2;
		var state = new Ability.State(kill);
		Assert.True(state.Equals(new Ability.State(kill)));
		Assert.False(state.Equals(null));
		var buff = new GameObject("Trait").AddComponent<UniversalTraitBuff>();
		buff.usesThisGame = 2;
		Assert.Equal(0, new Ability.State(buff).usesThisGame);
		// A State loads into a different ability, carrying the saved two game uses over to Mortar.
		A("Mortar").LoadState(state);
		Assert.Equal(2, A("Mortar").usesThisGame);
		int index;
		bool divisionAbility;
		// Both abilities report index 0; only the division flag tells them apart, and the division
		// ability's Index property gives -1.
		kill.GetAbilityIndex(out index, out divisionAbility);
		Assert.Equal(0, index);
		Assert.False(divisionAbility);
		((Division)C("Alpha")).abilities[0].GetAbilityIndex(out index, out divisionAbility);
		Assert.Equal(0, index);
		Assert.True(divisionAbility);
		Assert.Equal(-1, ((Division)C("Alpha")).abilities[0].Index);
	}
}
