/// <summary>
/// The troop and hive card of one fight, set by Game.
/// </summary>
public class Combat {
	public Card nortecCard, hiveCard;
}
