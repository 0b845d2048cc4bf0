/*
 * While an ability is choosing a target, moves division views in front of the camera in a centred
 * row. Unless the ability targets divisions themselves, each division's trash cards are stacked
 * below it. The constructor lays things out, shows the division overlay and listens for the
 * browsing view closing so it can re-lay the cards. Close sends the views back, unsubscribes and
 * restores the panels.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using ExtensionMethods;

public class StaticViewTargeting {
    public Ability ability;
    private bool isDivision;

    public StaticViewTargeting(Ability ability)
    {
        this.ability = ability;
        this.isDivision = ability.targetContainers.Contains(ContainerType.DIVISION);
        this.ShowCards();

        GameController.instance.browsingView.OnClosed += HandleOnClosed;
        InGameUI.instance.ShowDivisionOverlay(true);
        InGameUI.instance.EnableDivisionPanel(false, 0.3f);
    }

    void ShowCards()
    {
        Vector3 toScale = new Vector3(1f/3f, 1f/3f, 1f/3f);

        Transform cameraTransform = GameController.instance.gameCamera.transform;
        Quaternion fromUp = Quaternion.Euler(-90f, 0f, 0f);

        List<Division> possibleDivisions = new List<Division>();

        // For a card-targeting ability, only divisions with at least one targetable trash card are
        // shown. With none, the ability card's owner is shown instead.
        if (!this.isDivision)
        {
            foreach (Division d in Game.instance.divisions)
            {
                foreach (Card c in d.deck.trash)
                {
                    if (this.ability.CanTarget(c))
                    {
                        possibleDivisions.Add(d);
                        break;
                    }
                }
            }
        }
        else
        {
            possibleDivisions = Game.instance.divisions;
        }

        if (possibleDivisions.Count == 0)
        {
            possibleDivisions.Add(this.ability.card.owner);
        }

        float depth = possibleDivisions.Count - 1f;

        // This centres the row: with 3 divisions, middle is 1 and the x values are -33.3, 0 and
        // 33.3.
        float middle = depth*0.5f;

        for (int i = 0; i < possibleDivisions.Count; i++)
        {
            Division division = possibleDivisions[i];

            Vector3 p = new Vector3((i - middle)*100f*(1f/3f), this.isDivision ? 10 : 20, 95f);
            if (division.view.IsZoomed)
            {
                division.view.FullZoomOut(false);
            }
            GameController.instance.StartCoroutine(division.view.DoMoveTransform(0.5f, p, fromUp, cameraTransform, toScale));

            if (this.isDivision)
            {
                continue;
            }

            // Trash cards sit 25 units below their division, each 0.1 closer in z so they overlap
            // in order.
            p.y -= 25f;
            foreach (Card c in division.deck.trash)
            {
                if (!c || !c.view)
                {
                    continue;
                }
                p.z -= 0.1f;
                GameController.instance.StartCoroutine(c.view.DoMoveTransform(0.5f, p, fromUp, cameraTransform, toScale));
            }
            
        }
    }

    void HandleOnClosed(ContainerBrowserView sender)
    {
        if (!this.isDivision)
        {
            this.ShowCards();
        }
    }

    public void Close()
    {
        // Every division is returned, not only those shown.
        for (int i = 0; i < Game.instance.divisions.Count; i++)
        {
            Game.instance.divisions[i].view.MoveToContainer(false);
            if (this.isDivision)
            {
                continue;
            }
            foreach (Card c in Game.instance.divisions[i].deck.trash)
            {
                if (c && c.view)
                {
                    c.view.MoveToContainer(false);
                }
            }
        }
        GameController.instance.browsingView.OnClosed -= HandleOnClosed;

        InGameUI.instance.ShowDivisionOverlay(false);
        InGameUI.instance.EnableDivisionPanel(true, 0.3f);
    }
}
