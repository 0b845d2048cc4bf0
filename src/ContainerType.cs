/// <summary>
/// Role of a container; abilities name their targets by it.
/// </summary>
public enum ContainerType {
	LANE, HIVE, HAND, DECK, DIVISION, LIMBO, HEROIC
}
