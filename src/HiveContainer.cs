/// <summary>
/// Hive cards of one lane; indexing past the last card gives null.
/// </summary>
public class HiveContainer : CardContainer {
	public DivisionLane lane;

	public Card this[int index]{
		get{return index < cards.Count ? cards[index] : null;}
	}
}
