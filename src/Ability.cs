/*
 * Holds an ability's use counters, play conditions and targeting rules, and does the steps of
 * using it. Play stores the targets and hands off to card.PlayAbility. PrePlay and CancelTargeting
 * set or clear the targets around targeting. Resolve counts a use, and on the master client plays
 * the effect, logs and trashes one-shot items, then sets targets back to null. CanBePlayed checks
 * readiness, any other ability that is targeting, the owner, the wave, the phase, exhaustion and
 * the container; CanTarget filters candidate cards. State copies the two use counters so LoadState
 * can put them back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Ability : MonoBehaviour
{
	[TextArea(2,5)]
	public string targettingText;
	public Card card;

	public int usesPerRound, usesPerGame;
	/// <summary>
	/// Exhausted compares these counters with the limits above; a limit of 0 means no limit.
	/// </summary>
	public int usesThisRound, usesThisGame;

	//conditions for when you can play this ability
	public bool playedFromHand;
	public bool targetMustBeRevealed;
	public bool answersReveal;
	public bool mandatory;
	/// <summary>
	/// CanBePlayed needs Game.Wave to be at least this value.
	/// </summary>
	public int playableWave = 1;
	public List<GamePhase> playablePhases = new List<GamePhase>();

	public AbilityEffect fx;

	//conditions for targets
	public bool optionalResolution;
	public string resolutionQuestion;
	public string[] resolutionAnswers;
	public bool numericResolution;
	public List<CardType> targetTypes = new List<CardType>();
	/// <summary>
	/// Lanes only by default; CanTarget needs both the card type and the container type to be in
	/// these lists.
	/// </summary>
	public List<ContainerType> targetContainers = new List<ContainerType>() {ContainerType.LANE};
	public bool allowSameTargets;
	public bool targetSameLane;
	public int numTargets = 1;
	public bool optionalTargets;

	[Serializable]
	public class State: IEquatable<State>{
		public int usesThisRound, usesThisGame;
		public State(Ability a){
			// A null ability or a UniversalTraitBuff leaves both counters at 0.
			if(a && !(a is UniversalTraitBuff)){
				this.usesThisRound = a.usesThisRound;
				this.usesThisGame = a.usesThisGame;
			}
		}
		public bool Equals(State other){
			if(other == null){
				return false;
			}
			return other.usesThisGame == usesThisGame && other.usesThisRound == usesThisRound;
		}
	}

	public virtual void LoadState(State s){
		usesThisGame = s.usesThisGame;
		usesThisRound = s.usesThisRound;
	}

	/// <summary>
	/// Set by Play, PrePlay or Resolve; Resolve sets it back to null at its end.
	/// </summary>
	public List<Card>targets = new List<Card>();

	void Awake(){
		if(fx)
			fx.Initialize();
	}

	/// <summary>
	/// The array is copied into a new list, so later changes to the caller's array don't reach
	/// targets; null clears targets.
	/// </summary>
	public void Play(Card[] targets = null, int optionalParameter = 0){
		if(targets != null)
			this.targets = new List<Card>(targets);
		else
			this.targets = null;
		card.PlayAbility(this, optionalParameter);
	}

	public void PlayEffect(){
		if(fx)
			fx.Play(targets, card);
	}
	/// <summary>
	/// Swaps in the given list, plays the effect on it, then puts the previous targets back, so
	/// targets already set are kept.
	/// </summary>
	public void PlayEffect(List<Card> targets){
		var oldlist = this.targets;
		this.targets = targets;
		PlayEffect();
		this.targets = oldlist;
	}

	public virtual void PrePlay(Card[] targets = null){//called before any targetting/confirmation
		if(targets != null)
			this.targets = new List<Card>(targets);
		else
			this.targets = null;
	}

	public virtual void CancelTargeting(){//called if player cancels targetting
		this.targets = null;
	}

	public virtual void Resolve(Card[] targets, int optionalParameter)//called before players confirm completion
	{
		if(targets != null)
			this.targets = new List<Card>(targets);
		else
			this.targets = null;
		// Counted before the master-only block, so Exhausted updates on every client that runs
		// Resolve.
		usesThisRound++;
		usesThisGame++;
		Debug.Log("Ability resolving: "+name, this);

		// The effect, the log line and trashing run only on the master client.
		if(PhotonNetwork.isMasterClient){
			card.PlayAbilityEffect(this);

			if(card.type != CardType.HIVE){
				string str = (card.Owner? card.Owner.title : "(no owner)") + " played " + card.title + "'s ability";
		        if(targets != null && targets.Length > 0)
			        str += " on " + targets[0].title + ".";
				Debug.Log(str);
		    }

			if(card.type == CardType.ITEM){
				ItemCard ic = (ItemCard)card;
				// An item that is neither equipment nor deployable goes to the trash after one
				// use.
				if(!ic.IsEquipment && !ic.isDeployable){
					card.Trash();
				}
			}
		}
		this.targets = null;
	}

	public virtual bool CanBePlayed{
		get{
			if(Player.Ready)
				return false;

			// Blocked while another ability is targeting; the ability that is targeting can still
			// pass.
			if(GameController.targetingAbility != null && GameController.targetingAbility != this)
				return false;

			if(card.type == CardType.HIVE)
				return false;

			// Outside solo play, only cards owned by the active division can play; unowned cards
			// fail too.
			if(!card.Owner || card.Owner != Division.activeDivision)
				if(!Game.soloPlay)
					return false;

			if(Game.Wave < playableWave)
				return false;

			if(!playablePhases.Contains(Game.currentPhase))
				return false;

			if(Exhausted)
				return false;

			// In combat only the NONE, REACTION and COMBAT_START sub-phases allow play, and NONE
			// also needs answersReveal.
			if(Game.currentPhase == GamePhase.COMBAT && Game.combatPhase != CombatPhase.NONE && Game.combatPhase!= CombatPhase.REACTION && Game.combatPhase!= CombatPhase.COMBAT_START)
				return false;

			if(Game.currentPhase == GamePhase.COMBAT && Game.combatPhase == CombatPhase.NONE && !answersReveal)
				return false;

			if(targetSameLane && Game.instance.CurrentDivision != card.owner)
				return false;

			if(!card.container)
				return false;

			// Troops play from hand when playedFromHand is set and from a lane otherwise;
			// equipment plays from a lane and other items from hand. Any other container gives
			// false, and all other card types pass.
			if(card.type == CardType.NORTEC_TROOP || card.type == CardType.ITEM){
				if(card.type == CardType.NORTEC_TROOP){
					if(playedFromHand && card.container.type == ContainerType.HAND)
						return true;
					else if(!playedFromHand && card.container.type == ContainerType.LANE)
						return true;
				}
				if(card.type == CardType.ITEM){
					ItemCard ic = (ItemCard)card;
					if(ic.IsEquipment){
						if(ic.container.type == ContainerType.LANE)
							return true;
					}else{
						if(ic.container.type == ContainerType.HAND)
							return true;
					}
				}
				return false;
			}

			return true;
		}
	}

	public virtual bool Exhausted{
		get{
			// && binds tighter than ||, so each limit is checked on its own. Example: usesPerRound
			// 1, usesThisRound 1 and usesPerGame 0 give exhausted.
			if(usesPerRound > 0 && usesThisRound >= usesPerRound || usesPerGame > 0 && usesThisGame >= usesPerGame)
				return true;
			return false;
		}
	}

	public virtual bool CanTarget(Card card){
		if(targetMustBeRevealed && !card.revealed)
			return false;

		if(!card.container)
			return false;

		// This ability's card must be in a lane slot, or have just left one, and the target must
		// be in a hive container of that same lane.
		if(targetSameLane){
			LaneSlot ls = this.card.container as LaneSlot;
			if(!ls)
				ls = this.card.previousContainer as LaneSlot;
			if(!ls)
				return false;
			HiveContainer hc = card.container as HiveContainer;
			if(!hc)
				return false;
				
			if(hc.lane != ls.lane)
				return false;
		}

		if(targetTypes.Contains(card.type))
			return targetContainers.Contains(card.container.type );

		return false;
	}

	public int Index{
		get{return card.triggeredAbilities.IndexOf(this);}
	}

	/// <summary>
	/// Looks in triggeredAbilities first. A division card not found there falls back to the
	/// division's own list and sets divisionAbility; otherwise index can be -1.
	/// </summary>
	public void GetAbilityIndex(out int index, out bool divisionAbility){
		int i = card.triggeredAbilities.IndexOf(this);
		if(i < 0 && card.type == CardType.DIVISION){
			var div = card as Division;
			index = div.IndexOfAbility(this);
			divisionAbility = true;
		}else{
			index = i;
			divisionAbility = false;
		}
	}

	/// <summary>
	/// Returns the value unchanged; subclasses override this to adjust it.
	/// </summary>
	public virtual int UpdateNumericResolution(int value){
		return value;
	}

	public virtual void StartAbility(){

	}
}
