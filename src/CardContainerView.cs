/*
 * Lays out the card views of the CardContainer on the same object. Awake registers this view with
 * the container and subscribes to its changes, so added cards' views are reparented here.
 * ArrangeCards starts one move per card toward the subclass's PointForSlot and ScaleForCard.
 * CardViewArrived runs when each move ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ExtensionMethods;

/// <summary>
/// Lays out the views of its container's cards.
/// </summary>
public abstract class CardContainerView : MonoBehaviour {
	public const float moveTime = 0.3f;

	CardContainer container;

	protected List<Card> cards{
		get{return container.cards;}
	}

	protected virtual void Awake(){
		container = GetComponent<CardContainer>();
		container.view = this;
		container.OnChange += ContainerChangeHandler;
	}

	protected virtual void ContainerChangeHandler(CardContainer container, Card card, ContainerOperation op){
		if(op == ContainerOperation.ADDED && card.view)
			card.view.transform.parent = transform;
	}

	public void ArrangeCards(float time = moveTime){
		for(int i = 0; i < cards.Count; ++i)
			if(cards[i].view)
				StartCoroutine(MoveCardView(cards[i].view, time, PointForSlot(i), ScaleForCard(cards[i])));
	}

	IEnumerator MoveCardView(CardView view, float time, Vector3 point, Vector3 scale){
		var move = view.DoMoveTransform(time, point, Quaternion.identity, transform, scale);
		// If a later move of the same view interrupts this one, the loop still ends and
		// CardViewArrived still runs.
		while(move.MoveNext())
			yield return move.Current;
		CardViewArrived(view);
	}

	public abstract void CardViewArrived(CardView c);

	protected abstract Vector3 PointForSlot(int slot, bool inTrash = false);

	public virtual Vector3 ScaleForCard(Card c){
		return Vector3.one;
	}
}
