/*
 * A card with a list of item traits, empty at creation.
 */
using System.Collections.Generic;

public class NortecCard : Card {
	public List<ItemTrait> traits = new List<ItemTrait>();
}
