/*
 * Cost reduction that skips cards whose cost is at or below minCost, both when targeting and when
 * buffing. Targets must be from the current wave or earlier, and the card burns itself on the
 * master client after resolving.
 */
using UnityEngine;

public class BurnReductionAbility : CostReductionAbility {

	int minCost;

	protected override void Buff (Card c)
	{
		if(c.cost > minCost)
			base.Buff (c);
	}

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		base.Resolve (targets, optionalParameter);
		if(PhotonNetwork.isMasterClient)
			card.Burn();
	}

	public override bool CanTarget (Card card)
	{
		if(card.cost <= minCost)
			return false;
		if(card.wave > Game.wave)
			return false;
		return base.CanTarget (card);
	}
}
