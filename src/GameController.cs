/*
 * Holds the targeting state. StartTargeting makes an ability current, CardClicked collects valid
 * targets until numTargets is reached, and then the ability is played. PlayCard records each card
 * and its former container on two parallel lists, and Undo moves the last recorded card back.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Takes the player's input: choosing an ability's targets, deploying cards and undoing deploys.
/// </summary>
public class GameController : MonoBehaviour {
	public static GameController instance;
	public static Ability targetingAbility;

	public Camera gameCamera;
	public ContainerBrowserView browsingView;

	List<Card> chosenTargets = new List<Card>();
	StaticViewTargeting staticView;
	List<Card> undoCards = new List<Card>();
	List<CardContainer> undoContainers = new List<CardContainer>();

	void Awake(){
		instance = this;
		// targetingAbility is static, so a new controller clears any leftover targeting.
		targetingAbility = null;
	}

	public static void Quit(){
		Application.Quit();
	}

	public void StartTargeting(Ability ability){
		ability.PrePlay();
		// An ability without target types is played immediately and leaves no targeting state.
		if(ability.targetTypes.Count == 0){
			ability.Play();
			return;
		}
		targetingAbility = ability;
		chosenTargets.Clear();
		// Division or deck targets open a StaticViewTargeting, which EndTargeting closes.
		if(ability.targetContainers.Contains(ContainerType.DIVISION) || ability.targetContainers.Contains(ContainerType.DECK))
			staticView = new StaticViewTargeting(ability);
		Debug.Log("Choose targets for " + ability.name + ". " + ability.targettingText);
	}

	/// <summary>
	/// While targeting, a click picks a target; otherwise it starts the card's first playable
	/// ability.
	/// </summary>
	public void CardClicked(Card card){
		var ability = targetingAbility;
		if(ability == null){
			foreach(var a in card.triggeredAbilities){
				if(a.CanBePlayed){
					StartTargeting(a);
					return;
				}
			}
			return;
		}
		// A card the ability cannot target is ignored, and so is a repeat unless allowSameTargets
		// is set. An ability with numTargets 2 needs two accepted clicks.
		if(!ability.CanTarget(card) || !ability.allowSameTargets && chosenTargets.Contains(card))
			return;
		chosenTargets.Add(card);
		if(chosenTargets.Count < ability.numTargets)
			return;
		// Targeting is cleared before Play, so the ability plays with no targeting in progress.
		EndTargeting();
		ability.Play(chosenTargets.ToArray());
	}

	public void CancelTargeting(){
		if(targetingAbility == null)
			return;
		targetingAbility.CancelTargeting();
		EndTargeting();
	}

	void EndTargeting(){
		targetingAbility = null;
		if(staticView != null)
			staticView.Close();
		staticView = null;
	}

	public void PlayCard(Card card, CardContainer container){
		undoCards.Add(card);
		// The former container is recorded before Play moves the card.
		undoContainers.Add(card.container);
		card.Play(container);
	}

	public void Undo(){
		int last = undoCards.Count - 1;
		if(last < 0)
			return;
		// The card goes back to the end of its former container, not to its old index.
		undoContainers[last].AddCard(undoCards[last]);
		undoCards.RemoveAt(last);
		undoContainers.RemoveAt(last);
	}

	/// <summary>
	/// Points the undo entries of a card at the card that replaced it.
	/// </summary>
	public void ReplaceUndoStack(Card card, Card replacement){
		// Lets Undo still move the card in play after it has replaced the one recorded.
		for(int i = 0; i < undoCards.Count; ++i)
			if(undoCards[i] == card)
				undoCards[i] = replacement;
	}
}
