/*
 * Resolves only while not exhausted. It builds a new copy of ajaxBuff marked to destroy itself and
 * uses it to buff every troop in the lane of its card, then resolves as a triggered ability on
 * those troops.
 */
using UnityEngine;
using System.Collections.Generic;

public class AjaxAbility: TriggeredAbility {

	public BuffAbility ajaxBuff;
	BuffAbility buff;
	LaneSlot slot;

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		if(Exhausted)
			return;
		// The slot is cached on first use; previousContainer covers a card that has just left its
		// lane.
		if(!slot){
			slot = card.container as LaneSlot;
			if(!slot)
				slot = card.previousContainer as LaneSlot;
		}
		if(!slot)
			return;
		List<Card> c = new List<Card>();
		foreach(var s in slot.lane.nortecSlots){
			foreach(var card in s){
				if(card.type == CardType.NORTEC_TROOP){
					c.Add(card);
				}
			}
		}
		buff = Instantiate(ajaxBuff);
		buff.card = card;
		buff.autoDestroy = true;
		buff.Resolve(c.ToArray(), optionalParameter);

		base.Resolve (c.ToArray(), optionalParameter);
	}
}
