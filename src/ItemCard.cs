/// <summary>
/// An equipment item in a troop's lane slot feeds its power, hp and armour into that troop.
/// </summary>
public class ItemCard : NortecCard {
	public bool isDeployable;
	public Troop equipee;

	public bool IsEquipment{
		get{return traits.Contains(ItemTrait.EQUIPMENT);}
	}

	public void Equip(Troop troop){
		equipee = troop;
		troop.power += power;
		troop.hp += hp;
		troop.armorValue += armorValue;
	}

	public void Unequip(){
		if(!equipee)
			return;
		equipee.power -= power;
		equipee.hp -= hp;
		equipee.armorValue -= armorValue;
		equipee = null;
	}
}
