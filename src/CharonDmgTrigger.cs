/*
 * Damage trigger on an item that picks its target from its equipee's position. In a lane slot it
 * takes the card at hive lane index 1; in a hive container it takes the troop after the one last
 * fought. The proc acts only when the hit had excess damage.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharonDmgTrigger : DmgOnTrigger {

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		var equipee = ((ItemCard)card).equipee;
		var ls = equipee.container as LaneSlot;
		var c = new List<Card>();
		if(ls){
			if(ls.lane.hiveLane[1])
				c.Add(ls.lane.hiveLane[1]);
		}else{
			var hc = equipee.container as HiveContainer;
			var nc = hc.lane.NextTroop(equipee.lastCombat.nortecCard);
			if(nc) c.Add(nc);
		}

		// If no target is found, nothing resolves and no use is counted.
		if(c.Count > 0)
			base.Resolve (c.ToArray(), optionalParameter);
	}

	protected override bool ProcHandler (ProcCtx ctx)
	{
		if(ctx.excessDamage > 0)
			return base.ProcHandler (ctx);
		return false;
	}

}
