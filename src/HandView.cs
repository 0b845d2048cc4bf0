/*
 * Lays out the cards of a hand in a horizontal row centred on the container's origin. The spacing
 * shrinks as the hand grows. Cards get smaller and sit further back once the hand passes three
 * cards. Every container change re-enables any added card's view, recomputes the layout values,
 * then rearranges, so PointForSlot always reads values that match the current count.
 */
using UnityEngine;

public class HandView : CardContainerView
{
    private int previousCardCount;
    private float      actualSpacing;
    private float      startPoint;

    public float defaultSpacing = 25f;
    public float maxSize = 90f;

    public float maxLargeSize = 120f;
    public float largeDefaultSpacing = 40f;

    protected override void Awake()
    {
        // check if this is a widescreen aspect. If so, use the larger hands
        if ((float) Screen.width / Screen.height > 1.35f)
        {
            maxSize = maxLargeSize;
            defaultSpacing = largeDefaultSpacing;
        }
        
        base.Awake();
    }
    protected override void ContainerChangeHandler(CardContainer container, Card card, ContainerOperation op)
    {
        if (op == ContainerOperation.ADDED)
        {
            card.view.Enabled = true;
            card.view.interactable = true;
        }

        RecalculateParams();
        ArrangeCards();
    }

    public override void CardViewArrived(CardView c)
    {
    }

    /// <summary>
    /// Spreads the cards over at most maxSize, capped at defaultSpacing, and works out slot 0's x
    /// so the row is centred. For example, with 4 cards the spacing is 90/4 = 22.5 and the start is
    /// 11.25 - 45 = -33.75, giving -33.75, -11.25, 11.25 and 33.75. With 3 cards the spacing is
    /// capped at 25 and the start is -25.
    /// </summary>
    private void RecalculateParams()
    {
        int n = this.cards.Count;
        // Work is skipped while the count is unchanged.
        if (this.previousCardCount != n)
        {
            this.previousCardCount = n;
            this.actualSpacing = this.maxSize/n;
            if (actualSpacing > defaultSpacing)
            {
                actualSpacing = defaultSpacing;
            }
            float extraPoint = 0f;
            int sub = 1;
            if (n%2 == 0)
            {
                extraPoint = actualSpacing/2f;
                sub = 0;
            }
            int j = Mathf.CeilToInt(n/2f);
            this.startPoint = extraPoint - this.actualSpacing*j + this.actualSpacing*sub;
        }
    }

    private float ScaleFactor
    {
        get
        {
            // This is 0 for up to three cards and reaches 1 at ten or more. For example, 6 cards
            // give 3/7 ≈ 0.43.
            return Mathf.Clamp01((this.cards.Count - 3) / 7f);
        }
    }

    protected override Vector3 PointForSlot(int slot, bool inTrash = false)
    {
        return new Vector3(this.startPoint + this.actualSpacing*slot,
            slot*0.1f, // y
            slot*0.03f + 12f + this.ScaleFactor*7f);
    }

    public override Vector3 ScaleForCard(Card c)
    {
        return Vector3.Lerp(Vector3.one*0.7f, Vector3.one*0.5f, this.ScaleFactor);
    }
}
