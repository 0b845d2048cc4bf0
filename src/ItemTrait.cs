/// <summary>
/// Traits of a NortecCard; an EQUIPMENT item equips the troop in its lane slot.
/// </summary>
public enum ItemTrait {
	EQUIPMENT, WEAPON, ARMOR, SHIELD
}
