using UnityEngine;
using System.Collections.Generic;

public class DivisionLane : MonoBehaviour {
	public List<LaneSlot> nortecSlots = new List<LaneSlot>();
	public HiveContainer hiveLane;

	/// <summary>
	/// The first troop in the slots after the given card, or the first of all when it is null.
	/// </summary>
	public Card NextTroop(Card after){
		bool found = after == null;
		foreach(var slot in nortecSlots){
			foreach(var c in slot){
				if(found && c.type == CardType.NORTEC_TROOP)
					return c;
				if(c == after)
					found = true;
			}
		}
		return null;
	}
}
