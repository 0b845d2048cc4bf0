public class LaneSlot : CardContainer {
	public DivisionLane lane;

	/// <summary>
	/// Equipment deployed into a slot that holds a troop equips it.
	/// </summary>
	public override void AddCard(Card c, int index = -1){
		base.AddCard(c, index);
		var ic = c as ItemCard;
		if(!ic || !ic.IsEquipment || ic.equipee)
			return;
		foreach(var t in cards){
			if(t is Troop){
				ic.Equip((Troop)t);
				return;
			}
		}
	}

	public override void RemoveCard(Card c){
		var ic = c as ItemCard;
		if(ic)
			ic.Unequip();
		base.RemoveCard(c);
	}
}
