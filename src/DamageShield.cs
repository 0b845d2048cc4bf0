/*
 * On the master client, when the hit that triggered it did damage, it hits back the source of that
 * hit; otherwise nothing resolves.
 */
using UnityEngine;

public class DamageShield : DmgOnTrigger {

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		if(PhotonNetwork.isMasterClient && procCtx.damage > 0){
			base.Resolve (new Card[]{procCtx.source}, optionalParameter);
		}
	}

}
