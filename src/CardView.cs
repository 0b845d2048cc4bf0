using UnityEngine;
using ExtensionMethods;

/// <summary>
/// How a card is seen and clicked on the board.
/// </summary>
public class CardView : MonoBehaviour {
	public bool Enabled = true;
	public bool interactable = true;

	Card card;
	bool zoomed;

	public bool IsZoomed{
		get{return zoomed;}
	}

	void Awake(){
		card = GetComponent<Card>();
	}

	public void ZoomIn(){
		zoomed = true;
		StartCoroutine(this.DoMoveTransform(CardContainerView.moveTime, new Vector3(0f, 0f, 20f), Quaternion.identity, GameController.instance.gameCamera.transform, Vector3.one));
	}

	public void FullZoomOut(bool animate){
		zoomed = false;
		MoveToContainer(animate);
	}

	/// <summary>
	/// Back to its slot in its container's view, or onto the container itself when it has none.
	/// </summary>
	public void MoveToContainer(bool animate){
		var cc = card.container;
		if(!cc)
			return;
		if(cc.view)
			cc.view.ArrangeCards(animate ? CardContainerView.moveTime : 0f);
		else
			StartCoroutine(this.DoMoveTransform(0f, Vector3.zero, Quaternion.identity, cc.transform, Vector3.one));
	}

	void OnMouseDown(){
		if(Enabled && interactable)
			GameController.instance.CardClicked(card);
	}
}
