using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The visual of an ability: hidden until played, then shown on each target and logged.
/// </summary>
public class AbilityEffect : MonoBehaviour {
	public void Initialize(){
		gameObject.SetActive(false);
	}

	public void Play(List<Card> targets, Card card){
		if(targets != null)
			foreach(var t in targets)
				Play(card, t);
	}

	public void Play(Card source, Card target){
		gameObject.SetActive(true);
		if(target.view)
			transform.parent = target.view.transform;
		Debug.Log(name + ": " + source.title + " -> " + target.title);
	}
}
