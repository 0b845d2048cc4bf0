// Stand-in for the Unity engine: a UI toggle.
namespace UnityEngine.UI;
public class Toggle : MonoBehaviour {
	public bool isOn;
}
