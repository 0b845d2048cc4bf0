/*
 * Checks card and container basics: damage with invulnerability, prevention and armour, the events
 * and container links of a move, trashing into the owner's deck, equipment stats, the reveal veto,
 * deck shuffling and lane lookups.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CardTests : SceneTest {
	[Fact]
	public void TakeDamageHonoursInvulnerabilityPreventionAndArmour(){
		var drone = C("Drone");
		drone.invulnerable = true;
		drone.TakeDamage(null, 5, false, false);
		Assert.Equal(0, drone.damage);
		drone.invulnerable = false;
		drone.armorValue = 1;
		drone.DamagePrevention(1, null);
		// 3 less armour 1 less the 1 prevented leaves 1; the second call adds 2 less armour 1,
		// totalling 2, and Drone then leaves its container.
		Assert.Equal(1, drone.TakeDamage(null, 3, false, false).damage);
		Assert.Equal(2, drone.TakeDamage(null, 2, true, false).damage);
		Assert.False(drone.container);
	}

	[Fact]
	public void AddCardRaisesRemovedThenAddedAndKeepsBothContainers(){
		var ops = new List<string>();
		scene.Container("AHand").OnChange += (cc, c, op) => ops.Add(cc.name + " " + op);
		scene.Container("A1").OnChange += (cc, c, op) => ops.Add(cc.name + " " + op);
		Run("drag Rifleman A1");
		// The old container raises REMOVED before the new one raises ADDED.
		Assert.Equal(new[]{"AHand REMOVED", "A1 ADDED"}, ops);
		Assert.Equal("A1", C("Rifleman").container.name);
		Assert.Equal("AHand", C("Rifleman").previousContainer.name);
	}

	[Fact]
	public void TrashedCardLandsInItsOwnersDeckTrash(){
		var deck = (Deck)scene.Container("ADeck");
		ContainerOperation? op = null;
		deck.OnChange += (cc, c, o) => op = o;
		C("Rifleman").Trash();
		Assert.Equal(ContainerOperation.TRASHED, op);
		Assert.Equal(new[]{C("Rifleman")}, deck.trash);
		// A trashed card's container is the deck itself, holding it in its trash list.
		Assert.Equal(deck, C("Rifleman").container);
	}

	[Fact]
	public void EquipmentFeedsTheTroopInItsSlotUntilItLeaves(){
		Run("drag Rifleman A1", "drag Atlas A1");
		Assert.Equal(C("Rifleman"), ((ItemCard)C("Atlas")).equipee);
		Assert.Equal(5, C("Rifleman").hp);
		Run("undo");
		// Atlas adds 2 hp, 3 to 5, and undoing the drag takes it back and clears the equipee.
		Assert.Equal(3, C("Rifleman").hp);
		Assert.Null(((ItemCard)C("Atlas")).equipee);
	}

	[Fact]
	public void RevealHonoursOnBeforeRevealOnlyWhenProcced(){
		var drone = C("Drone");
		drone.OnBeforeReveal += ctx => false;
		drone.StartCoroutine(drone.Reveal(true, true));
		// The handler's veto stops the reveal with both flags true; with both false it does not
		// stop it.
		Assert.False(drone.revealed);
		drone.StartCoroutine(drone.Reveal(false, false));
		Assert.True(drone.revealed);
	}

	[Fact]
	public void DeckShufflesItsCardsAndLanesFindTroopsAndHiveCards(){
		var deck = (Deck)scene.Container("ADeck");
		var orders = new HashSet<string>();
		for(int i = 0; i < 40; ++i){
			deck.Shuffle();
			orders.Add(deck.cards[0].title + deck.cards[1].title);
		}
		Assert.Equal(new HashSet<string>{"ScoutMedic", "MedicScout"}, orders);
		Run("drag Rifleman A1", "drag Blades A2", "drag Ajax A3");
		var lane = ((LaneSlot)scene.Container("A1")).lane;
		// NextTroop skips Blades in A2, which is no troop, and gives null after Ajax.
		Assert.Equal(C("Rifleman"), lane.NextTroop(null));
		Assert.Equal(C("Ajax"), lane.NextTroop(C("Rifleman")));
		Assert.Null(lane.NextTroop(C("Ajax")));
		Assert.Equal(C("Hatchling"), lane.hiveLane[2]);
		Assert.Null(lane.hiveLane[3]);
	}
}
