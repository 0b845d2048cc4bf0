/*
 * Plays rounds through typed lines and checks the phase order, what is reset at the next round,
 * and how combat keywords settle a fight.
 */
using Xunit;

public class GameTests : SceneTest {
	[Fact]
	public void ARoundRunsFromDeployThroughItsFightsToTheNextRound(){
		Run("drag Rifleman A1", "drag Ajax A2", "click Ajax", "ready");
		Assert.Equal(new[]{C("Bravo"), C("Alpha")}, Game.instance.orderedDivisions);
		Run("ready");
		Assert.Equal(GamePhase.COMBAT, Game.currentPhase);
		Assert.True(C("Drone").revealed && C("Rifleman").revealed);
		Run("ready");
		Assert.Equal(CombatPhase.REACTION, Game.combatPhase);
		Assert.Equal(new[]{C("Rifleman"), C("Drone")}, Game.CardsInCombat);
		// With auto skip on, one more ready finishes combat and starts wave 2 in the deploy phase
		// with Alpha as the current division.
		Options.autoSkipCombat.Value = true;
		Run("ready");
		Assert.Equal(2, Game.wave);
		Assert.Equal(GamePhase.DEPLOY, Game.currentPhase);
		Assert.Equal(C("Alpha"), Game.instance.CurrentDivision);
		Assert.Equal("ADeck", C("Ajax").container.name);
		Assert.Equal(C("Stalker"), C("Ajax").lastCombat.hiveCard);
		Assert.Equal(0, C("Rifleman").combatsThisRound);
		Assert.Equal(0, A("Ajax").usesThisRound);
		Assert.Equal(2, C("Rifleman").power);
	}

	[Fact]
	public void FirstStrikeArmourAndTrampleDecideAFight(){
		var rifle = C("Rifleman");
		rifle.power = 5;
		rifle.firstStriker = rifle.trampler = true;
		C("Drone").armorValue = 1;
		// Rifleman has power 5, first strike and trample against a Drone with armour 1; four
		// readies run to the fight, after which Rifleman is unhurt, the Drone has left play and
		// Stalker has taken 1 damage.
		Run("drag Rifleman A1", "ready", "ready", "ready", "ready");
		Assert.Equal(0, rifle.damage);
		Assert.Equal(1, C("Stalker").damage);
		Assert.False(C("Drone").container);
	}
}
