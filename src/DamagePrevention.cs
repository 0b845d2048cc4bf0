/*
 * On the master client each target gets damagePrevented of prevention credited to this card, then
 * the use is resolved as usual.
 */
using UnityEngine;

public class DamagePrevention : Ability {

	public int damagePrevented = 2;

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		if(PhotonNetwork.isMasterClient){
			foreach(var card in targets)
				card.DamagePrevention(damagePrevented, this.card);
		}
		base.Resolve (targets, optionalParameter);
	}
}
