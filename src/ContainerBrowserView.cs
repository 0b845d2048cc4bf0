/*
 * Browse moves a container's card views into a row before the camera, 30 units apart at half
 * scale. Close sends each view back to its container and raises OnClosed. Close does nothing
 * unless Browse has run since the last Close.
 */
using UnityEngine;
using System;
using ExtensionMethods;

/// <summary>
/// Lays a container's cards out before the camera to look through them.
/// </summary>
public class ContainerBrowserView : MonoBehaviour {
	public event Action<ContainerBrowserView> OnClosed;

	CardContainer browsing;

	public void Browse(CardContainer container){
		browsing = container;
		var camera = GameController.instance.gameCamera.transform;
		int i = 0;
		foreach(var c in container)
			if(c.view)
				StartCoroutine(c.view.DoMoveTransform(CardContainerView.moveTime, new Vector3(i++ * 30f, 0f, 50f), Quaternion.identity, camera, Vector3.one * 0.5f));
	}

	public void Close(){
		if(!browsing)
			return;
		foreach(var c in browsing)
			if(c.view)
				c.view.MoveToContainer(true);
		browsing = null;
		if(OnClosed != null)
			OnClosed(this);
	}
}
