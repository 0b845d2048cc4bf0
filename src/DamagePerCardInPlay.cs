/*
 * Damage is counted again on each resolve as the number of item and troop cards in every
 * division's lane slots that have at least one of traitsToSearch. Example: three such cards, one
 * of them with two listed traits, give damage 3, because the break counts each card once.
 */
using UnityEngine;

public class DamagePerCardInPlay : DirectDamage {

    public ItemTrait[] traitsToSearch;

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		damage = 0;
		foreach(var div in Game.instance.orderedDivisions){
            foreach(LaneSlot ls in div.lane.nortecSlots)
            {
                foreach (var card in ls.cards)
                {
                    if (card.type != CardType.ITEM && card.type != CardType.NORTEC_TROOP)
                    {
                        continue;
                    }
                    NortecCard nc = card as NortecCard;

                    foreach (ItemTrait trait in traitsToSearch)
                    {
                        if (nc.traits.Contains(trait))
                        {
                            damage++;
                            break;
                        }
                    }
                }
            }

		}

		base.Resolve (targets, optionalParameter);
	}
}
