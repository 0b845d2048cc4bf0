/*
 * Direct damage to the chosen enemy, which must be first in its container, and to the first troop
 * NextTroop(null) finds in that lane, if any. Example: enemy E and first troop T give the targets
 * [E, T].
 */
using UnityEngine;

public class DamageFirstTroopAndEnemy : DirectDamage {

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		try{
			this.targets.Clear();
			HiveContainer hc = targets[0].container as HiveContainer;
			var first = hc.lane.NextTroop(null);
			this.targets.Add(targets[0]);
			if(first)
				this.targets.Add(first);

			base.Resolve (this.targets.ToArray(), optionalParameter);
		}catch(System.Exception e){Debug.LogException(e);}
	}

	public override bool CanTarget (Card card)
	{
		if(!base.CanTarget (card))
			return false;
		return card.container.IndexOf(card) == 0;
	}
}
