// Stand-in for the Unity engine: the fade and click state of a group of UI elements.
namespace UnityEngine;
public class CanvasGroup : Component {
	public float alpha = 1f;
	public bool interactable = true;
}
