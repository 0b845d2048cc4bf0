/*
 * Triggers only for notifications about its own card. It lets the player pick cards that cost at
 * most maxCost and are from the current wave or earlier. On the master client each pick is given
 * to the card's owner and played into the card's container, and then the card is burned.
 * Cancelling targeting returns the card to its previous container.
 */
using UnityEngine;

public class BurnBuyAndDeploy: TriggeredAbility
{
    public int maxCost = 3;

    protected override bool OnTriggered(object data, Notification n)
    {
        //limit this to only the card it is attached to
        var c = (data as PhotonView).GetComponent<Card>();
        if(c != card)
            return false;
        return base.OnTriggered(data, n);
    }

    public override void CancelTargeting()
    {
        card.previousContainer.AddCard(card);
        
        base.CancelTargeting();
    }

    public override bool CanTarget(Card card)
    {
        if(card.cost > maxCost)
            return false;
        if(card.wave > Game.wave)
            return false;
        return base.CanTarget(card);
    }

    public override void Resolve(Card[] targets, int optionalParameter)
    {
        if(PhotonNetwork.isMasterClient)
        {
            // Read before the loop and the burn, so each chosen card is played where this card
            // was.
            CardContainer nortecCardContainer = card.container;
            foreach(Card c in targets)
            {
                c.Owner = card.owner;
                c.Play(nortecCardContainer);
            }
            card.Burn();
        }
        base.Resolve(targets, optionalParameter);   
        
    }
}
