/*
 * Direct damage to every card in the chosen target's container; on the master client each card is
 * revealed first. If an error occurs, it resolves with the cards gathered up to that point.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageLane : DirectDamage {

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		this.targets = new List<Card>();
		try{
			var c = targets[0];
			var cc = c.container;
			foreach(var card in cc){
				if(PhotonNetwork.isMasterClient)
					card.StartCoroutine(card.Reveal(true, true));
				this.targets.Add(card);
			}
		}catch(System.Exception e){Debug.LogException(e);}
		base.Resolve (this.targets.ToArray(), optionalParameter);
	}
}
