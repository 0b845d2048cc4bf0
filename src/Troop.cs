/// <summary>
/// A NortecCard that lane-slot equipment recognises as its troop.
/// </summary>
public class Troop : NortecCard {
}
