/*
 * Buff spread over every card in the lane of the first target. Each buffed card gets a damage
 * handler: on positive damage it deals returnDamage back to the source (master only) and plays
 * damageEffect. RemoveBuff unhooks the handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlowbackPulsarShieldAbility : BuffAbility {

	public AbilityEffect damageEffect;

	public int returnDamage = 1;

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		// If there are no targets, or the first target is not in a lane slot, the error is logged
		// and nothing is buffed or resolved.
		try{
			var ls = targets[0].container as LaneSlot;
			var lane = ls.lane;
			this.targets = new List<Card>();
			foreach(var slot in lane.nortecSlots){
				foreach(var card in slot){
					this.targets.Add(card);
				}
			}
			base.Resolve (this.targets.ToArray(), optionalParameter);
		}catch(System.Exception e){Debug.LogException(e);}
	}

	protected override void Buff (Card c)
	{
		base.Buff (c);
		c.OnTakeDamage += OnTakeDamage;
	}

	protected override void RemoveBuff (Card c)
	{
		base.RemoveBuff (c);
		c.OnTakeDamage -= OnTakeDamage;
	}

	bool OnTakeDamage(ProcCtx ctx){
		if(ctx.damage > 0){
			if(PhotonNetwork.isMasterClient)
			ctx.source.TakeDamage(card, returnDamage, true, false);
			if(damageEffect){
				damageEffect.Play(ctx.source, ctx.target);
			}
		}
		return true;
	}
}
