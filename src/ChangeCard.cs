/*
 * Subscribes at Awake to change events of most card containers in the scene. When its card is
 * added to a lane, it swaps the card for its alternate. When the alternate is added to or trashed
 * into a deck, or added to a hand, it swaps back. Resolve does nothing.
 */
using UnityEngine;

public class ChangeCard : TriggeredAbility {

	public string pathSufix;

	void Awake(){
		var containers = FindObjectsOfType<CardContainer>();
		foreach(var container in containers){
			if(container.type == ContainerType.DECK || container.type == ContainerType.DIVISION || container.type == ContainerType.LIMBO || container.type == ContainerType.HEROIC)
				continue;
			container.OnChange += ContainerChangeHandler;
		}
			
	}

	protected override void Start ()
	{
		base.Start ();
		if(!card.alternateCard){
			Debug.LogError("Card does not have and alternative card");
		}
	}

	protected virtual void ContainerChangeHandler(CardContainer container, Card c, ContainerOperation op){
		if(c == card && container.type == ContainerType.LANE && op == ContainerOperation.ADDED){
			var pc = card.previousContainer as HandContainer;

			// The undo stack is moved to the alternate only in solo play, or when the card came
			// from the local player's hand.
			SwapCards();
			if(Game.soloPlay || (pc && pc.owner.controller.IsMe)){
				GameController.instance.ReplaceUndoStack(card, card.alternateCard);
			}
		}
		if(c == card.alternateCard){
			if(container.type == ContainerType.DECK){
				if(op == ContainerOperation.ADDED || op == ContainerOperation.TRASHED){
					SwapCards(true);
				}
			}
			if(container.type == ContainerType.HAND && op == ContainerOperation.ADDED){
				SwapCards(true);
			}
		}

	}

	/// <summary>
	/// Swapping back also resurrects the alternate; exceptions are logged, not thrown.
	/// </summary>
	void SwapCards(bool swapBack = false){
		try{
			if(!swapBack){
				card.AlternateCard();
			}else{
				card.alternateCard.AlternateCard();
				card.alternateCard.Ressurect(true);


			}
		}catch(System.Exception e){Debug.LogException(e);}
	}

	public override void Resolve (Card[] targets, int optionalParameter)
	{
	}

}
