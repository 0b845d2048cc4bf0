/*
 * Stat and keyword buff applied to cards and tracked in buffedCards so it can be undone. Resolve
 * registers for the lastsUntil notification, buffs each target and resolves the base ability.
 * Notify removes the buff from killed or burned cards, or from all of them when the ending
 * notification arrives, and can then destroy the object. Stats change only on the master client,
 * but every client keeps the tracking list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffAbility : TriggeredAbility, IEventListener {
	public Notification lastsUntil;

	public int powerBonus, hpBonus, armorBonus;
	public bool firstStrike, trample, instant, invulnerable;
	public bool autoDestroy;
	public List<CardType> cardTypesToBuff = new List<CardType>() {
		CardType.NORTEC_TROOP, CardType.HIVE, CardType.ITEM
	};

	/// <summary>
	/// Cards that hold this buff now; RemoveBuff takes cards out and ClearBuff empties the list.
	/// </summary>
	protected List<Card> buffedCards = new List<Card>();

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		// NONE means the buff has no timed end; a buff that ends on a kill also listens for burns.
		if(lastsUntil != Notification.NONE){
			NotificationCenter.AddListener(this, lastsUntil);
			if(lastsUntil == Notification.CARD_KILLED)
				NotificationCenter.AddListener(this, Notification.CARD_BURNED);
		}
		foreach(var c in targets)
			Buff(c);
		if(targets.Length > 1){
			if(firstStrike || trample || instant)
				Debug.LogWarning("Buff is buffing multiple targets, might have an issue: " + this);
		}
		base.Resolve (targets, optionalParameter);
	}

	public virtual void ClearBuff(){
		// Removes index 0 each time because RemoveBuff shrinks the list; a foreach over the list
		// would break.
		while(buffedCards.Count > 0)
			RemoveBuff(buffedCards[0]);
	}

	protected virtual void Buff(Card c){
		// Cards of other types are skipped and are not tracked.
		if(!cardTypesToBuff.Contains(c.type))
		   return;
		buffedCards.Add(c);
		if(PhotonNetwork.isMasterClient){
			ItemCard ic = c as ItemCard;
			// For an equipped item, the item's old stats come off the equipee, the item is buffed,
			// and its new stats go back on, so the equipee gains exactly the bonus. Example: item
			// power 2, bonus 1: the equipee loses 2, then gains 3.
			if(ic && ic.equipee){
				ic.equipee.power -= c.power;
				ic.equipee.hp -= c.hp;
				ic.equipee.armorValue -= c.armorValue;
			}
			c.power += powerBonus;
			c.hp += hpBonus;
			c.armorValue += armorBonus;
			if(firstStrike){
				c.firstStriker = true;
				c.combatsThisRound = 0;
			}
			if(trample)
				c.trampler = true;
			if(instant)
				c.instant = true;
			if(invulnerable)
				c.invulnerable = true;

			if(ic && ic.equipee){
				ic.equipee.power += c.power;
				ic.equipee.hp += c.hp;
				ic.equipee.armorValue += c.armorValue;
			}
		}
	}
	/// <summary>
	/// Subtracts the bonuses straight from both the card and its equipee, which undoes the net
	/// change Buff made.
	/// </summary>
	protected virtual void RemoveBuff(Card c){
		if(!buffedCards.Contains(c)){
			Debug.LogError("Buff being removed from card that wasn't buffed: " + this + " target: " + c);
			return;
		}
		buffedCards.Remove(c);
		if(PhotonNetwork.isMasterClient){
			ItemCard ic = c as ItemCard;
			if(ic && ic.equipee){
				ic.equipee.power -= powerBonus;
				ic.equipee.hp -= hpBonus;
				ic.equipee.armorValue -= armorBonus;
			}
			c.power -= powerBonus;
			c.hp -= hpBonus;
			c.armorValue -= armorBonus;
			if(firstStrike)
				c.firstStriker = false;
			if(trample)
				c.trampler = false;
			if(instant)
				c.instant = false;
			if(invulnerable)
				c.invulnerable = false;
		}
	}

	public override void Notify (Notification n, object data)
	{
		// A kill or burn removes only that card's buff; the buff stays active while other cards
		// still hold it.
		if(n == lastsUntil || (lastsUntil == Notification.CARD_KILLED && n == Notification.CARD_BURNED)){
			if(n == Notification.CARD_KILLED || n == Notification.CARD_BURNED){
				var c = (data as PhotonView).GetComponent<Card>();
				if(buffedCards.Contains(c))
					RemoveBuff(c);
				if(buffedCards.Count > 0)
					return;
			}

			// At the end it stops listening, clears the rest on the master client, and with
			// autoDestroy destroys its object one second later.
			NotificationCenter.RemoveListener(this, lastsUntil);
			if(lastsUntil == Notification.CARD_KILLED)
				NotificationCenter.RemoveListener(this, Notification.CARD_BURNED);

			if(PhotonNetwork.isMasterClient)
				ClearBuff();
			if(autoDestroy)
				Destroy(gameObject, 1f);
		}
		base.Notify (n, data);
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		// Any cards still buffed lose the buff when the object is destroyed.
		ClearBuff();

	}
}
