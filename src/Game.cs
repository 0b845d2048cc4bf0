/*
 * Keeps the round's state in statics that cards read, such as the phase, the wave, the cards in
 * combat and the base health. Awake resets them and Start activates the first division. Update
 * acts once per Player.Ready. During deploy it passes the turn to the next division, and after the
 * last one it reveals every lane and enters combat. In combat, each ready either starts the next
 * fight or, during reaction, resolves it. Fight calls NextFight again, so with auto-skip every
 * remaining fight runs within one step.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the round: each time the player is ready the game moves one step, from deploy turns
/// through the fights of combat to the next round.
/// </summary>
public class Game : MonoBehaviour {
	public static Game instance;
	public static bool soloPlay;
	public static int wave = 1;
	public static GamePhase currentPhase;
	public static CombatPhase combatPhase;
	public static List<Card> CardsInCombat = new List<Card>();
	public static int baseHealth;

	public List<Division> divisions = new List<Division>();
	Combat fight;

	public static int Wave{
		get{return wave;}
		set{wave = value;}
	}

	public Division CurrentDivision{
		get{return Division.activeDivision;}
	}

	/// <summary>
	/// The divisions in turn order, starting from the current one.
	/// </summary>
	public List<Division> orderedDivisions{
		get{
			// Max keeps first at 0 when the current division is not listed (IndexOf gives -1).
			// With two divisions and the second one current, the order is the second, then the
			// first.
			int first = System.Math.Max(0, divisions.IndexOf(CurrentDivision));
			var list = new List<Division>();
			for(int i = 0; i < divisions.Count; ++i)
				list.Add(divisions[(first + i) % divisions.Count]);
			return list;
		}
	}

	void Awake(){
		instance = this;
		wave = 1;
		currentPhase = GamePhase.DEPLOY;
		combatPhase = CombatPhase.NONE;
		CardsInCombat.Clear();
		Player.Ready = false;
		baseHealth = 20;
	}

	void Start(){
		Division.activeDivision = divisions[0];
	}

	public static void DealBaseDamage(int amount){
		baseHealth -= amount;
		Debug.Log("The base takes " + amount + " damage, " + baseHealth + " left.");
	}

	void Update(){
		if(!Player.Ready)
			return;
		Player.Ready = false;
		if(currentPhase == GamePhase.DEPLOY){
			// With two divisions, a ready while Alpha is active passes the turn to Bravo, and a
			// ready while Bravo is active starts combat.
			int next = divisions.IndexOf(CurrentDivision) + 1;
			if(next < divisions.Count){
				Division.activeDivision = divisions[next];
				return;
			}
			currentPhase = GamePhase.COMBAT;
			combatPhase = CombatPhase.NONE;
			foreach(var d in divisions){
				foreach(var slot in d.lane.nortecSlots)
					RevealAll(slot);
				RevealAll(d.lane.hiveLane);
			}
		}else if(combatPhase == CombatPhase.REACTION){
			Fight();
		}else{
			NextFight();
		}
	}

	void RevealAll(CardContainer container){
		foreach(var c in container)
			c.StartCoroutine(c.Reveal(true, true));
	}

	/// <summary>
	/// The next troop without a fight this round meets its lane's front hive card; with none
	/// left the round ends.
	/// </summary>
	void NextFight(){
		foreach(var d in divisions){
			// Only the front card of a lane's hive fights; when this lookup gives nothing, that
			// lane starts no fight.
			var hive = d.lane.hiveLane[0];
			foreach(var slot in d.lane.nortecSlots){
				foreach(var c in slot){
					// Each troop fights at most once per round, since EndRound is what resets
					// combatsThisRound.
					if(hive && c.type == CardType.NORTEC_TROOP && c.combatsThisRound == 0){
						fight = new Combat{nortecCard = c, hiveCard = hive};
						CardsInCombat.Clear();
						CardsInCombat.Add(c);
						CardsInCombat.Add(hive);
						combatPhase = CombatPhase.COMBAT_START;
						// Listeners see COMBAT_START during the post. The phase then moves to
						// REACTION, which waits for the next ready unless auto-skip fights at
						// once.
						NotificationCenter.Post(Notification.COMBAT_FIGHT_STARTED, fight);
						combatPhase = CombatPhase.REACTION;
						if(Options.autoSkipCombat.Value)
							Fight();
						return;
					}
				}
			}
		}
		EndRound();
	}

	void Fight(){
		combatPhase = CombatPhase.FIGHT;
		Card troop = fight.nortecCard, hive = fight.hiveCard;
		// First strike matters only when exactly one side has it, and the second side strikes back
		// only if it survived. With equal flags, both sides strike even if the first blow is
		// lethal.
		if(troop.firstStriker != hive.firstStriker){
			var first = troop.firstStriker ? troop : hive;
			var second = first == troop ? hive : troop;
			Strike(first, second);
			if(second.damage < second.hp)
				Strike(second, first);
		}else{
			Strike(troop, hive);
			Strike(hive, troop);
		}
		foreach(var c in CardsInCombat){
			c.lastCombat = fight;
			c.combatsThisRound++;
		}
		// The list is copied and cleared first, so the cards killed in this fight are trashed here
		// and no longer shielded from TakeDamage's own trashing.
		var fought = CardsInCombat.ToArray();
		CardsInCombat.Clear();
		foreach(var c in fought)
			if(c.damage >= c.hp && c.container)
				c.Trash();
		NotificationCenter.Post(Notification.COMBAT_FIGHT_ENDED, fight);
		combatPhase = CombatPhase.NONE;
		NextFight();
	}

	/// <summary>
	/// A trampler's damage beyond the defender's hp goes on to the next hive card.
	/// </summary>
	void Strike(Card attacker, Card defender){
		var ctx = defender.TakeDamage(attacker, attacker.power, false, true);
		attacker.ProcAttack(ctx);
		var hc = defender.container as HiveContainer;
		// A troop defender is not in a HiveContainer, so only hive defenders can pass damage on.
		var next = hc ? hc[hc.IndexOf(defender) + 1] : null;
		// A trampler with power 5 against an undamaged, unarmoured hive card with hp 3 sends
		// excess damage 2 on to the next hive card.
		if(attacker.trampler && ctx.excessDamage > 0 && next)
			next.TakeDamage(attacker, ctx.excessDamage, false, true);
	}

	void EndRound(){
		// Per-round counters on every ability and card are reset before ROUND_ENDED is posted.
		// Effects that last until ROUND_ENDED, such as laneBuff, end there. Deploy then starts
		// again with the first division.
		wave++;
		foreach(var a in FindObjectsOfType<Ability>())
			a.usesThisRound = 0;
		foreach(var c in FindObjectsOfType<Card>())
			c.combatsThisRound = 0;
		NotificationCenter.Post(Notification.ROUND_ENDED, null);
		currentPhase = GamePhase.DEPLOY;
		Division.activeDivision = divisions[0];
	}
}
