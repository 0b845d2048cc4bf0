/*
 * On the master client each target is killed by setting its damage to its hp and trashing it, then
 * baseDamage is dealt to the base.
 */
using UnityEngine;

public class CommandKill : Ability {

	public int baseDamage = 4;

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		if(PhotonNetwork.isMasterClient){
			foreach(var card in targets){
				card.damage = card.hp;
				card.Trash();
			}
			Game.DealBaseDamage(baseDamage);
		}
		base.Resolve (targets, optionalParameter);
	}
}
