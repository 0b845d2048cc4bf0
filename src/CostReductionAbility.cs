/*
 * Buff that also lowers each buffed card's cost by costReduction and gives it back when the buff
 * is removed.
 */
using UnityEngine;

public class CostReductionAbility : BuffAbility {

	public int costReduction = 1;

	protected override void Buff (Card c)
	{
		base.Buff (c);
		c.cost -= costReduction;
	}
	
	protected override void RemoveBuff (Card c)
	{
		// The cost goes back up only for tracked cards, and before the base call takes the card
		// off the list.
		if(buffedCards.Contains(c))
			c.cost += costReduction;
		base.RemoveBuff (c);
	}
}
