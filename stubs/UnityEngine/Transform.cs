// Stand-in for the Unity engine: an object's place under its parent.
namespace UnityEngine;
public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;
}
