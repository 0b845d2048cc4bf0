using UnityEngine;

public class ChainsawAbility : BuffAbility {

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		Card[] t = new Card[1];
		ItemCard ic = (ItemCard) card;
		t[0] = ic.equipee;
		base.Resolve (t, optionalParameter);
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
