/*
 * Buff that never resolves. It starts when its card is revealed, or is added while already
 * revealed, and then buffs cards in the card's lane, or in its container when that is not a lane
 * slot. It watches every lane slot and hive lane found at Awake. While deployed it buffs cards
 * that arrive, and it unbuffs cards that leave, or all of them when its own card leaves.
 */
using UnityEngine;

public class ContinuousBuff : BuffAbility {
	/// <summary>
	/// StartEffect sets this and it is cleared when the card leaves a container; it stops the
	/// effect from starting twice.
	/// </summary>
	bool deployed;

	void Awake(){
		var lanes = GameObject.FindObjectsOfType<DivisionLane>();
		foreach(var lane in lanes){
			foreach(var slot in lane.nortecSlots){
				slot.OnChange += ContainerChangeHandler;
			}
			lane.hiveLane.OnChange += ContainerChangeHandler;
		}
	}

	protected override void Start ()
	{
		base.Start ();
		card.OnBeforeReveal += (ProcCtx ctx) => {
			StartEffect();
			return true;
		};
	}

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		Debug.LogWarning(this + ": ContinuousBuffs should never resolve!");
	}

	protected virtual void ContainerChangeHandler(CardContainer container, Card c, ContainerOperation op){
		//if removed, unbuff
		if(op == ContainerOperation.REMOVED){
			if(c == card){
				deployed = false;
				ClearBuff();
			}else if(buffedCards.Contains(c)){
				RemoveBuff(c);
			}
		}
		if(op == ContainerOperation.ADDED){
			if(c == this.card){
				if(!card.revealed)
					return;
				StartEffect();
			}else if(deployed){
				// A card arriving in a lane slot is buffed only if that slot is in this card's
				// lane; in any other container it must join this card's own container.
				var newSlot = container as LaneSlot;
				if(newSlot){
					var slot = card.container as LaneSlot;
					if(newSlot && slot && newSlot.lane == slot.lane){
						Buff(c);
					}
				}else if(card.container == container){
					Buff(c);
				}
			}
		}
	}

	protected virtual void StartEffect(){
		if(deployed)
			return;
		deployed = true;
		var c = card.container;
		var slot = c as LaneSlot;
		// Outside a lane slot, only the cards in this card's own container are buffed.
		if(!slot){
			foreach(var nc in c){
				Buff(nc);
			}
			return;
		}
		foreach(var s in slot.lane.nortecSlots){
			foreach(var nc in s){
				Buff(nc);
			}
		}
	}
}
