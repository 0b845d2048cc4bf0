// Stand-in for the Unity engine: a camera, of which only its transform is used.
namespace UnityEngine;
public class Camera : Component {
}
