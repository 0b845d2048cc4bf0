/*
 * Buff that ignores the chosen targets and buffs its item's equipee. On the master client it also
 * deals selfDamage to each buffed card.
 */
using UnityEngine;

public class AtlasArmorBuff : BuffAbility {

	public int selfDamage = 2;

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		base.Resolve (new Card[]{((ItemCard)card).equipee}, optionalParameter);
	}

	protected override void Buff (Card c)
	{
		base.Buff (c);
		if(PhotonNetwork.isMasterClient)
			c.TakeDamage(card, selfDamage, true, false);
	}
}
