/*
 * On the master client each target is added to the owner's deck and the deck is shuffled. For the
 * local owner it counts acquisitions and sets Player.Ready once the count equals usesPerGame.
 * Targets must cost 3 or less.
 */
using UnityEngine;

public class CommandAcquireAbility : TriggeredAbility {
	
	public int cardsAcquired;

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		if(PhotonNetwork.isMasterClient){
			foreach(var t in targets){
				card.owner.deck.AddCard(t);
			}
			card.owner.deck.Shuffle();
		}

		base.Resolve (targets, optionalParameter);

		if(card.owner.controller.IsMe){
			cardsAcquired++;
			if(cardsAcquired == usesPerGame)
				Player.Ready = true;
		}
	}

	protected override bool OnTriggered (object data, Notification n)
	{
		base.OnTriggered (data, n);
		return base.OnTriggered (data, n);
	}

	public override bool CanTarget (Card card)
	{
		if(card.cost > 3)
			return false;
		return base.CanTarget (card);
	}
}
