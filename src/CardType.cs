/// <summary>
/// Kind of card: troop, item, hive card or division.
/// </summary>
public enum CardType {
	NORTEC_TROOP, ITEM, HIVE, DIVISION
}
