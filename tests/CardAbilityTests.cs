/*
 * Plays each card ability of the example through Run's input strings (drag, click, ready, cancel,
 * undo) or builds a buff by hand, then checks the powers, damage, costs and card locations that
 * result.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each card ability of the example, played, triggered or procced as its card calls for.
/// </summary>
public class CardAbilityTests : SceneTest {
	[Fact]
	public void BuffGivesStatsAndKeywordsUntilDestroyed(){
		var rifle = C("Rifleman");
		rifle.combatsThisRound = 1;
		var buff = new GameObject("Buff").AddComponent<BuffAbility>();
		buff.card = rifle;
		buff.powerBonus = 1;
		buff.firstStrike = buff.trample = buff.invulnerable = true;
		// With two targets the buff logs a warning and still applies to Rifleman, also resetting
		// its combats this round from 1 to 0.
		Assert.Contains("multiple targets", Logged(() => buff.Resolve(new[]{rifle, C("Mercenary")}, 0)));
		Assert.True(rifle.firstStriker && rifle.trampler && rifle.invulnerable);
		Assert.Equal(0, rifle.combatsThisRound);
		Assert.Equal(3, rifle.power);
		// Destroying the buff takes back the bonus, power 3 to 2, and all three keywords.
		UnityEngine.Object.Destroy(buff.gameObject);
		Assert.False(rifle.firstStriker || rifle.trampler || rifle.invulnerable);
		Assert.Equal(2, rifle.power);
	}

	[Fact]
	public void AKillOrBurnEndsOnlyThatCardsBuffAndTheLastDestroysIt(){
		((AjaxAbility)A("Ajax")).ajaxBuff.lastsUntil = Notification.CARD_KILLED;
		Run("drag Ajax A1", "drag Rifleman A2", "click Ajax");
		var clone = System.Array.Find(UnityEngine.Object.FindObjectsOfType<BuffAbility>(), b => b.name == "LaneBuff(Clone)");
		C("Rifleman").damage = 3;
		// Killing Rifleman ends only its share of the lane buff, power back to 2, while Ajax keeps
		// 3.
		C("Rifleman").Trash();
		Assert.Equal(2, C("Rifleman").power);
		Assert.Equal(3, C("Ajax").power);
		C("Ajax").Burn();
		Assert.Equal(2, C("Ajax").power);
		// Once Ajax is burnt no buffed card is left, and the clone is gone after eleven frames
		// rather than at once.
		scene.Frames(11);
		Assert.False(clone);
	}

	[Fact]
	public void AjaxBuffsTheTroopsOfItsLaneOncePerRound(){
		Run("drag Ajax A1", "drag Rifleman A2", "drag Blades A2", "click Ajax", "click Ajax");
		// Rifleman's 4 is its base 2, plus 1 from the equipped Blades, plus 1 from Ajax; Blades
		// stays 1 and the second click adds nothing.
		Assert.Equal(3, C("Ajax").power);
		Assert.Equal(4, C("Rifleman").power);
		Assert.Equal(1, C("Blades").power);
	}

	[Fact]
	public void AtlasArmourBuffsItsTroopThenHurtsIt(){
		Run("drag Rifleman A1", "drag Atlas A1", "click Atlas");
		Assert.Equal(1, C("Rifleman").armorValue);
		Assert.Equal(2, C("Rifleman").damage);
	}

	[Fact]
	public void PulsarShieldHitsBackWhateverDamagesItsLane(){
		Run("drag Rifleman A1", "click Pulsar", "click Rifleman", "ready", "ready", "ready", "ready");
		Assert.Equal(3, C("Drone").damage);
	}

	[Fact]
	public void BrigadierHitsWithItsPowerOnAttackAndBuffsTheOtherTroops(){
		Run("drag Brigadier A1", "drag Rifleman A2", "ready", "ready", "ready", "ready");
		Assert.Equal(4, C("Drone").damage);
		Assert.Equal(3, C("Rifleman").power);
		Assert.Equal(2, C("Brigadier").power);
	}

	[Fact]
	public void BuyerDeploysACheapCardAndBurnsOrGoesBackWhenCancelled(){
		Run("drag Buyer A1", "click Veteran", "cancel");
		// Cancelling sends Buyer back to the hand and leaves Veteran in Heroic; a finished pick
		// deploys Mercenary under Alpha and burns Buyer, out of any container but not destroyed.
		Assert.Equal("AHand", C("Buyer").container.name);
		Assert.Equal("Heroic", C("Veteran").container.name);
		Run("drag Buyer A1", "click Mercenary");
		Assert.Equal("A1", C("Mercenary").container.name);
		Assert.Equal(C("Alpha"), C("Mercenary").owner);
		Assert.False(C("Buyer").container);
		Assert.True(C("Buyer"));
	}

	[Fact]
	public void CostReductionsLastTheRoundAndBurnReductionBurnsItsCard(){
		Run("click Recruiter", "click Mercenary", "click Quartermaster", "click Veteran");
		// Recruiter lowers Mercenary from 3 to 2 and is burnt; Quartermaster lowers Veteran from 5
		// to 4 and stays in the hand. After the round ends both costs return.
		Assert.Equal(2, C("Mercenary").cost);
		Assert.Equal(4, C("Veteran").cost);
		Assert.False(C("Recruiter").container);
		Assert.Equal("AHand", C("Quartermaster").container.name);
		Run("ready", "ready", "ready");
		Assert.Equal(((Division)C("Alpha")).abilities[0], GameController.targetingAbility);
		Assert.Equal(3, C("Mercenary").cost);
		Assert.Equal(5, C("Veteran").cost);
	}

	[Fact]
	public void SupplyDrawsACardForTheChosenDivision(){
		Run("click Supply", "click Alpha");
		Assert.Equal("AHand", C("Scout").container.name);
	}

	[Fact]
	public void ArmBladesHitTheEnemyWhenTheirTroopStartsAFight(){
		Run("drag Rifleman A1", "drag Blades A1", "ready", "ready", "ready");
		Assert.Equal(1, C("Drone").damage);
	}

	[Fact]
	public void ChainsawBuffsItsTroopForTheFightItIsIn(){
		Run("drag Rifleman A1", "drag Chainsaw A1", "click Chainsaw");
		// After deploying and clicking Chainsaw, Rifleman goes from 2 to 3; clicked again in the
		// fight it gives 5, which lasts only until that fight ends.
		Assert.Equal(3, C("Rifleman").power);
		Run("ready", "ready", "ready", "click Chainsaw");
		Assert.Equal(5, C("Rifleman").power);
		Run("ready");
		Assert.Equal(3, C("Rifleman").power);
	}

	[Fact]
	public void ShifterTurnsIntoItsAlternateInALaneAndBackInTheHand(){
		Run("drag Shifter A1");
		Assert.Equal("A1", C("Shifted").container.name);
		Assert.False(C("Shifter").container);
		C("Shifted").damage = 2;
		Run("undo");
		Assert.Equal("AHand", C("Shifter").container.name);
		Assert.False(C("Shifted").container);
		Assert.Equal(0, C("Shifted").damage);
	}

	[Fact]
	public void CharonSendsExcessDamageToTheSecondHiveCard(){
		// Raising Rifleman to 3 leaves damage over after its hit; Stalker takes 2 of it.
		C("Rifleman").power = 3;
		Run("drag Rifleman A1", "drag Charon A1", "ready", "ready", "ready", "ready");
		Assert.Equal(2, C("Stalker").damage);
	}

	[Fact]
	public void AcquireAtRoundEndAddsToTheDeckAndReadiesThePlayer(){
		Run("ready", "ready", "ready", "click Mercenary");
		Assert.Equal("ADeck", C("Mercenary").container.name);
		Assert.Equal(C("Bravo"), Game.instance.CurrentDivision);
	}

	[Fact]
	public void CommandKillKillsAHiveCardAtTheBasesCost(){
		Run("click Alpha", "click Drone");
		Assert.False(C("Drone").container);
		Assert.Equal(16, Game.baseHealth);
	}

	[Fact]
	public void ContinuousBuffStartsOnRevealAndFollowsCardsInAndOut(){
		Run("drag Banner A1", "drag Rifleman A2", "drag Blades A2", "ready", "ready");
		Assert.Equal(2, C("Banner").power);
		// Moving Blades to the hand drops Rifleman from 5 to 3, 2 more than Blades' own power of
		// 1.
		Assert.Equal(5, C("Rifleman").power);
		Assert.Equal(1, C("Crawler").armorValue);
		scene.Container("AHand").AddCard(C("Blades"));
		Assert.Equal(3, C("Rifleman").power);
		Assert.Equal(1, C("Blades").power);
		scene.Container("A3").AddCard(C("Ajax"));
		Assert.Equal(3, C("Ajax").power);
		scene.Container("A2").AddCard(C("Blades"));
		scene.Container("AHand").AddCard(C("Banner"));
		// With Banner in the hand, Rifleman's 3 is base 2 plus Blades' 1.
		Assert.Equal(3, C("Rifleman").power);
	}

	[Fact]
	public void SniperHitsTheFrontHiveCardAndTheLanesFirstTroop(){
		Run("drag Rifleman A1", "click Sniper", "click Stalker", "click Drone");
		// Stalker, clicked first, is not the front card and takes nothing; Drone takes 2 and
		// Rifleman, the lane's first troop, 2 too.
		Assert.Equal(0, C("Stalker").damage);
		Assert.Equal(2, C("Drone").damage);
		Assert.Equal(2, C("Rifleman").damage);
	}

	[Fact]
	public void CensusDealsOneDamagePerEquipmentInPlay(){
		Run("drag Rifleman A1", "drag Blades A1", "drag Charon A1", "click Census", "click Drone");
		// Blades and Charon are the two equipment in play, so Drone takes 2.
		Assert.Equal(2, C("Drone").damage);
	}

	[Fact]
	public void MedkitPreventsDamage(){
		Run("drag Rifleman A1", "click Medkit", "click Rifleman");
		C("Rifleman").TakeDamage(C("Drone"), 3, false, true);
		Assert.Equal(1, C("Rifleman").damage);
	}

	[Fact]
	public void SentinelsShieldHitsBackWhenItIsDamaged(){
		Run("drag Sentinel A1", "ready", "ready", "ready", "ready");
		Assert.Equal(2, C("Drone").damage);
	}

	[Fact]
	public void DeathripperKillsWhatItsTroopAttacks(){
		Run("drag Rifleman A1", "drag Deathripper A1", "ready", "ready", "ready", "click Deathripper", "ready");
		Assert.False(C("Drone").container);
	}
}
