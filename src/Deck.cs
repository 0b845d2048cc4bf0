using System.Collections.Generic;

/// <summary>
/// A division's draw pile; its trashed cards stay in it, in trash, with the deck as container.
/// </summary>
public class Deck : CardContainer {
	static System.Random random = new System.Random();
	public List<Card> trash = new List<Card>();

	public void TrashCard(Card c){
		if(c.container)
			c.container.RemoveCard(c);
		trash.Add(c);
		c.container = this;
		Changed(c, ContainerOperation.TRASHED);
	}

	public override void RemoveCard(Card c){
		trash.Remove(c);
		base.RemoveCard(c);
	}

	public void Shuffle(){
		for(int i = cards.Count - 1; i > 0; --i){
			int j = random.Next(i + 1);
			var c = cards[i];
			cards[i] = cards[j];
			cards[j] = c;
		}
	}
}
