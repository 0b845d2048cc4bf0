/*
 * Holds one card's stats and flags and applies the game's rules to it. Abilities on the card's own
 * object are linked to it in Awake. TakeDamage spends prevention, then armour, then adds damage.
 * It runs the damage procs of the card and of any items equipping it, and trashes the card if the
 * damage is lethal and the card is outside the current fight. Moves between containers go through
 * CardContainer: Trash sends owned cards to their division's deck trash, and AlternateCard swaps
 * in the linked card at the same index.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Card : MonoBehaviour {
	public string title;
	public CardType type;
	public int cost, wave, power, hp, armorValue, damage;
	public bool revealed, firstStriker, trampler, instant, invulnerable;
	public int combatsThisRound;
	public Division owner;
	public CardContainer container, previousContainer;
	public Card alternateCard;
	public CardView view;
	public List<Ability> triggeredAbilities = new List<Ability>();
	public Combat lastCombat;

	public event Proc OnTakeDamage, OnAttack, OnBeforeReveal;

	/// <summary>
	/// Damage still to be absorbed. DamagePrevention adds to it, and TakeDamage spends it; it
	/// carries over between calls.
	/// </summary>
	int prevention;

	public Division Owner{
		get{return owner;}
		set{owner = value;}
	}

	protected virtual void Awake(){
		view = GetComponent<CardView>();
		triggeredAbilities = new List<Ability>(GetComponents<Ability>());
		foreach(var a in triggeredAbilities)
			a.card = this;
	}

	/// <summary>
	/// Runs a proc of this card and of the items that equip it; false if any handler refuses.
	/// </summary>
	bool RunProc(Func<Card, Proc> proc, ProcCtx ctx){
		var cards = new List<Card>{this};
		// An item counts as equipping this card only if it sits in the same container and its
		// equipee is this card.
		if(container)
			foreach(var c in container)
				if(c is ItemCard && ((ItemCard)c).equipee == this)
					cards.Add(c);
		bool ok = true;
		foreach(var c in cards){
			var handlers = proc(c);
			if(handlers != null)
				foreach(Proc handler in handlers.GetInvocationList())
					ok &= handler(ctx);
		}
		return ok;
	}

	public bool ProcAttack(ProcCtx ctx){
		return RunProc(c => c.OnAttack, ctx);
	}

	public void PlayAbility(Ability ability, int optionalParameter){
		ability.Resolve(ability.targets == null ? new Card[0] : ability.targets.ToArray(), optionalParameter);
	}

	public void PlayAbilityEffect(Ability ability){
		ability.PlayEffect();
	}

	public void DamagePrevention(int amount, Card source){
		prevention += amount;
	}

	/// <summary>
	/// Prevention absorbs first, then armour takes its share; a card in the current fight is
	/// trashed when the fight ends, any other at once.
	/// </summary>
	public ProcCtx TakeDamage(Card source, int amount, bool ignoreArmor, bool proc){
		var ctx = new ProcCtx{source = source, target = this};
		if(invulnerable)
			return ctx;
		// Example with prevention 1, armour 1, hp 3 and damage 1: an amount of 5 absorbs 1,
		// leaving 4; armour leaves 3; the remaining hp is 2, so excessDamage is 1, and damage
		// becomes 4.
		int absorbed = Math.Min(prevention, amount);
		prevention -= absorbed;
		amount -= absorbed;
		if(!ignoreArmor)
			amount = Math.Max(0, amount - armorValue);
		ctx.damage = amount;
		ctx.excessDamage = Math.Max(0, amount - Math.Max(0, hp - damage));
		damage += amount;
		if(proc)
			RunProc(c => c.OnTakeDamage, ctx);
		// Cards in the current fight stay where they are; Game.Fight trashes them once it has
		// cleared CardsInCombat.
		if(damage >= hp && container && !Game.CardsInCombat.Contains(this))
			Trash();
		return ctx;
	}

	public void Trash(){
		// CARD_KILLED is posted only when the damage is lethal, so trashing an undamaged card
		// posts nothing.
		if(damage >= hp)
			NotificationCenter.Post(Notification.CARD_KILLED, GetComponent<PhotonView>());
		if(owner)
			owner.deck.TrashCard(this);
		else if(container)
			container.RemoveCard(this);
	}

	public void Burn(){
		if(container)
			container.RemoveCard(this);
		NotificationCenter.Post(Notification.CARD_BURNED, GetComponent<PhotonView>());
	}

	public void Play(CardContainer where){
		where.AddCard(this);
		NotificationCenter.Post(Notification.CARD_PLAYED, GetComponent<PhotonView>());
	}

	public IEnumerator Reveal(bool animate, bool proc){
		// An already revealed card stops at once. With proc set, a single refusing before-reveal
		// handler also leaves the card face down.
		if(revealed || proc && !RunProc(c => c.OnBeforeReveal, new ProcCtx{source = this, target = this}))
			yield break;
		revealed = true;
		// With animation, the card turns over in four frames (t of 0, 0.25, 0.5 and 0.75), then
		// snaps flat.
		for(float t = 0f; animate && view && t < 1f; t += 0.25f){
			view.transform.localRotation = Quaternion.Lerp(Quaternion.Euler(0f, 180f, 0f), Quaternion.identity, t);
			yield return null;
		}
		if(view)
			view.transform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// The alternate card takes this card's place and owner, and this card leaves play.
	/// </summary>
	public void AlternateCard(){
		var cc = container;
		// Needs a container. The index is saved so the alternate takes the same slot. AddCard also
		// removes the alternate from its own container, such as limbo.
		int index = cc.IndexOf(this);
		alternateCard.owner = owner;
		// Pointing the alternate back at this card means a second swap restores the original.
		alternateCard.alternateCard = this;
		cc.RemoveCard(this);
		cc.AddCard(alternateCard, index);
	}

	public void Ressurect(bool faceDown){
		damage = 0;
		combatsThisRound = 0;
		if(faceDown)
			revealed = false;
	}
}
