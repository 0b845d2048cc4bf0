/// <summary>
/// A container holding the hand of the division in owner.
/// </summary>
public class HandContainer : CardContainer {
	public Division owner;
}
