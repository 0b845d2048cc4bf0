/*
 * Places each card of a lane along x at a fixed step of -57 per slot, so slot 1 sits 57 units left
 * of slot 0, and rearranges after every container change.
 */
using UnityEngine;

public class HiveLaneView : CardContainerView {
	private const float cardSpacing = -57f;

	protected override void ContainerChangeHandler(CardContainer container, Card card, ContainerOperation op) {
		base.ContainerChangeHandler(container, card, op);
		ArrangeCards();
	}

	public override void CardViewArrived(CardView c) {}
	
	protected override Vector3 PointForSlot(int slot, bool inTrash) {
		return new Vector3(slot* cardSpacing, 2f, 0f);
	}
	
}
