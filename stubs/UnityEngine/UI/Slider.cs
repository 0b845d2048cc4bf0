// Stand-in for the Unity engine: a UI slider.
namespace UnityEngine.UI;
public class Slider : MonoBehaviour {
	public float value;
}
