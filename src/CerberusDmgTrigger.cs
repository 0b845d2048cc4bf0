using UnityEngine;

public class CerberusDmgTrigger : DmgOnTrigger {

	ItemCard armBlades;

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		Card cardToDamage = null;
		//the target is the first card in combat that is not the Cerberus arm blade
		foreach(var c in Game.CardsInCombat){
			if(c != ArmBlades.equipee){
				cardToDamage = c;
				break;
			}
		}
		base.Resolve (new Card[]{cardToDamage}, optionalParameter);

	}

	//special condition where this ability only fires if the arm blade is in combat
	protected override bool OnTriggered (object data, Notification n)
	{
		if(Game.CardsInCombat.Contains(ArmBlades.equipee))
			return base.OnTriggered (data, n);
		return false;
	}

	/// <summary>
	/// Cached cast of this card to an item.
	/// </summary>
	ItemCard ArmBlades{
		get{
			if(!armBlades)
				armBlades = card as ItemCard;
			return armBlades;
		}
	}

}
