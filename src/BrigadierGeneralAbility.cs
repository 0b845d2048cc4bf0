/*
 * Resolves its own damage first, then buffs every other troop in its lane with a new copy of
 * ajaxBuff that destroys itself. Each time the proc handler runs, damage is set to the card's
 * current power.
 */
using UnityEngine;
using System.Collections.Generic;

public class BrigadierGeneralAbility : DmgOnTrigger {
	
	public BuffAbility ajaxBuff;
	BuffAbility buff;
	
	public override void Resolve (Card[] targets, int optionalParameter)
	{
		base.Resolve (targets, optionalParameter);
		LaneSlot slot = card.container as LaneSlot;
		if(!slot)
			slot = card.previousContainer as LaneSlot;
		if(!slot)
			return;
		List<Card> c = new List<Card>();
		foreach(var s in slot.lane.nortecSlots){
			foreach(var card in s){
				// The loop variable hides the field, so this.card is needed to leave out the
				// ability's own card.
				if(card.type == CardType.NORTEC_TROOP && card != this.card){
					c.Add(card);
				}
			}
		}
		targets = c.ToArray();

		buff = Instantiate(ajaxBuff);
		buff.card = card;
		buff.autoDestroy = true;
		buff.Resolve(targets, optionalParameter);
		
	}

	protected override bool ProcHandler(ProcCtx ctx)
	{
		damage = card.power;
		return base.ProcHandler (ctx);
	}
	
}
