/*
 * Item ability, playable while its equipee is in combat, that makes the equipee's next attack set
 * the target's damage to its hp on the master client. The handler unhooks itself after one attack,
 * and any fight-end notification also unhooks it, so the effect lasts one fight at most.
 */
using UnityEngine;

public class DeathripperAbility : Ability, IEventListener {

	Troop troop;

	void Start(){
		NotificationCenter.AddListener(this, Notification.COMBAT_FIGHT_ENDED);
	}

	void OnDestroy(){
		NotificationCenter.RemoveListener(this, Notification.COMBAT_FIGHT_ENDED);
	}

	public override void Resolve (Card[] targets, int optionalParameter)
	{
		try{
			var ic = (ItemCard)card;
			troop = ic.equipee;
			troop.OnAttack += OnAttack;
			// Resolve reports the equipee as its target in place of the chosen cards.
			targets = new Card[]{troop};
		}catch(System.Exception e){Debug.LogException(e);}
		base.Resolve (targets, optionalParameter);

	}

	bool OnAttack(ProcCtx ctx){
		// Unhooked through ctx.source, which is the card that attacked.
		ctx.source.OnAttack -= OnAttack;
		if(PhotonNetwork.isMasterClient)
			ctx.target.damage = ctx.target.hp;
		return true;
	}

	public override bool CanBePlayed {
		get {
			if(base.CanBePlayed){
				var t = card as ItemCard;
				if(t.equipee){
					return Game.CardsInCombat.Contains(t.equipee);
				}
			}
			return false;
		}
	}

	public void Notify (Notification n, object data)
	{
		if(troop){
			troop.OnAttack -= OnAttack;
			troop = null;
		}
	}

	
}
