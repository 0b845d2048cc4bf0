using UnityEngine;

/// <summary>
/// Buffs the equipped troop, then deals selfDamage to that troop.
/// </summary>
public class AtlasArmorBuff : BuffAbility {

	public int selfDamage = 2;

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		Card[] t = new Card[1];
		ItemCard ic = (ItemCard) card;
		t[0] = ic.equipee;
		base.Resolve (t, optionalParameter);
	}

	protected override void Buff (Card c)
	{
		base.Buff (c);
		if(PhotonNetwork.isMasterClient)
			c.TakeDamage(card, selfDamage, true, false);
	}
}
