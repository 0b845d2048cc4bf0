/*
 * Buff that ignores the chosen targets and buffs its item's equipee; it can be played only while
 * that equipee is in combat.
 */
using UnityEngine;

public class ChainsawAbility : BuffAbility {

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		base.Resolve (new Card[]{((ItemCard)card).equipee}, optionalParameter);
	}

	public override bool CanBePlayed {
		get {
			if(base.CanBePlayed){
				var t = card as ItemCard;
				if(t.equipee){
					return Game.CardsInCombat.Contains(t.equipee);
				}
			}
			return false;
		}
	}
}
