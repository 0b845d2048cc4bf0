using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds cards in order; enumerating walks a copy, so cards may move out meanwhile.
/// </summary>
public class CardContainer : MonoBehaviour, IEnumerable<Card> {
	public ContainerType type;
	public List<Card> cards = new List<Card>();
	public CardContainerView view;

	public event Action<CardContainer, Card, ContainerOperation> OnChange;

	/// <summary>
	/// Takes the card from its old container and puts it at index, or last when index is -1.
	/// </summary>
	public virtual void AddCard(Card c, int index = -1){
		if(c.container)
			c.container.RemoveCard(c);
		cards.Insert(index < 0 ? cards.Count : index, c);
		c.container = this;
		Changed(c, ContainerOperation.ADDED);
	}

	public virtual void RemoveCard(Card c){
		cards.Remove(c);
		c.previousContainer = this;
		c.container = null;
		Changed(c, ContainerOperation.REMOVED);
	}

	public int IndexOf(Card c){
		return cards.IndexOf(c);
	}

	protected void Changed(Card c, ContainerOperation op){
		if(OnChange != null)
			OnChange(this, c, op);
	}

	public IEnumerator<Card> GetEnumerator(){
		return new List<Card>(cards).GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator(){
		return GetEnumerator();
	}
}
