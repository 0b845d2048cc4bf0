/*
 * On the master client each Division among the targets draws cardsToDraw cards and other targets
 * are skipped; the base Resolve then counts the use.
 */
using UnityEngine;

public class CardDrawAbility : Ability {

	public int cardsToDraw = 1;

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		if(PhotonNetwork.isMasterClient){
			foreach(var card in targets){
				Division d = card as Division;
				if(d){
					for(int i = 0; i < cardsToDraw; ++i){
						d.DrawCard();
					}
				}
			}
		}
		base.Resolve (targets, optionalParameter);
	}
}
