/// <summary>
/// What happened to a card, passed to a container's OnChange listeners.
/// </summary>
public enum ContainerOperation {
	ADDED, REMOVED, TRASHED
}
