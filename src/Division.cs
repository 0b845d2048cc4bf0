using System.Collections.Generic;

public class Division : Card {
	public static Division activeDivision;

	public DivisionLane lane;
	public Deck deck;
	public HandContainer hand;
	public Player controller;
	/// <summary>
	/// Abilities of this division that sit on other objects.
	/// </summary>
	public List<Ability> abilities = new List<Ability>();

	public int IndexOfAbility(Ability ability){
		return abilities.IndexOf(ability);
	}

	public void DrawCard(){
		if(deck.cards.Count > 0)
			hand.AddCard(deck.cards[0]);
	}
}
