using UnityEngine;
using System.Collections.Generic;

public class DamageShield : DmgOnTrigger {

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		// Strikes back at the damage source only when the proc dealt positive damage.
		if(PhotonNetwork.isMasterClient && procCtx.damage > 0){
			var l = new List<Card>();
			l.Add(procCtx.source);
			base.Resolve (l.ToArray(), optionalParameter);
		}
	}

}
